/*
 * Builds the GENERAL goblin unit. It picks four moves by the level passed in, then sets fixed base
 * stats and current HP, MP and EXP, using saved values unless they are -1. LevelUp raises each
 * stat by fixed steps, with extra MagAtt and Speed at every fifth level.
 */
using System;
using System.Collections.Generic;

namespace RPG.PlayerUnits
{
    class GoblinGeneral : Unit
    {
        public GoblinGeneral(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Set first, because the move tier and the default EXP both depend on it.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy37";
            EnemySpriteFile = "Battle/Enemy37";
            MoveSet = new Abilities.Ability[4];
            // Tiers are 20 or below, 21 to 29, and 30 and up. Restore stays in slot 3 in all three
            // tiers, while the other slots change.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Slash(content);
                MoveSet[1] = new Abilities.FireBlade(content);
                MoveSet[2] = new Abilities.FireCleave(content);
                MoveSet[3] = new Abilities.Restore(content);
            }
            else if ((Level > 20) && (Level < 30))
            {
                MoveSet[0] = new Abilities.Slash(content);
                MoveSet[1] = new Abilities.Boost(content);
                MoveSet[2] = new Abilities.NightBlade(content);
                MoveSet[3] = new Abilities.Restore(content);
            }
            else
            {
                MoveSet[0] = new Abilities.NightBlade(content);
                MoveSet[1] = new Abilities.Boost(content);
                MoveSet[2] = new Abilities.LightBlade(content);
                MoveSet[3] = new Abilities.Restore(content);
            }
            Name = "GENERAL";
            element = ELEMENT.NORMAL;

            //BASE STATS 
            HP = 13;
            MP = 40;
            Att = 6;
            Def = 7;
            MagAtt = 5;
            MagDef = 7;
            Speed = 5;
            baseEXP = 40;

            // -1 means no saved value. This comes after HP and MP are set, so a default fill
            // copies the base maximum, which is 13 HP here.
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
                // The level cubed, cut to an int, so level 21 gives 9261.
                CurrentEXP = (int)(Math.Pow(Level, 3));   //level^3
            }
            else//read from file, use that value
            {
                CurrentEXP = CXP;
            }


            // Left empty for this unit.
            MOVELIST = new List<string>();

        }

        /// <summary>
        /// Current HP and MP grow by the same amount as their maximums, so a wounded unit stays
        /// wounded by the same margin.
        /// </summary>
        public override void LevelUp()
        {
            HP += 4;
            MP += 5;
            CurrentHP += 4;
            CurrentMP += 5;
            Att += 4;
            Def += 3;
            MagAtt += 1;
            MagDef += 3;
            Speed += 1;
            Level += 1;

            // This runs after Level is raised, so the bonus comes when the new level is 5, 10, 15
            // and so on.
            if (Level % 5 == 0)
            {
                MagAtt += 1;
                Speed += 1;
            }
        }

    }
}
