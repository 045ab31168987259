/*
 * Defines one party unit type with a fixed base stat block, a four-slot move set chosen by level
 * band, and fixed growth each time it levels up.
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
    class DarkDragon : Unit
    {
        public DarkDragon(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy21";
            EnemySpriteFile = "Battle/Enemy21";
            MoveSet = new Ability[4];

            // The bands are LVL up to 20, 21 to 29, and 30 or more; for example, LVL 25 takes the
            // middle set. Some slots hold a second copy of the same ability class.
            if (Level <= 20)
            {
                MoveSet[0] = new NightBlade(content);
                MoveSet[1] = new Whirlwind(content);
                MoveSet[2] = new Devour(content);
                MoveSet[3] = new NightBlade(content);
            }

            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new Tornado(content);
                MoveSet[2] = new NightBlade(content);
                MoveSet[3] = new NightBlade(content);
            }
            else
            {
                MoveSet[0] = new WingStrike(content);
                MoveSet[1] = new WingStrike(content);
                MoveSet[2] = new Devour(content);
                MoveSet[3] = new DarkStrike(content);
            }

            // These base stats are the same for every LVL, because the constructor does not apply
            // LevelUp growth for the starting level.
            Name = "DARK WYRM";
            element = ELEMENT.DARK;
            HP = 12;
            MP = 45;
            Att = 7;
            Def = 5;
            MagAtt = 6;
            MagDef = 5;
            Speed = 6;
            baseEXP = 60;

            // A value of -1 in CHP, CMP or CXP means none was supplied: HP and MP then start full,
            // and EXP starts at Level cubed, so LVL 5 gives 125. Any other value is taken as
            // given, with no limit to HP or MP.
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
        /// Maximum and current HP and MP rise by the same amounts, so damage already taken carries
        /// over. Level is raised before the check, so the bonus comes on reaching 5, 10, 15 and so
        /// on; going from level 4 to 5 adds 3 Def in all.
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
