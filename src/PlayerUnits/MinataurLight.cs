/*
 * Builds a light-element unit with a fixed set of four abilities and fixed base stats. A -1 for
 * current HP, MP or EXP gives full HP, full MP or Level cubed. This constructor sets no MOVELIST.
 * LevelUp adds fixed gains, plus an extra point of Def and Speed on levels divisible by 5.
 */
using Microsoft.Xna.Framework.Content;
using System;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class MinataurL : Unit
    {
        public MinataurL(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy10";
            EnemySpriteFile = "Battle/Enemy10";

            // Set move set for instance
            MoveSet = new Ability[4];
            // All four slots hold different abilities, and the set is the same at every level.
            MoveSet[0] = new Agility(content);
            MoveSet[1] = new LightBrace(content);
            MoveSet[2] = new LightStrike(content);
            MoveSet[3] = new LightPulse(content);

            // Assign stats and starting level
            Name = "MINATAURL";
            element = ELEMENT.LIGHT;
            HP = 12;
            MP = 45;
            Att = 6;
            Def = 5;
            MagAtt = 7;
            MagDef = 5;
            Speed = 6;
            baseEXP = 50;

            // Current HP/MP
            if (CHP == -1) CurrentHP = HP;
            else CurrentHP = CHP;
            if (CMP == -1) CurrentMP = MP;
            else CurrentMP = CMP;

            // Current EXP
            if (CXP == -1) CurrentEXP = (int)Math.Pow(Level, 3);
            else CurrentEXP = CXP;
        }

        public override void LevelUp()
        {
            HP += 3;
            MP += 5;
            CurrentHP += 3;
            // Current HP and MP rise by the same amounts as the maximums, so the gap to full is
            // kept.
            CurrentMP += 5;

            Att += 2;
            Def += 1;
            MagAtt += 4;
            MagDef += 3;
            Speed += 2;

            // The check uses the new level, so going from 14 to 15 gives Def 2 and Speed 3.
            Level++;

            // Higher stat gains every 5th level
            if (Level % 5 == 0)
            {
                Def++;
                Speed++;
            }
        }
    }
}
