/*
 * Builds an earth-element unit whose moves change with its starting level while its base stats
 * stay fixed. A -1 for current HP, MP or EXP means full HP, full MP or Level cubed, so a fresh
 * level 4 unit starts with 64 EXP. LevelUp adds fixed gains to each stat and to current HP and MP,
 * and adds an extra point of MagAtt and Speed when the level reached is divisible by 5.
 */
using Microsoft.Xna.Framework.Content;
using System;
using System.Collections.Generic;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class Golem : Unit
    {
        public Golem(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Level must be set before the band checks below: 20 or under, 21 to 29, and 30 or
            // above each get their own set.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy13";
            EnemySpriteFile = "Battle/Enemy13";

            // Set move set for instance
            MoveSet = new Ability[4];

            // Low level golem
            if (Level <= 20)
            {
                // Bombard fills two slots, and LightBrace stays in slot 3 in every band.
                MoveSet[0] = new Fissure(content);
                MoveSet[1] = new Bombard(content);
                MoveSet[2] = new Bombard(content);
                MoveSet[3] = new LightBrace(content);
            }
            // Tremor golem
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Bombard(content);
                MoveSet[1] = new Bombard(content);
                MoveSet[2] = new Stalagmite(content);
                MoveSet[3] = new LightBrace(content);
            }
            // Stone golem
            else
            {
                MoveSet[0] = new EarthStrike(content);
                MoveSet[1] = new EarthStrike(content);
                MoveSet[2] = new Stalagmite(content);
                MoveSet[3] = new LightBrace(content);
            }

            // Assign stats and starting level
            Name = "GOLEM";
            element = ELEMENT.EARTH;
            HP = 13;
            MP = 70;
            Att = 6;
            Def = 7;
            MagAtt = 5;
            MagDef = 6;
            Speed = 5;
            baseEXP = 40;

            // Current HP/MP
            if (CHP == -1) CurrentHP = HP;
            else CurrentHP = CHP;
            if (CMP == -1) CurrentMP = MP;
            else CurrentMP = CMP;

            // Current EXP
            if (CXP == -1) CurrentEXP = (int)Math.Pow(Level, 3);
            else CurrentEXP = CXP;

            // All instances get the same fifteen names in this order.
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
            CurrentHP += 4;
            // Raising current HP and MP alongside the maximums keeps the missing amount unchanged.
            CurrentMP += 10;

            Att += 3;
            Def += 4;
            MagAtt += 1;
            MagDef += 2;
            Speed += 2;

            // The check uses the new level, so going from 19 to 20 gives MagAtt 2 and Speed 3.
            Level++;

            // Higher stat gains every 5th level
            if (Level % 5 == 0)
            {
                MagAtt += 1;
                Speed += 1;
            }
        }
    }
}
