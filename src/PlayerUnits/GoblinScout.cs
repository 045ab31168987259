/*
 * Builds the SCOUT goblin unit. It sets four moves, fixed base stats and current HP, MP and EXP,
 * using saved values unless they are -1. LevelUp raises each stat by fixed steps, with extra Def,
 * MagAtt and MagDef at every fifth level.
 */
using System;
using System.Collections.Generic;

namespace RPG.PlayerUnits
{
    class GoblinScout : Unit
    {
        public GoblinScout(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Set first, because the branch below and the default EXP both read it.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy49";
            EnemySpriteFile = "Battle/Enemy49";
            MoveSet = new Abilities.Ability[4];
            // All three tiers assign the same four moves, Slash, Brace, Tackle and Glare, so the
            // level does not change this unit's move set.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Slash(content);
                MoveSet[1] = new Abilities.Brace(content);
                MoveSet[2] = new Abilities.Tackle(content);
                MoveSet[3] = new Abilities.Glare(content);
            }
            else if ((Level > 20) && (Level < 30))
            {
                MoveSet[0] = new Abilities.Slash(content);
                MoveSet[1] = new Abilities.Brace(content);
                MoveSet[2] = new Abilities.Tackle(content);
                MoveSet[3] = new Abilities.Glare(content);
            }
            else
            {
                MoveSet[0] = new Abilities.Slash(content);
                MoveSet[1] = new Abilities.Brace(content);
                MoveSet[2] = new Abilities.Tackle(content);
                MoveSet[3] = new Abilities.Glare(content);
            }
            Name = "SCOUT";
            element = ELEMENT.NORMAL;

            //BASE STATS 
            HP = 11;
            MP = 40;
            Att = 6;
            Def = 5;
            MagAtt = 5;
            MagDef = 5;
            Speed = 6;
            baseEXP = 20;

            // -1 means no saved value. This comes after HP and MP are set so a default fill copies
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
                // The level cubed, cut to an int, so level 3 gives 27.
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
        /// over.
        /// </summary>
        public override void LevelUp()
        {
            HP += 2;
            MP += 5;
            CurrentHP += 2;
            CurrentMP += 5;
            Att += 2;
            Def += 2;
            MagAtt += 1;
            MagDef += 2;
            Speed += 2;
            Level += 1;

            // This runs on the new level, so going from 14 to 15 adds the bonus.
            if (Level % 5 == 0)
            {
                Def += 1;
                MagAtt += 1;
                MagDef += 1;
            }
        }
    }
}
