/*
 * Builds the DRAGON unit. The constructor sets its level, sprite paths, a four-slot move set,
 * fixed base stats and its current HP, MP and EXP, taking saved values unless a value is -1.
 * LevelUp raises only HP, MP, level and StatPoints. RivalLevelUp raises every stat directly and
 * also adds StatPoints at every fifth level.
 */
using System;
using System.Collections.Generic;

namespace RPG.PlayerUnits
{
    class Dragon : Unit
    {
        public Dragon(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Level is set first because the default EXP below is computed from it.
            Level = LVL;
            BattleSpriteFile = "Battle/Dragon";
            EnemySpriteFile = "Battle/DragonE";
            MoveSet = new Abilities.Ability[4];
            MoveSet[0] = new Abilities.Claw(content);
            MoveSet[1] = new Abilities.Intimidate(content);
            MoveSet[2] = new Abilities.EmptySlot();
            MoveSet[3] = new Abilities.EmptySlot();
            Name = "DRAGON";
            element = ELEMENT.NORMAL;

            //BASE STATS 
            HP = 11;
            MP = 70;
            Att = 6;
            Def = 5;
            MagAtt = 6;
            MagDef = 5;
            Speed = 6;


            StatPoints = 0;

            baseEXP = 35;

            // -1 means no saved value, and any other number, zero included, is kept as given. This
            // runs after HP and MP are set, so the default copies the base values.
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
                // Math.Pow returns a double that is cut to an int, so level 5 gives 125.
                CurrentEXP = (int)(Math.Pow(Level, 3));   //level^3
            }
            else//read from file, use that value
            {
                CurrentEXP = CXP;
            }


            // Holds the AbilityName of each entry in Abilities.Ability.l, in the same order.
            MOVELIST = new List<string>();
            foreach (Abilities.Ability item in Abilities.Ability.l)
            {
                MOVELIST.Add(item.AbilityName);
            }

        }
        /// <summary>
        /// Maximum and current HP and MP rise by the same amount, so damage taken carries over: 11
        /// max with 5 current becomes 14 with 8. Att, Def and Speed stay unchanged here.
        /// </summary>
        public override void LevelUp()
        {
            HP += 3;
            CurrentHP += 3;
            MP += 7;
            CurrentMP += 7;
            Level += 1;
            // Level is raised before this check, so reaching level 5, 10 and so on adds 2 points
            // on top of the usual 12, for 14 in all.
            if (Level % 5 == 0)
            {
                StatPoints += 2;
            }


            StatPoints += 12;
        }
        /// <summary>
        /// Raises every stat by fixed steps, and at each multiple of 5 adds one more Att and Speed
        /// plus 2 StatPoints.
        /// </summary>
        public override void RivalLevelUp()
        {
            HP += 3;
            MP += 7;
            CurrentHP += 3;
            CurrentMP += 7;
            Att += 3;
            Def += 2;
            MagAtt += 3;
            MagDef += 2;
            Speed += 2;
            Level += 1;
            if (Level % 5 == 0)
            {
                Att += 1;
                Speed += 1;
                StatPoints += 2;
            }
        }
    }
}
