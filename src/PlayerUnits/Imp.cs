/*
 * Builds a dark-element unit that picks one of three four-ability sets by starting level and has
 * fixed base stats. Current HP, MP and EXP are restored from the arguments; -1 gives full HP, full
 * MP or Level cubed. LevelUp grows each stat by a fixed step and adds MagAtt and MagDef bonuses
 * when the new level is a multiple of 5.
 */
using Microsoft.Xna.Framework.Content;
using System;
using System.Collections.Generic;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class Imp : Unit
    {
        public Imp(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // The band checks read Level, so it is set first: 20 or under, 21 to 29, and 30 or
            // above.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy3";
            EnemySpriteFile = "Battle/Enemy3";

            // Set move set for instance
            MoveSet = new Ability[4];

            // Low level imp
            if (Level <= 20)
            {
                // This set and the next are made of two pairs of the same ability.
                MoveSet[0] = new NightBlade(content);
                MoveSet[1] = new NightBlade(content);
                MoveSet[2] = new Agility(content);
                MoveSet[3] = new Agility(content);
            }
            // Stealthy imp
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new NightBlade(content);
                MoveSet[1] = new NightBlade(content);
                MoveSet[2] = new Subdue(content);
                MoveSet[3] = new Subdue(content);
            }
            // Necromancer imp
            else
            {
                MoveSet[0] = new DarkStrike(content);
                MoveSet[1] = new DarkStrike(content);
                MoveSet[2] = new Subdue(content);
                MoveSet[3] = new Agility(content);
            }
            // Assign stats and starting level
            Name = "IMP";
            element = ELEMENT.DARK;
            HP = 12;
            MP = 70;
            Att = 6;
            Def = 6;
            MagAtt = 5;
            MagDef = 5;
            Speed = 7;
            baseEXP = 35;

            // Current HP/MP
            if (CHP == -1) CurrentHP = HP;
            else CurrentHP = CHP;
            // Only -1 selects the default value; any other number, including 0, is kept as the
            // current value.
            if (CMP == -1) CurrentMP = MP;
            else CurrentMP = CMP;

            // Current EXP
            if (CXP == -1) CurrentEXP = (int)Math.Pow(Level, 3);
            else CurrentEXP = CXP;

            // The same fifteen names are added in this order whatever the level.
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

            Att += 3;
            Def += 3;
            MagAtt += 1;
            MagDef += 1;
            Speed += 4;

            // The bonus is tested after the increment, so going from 24 to 25 gives MagAtt 2 and
            // MagDef 2.
            Level++;

            // Higher stat gains every 5th level
            if (Level % 5 == 0)
            {
                MagAtt += 1;
                MagDef += 1;
            }
        }
    }
}
