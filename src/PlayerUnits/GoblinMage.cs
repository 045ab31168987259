/*
 * Builds the MAGE goblin unit. It picks four moves by the level passed in, then sets fixed base
 * stats and current HP, MP and EXP, using saved values unless they are -1. LevelUp raises each
 * stat by fixed steps, with extra Att, Def and Speed at every fifth level.
 */
using System;
using System.Collections.Generic;

namespace RPG.PlayerUnits
{
    class GoblinMage : Unit
    {
        public GoblinMage(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Set first, because the move tier and the default EXP both read it.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy53";
            EnemySpriteFile = "Battle/Enemy53";
            MoveSet = new Abilities.Ability[4];
            // Tiers are 20 or below, 21 to 29, and 30 and up. No move is shared by all three
            // tiers. Hex appears in the first two, and Hinder in the last two.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Hex(content);
                MoveSet[1] = new Abilities.IceDrop(content);
                MoveSet[2] = new Abilities.Restore(content);
                MoveSet[3] = new Abilities.Dispel(content);
            }
            else if ((Level > 20) && (Level < 30))
            {
                MoveSet[0] = new Abilities.Hex(content);
                MoveSet[1] = new Abilities.Bubble(content);
                MoveSet[2] = new Abilities.Tornado(content);
                MoveSet[3] = new Abilities.Hinder(content);
            }
            else
            {
                MoveSet[0] = new Abilities.MegaHex(content);
                MoveSet[1] = new Abilities.JetStream(content);
                MoveSet[2] = new Abilities.Hinder(content);
                MoveSet[3] = new Abilities.Stalagmite(content);
            }
            Name = "MAGE";
            element = ELEMENT.NORMAL;

            //BASE STATS 
            HP = 11;
            MP = 40;
            Att = 5;
            Def = 5;
            MagAtt = 7;
            MagDef = 6;
            Speed = 5;

            baseEXP = 25;

            // -1 means no saved value, and any other number, zero included, is used as is. This
            // follows the HP and MP assignments so the default can copy them.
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
                // The level cubed, cut to an int, so level 30 gives 27000.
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
        /// Current HP and MP rise by the same amount as their maximums, so 11 max with 4 current
        /// becomes 13 with 6.
        /// </summary>
        public override void LevelUp()
        {
            HP += 2;
            MP += 5;
            CurrentHP += 2;
            CurrentMP += 5;
            Att += 2;
            Def += 2;
            MagAtt += 3;
            MagDef += 3;
            Speed += 1;
            Level += 1;

            // This is checked on the new level, so going from 4 to 5 adds the bonus.
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
                Speed += 1;
            }
        }
    }
}
