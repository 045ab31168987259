/*
 * Defines another party unit type; it has its own sprite, moves and MP, but the same base combat
 * stats and level growth pattern as the dark unit.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPG.Abilities;
#endregion


namespace RPG.PlayerUnits
{
    class EarthDragon : Unit
    {
        public EarthDragon(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy23";
            EnemySpriteFile = "Battle/Enemy23";
            MoveSet = new Ability[4];

            // The three move sets cover LVL 20 or below, 21 to 29, and 30 upward; only the top
            // band includes Restore, in the last slot.
            if (Level <= 20)
            {
                MoveSet[0] = new Bombard(content);
                MoveSet[1] = new Fissure(content);
                MoveSet[2] = new Hex(content);
                MoveSet[3] = new Bombard(content);
            }

            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Bombard(content);
                MoveSet[1] = new Stalagmite(content);
                MoveSet[2] = new Stalagmite(content);
                MoveSet[3] = new Bombard(content);
            }
            else
            {
                MoveSet[0] = new EarthStrike(content);
                MoveSet[1] = new EarthStrike(content);
                MoveSet[2] = new Stalagmite(content);
                MoveSet[3] = new Restore(content);
            }


            // The stats below are fixed whatever the LVL passed in, so a unit created at a high
            // level starts from these numbers.
            Name = "EARTH WYRM";
            element = ELEMENT.EARTH;
            HP = 12;
            MP = 40;
            Att = 7;
            Def = 5;
            MagAtt = 6;
            MagDef = 5;
            Speed = 6;
            baseEXP = 60;

            // -1 in any of the last three arguments selects a default: full HP of 12, full MP of
            // 40, and EXP of Level cubed, for example 1000 at LVL 10. Other values are used
            // unchanged.
            if (CHP == -1)
            {
                CurrentHP = HP;
            }

            else
            {
                CurrentHP = CHP;
            }

            if (CMP == -1)
            {
                CurrentMP = MP;
            }

            else
            {
                CurrentMP = CMP;
            }

            if (CXP == -1)
            {
                CurrentEXP = (int)Math.Pow(Level, 3);
            }
            else
            {
                CurrentEXP = CXP;
            }
        }
        /// <summary>
        /// HP, MP and their current values grow together, so a damaged unit keeps its missing HP.
        /// After Level increments, a multiple of 5 adds one more Def and MagDef; for example, 9 to
        /// 10 gives Def +3.
        /// </summary>
        public override void LevelUp()
        {
            HP += 3;
            MP += 5;
            CurrentHP += 3;
            CurrentMP += 5;

            Att += 3;
            Def += 2;

            MagAtt += 3;
            MagDef += 2;

            Speed += 2;

            Level += 1;

            if (Level % 5 == 0)
            {
                Def += 1;
                MagDef += 1;
            }
        }
    }
}
