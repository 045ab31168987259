/*
 * Builds the EARTH-element UNDEADCRAB unit with the same ability set at every level, base stats
 * led by Def, and a LevelUp that grows Def fastest, with a wider bonus every fifth level.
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
    class UndeadCrab : Unit
    {
        public UndeadCrab(ContentManager content, int LVL, int CHP, int CMP, int CXP)
            : base()
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy47";
            EnemySpriteFile = "Battle/Enemy47";

            MoveSet = new Ability[4];
            // These four moves do not depend on Level; Brace fills two slots as two separate
            // instances.
            MoveSet[0] = new Brace(content);
            MoveSet[1] = new Brace(content);
            MoveSet[2] = new Tackle(content);
            MoveSet[3] = new Fissure(content);

            Name = "UNDEADCRAB";
            element = ELEMENT.EARTH;
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 7;
            MagAtt = 5;
            MagDef = 5;
            Speed = 5;

            // Base EXP is 20 here, while the other stat values match the pattern set for HP and MP
            // above.
            baseEXP = 20;

            //Use -1 as a flag to set the CurrentHP/CurrentMP to the max amounts, otherwise, use what was passed in
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;

            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;

            // A default EXP is Level cubed; Level 2 gives 8, and EXPNeeded then reports 27.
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

            // Comes after HP and MP so the CurrentHP and CurrentMP setters clamp against the new
            // maximum.
            CurrentHP += 3;
            CurrentMP += 10;

            Att += 2;
            Def += 4;
            MagAtt += 1;
            MagDef += 2;
            Speed += 2;
            Level += 1;

            // Uses the incremented Level; reaching 20 from 19 yields Att +3, MagAtt +2, MagDef +3
            // and Speed +3 in total.
            if (Level % 5 == 0)
            {
                Att += 1;
                MagAtt += 1;
                MagDef += 1;
                Speed += 1;
            }
        }
    }
}
