/*
 * Builds the RIDER goblin unit. It picks four moves by the level passed in, then sets fixed base
 * stats and current HP, MP and EXP, using saved values unless they are -1. LevelUp raises each
 * stat by fixed steps, with extra Att and MagDef at every fifth level.
 */
using System;
using System.Collections.Generic;

namespace RPG.PlayerUnits
{
    class GoblinRider : Unit
    {
        public GoblinRider(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Set first, because both the move tier and the default EXP depend on it.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy55";
            EnemySpriteFile = "Battle/Enemy55";
            MoveSet = new Abilities.Ability[4];
            // Tiers are 20 or below, 21 to 29, and 30 and up. FireLash is in every tier and fills
            // two slots in the first two.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.FireLash(content);
                MoveSet[1] = new Abilities.Glare(content);
                MoveSet[2] = new Abilities.Intimidate(content);
                MoveSet[3] = new Abilities.FireLash(content);
            }
            else if ((Level > 20) && (Level < 30))
            {
                MoveSet[0] = new Abilities.FireLash(content);
                MoveSet[1] = new Abilities.Dispel(content);
                MoveSet[2] = new Abilities.FireLash(content);
                MoveSet[3] = new Abilities.Slash(content);
            }
            else
            {
                MoveSet[0] = new Abilities.Tornado(content);
                MoveSet[1] = new Abilities.EarthStrike(content);
                MoveSet[2] = new Abilities.Intimidate(content);
                MoveSet[3] = new Abilities.FireLash(content);
            }
            Name = "RIDER";
            element = ELEMENT.NORMAL;

            //BASE STATS 
            HP = 13;
            MP = 40;
            Att = 5;
            Def = 6;
            MagAtt = 7;
            MagDef = 5;
            Speed = 6;
            baseEXP = 30;

            // -1 means no saved value. This has to follow the HP and MP assignments so the default
            // copies the base maximum rather than an earlier value.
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
                // The level cubed, cut to an int, so level 8 gives 512.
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
        /// Current HP and MP rise by the same amount as their maximums, so the damage taken carries
        /// over to the new level.
        /// </summary>
        public override void LevelUp()
        {
            HP += 4;
            MP += 5;
            CurrentHP += 4;
            CurrentMP += 5;
            Att += 2;
            Def += 3;
            MagAtt += 3;
            MagDef += 1;
            Speed += 3;
            Level += 1;

            // The bonus is checked after the increment, so it applies on reaching level 5, 10, 15
            // and so on.
            if (Level % 5 == 0)
            {
                Att += 1;
                MagDef += 1;
            }
        }
    }
}
