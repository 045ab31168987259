/*
 * Builds a normal-element, defence-leaning warrior whose four abilities depend on the level band
 * and whose base stats are fixed. Current HP, MP and experience take the passed values unless -1
 * asks for defaults. LevelUp adds fixed gains, strongest in Def, with extra MagAtt and Speed on
 * each fifth level.
 */
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class ElfWarrior : Unit
    {
        public ElfWarrior (Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/elfwarrior";
            EnemySpriteFile = "Battle/elfwarrior";

            MoveSet = new Ability[4];
            // Up to level 20 FireCleave fills slots 1 and 2; levels 21 to 29 swap slot 2 for
            // Boost, and from 30 on FireCleave and Boost stay while Slash and Roar are dropped.
            if (Level <= 20)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new FireCleave(content);
                MoveSet[2] = new FireCleave(content);
                MoveSet[3] = new Roar(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new FireCleave(content);
                MoveSet[2] = new Boost(content);
                MoveSet[3] = new Roar(content);
            }
            else
            {
                MoveSet[0] = new Boost(content);
                MoveSet[1] = new FireCleave(content);
                MoveSet[2] = new LightBlade(content);
                MoveSet[3] = new NightBlade(content);
            }

            Name = "ELF WARRIOR";
            element = ELEMENT.NORMAL;
            HP = 12;
            MP = 40;

            Att = 6;
            Def = 7;
            MagAtt = 5;
            MagDef = 6;

            Speed = 5;


            baseEXP = 45;

            
            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            // With CXP of -1, a level 5 warrior starts at 125 experience, which is Level cubed.
            if (CXP == -1) { CurrentEXP = (int)System.Math.Pow(Level, 3); } else { CurrentEXP = CXP; }

            MOVELIST = new System.Collections.Generic.List<string>();
        }


        public override void LevelUp()
        {
            HP += 3;
            MP += 5;
            // Current HP and MP rise with the maxima, keeping the gap to full unchanged.
            CurrentHP += 3;
            CurrentMP += 5;

            Att += 3;
            Def += 4;
            MagAtt += 1;
            MagDef += 2;

            Speed += 2;
            
            Level += 1;
            if (Level % 5 == 0) {MagAtt += 1; Speed += 1;}
        
        }
    }
}
