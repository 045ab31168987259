/*
 * Builds a fire-element unit with a fixed set of four abilities and fixed base stats. Current HP,
 * MP and EXP come from the arguments, where -1 selects full HP, full MP or Level cubed; for
 * example, level 3 gives 27. LevelUp adds fixed amounts to each stat, and adds one extra point of
 * Speed when the new level is a multiple of 5.
 */
using Microsoft.Xna.Framework.Content;
using System;
using System.Collections.Generic;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class DemonKing : Unit
    {
        public DemonKing(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy40";
            EnemySpriteFile = "Battle/Enemy40";

            // Set move set for instance
            MoveSet = new Ability[4];
            // Every instance gets these four abilities at any level.
            MoveSet[0] = new DarkPulse(content);
            MoveSet[1] = new Meditate(content);
            MoveSet[2] = new NightBlade(content);
            MoveSet[3] = new Devour(content);

            // Assign stats and starting level
            Name = "DEMON KING";
            element = ELEMENT.FIRE;
            HP = 12;
            MP = 70;
            Att = 7;
            Def = 6;
            MagAtt = 7;
            MagDef = 6;
            Speed = 5;
            baseEXP = 60;

            // Current HP/MP
            if (CHP == -1) CurrentHP = HP;
            else CurrentHP = CHP;
            if (CMP == -1) CurrentMP = MP;
            else CurrentMP = CMP;

            // Current EXP
            if (CXP == -1) CurrentEXP = (int)Math.Pow(Level, 3);
            else CurrentEXP = CXP;

            // Set available move list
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
            // Current values rise by the same amounts as the maximums, so the gap to full stays
            // the same.
            CurrentHP += 3;
            CurrentMP += 10;

            Att += 4;
            Def += 2;
            MagAtt += 3;
            MagDef += 2;
            Speed += 1;

            // Level rises before the check, so reaching 10 gives Speed 2 that time instead of 1.
            Level++;

            // Higher stat gains every 5th level
            if (Level % 5 == 0)
            {
                Speed += 1;
            }
        }
    }
}
