/*
 * Builds a normal-element soldier with attack-leaning base stats and a level-banded set of four
 * abilities. Passing -1 for current HP, MP or experience replaces the saved value with a default.
 * LevelUp applies fixed, physical-heavy gains, plus a MagAtt and MagDef bonus when the new level
 * is a multiple of five.
 */
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class ElfSoldier : Unit
    {
        public ElfSoldier (Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/elfsoldier";
            EnemySpriteFile = "Battle/elfsoldier";

            MoveSet = new Ability[4];
            // The first two bands assign identical abilities, so the set only changes once Level
            // reaches 30.
            if (Level <= 20)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new FireBlade(content);
                MoveSet[2] = new FireBlade(content);
                MoveSet[3] = new Intimidate(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new FireBlade(content);
                MoveSet[2] = new FireBlade(content);
                MoveSet[3] = new Intimidate(content);
            }
            else
            {
                MoveSet[0] = new NightBlade(content);
                MoveSet[1] = new FireBlade(content);
                MoveSet[2] = new LightBlade(content);
                MoveSet[3] = new Roar(content);
            }

            Name = "ELF SOLDIER";
            element = ELEMENT.NORMAL;
            HP = 12;
            MP = 40;

            Att = 7;
            Def = 6;
            MagAtt = 5;
            MagDef = 5;

            Speed = 5;


            baseEXP = 35;

            
            // Placed after HP and MP are set, because the -1 defaults copy those maxima; default
            // experience is Level cubed, so level 20 gives 8000.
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

            // Att and Def gain 3 each per level, so ten level-ups add 30 to each.
            Att += 3;
            Def += 3;
            MagAtt += 2;
            MagDef += 2;

            Speed += 2;
            
            Level += 1;
            if (Level % 5 == 0) {MagAtt += 1; MagDef += 1;}
        
        }
    }
}
