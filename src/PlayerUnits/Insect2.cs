/*
 * Builds the BEETLE unit. It sets four fixed moves, base stats and current HP, MP and EXP, using
 * saved values unless they are -1. It then fills MOVELIST with fifteen fixed names. LevelUp raises
 * each stat by fixed steps, with extra Att, MagAtt, MagDef and Speed at every fifth level.
 */
using System;
using System.Collections.Generic;

namespace RPG.PlayerUnits
{
    class Insect2 : Unit
    {
        public Insect2(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Set first, because the default EXP below is computed from it.
            Level = LVL;
            BattleSpriteFile = "Battle/Insect2";
            EnemySpriteFile = "Battle/Insect2";
            // This unit has no level tiers, so the four moves are the same at any level.
            MoveSet = new Abilities.Ability[4];
            MoveSet[0] = new Abilities.Roar(content);
            MoveSet[1] = new Abilities.Claw(content);
            MoveSet[2] = new Abilities.Brace(content);
            MoveSet[3] = new Abilities.Needle(content);
            Name = "BEETLE";
            element = ELEMENT.NORMAL;

            //BASE STATS 
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 7;
            MagAtt = 5;
            MagDef = 5;
            Speed = 5;

            baseEXP = 20;

            // -1 means no saved value. This comes after HP and MP are set so the default copies
            // them.
            if (CHP == -1)//not set, fill :
            {
                CurrentHP = HP;
            }
            else//read from file, use that value
            {
                CurrentHP = CHP;
            }
            if (CMP == -1)//not set, fill :
            {
                CurrentMP = MP;
            }
            else//read from file, use that value
            {
                CurrentMP = CMP;
            }

            if (CXP == -1)//not set, fill :
            {
                // The level cubed, cut to an int, so level 4 gives 64.
                CurrentEXP = (int)(Math.Pow(Level, 3));   //level^3
            }
            else//read from file, use that value
            {
                CurrentEXP = CXP;
            }


            // Fifteen fixed names in a set order, the same list as the other insect units.
            MOVELIST = new List<string>();
            MOVELIST.Add("TACKLE");
            MOVELIST.Add("SLASH");
            MOVELIST.Add("BRACE");
            MOVELIST.Add("GLARE");
            MOVELIST.Add("SUBDUE");
            MOVELIST.Add("AGILITY");
            MOVELIST.Add("RESTORE");
            MOVELIST.Add("DISPEL");
            MOVELIST.Add("MEDITATE");
            MOVELIST.Add("BUBBLE");
            MOVELIST.Add("ICE DROP");
            MOVELIST.Add("JETSTREAM");
            MOVELIST.Add("WATERSPIKE");
            MOVELIST.Add("WHIRLWIND");
            MOVELIST.Add("TORNADO");
        }
        /// <summary>
        /// Current HP and MP rise by the same amount as their maximums, so the damage taken carries
        /// over.
        /// </summary>
        public override void LevelUp()
        {
            HP += 3;
            MP += 10;
            CurrentHP += 3;
            CurrentMP += 10;
            Att += 3;
            Def += 3;
            MagAtt += 2;
            MagDef += 2;
            Speed += 1;
            Level += 1;

            // This runs after the increment, so it applies on reaching level 5, 10 and so on.
            if (Level % 5 == 0)
            {
                Att += 1;
                MagAtt += 1;
                MagDef += 1;
                Speed += 1;
            }
        }
    }
}
