/*
 * Builds a normal-element burglar whose four abilities depend on its level band and whose base
 * stats are fixed. Passing -1 for current HP, MP or experience fills in defaults instead of saved
 * values. LevelUp grows stats by fixed steps, with a bonus at every fifth level.
 */
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class ElfBurglar : Unit
    {
        public ElfBurglar (Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/elfburglar";
            EnemySpriteFile = "Battle/elfburglar";

            MoveSet = new Ability[4];
            // Levels up to 20 get Brace in slot 1, and any level above 20 gets Hinder there; the
            // other three slots are the same in every band.
            if (Level <= 20)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new Brace(content);
                MoveSet[2] = new Tackle(content);
                MoveSet[3] = new Glare(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new Hinder(content);
                MoveSet[2] = new Tackle(content);
                MoveSet[3] = new Glare(content);
            }
            else
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new Hinder(content);
                MoveSet[2] = new Tackle(content);
                MoveSet[3] = new Glare(content);

            }

            Name = "BURGLAR";
            element = ELEMENT.NORMAL;
            HP = 11;
            MP = 40;

            Att = 6;
            Def = 5;
            MagAtt = 5;
            MagDef = 5;

            Speed = 6;


            baseEXP = 20;

            
            // Must follow the HP and MP assignments, since the defaults copy them; default
            // experience is Level cubed, so level 4 starts at 64.
            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)System.Math.Pow(Level, 3); } else { CurrentEXP = CXP; }

            MOVELIST = new System.Collections.Generic.List<string>();
        }


        public override void LevelUp()
        {
            HP += 3;
            MP += 5;
            CurrentHP += 3;
            CurrentMP += 5;

            Att += 2;
            Def += 2;
            MagAtt += 1;
            MagDef += 1;

            Speed += 2;
            
            Level += 1;
            // Level rises first, so going from 9 to 10 triggers the bonus to Def, MagAtt and
            // MagDef.
            if (Level % 5 == 0) {Def += 1; MagAtt += 1; MagDef +=1; }
        
        }
    }
}
