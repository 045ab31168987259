/*
 * Builds the SOLDIER goblin unit. It picks four moves by the level passed in, then sets fixed base
 * stats and current HP, MP and EXP, using saved values unless they are -1. LevelUp raises each
 * stat by fixed steps, with extra MagAtt and MagDef at every fifth level.
 */
using System;
using System.Collections.Generic;

namespace RPG.PlayerUnits
{
    class GoblinSoldier : Unit
    {
        public GoblinSoldier(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Set first, because the move branch and the default EXP both read it.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy51";
            EnemySpriteFile = "Battle/Enemy51";
            MoveSet = new Abilities.Ability[4];
            // Tiers are 20 or below, 21 to 29, and 30 and up. The first two tiers assign the same
            // moves, so only reaching 30 changes the set. FireBlade is in every tier.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Slash(content);
                MoveSet[1] = new Abilities.FireBlade(content);
                MoveSet[2] = new Abilities.FireBlade(content);
                MoveSet[3] = new Abilities.Intimidate(content);
            }
            else if ((Level > 20) && (Level < 30))
            {
                MoveSet[0] = new Abilities.Slash(content);
                MoveSet[1] = new Abilities.FireBlade(content);
                MoveSet[2] = new Abilities.FireBlade(content);
                MoveSet[3] = new Abilities.Intimidate(content);
            }
            else
            {
                MoveSet[0] = new Abilities.NightBlade(content);
                MoveSet[1] = new Abilities.FireBlade(content);
                MoveSet[2] = new Abilities.LightBlade(content);
                MoveSet[3] = new Abilities.Roar(content);
            }
            Name = "SOLDIER";
            element = ELEMENT.NORMAL;

            //BASE STATS 
            HP = 12;
            MP = 40;
            Att = 7;
            Def = 6;
            MagAtt = 5;
            MagDef = 5;
            Speed = 5;
            baseEXP = 25;

            // -1 means no saved value, and any other number is used as is. This follows the HP and
            // MP assignments so the default can copy them.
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
                // The level cubed, cut to an int, so level 10 gives 1000.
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
        /// Current HP and MP rise by the same amount as their maximums, so the damage already taken
        /// is kept.
        /// </summary>
        public override void LevelUp()
        {
            HP += 3;
            MP += 5;
            CurrentHP += 3;
            CurrentMP += 5;
            Att += 3;
            Def += 3;
            MagAtt += 2;
            MagDef += 2;
            Speed += 2;
            Level += 1;
            // This is checked after Level is raised, so reaching 5, 10 and so on adds the bonus.
            if (Level % 5 == 0)
            {
                MagAtt += 1;
                MagDef += 1;
            }
        }



    }
}
