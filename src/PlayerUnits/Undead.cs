/*
 * Builds the EARTH-element UNDEAD unit: the constructor picks one of three ability sets by level,
 * sets base stats and seeds current HP, MP and EXP, and LevelUp grows Att and Def fastest, adding
 * extra MagAtt, MagDef and Speed every fifth level.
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
    class Undead : Unit
    {
        public Undead(ContentManager content, int LVL, int CHP, int CMP, int CXP)
            : base()
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy46";
            EnemySpriteFile = "Battle/Enemy46";

            MoveSet = new Ability[4];
            // Level 20 or less takes this set, above 20 but under 30 the next, 30 or more the
            // last; Level 30, for example, gets EarthStrike twice, Roar and Stalagmite.
            if(Level <= 20)
            {
                MoveSet[0] = new Bombard(content);
                MoveSet[1] = new Brace(content);
                MoveSet[2] = new Bombard(content);
                MoveSet[3] = new Fissure(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new EarthStrike(content);
                MoveSet[1] = new Brace(content);
                MoveSet[2] = new Bombard(content);
                MoveSet[3] = new Bombard(content);
            }
            else
            {
                MoveSet[0] = new EarthStrike(content);
                MoveSet[1] = new Roar(content);
                MoveSet[2] = new EarthStrike(content);
                MoveSet[3] = new Stalagmite(content);
            }

            Name = "UNDEAD";
            element = ELEMENT.EARTH;
            // The 13 HP is set before CurrentHP so the setter can cap against it; a CHP of 15
            // would be stored as 13.
            HP = 13;
            MP = 70;
            Att = 7;
            Def = 5;
            MagAtt = 5;
            MagDef = 5;
            Speed = 5;

            baseEXP = 35;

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

            // canLearn compares names to this list with an exact, case-sensitive Contains.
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

            // Increased after HP and MP, so the raised maximum is already in place when the
            // setters clamp.
            CurrentHP += 3;
            CurrentMP += 10;

            Att += 4;
            Def += 3;
            MagAtt += 1;
            MagDef += 2;
            Speed += 1;
            Level += 1;

            // Evaluated with the new Level; going from 9 to 10 gives MagAtt +2, MagDef +3 and
            // Speed +2 for that level.
            if (Level % 5 == 0)
            {
                MagAtt += 1;
                MagDef += 1;
                Speed += 1;
            }
        }
    }
}
