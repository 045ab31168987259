/*
 * Builds a fast normal-element ninja whose four abilities are chosen by level band and whose base
 * stats are fixed. The -1 convention on current HP, MP and experience swaps in defaults. LevelUp
 * adds fixed gains that favour Speed, plus a magic bonus at every fifth level.
 */
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class ElfNinja : Unit
    {
        public ElfNinja (Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/elfninja";
            EnemySpriteFile = "Battle/elfninja";

            MoveSet = new Ability[4];
            // Each band repeats one ability across two slots, so only three distinct abilities are
            // available at any level.
            if (Level <= 20)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new Agility(content);
                MoveSet[2] = new Subdue(content);
                MoveSet[3] = new Slash(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new NightBlade(content);
                MoveSet[2] = new Hinder(content);
                MoveSet[3] = new NightBlade(content);
            }
            else
            {
                MoveSet[0] = new DarkStrike(content);
                MoveSet[1] = new Agility(content);
                MoveSet[2] = new Hinder(content);
                MoveSet[3] = new DarkStrike(content);
            }

            Name = "NINJA";
            element = ELEMENT.NORMAL;
            HP = 11;
            MP = 40;

            Att = 6;
            Def = 5;
            MagAtt = 5;
            MagDef = 5;

            Speed = 7;


            baseEXP = 25;

            
            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            // Default experience is Level cubed, with the double from Math.Pow cast back to int,
            // so level 3 gives 27.
            if (CXP == -1) { CurrentEXP = (int)System.Math.Pow(Level, 3); } else { CurrentEXP = CXP; }

            MOVELIST = new System.Collections.Generic.List<string>();
        }


        public override void LevelUp()
        {
            HP += 2;
            MP += 5;
            CurrentHP += 2;
            CurrentMP += 5;

            Att += 2;
            Def += 2;
            MagAtt += 2;
            MagDef += 2;

            Speed += 3;
            
            Level += 1;
            // Checked after Level increments, so reaching 20 from 19 adds one each to MagAtt and
            // MagDef.
            if (Level % 5 == 0) {MagAtt += 1; MagDef += 1;}
        
        }
    }
}
