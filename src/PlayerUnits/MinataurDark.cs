/*
 * Builds a dark-element unit with a fixed set of four abilities, lower MP than most units here,
 * and fixed base stats. A -1 for current HP, MP or EXP gives full HP, full MP or Level cubed. This
 * constructor assigns no MOVELIST. LevelUp adds fixed gains, with MagDef and Speed bonuses when
 * the new level is divisible by 5.
 */
using Microsoft.Xna.Framework.Content;
using System;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class MinataurD : Unit
    {
        public MinataurD(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy11";
            EnemySpriteFile = "Battle/Enemy11";

            // Set move set for instance
            MoveSet = new Ability[4];
            // DarkStrike fills both slot 1 and slot 3.
            MoveSet[0] = new Agility(content);
            MoveSet[1] = new DarkStrike(content);
            MoveSet[2] = new Devour(content);
            MoveSet[3] = new DarkStrike(content);

            // Assign stats and starting level
            Name = "MINATAURD";
            element = ELEMENT.DARK;
            HP = 13;
            MP = 45;
            Att = 6;
            Def = 6;
            MagAtt = 7;
            MagDef = 6;
            Speed = 5;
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
            // Current MP grows by 5 to match the smaller MP step.
            CurrentMP += 5;

            Att += 3;
            Def += 3;
            MagAtt += 4;
            MagDef += 1;
            Speed += 1;

            // Going from 9 to 10 gives MagDef 2 and Speed 2.
            Level++;

            // Higher stat gains every 5th level
            if (Level % 5 == 0)
            {
                MagDef += 1;
                Speed += 1;
            }
        }
    }
}
