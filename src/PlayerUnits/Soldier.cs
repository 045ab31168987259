/*
 * Builds the SOLDIER unit, a NORMAL-element Unit whose ability set depends on level, with base
 * stats and current values seeded from the arguments. Its LevelUp gives Att the largest gain, and
 * GetWeakness returns an empty list for NORMAL, so no element counts as its weakness.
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
    class Soldier : Unit
    {
        public Soldier(ContentManager content, int LVL, int CHP, int CMP, int CXP)
            : base()
        {
            Level = LVL;
            BattleSpriteFile = "Battle/soldier1";
            EnemySpriteFile = "Battle/soldier1";

            MoveSet = new Ability[4];
            // Level 20 and under uses this set, 21 to 29 the next, 30 and up the last; the lower
            // two tiers each repeat one ability in two slots as separate instances.
            if(Level <= 20)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new Brace(content);
                MoveSet[2] = new Slash(content);
                MoveSet[3] = new Intimidate(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new FireBlade(content);
                MoveSet[2] = new Slash(content);
                MoveSet[3] = new FireBlade(content);
            }
            else
            {
                MoveSet[0] = new Boost(content);
                MoveSet[1] = new FireBlade(content);
                MoveSet[2] = new Slash(content);
                MoveSet[3] = new NightBlade(content);
            }

            Name = "SOLDIER";
            element = ELEMENT.NORMAL;
            // Must come before the CurrentHP and CurrentMP assignments, because those setters cap
            // at HP and MP; with HP still 0, every CHP would become 0.
            HP = 12;
            MP = 70;
            Att = 6;
            Def = 6;
            MagAtt = 5;
            MagDef = 5;
            Speed = 5;

            baseEXP = 40;

            //Use -1 as a flag to set the CurrentHP/CurrentMP to the max amounts, otherwise, use what was passed in
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;

            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;

            // With CXP -1 a Level 20 Soldier starts at 8000 EXP, and EXPNeeded reports 9261 for
            // reaching level 21.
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
            HP += 3;
            MP += 10;

            CurrentHP += 3;
            CurrentMP += 10;

            Att += 3;
            Def += 2;
            MagAtt += 1;
            MagDef += 2;
            Speed += 2;
            Level += 1;

            // Level has already gone up, so the MagAtt and MagDef bonus arrives on reaching 5, 10,
            // 15; going from 4 to 5, MagAtt gains 2 and MagDef 3.
            if (Level % 5 == 0)
            {
                MagAtt += 1;
                MagDef += 1;
            }
        }
    }
}
