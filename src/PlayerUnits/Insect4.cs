/*
 * Builds the BUTTERFLY unit, a NATURE-element Unit whose constructor picks one of three ability
 * sets by level, sets base stats and seeds current HP, MP and EXP, and whose LevelUp adds a fixed
 * growth per level with an extra bonus every fifth level.
 */
using System;
using System.Collections.Generic;
using RPG.EquipItems;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class Insect4 : Unit
    {
        public Insect4(ContentManager content, int LVL, int CHP, int CMP, int CXP)
            : base()
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Insect4";
            EnemySpriteFile = "Battle/Insect4";

            MoveSet = new Ability[4];
            // The tiers are Level 20 or below, 21 to 29, and 30 or more; the first tier holds two
            // separate Tackle instances, so two slots use the same move.
            if(Level <= 20)
            {
                MoveSet[0] = new Tackle(content);
                MoveSet[1] = new Tackle(content);
                MoveSet[2] = new Whirlwind(content);
                MoveSet[3] = new Glare(content);
            }
            else if(Level > 20 && Level < 30)
            {
                MoveSet[0] = new Meditate(content);
                MoveSet[1] = new Tornado(content);
                MoveSet[2] = new Whirlwind(content);
                MoveSet[3] = new Glare(content);
            }
            else
            {
                MoveSet[0] = new Tackle(content);
                MoveSet[1] = new WingStrike(content);
                MoveSet[2] = new Tornado(content);
                MoveSet[3] = new Meditate(content);
            }

            Name = "BUTTERFLY";
            element = ELEMENT.NATURE;
            // Set ahead of the current values, since CurrentHP and CurrentMP clamp to HP and MP; a
            // CHP of 20 passed in is stored as 12.
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 7;
            MagDef = 5;
            Speed = 5;
            baseEXP = 25;

            //Use -1 as a flag to set the CurrentHP/CurrentMP to the max amounts, otherwise, use what was passed in
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;

            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;

            // A default EXP equals Level cubed, e.g. Level 10 gives 1000, the amount EXPNeeded
            // returns for a level-9 unit.
            if (CXP == -1)
                CurrentEXP = (int)Math.Pow((double)Level, 3.0);
            else
                CurrentEXP = CXP;

            // canLearn matches ability names against this list exactly, spaces and capitals
            // included.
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

        public override void LevelUp()
        {
            HP += 3;
            MP += 10;

            CurrentHP += 3;
            CurrentMP += 10;

            Att += 1;
            Def += 2;
            MagAtt += 3;
            MagDef += 3;
            Speed += 2;
            Level += 1;

            // Checked after Level is raised, so reaching 15 from 14 adds Att +2, Def +3 and Speed
            // +3 in total for that level.
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
                Speed += 1;
            }
        }
    }
}
