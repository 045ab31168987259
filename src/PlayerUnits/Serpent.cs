/*
 * Builds the SERPENT unit, a WATER-element Unit starting with Tackle, IceDrop and two EmptySlot
 * entries. The player path, LevelUp, raises HP, MP and Level and awards StatPoints; RivalLevelUp,
 * chosen by Unit.GrowToLevel when isRival is true, raises all stats directly.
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
    class Serpent : Unit
    {
        public Serpent(ContentManager content, int LVL, int CHP, int CMP, int CXP)
            : base()
        {
            Level = LVL;
            BattleSpriteFile = "Battle/serpentbattle";
            EnemySpriteFile = "Battle/seaserpent";

            MoveSet = new Ability[4];
            MoveSet[0] = new Tackle(content);
            MoveSet[1] = new IceDrop(content);
            // These two slots are the ones AddMove can fill later, provided their movetype reads
            // EMPTY.
            MoveSet[2] = new EmptySlot();
            MoveSet[3] = new EmptySlot();

            Name = "SERPENT";
            element = ELEMENT.WATER;
            
            // Base values with no Level scaling; the CurrentHP and CurrentMP setters below clamp
            // against them, so they must be set first.
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 7;
            MagDef = 6;
            Speed = 5;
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

            // Default EXP is Level cubed; with Level 7 that is 343, and EXPNeeded then asks for
            // 512 before level 8.
            if (CXP == -1)
                CurrentEXP = (int)Math.Pow((double)Level, 3.0);
            else
                CurrentEXP = CXP;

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
            MOVELIST.Add("LIGHTBRACE");
            MOVELIST.Add("DEVOUR");
            MOVELIST.Add("BUBBLE");
            MOVELIST.Add("ICE DROP");
            MOVELIST.Add("JETSTREAM");
            MOVELIST.Add("WATERSPIKE");
            MOVELIST.Add("WHIRLWIND");
            MOVELIST.Add("TORNADO");
            MOVELIST.Add("HURRICANE");
            MOVELIST.Add("LIGHTPULSE");
            MOVELIST.Add("DARKCLOUD");
            MOVELIST.Add("HEX");
            MOVELIST.Add("MEGA HEX");
            MOVELIST.Add("REGEN");
            MOVELIST.Add("HINDER");
            MOVELIST.Add("BOOST");
        }

        public override void LevelUp()
        {
            HP += 2;
            // Each current value rises after its maximum so the setter does not cut it at the old
            // value: at 12/12 HP the unit ends at 14/14.
            CurrentHP += 2;
            MP += 10;
            CurrentMP += 10;
            Level += 1;

            if (Level % 5 == 0)
                StatPoints += 2;

            // Every level gives 12 points, plus 2 more when the new level is a multiple of 5, so
            // going from 9 to 10 yields 14.
            StatPoints += 12;
        }

        public override void RivalLevelUp()
        {
            HP += 2;
            MP += 10;

            CurrentHP += 2;
            CurrentMP += 10;

            Att += 1;
            Def += 2;
            MagAtt += 4;
            MagDef += 3;
            Speed += 2;
            Level += 1;

            // On rival growth every fifth level adds Att, Def and Speed +1 and 2 StatPoints; going
            // from 4 to 5 totals Def +3 and Speed +3.
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
                Speed += 1;
                StatPoints += 2;
            }
        }
    }
}
