/*
 * Builds the LION unit, which starts with two abilities and two EmptySlot entries and has two
 * growth paths. LevelUp raises only HP, MP and Level and awards StatPoints, leaving the other
 * stats unchanged; RivalLevelUp raises every stat directly and is the one Unit.GrowToLevel calls
 * when isRival is true.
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
    class Lion : Unit
    {
        public Lion(ContentManager content, int LVL, int CHP, int CMP, int CXP)
            : base()
        {
            Level = LVL;
            BattleSpriteFile = "Battle/lionbattle";
            EnemySpriteFile = "Battle/firelion";

            MoveSet = new Ability[4];
            // Only slots 0 and 1 hold moves here; AddMove later fills the first slot whose
            // movetype is EMPTY.
            MoveSet[0] = new Claw(content);
            MoveSet[1] = new FireLash(content);
            MoveSet[2] = new EmptySlot();
            MoveSet[3] = new EmptySlot();

            Name = "LION";
            element = ELEMENT.FIRE;
            HP = 11;
            MP = 70;
            Att = 6;
            Def = 5;
            MagAtt = 6;
            MagDef = 5;
            Speed = 7;
            // Starts at zero and is only added to by LevelUp and RivalLevelUp below.
            StatPoints = 0;

            baseEXP = 35;

            //Use -1 as a flag to set the CurrentHP/CurrentMP to the max amounts, otherwise, use what was passed in
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;

            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;

            // Default EXP is Level cubed: a Level 3 Lion starts at 27, below the 64 that EXPNeeded
            // reports at that level.
            if (CXP == -1)
                CurrentEXP = (int)Math.Pow((double)Level, 3.0);
            else
                CurrentEXP = CXP;

            // canLearn accepts an ability only if its AbilityName equals one of these strings
            // exactly, such as MEGA HEX with its space.
            MOVELIST = new List<string>();
            MOVELIST.Add("TACKLE");
            MOVELIST.Add("SCRATCH");
            MOVELIST.Add("SLASH");
            MOVELIST.Add("INTIMIDATE");
            MOVELIST.Add("ROAR");
            MOVELIST.Add("BRACE");
            MOVELIST.Add("GLARE");
            MOVELIST.Add("SUBDUE");
            MOVELIST.Add("AGILITY");
            MOVELIST.Add("RESTORE");
            MOVELIST.Add("DISPEL");
            MOVELIST.Add("MEDITATE");
            MOVELIST.Add("LIGHTBRACE");
            MOVELIST.Add("DEVOUR");
            MOVELIST.Add("FIREBLADE");
            MOVELIST.Add("FIRECLEAVE");
            MOVELIST.Add("FIRELASH");
            MOVELIST.Add("INCINERATE");
            MOVELIST.Add("FISSURE");
            MOVELIST.Add("BOMBARD");
            MOVELIST.Add("EARTHSTRIKE");
            MOVELIST.Add("LIGHTSTRIKE");
            MOVELIST.Add("DARKSTRIKE");
            MOVELIST.Add("HEX");
            MOVELIST.Add("MEGA HEX");
            MOVELIST.Add("REGEN");
            MOVELIST.Add("HINDER");
            MOVELIST.Add("BOOST");

        }

        public override void LevelUp()
        {
            HP += 3;
            CurrentHP += 3;
            MP += 7;
            CurrentMP += 7;
            Level += 1;

            // Level is raised before this check, so reaching a multiple of 5 gives 14 points for
            // that level instead of 12; going from level 1 to 5 yields 12+12+12+14 = 50.
            if (Level % 5 == 0)
                StatPoints += 2;

            StatPoints += 12;
        }

        public override void RivalLevelUp()
        {
            HP += 3;
            MP += 7;

            CurrentHP += 3;
            CurrentMP += 7;

            Att += 2;
            Def += 2;
            MagAtt += 3;
            MagDef += 1;
            Speed += 4;
            Level += 1;

            // On reaching each fifth level the rival path also adds Def, HP, MagDef and 2
            // StatPoints, raising HP and CurrentHP together so a unit at full health stays full.
            if (Level % 5 == 0)
            {
                Def += 1;
                HP += 1;
                CurrentHP += 1;
                MagDef += 1;
                StatPoints += 2;
            }
        }
    }
}
