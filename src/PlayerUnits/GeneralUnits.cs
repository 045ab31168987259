/*
 * Defines six general units that share one construction pattern and differ in sprite, display
 * name, element, base stats and level-up growth. Each constructor fills a four-slot move set that
 * does not depend on level, sets base stats, then restores saved HP, MP and EXP or derives
 * defaults. Each LevelUp adds the same HP and MP amount to both the maximum and the current value
 * and applies fixed stat gains. It adds a small extra bonus whenever the new level is a multiple
 * of 5.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    /// <summary>
    /// Earth-element general with the highest base Def of the six, 7.
    /// </summary>
    class General1 : Unit
    {
        public General1(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/general1";
            EnemySpriteFile = "Battle/general1";
            // Two abilities are each built twice, so slots 0 and 2 hold separate Slash objects and
            // slots 1 and 3 separate FireBlade objects.
            this.MoveSet = new Ability[4];
            MoveSet[0] = new Slash(content);
            MoveSet[1] = new FireBlade(content);
            MoveSet[2] = new Slash(content);
            MoveSet[3] = new FireBlade(content);
            Name = "GEN. QUAKE";
            element = ELEMENT.EARTH;

            HP = 13;
            MP = 40;
            Att = 6;
            Def = 7;
            MagAtt = 5;
            MagDef = 6;
            Speed = 5;
            baseEXP = 50;

            // -1 marks no saved value: HP and MP start full, and EXP defaults to the level cubed,
            // so a level 5 unit starts with 125.
            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)Math.Pow((double)Level, 3f); } else { CurrentEXP = CXP; }
            // Left empty here, unlike BLUE MAGE, which lists move names in this list.
            this.MOVELIST = new List<string>();
        }

        /// <summary>
        /// Growth leans on Att and Def (+3 and +4 a level). Multiples of 5 add MagAtt +1 and Speed
        /// +1, so going from 9 to 10 gives MagAtt +2 and Speed +2.
        /// </summary>
        public override void LevelUp()
        {
            HP = HP + 4;
            MP = MP + 5;
            CurrentHP = CurrentHP + 4;
            CurrentMP = CurrentMP + 5;

            Att = Att + 3;
            Def = Def + 4;
            MagAtt = MagAtt + 1;
            MagDef = MagDef + 2;
            Speed = Speed + 1;
            Level = Level + 1;
            if (Level % 5 == 0)
            {
                MagAtt = MagAtt + 1;
                Speed = Speed + 1;
            }
        }
    }

    /// <summary>
    /// Water-element general whose growth favours MagAtt (+4) and MagDef (+3) over Att (+1).
    /// </summary>
    class General2 : Unit
    {
        public General2(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/general2";
            EnemySpriteFile = "Battle/general2";
            this.MoveSet = new Ability[4];
            MoveSet[0] = new Slash(content);
            MoveSet[1] = new FireBlade(content);
            MoveSet[2] = new Slash(content);
            MoveSet[3] = new FireBlade(content);
            Name = "GEN. MUSHY";
            element = ELEMENT.WATER;

            HP = 12;
            MP = 40;
            Att = 5;
            Def = 6;
            MagAtt = 7;
            MagDef = 6;
            Speed = 5;
            baseEXP = 50;

            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)Math.Pow((double)Level, 3f); } else { CurrentEXP = CXP; }
            this.MOVELIST = new List<string>();
        }

        public override void LevelUp()
        {
            HP = HP + 3;
            MP = MP + 5;
            CurrentHP = CurrentHP + 3;
            CurrentMP = CurrentMP + 5;

            Att = Att + 1;
            Def = Def + 2;
            MagAtt = MagAtt + 4;
            MagDef = MagDef + 3;
            Speed = Speed + 1;
            Level = Level + 1;
            // At levels divisible by 5, Att and Speed each gain 1 more; going from 14 to 15 gives
            // Att +2 and Speed +2.
            if (Level % 5 == 0)
            {
                Att = Att + 1;
                Speed = Speed + 1;
            }
        }
    }

    /// <summary>
    /// Fire-element general. Unlike the other five, its moves are Bombard, two separate LightBrace
    /// objects and FireBlade.
    /// </summary>
    class General3 : Unit
    {
        public General3(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/general3";
            EnemySpriteFile = "Battle/general3";
            this.MoveSet = new Ability[4];
            MoveSet[0] = new Bombard(content);
            MoveSet[1] = new LightBrace(content);
            MoveSet[2] = new LightBrace(content);
            MoveSet[3] = new FireBlade(content);
            Name = "GEN. BLAZE";
            element = ELEMENT.FIRE;

            HP = 12;
            MP = 40;
            Att = 6;
            Def = 6;
            MagAtt = 5;
            MagDef = 6;
            Speed = 6;
            baseEXP = 50;

            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)Math.Pow((double)Level, 3f); } else { CurrentEXP = CXP; }
            this.MOVELIST = new List<string>();
        }

        /// <summary>
        /// Speed grows by 2 a level. The milestone bonus is only MagAtt +1, so going from 4 to 5
        /// gives MagAtt +2.
        /// </summary>
        public override void LevelUp()
        {
            HP = HP + 3;
            MP = MP + 5;
            CurrentHP = CurrentHP + 3;
            CurrentMP = CurrentMP + 5;

            Att = Att + 3;
            Def = Def + 2;
            MagAtt = MagAtt + 1;
            MagDef = MagDef + 3;
            Speed = Speed + 2;
            Level = Level + 1;
            if (Level % 5 == 0)
            {
                MagAtt = MagAtt + 1;
            }
        }
    }

    /// <summary>
    /// Wind-element general with the highest base Att here, 7, and the fastest Att growth, +4 a
    /// level.
    /// </summary>
    class General4 : Unit
    {
        public General4(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/general4";
            EnemySpriteFile = "Battle/general4";
            this.MoveSet = new Ability[4];
            MoveSet[0] = new Slash(content);
            MoveSet[1] = new FireBlade(content);
            MoveSet[2] = new Slash(content);
            MoveSet[3] = new FireBlade(content);
            Name = "GEN. BREEZE";
            element = ELEMENT.WIND;

            HP = 12;
            MP = 40;
            Att = 7;
            Def = 6;
            MagAtt = 5;
            MagDef = 5;
            Speed = 6;
            baseEXP = 50;

            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)Math.Pow((double)Level, 3f); } else { CurrentEXP = CXP; }
            this.MOVELIST = new List<string>();
        }

        public override void LevelUp()
        {
            HP = HP + 3;
            MP = MP + 5;
            CurrentHP = CurrentHP + 3;
            CurrentMP = CurrentMP + 5;

            Att = Att + 4;
            Def = Def + 2;
            MagAtt = MagAtt + 1;
            MagDef = MagDef + 1;
            Speed = Speed + 3;
            Level = Level + 1;
            // Milestone levels add 1 each to MagAtt and MagDef, its two slowest-growing stats.
            if (Level % 5 == 0)
            {
                MagAtt = MagAtt + 1;
                MagDef = MagDef + 1;
            }
        }
    }

    /// <summary>
    /// Lightning-element general with base MagAtt 7, and per-level gains of MagAtt +4 and Def +3.
    /// </summary>
    class General5 : Unit
    {
        public General5(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/general5";
            EnemySpriteFile = "Battle/general5";
            this.MoveSet = new Ability[4];
            MoveSet[0] = new Slash(content);
            MoveSet[1] = new FireBlade(content);
            MoveSet[2] = new Slash(content);
            MoveSet[3] = new FireBlade(content);
            Name = "GEN. PATCH";
            element = ELEMENT.LIGHTNING;

            HP = 12;
            MP = 40;
            Att = 5;
            Def = 6;
            MagAtt = 7;
            MagDef = 6;
            Speed = 5;
            baseEXP = 50;

            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)Math.Pow((double)Level, 3f); } else { CurrentEXP = CXP; }
            this.MOVELIST = new List<string>();
        }

        public override void LevelUp()
        {
            HP = HP + 3;
            MP = MP + 5;
            CurrentHP = CurrentHP + 3;
            CurrentMP = CurrentMP + 5;

            Att = Att + 1;
            Def = Def + 3;
            MagAtt = MagAtt + 4;
            MagDef = MagDef + 2;
            Speed = Speed + 1;
            Level = Level + 1;
            // Milestones add Att and Speed, the same bonus as GEN. MUSHY.
            if (Level % 5 == 0)
            {
                Att = Att + 1;
                Speed = Speed + 1;
            }
        }
    }

    /// <summary>
    /// Nature-element general with the lowest base Def here, 5, but MagAtt +4 and Speed +3 each
    /// level.
    /// </summary>
    class General6 : Unit
    {
        public General6(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/general6";
            EnemySpriteFile = "Battle/general6";
            this.MoveSet = new Ability[4];
            MoveSet[0] = new Slash(content);
            MoveSet[1] = new FireBlade(content);
            MoveSet[2] = new Slash(content);
            MoveSet[3] = new FireBlade(content);
            Name = "GEN. LEAF";
            element = ELEMENT.NATURE;

            HP = 12;
           MP = 40;
           Att = 5;
           Def = 5;
           MagAtt = 7;
           MagDef = 6;
           Speed = 6;
           baseEXP = 50;

            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)Math.Pow((double)Level, 3f); } else { CurrentEXP = CXP; }
            this.MOVELIST = new List<string>();
        }

        public override void LevelUp()
        {
            HP = HP + 3;
            MP = MP + 5;
            CurrentHP = CurrentHP + 3;
            CurrentMP = CurrentMP + 5;

            Att = Att + 1;
            Def = Def + 1;
            MagAtt = MagAtt + 4;
            MagDef = MagDef + 2;
            Speed = Speed + 3;
            Level = Level + 1;
            // Milestones add 1 each to Def and Att, which grow by only 1 a level otherwise.
            if (Level % 5 == 0)
            {
                Def = Def + 1;
                Att = Att + 1;
            }
        }
    }
}
