/*
 * Builds the DEFENDER goblin unit. It picks four moves by the level passed in, then sets fixed
 * base stats and current HP, MP and EXP, using saved values unless they are -1. LevelUp raises
 * each stat by fixed steps, with extra Att and Speed at every fifth level.
 */
using System;
using System.Collections.Generic;

namespace RPG.PlayerUnits
{
    class GoblinDefender : Unit
    {
        public GoblinDefender(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Set first, because both the move-set tier and the default EXP read Level.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy50";
            EnemySpriteFile = "Battle/Enemy50";
            MoveSet = new Abilities.Ability[4];
            // There are three tiers: 20 or below, 21 to 29, and everything else, which is 30 and
            // up. Brace fills slots 1 and 2 in every tier.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Slash(content);
                MoveSet[1] = new Abilities.Brace(content);
                MoveSet[2] = new Abilities.Brace(content);
                MoveSet[3] = new Abilities.Intimidate(content);
            }
            else if ((Level > 20) && (Level < 30))
            {
                MoveSet[0] = new Abilities.FireCleave(content);
                MoveSet[1] = new Abilities.Brace(content);
                MoveSet[2] = new Abilities.Brace(content);
                MoveSet[3] = new Abilities.FireCleave(content);
            }
            else
            {
                MoveSet[0] = new Abilities.LightStrike(content);
                MoveSet[1] = new Abilities.Brace(content);
                MoveSet[2] = new Abilities.Brace(content);
                MoveSet[3] = new Abilities.DarkStrike(content);
            }
            Name = "DEFENDER";
            element = ELEMENT.NORMAL;

            //BASE STATS 
            HP = 12;
            MP = 40;
            Att = 5;
            Def = 7;
            MagAtt = 5;
            MagDef = 7;
            Speed = 5;

            baseEXP = 30;

            // -1 means no saved value. This check has to come after HP and MP are assigned, or the
            // default would copy whatever they held before.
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
                // The level cubed, cut to an int, so level 12 gives 1728.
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
            Att += 2;
            Def += 4;
            MagAtt += 1;
            MagDef += 4;
            Speed += 1;
            Level += 1;

            // This is checked after the increment, so going from level 9 to 10 adds the bonus.
            if (Level % 5 == 0)
            {
                Att += 1;
                Speed += 1;
            }
        }
    }
}
