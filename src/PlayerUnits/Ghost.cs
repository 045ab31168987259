/*
 * Builds the GHOST unit: the constructor chooses one of three ability sets by level, sets base
 * stats, seeds current HP, MP and EXP from its arguments and lists the ability names canLearn
 * accepts. LevelUp adds a fixed growth per level, and Unit.GrowToLevel calls it repeatedly until a
 * target level is reached.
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
    class Ghost : Unit
    {
        public Ghost(ContentManager content, int LVL, int CHP, int CMP, int CXP)
            : base()
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy30";
            EnemySpriteFile = "Battle/Enemy30";

            MoveSet = new Ability[4];
            // Level 20 or below takes this set, 21 to 29 the second and 30 or more the third;
            // Level 25, for example, gets LightBlade, Hex, Devour and Tornado.
            if(Level <= 20)
            {
                MoveSet[0] = new Devour(content);
                MoveSet[1] = new Hex(content);
                MoveSet[2] = new NightBlade(content);
                MoveSet[3] = new Bubble(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new LightBlade(content);
                MoveSet[1] = new Hex(content);
                MoveSet[2] = new Devour(content);
                MoveSet[3] = new Tornado(content);
            }
            else
            {
                MoveSet[0] = new Devour(content);
                MoveSet[1] = new MegaHex(content);
                MoveSet[2] = new LightPulse(content);
                MoveSet[3] = new DarkStrike(content);
            }

            Name = "GHOST";
            element = ELEMENT.LIGHTNING;
            // HP and MP are set before CurrentHP and CurrentMP below because those setters cut any
            // value above the maximum; these are base values and are not scaled by Level.
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 4;
            MagDef = 6;
            Speed = 6;

            baseEXP = 30;

            //Use -1 as a flag to set the CurrentHP/CurrentMP to the max amounts, otherwise, use what was passed in
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;

            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;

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

            // Raised after HP and MP so the setter clamp uses the new maximum: a unit at 12/12 HP
            // ends at 14/14.
            CurrentHP += 2;
            CurrentMP += 10;

            Att += 1;
            Def += 2;
            MagAtt += 4;
            MagDef += 3;
            Speed += 2;
            Level += 1;

            // Level is already raised here, so the bonus applies on reaching 5, 10, 15 and so on;
            // going from 9 to 10 gives Att +2 and Def +3 in total.
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
            }
        }
    }
}
