/*
 * Builds a wind-element unit at a given level and grows its stats when it levels up. The
 * constructor picks one of three four-ability sets by starting level, assigns base stats that do
 * not depend on that level, and restores current HP, MP and EXP from the arguments. LevelUp raises
 * both the maximum and the current values, with an extra bonus on levels divisible by 5.
 */
using Microsoft.Xna.Framework.Content;
using System;
using System.Collections.Generic;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class Bat : Unit
    {
        public Bat(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Level is set first because the move-set choice below reads it: 20 or below takes the
            // first set, 21 to 29 the second, and 30 or above the third.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy31";
            EnemySpriteFile = "Battle/Enemy31";

            // Set move set for instance
            MoveSet = new Ability[4];

            // Low level bat
            if (Level <= 20)
            {
                // Two slots may hold separate instances of the same ability, as slots 0 and 1 do
                // here.
                MoveSet[0] = new Whirlwind(content);
                MoveSet[1] = new Whirlwind(content);
                MoveSet[2] = new Agility(content);
                MoveSet[3] = new Subdue(content);
            }
            // Tornado bat
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Tornado(content);
                MoveSet[1] = new Tornado(content);
                MoveSet[2] = new Agility(content);
                MoveSet[3] = new Hinder(content);
            }
            // Wind bat
            else
            {
                MoveSet[0] = new Tornado(content);
                MoveSet[1] = new WingStrike(content);
                MoveSet[2] = new Hex(content);
                MoveSet[3] = new Hinder(content);
            }

            // Assign stats and starting level
            Name = "BAT";
            element = ELEMENT.WIND;
            HP = 11;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 6;
            MagDef = 5;
            Speed = 7;
            baseEXP = 25;

            // Current HP/MP
            if (CHP == -1) CurrentHP = HP;
            else CurrentHP = CHP;
            // A -1 argument means no saved value, so HP and MP start full and EXP starts at Level
            // cubed, 125 at level 5. Any other value is used as given, with no check against the
            // maximum.
            if (CMP == -1) CurrentMP = MP;
            else CurrentMP = CMP;

            // Current EXP
            if (CXP == -1) CurrentEXP = (int)Math.Pow(Level, 3);
            else CurrentEXP = CXP;

            // Every instance gets the same fifteen names in this order, whatever its level.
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
            HP += 2;
            MP += 10;
            // Current HP and MP grow by the same amounts as their maximums, so a unit 3 HP short
            // of full stays 3 HP short.
            CurrentHP += 2;
            CurrentMP += 10;

            Att += 1;
            Def += 2;
            MagAtt += 3;
            MagDef += 1;
            Speed += 4;

            // Level rises before the check below, so the bonus goes to the level just reached:
            // going from 4 to 5 gives Att 2, Def 3 and MagDef 2 in all.
            Level++;

            // Higher stat gains every 5th level
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
                MagDef += 1;
            }
        }
    }
}
