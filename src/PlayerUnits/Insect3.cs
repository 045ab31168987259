/*
 * Builds the BIG EYE unit. It picks four moves by the level passed in, then sets fixed base stats
 * and current HP, MP and EXP, using saved values unless they are -1. It also fills MOVELIST with
 * fifteen fixed names. LevelUp raises each stat by fixed steps, with extra Att, MagAtt, MagDef and
 * Speed at every fifth level.
 */
using System;
using System.Collections.Generic;

namespace RPG.PlayerUnits
{
    class Insect3 : Unit
    {
        public Insect3(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Set first, because the move tier and the default EXP both depend on it.
            Level = LVL;
            BattleSpriteFile = "Battle/Insect3";
            EnemySpriteFile = "Battle/Insect3";
            MoveSet = new Abilities.Ability[4];
            // Tiers are 20 or below, 21 to 29, and 30 and up. Thorns spreads from none of the
            // slots, to two, to all four as the level rises, and Needle and Intimidate drop out at
            // 30.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Glare(content);
                MoveSet[1] = new Abilities.Intimidate(content);
                MoveSet[2] = new Abilities.Tackle(content);
                MoveSet[3] = new Abilities.Needle(content);
            }
            else if ((Level > 20) && (Level < 30))
            {
                MoveSet[0] = new Abilities.Thorns(content);
                MoveSet[1] = new Abilities.Intimidate(content);
                MoveSet[2] = new Abilities.Thorns(content);
                MoveSet[3] = new Abilities.Needle(content);
            }
            else
            {
                MoveSet[0] = new Abilities.Thorns(content);
                MoveSet[1] = new Abilities.Thorns(content);
                MoveSet[2] = new Abilities.Thorns(content);
                MoveSet[3] = new Abilities.Thorns(content);
            }
            Name = "BIG EYE";
            element = ELEMENT.NORMAL;

            //BASE STATS 
            HP = 13;
            MP = 70;
            Att = 5;
            Def = 7;
            MagAtt = 5;
            MagDef = 5;
            Speed = 5;

            baseEXP = 20;

            // -1 means no saved value, and any other number, zero included, is kept. This follows
            // the HP and MP assignments so a default fill copies the base 13 HP and 70 MP.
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


            // Fifteen fixed names in a set order. The list does not depend on level or on the
            // MoveSet chosen above.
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
        /// Current HP and MP rise by the same amount as their maximums, so 13 max with 6 current
        /// becomes 17 with 10.
        /// </summary>
        public override void LevelUp()
        {
            HP += 4;
            MP += 10;
            CurrentHP += 4;
            CurrentMP += 10;
            Att += 2;
            Def += 3;
            MagAtt += 1;
            MagDef += 3;
            Speed += 2;
            Level += 1;

            // This is checked on the new level, so going from 24 to 25 adds the bonus.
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
