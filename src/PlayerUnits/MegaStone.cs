/*
 * Builds an earth-element unit whose abilities depend on its starting level, while its base stats
 * do not. A -1 for current HP, MP or EXP means full HP, full MP or Level cubed. Any other value is
 * stored as given. LevelUp raises the stats and the current HP and MP by fixed steps, and gives
 * Att, MagAtt and Speed one extra point each when the level reached is divisible by 5.
 */
using Microsoft.Xna.Framework.Content;
using System;
using System.Collections.Generic;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class MegaStone : Unit
    {
        public MegaStone(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Level is assigned before the band checks below. Levels 20 and under get the first
            // set, 21 to 29 the second, and 30 and above the third.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy43";
            EnemySpriteFile = "Battle/Enemy43";

            // Set move set for instance
            MoveSet = new Ability[4];

            // Low level megastone
            if (Level <= 20)
            {
                MoveSet[0] = new Bombard(content);
                MoveSet[1] = new Fissure(content);
                MoveSet[2] = new Fissure(content);
                // Brace is in slot 3 in all three bands; the other slots hold repeated earth
                // abilities.
                MoveSet[3] = new Brace(content);
            }
            // Tremor megastone
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new EarthStrike(content);
                MoveSet[1] = new Bombard(content);
                MoveSet[2] = new Bombard(content);
                MoveSet[3] = new Brace(content);
            }
            // Stone megastone
            else
            {
                // At level 30 and above, three of the four slots are separate EarthStrike
                // instances.
                MoveSet[0] = new EarthStrike(content);
                MoveSet[1] = new EarthStrike(content);
                MoveSet[2] = new EarthStrike(content);
                MoveSet[3] = new Brace(content);
            }

            // Assign stats and starting level
            Name = "MEGASTONE";
            element = ELEMENT.EARTH;
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 7;
            MagAtt = 5;
            MagDef = 7;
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

            // The same fifteen names are added in this order at every level.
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
            // Current values rise with the maximums, so damage already taken carries over
            // unchanged.
            CurrentMP += 10;

            Att += 2;
            Def += 4;
            MagAtt += 1;
            MagDef += 3;
            Speed += 1;

            // Level rises before the check, so reaching 5 from 4 gives Att 3, MagAtt 2 and Speed 2
            // for that step.
            Level++;

            // Higher stat gains every 5th level
            if (Level % 5 == 0)
            {
                Att += 1;
                MagAtt += 1;
                Speed += 1;
            }
        }
    }
}
