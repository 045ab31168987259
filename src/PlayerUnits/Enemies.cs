/*
 * Builds the BLUE MAGE unit. The constructor picks one of three four-ability sets from the
 * starting level, sets fixed base stats, restores saved HP, MP and EXP or derives defaults, and
 * fills a list of move names. LevelUp then grows the stats one level per call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class BlueMage : Unit
    {
        public BlueMage(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy19";
            EnemySpriteFile = "Battle/Enemy19";
            this.MoveSet = new Ability[4];
            // There are three tiers by starting level: 20 or lower, 21 to 29, and 30 or higher.
            // LevelUp does not touch MoveSet, so the set chosen here stays after levelling.
            if (Level <= 20)
            {
                MoveSet[0] = new Tornado(content); 
                MoveSet[1] = new Restore(content);
                MoveSet[2] = new Lightning(content);
                MoveSet[3] = new Hex(content);
            }
            else if (Level>20 && Level<30)
            {
                MoveSet[0] = new Bubble(content);
                MoveSet[1] = new Restore(content);
                MoveSet[2] = new Lightning(content);
                MoveSet[3] = new MegaHex(content);
            }
            else
            {
                MoveSet[0] = new LeafStrike(content);
                MoveSet[1] = new LightPulse(content);
                MoveSet[2] = new JetStream(content);
                MoveSet[3] = new MegaHex(content);
            }
            Name = "BLUE MAGE";
            element = ELEMENT.NORMAL;

            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 7;
            MagDef = 6;
            Speed = 5;
            baseEXP = 40;

            // A value of -1 means no saved value, so the unit starts full. Any other value,
            // including 0, is kept as given.
            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            // With no saved EXP the default is the level cubed; level 10 gives 1000, level 3 gives
            // 27.
            if (CXP == -1) { CurrentEXP = (int)Math.Pow((double)Level, 3f); } else { CurrentEXP = CXP; }
            this.MOVELIST = new List<string>();
            //--MOVES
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

        /// <summary>
        /// Maximum and current HP and MP rise by the same amounts, so a damaged unit keeps the same
        /// gap to full.
        /// </summary>
        public override void LevelUp()
        {
            HP = HP + 3;
            MP = MP + 10;
            CurrentHP = CurrentHP + 3;
            CurrentMP = CurrentMP + 10;

            Att = Att + 1;
            Def = Def + 2;
            MagAtt = MagAtt + 4;
            MagDef = MagDef + 3;
            Speed = Speed + 1;
            Level = Level + 1;
            // This is tested after the increment, so reaching 5, 10, 15 and so on adds a bonus;
            // going from 4 to 5 gives Att +2, Def +3 and Speed +2 in all.
            if (Level % 5 == 0)
            {
                Att = Att + 1;
                Def = Def + 1;
                Speed = Speed + 1;
            }

        }
    }


}
