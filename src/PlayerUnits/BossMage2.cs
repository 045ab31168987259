/*
 * Builds a dark-element boss unit whose four abilities are the same at every level. It sets fixed
 * base stats, then restores current HP, MP and EXP, where -1 means full HP, full MP or Level
 * cubed. LevelUp raises the stats by fixed steps, with an extra bonus on levels divisible by 5.
 */
using Microsoft.Xna.Framework.Content;
using System;
using System.Collections.Generic;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class BossMage2 : Unit
    {
        public BossMage2(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy16";
            EnemySpriteFile = "Battle/Enemy16";

            // Set move set for instance
            MoveSet = new Ability[4];
            // Unlike the units that choose by level band, this one ignores LVL when filling the
            // move set.
            MoveSet[0] = new LightBrace(content);
            MoveSet[1] = new Voltage(content);
            MoveSet[2] = new Incinerate(content);
            MoveSet[3] = new MegaHex(content);

            // Assign stats and starting level
            Name = "MEGA MAGUS";
            element = ELEMENT.DARK;
            HP = 13;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 7;
            MagDef = 7;
            Speed = 6;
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
            HP += 4;
            MP += 10;
            // Current values rise with the maximums, so any damage already taken stays the same in
            // size.
            CurrentHP += 4;
            CurrentMP += 10;

            Att += 1;
            Def += 2;
            MagAtt += 4;
            MagDef += 3;
            Speed += 2;

            // Level is incremented before the check, so going from 9 to 10 gives Att 2 and Def 3.
            Level++;

            // Higher stat gains every 5th level
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
            }
        }
    }
}
