/*
 * Builds the BEE unit, the one unit here with element NATURE. It picks four moves by the level
 * passed in, then sets fixed base stats and current HP, MP and EXP, using saved values unless they
 * are -1. It also fills MOVELIST with fifteen fixed names. LevelUp raises each stat by fixed
 * steps, with extra Def, MagAtt and MagDef at every fifth level.
 */
using System;
using System.Collections.Generic;

namespace RPG.PlayerUnits
{
    class Insect1 : Unit
    {
        public Insect1(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Set first, because the move tier and the default EXP both depend on it.
            Level = LVL;
            BattleSpriteFile = "Battle/Insect1";
            EnemySpriteFile = "Battle/Insect1";
            MoveSet = new Abilities.Ability[4];
            // Tiers are 20 or below, 21 to 29, and 30 and up. Glare fills two slots in the first
            // tier, and Thorns fills two slots in the later ones.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Glare(content);
                MoveSet[1] = new Abilities.Needle(content);
                MoveSet[2] = new Abilities.Tackle(content);
                MoveSet[3] = new Abilities.Glare(content);
            }
            else if ((Level > 20) && (Level < 30))
            {
                MoveSet[0] = new Abilities.Agility(content);
                MoveSet[1] = new Abilities.Needle(content);
                MoveSet[2] = new Abilities.Thorns(content);
                MoveSet[3] = new Abilities.Thorns(content);
            }
            else
            {
                MoveSet[0] = new Abilities.Slash(content);
                MoveSet[1] = new Abilities.Subdue(content);
                MoveSet[2] = new Abilities.Thorns(content);
                MoveSet[3] = new Abilities.Thorns(content);
            }
            Name = "BEE";
            element = ELEMENT.NATURE;

            //BASE STATS 
            HP = 12;
            MP = 70;
            Att = 7;
            Def = 5;
            MagAtt = 5;
            MagDef = 5;
            Speed = 6;

            baseEXP = 25;
            // -1 means no saved value. This follows the HP and MP assignments, so a default fill
            // copies the base 12 HP and 70 MP.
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
                // The level cubed, cut to an int, so level 25 gives 15625.
                CurrentEXP = (int)(Math.Pow(Level, 3));   //level^3
            }
            else//read from file, use that value
            {
                CurrentEXP = CXP;
            }


            // Filled with fifteen fixed names in a set order. The list does not depend on level or
            // on the MoveSet chosen above.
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
        /// Current HP and MP rise by the same amount as their maximums, so 12 max with 7 current
        /// becomes 15 with 10.
        /// </summary>
        public override void LevelUp()
        {
            HP += 3;
            MP += 10;
            CurrentHP += 3;
            CurrentMP += 10;
            Att += 3;
            Def += 2;
            MagAtt += 2;
            MagDef += 2;
            Speed += 2;
            Level += 1;

            // This is checked on the new level, so going from 19 to 20 adds the bonus.
            if (Level % 5 == 0)
            {
                Def += 1;
                MagAtt += 1;
                MagDef += 1;
            }
        }
    }
}
