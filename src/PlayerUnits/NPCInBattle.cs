/*
 * Five Unit subclasses that differ only in data: sprite file, name, element, four abilities, base
 * stats, EXP value and level-up growth. Four constructors pick their ability set from the given
 * level in three bands, while Snake's set is fixed. Every constructor applies the same -1 defaults
 * for current HP, MP and EXP and fills MOVELIST with the same fifteen names. Each LevelUp override
 * adds fixed amounts and raises Level, with a small extra bonus whenever the new level is a
 * multiple of five.
 */
using System;
using System.Collections.Generic;
using RPG.Abilities;
using RPG.Area;
using RPG.Input;

namespace RPG.PlayerUnits
{
    /// <summary>
    /// The only class here with the DARK element.
    /// </summary>
    class Ghoul : Unit
    {
        /// <summary>
        /// Base stats are constants regardless of LVL; only the ability band and the defaulted EXP
        /// depend on the level.
        /// </summary>
        public Ghoul(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy20";
            EnemySpriteFile = "Battle/Enemy20";
            MoveSet = new Ability[4];
     // Bands are up to 20, 21 to 29, and 30 or above. Level 20 gets Roar, Hex and two NightBlade
     // slots, level 25 swaps Roar for NightBlade and adds Bombard, and level 30 gets Devour,
     // MegaHex and DarkStrike.
     if (Level <= 20) { MoveSet[0] = new Roar(content); MoveSet[1] = new NightBlade(content); MoveSet[2] = new Hex(content); MoveSet[3] = new NightBlade(content); }
     else if (Level > 20 && Level < 30) { MoveSet[0] = new NightBlade(content); MoveSet[1] = new NightBlade(content); MoveSet[2] = new Hex(content); MoveSet[3] = new Bombard(content); }
     else { MoveSet[0] = new NightBlade(content); MoveSet[1] = new Devour(content); MoveSet[2] = new MegaHex(content); MoveSet[3] = new DarkStrike(content); }
            Name = "GHOUL";
            element = ELEMENT.DARK;
            HP = 12;
            MP = 70;
            Att = 7;
            Def = 5;
            MagAtt = 5;
            MagDef = 6;
            Speed = 6;
            baseEXP = 35;
            // A value of -1 selects a default: full HP or MP, and EXP of Level cubed, so level 10
            // starts at 1000. Any other value, including 0, is taken as given.
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;
            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;
            if (CXP == -1)
                CurrentEXP = (int)(Math.Pow((double)Level, 3));
            else CurrentEXP = CXP;
            // A fresh list of fifteen names, identical in every class in this file; it is filled
            // separately from MoveSet, which holds the ability objects.
            this.MOVELIST = new List<string>();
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
        /// Going from level 9 to 10 gives Def +2 and MagAtt +2, because the multiple-of-five bonus
        /// adds one to each on top of the normal gain.
        /// </summary>
        public override void LevelUp()
        {
            HP += 3;
            MP += 10;
            CurrentHP += 3;
            CurrentMP += 10;
            Att += 4;
            Def += 1;
            MagAtt += 1;
            MagDef += 3;
            Speed += 3;
            Level += 1;

            if (Level % 5 == 0)
            {
                Def += 1;
                MagAtt += 1;
            }
        }
    }

    /// <summary>
    /// The lowest base EXP of the four banded classes and the same base MP as the others.
    /// </summary>
    class Grunt : Unit
    {
        public Grunt(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy5";
            EnemySpriteFile = "Battle/Enemy5";
            MoveSet = new Ability[4];
            // All three bands give the same moves, two Tackle and two Roar, so Level has no effect
            // on this ability set.
            if (Level <= 20) { MoveSet[0] = new Tackle(content); MoveSet[1] = new Tackle(content); MoveSet[2] = new Roar(content); MoveSet[3] = new Roar(content); }
            else if (Level > 20 && Level < 30) { MoveSet[0] = new Tackle(content); MoveSet[1] = new Tackle(content); MoveSet[2] = new Roar(content); MoveSet[3] = new Roar(content); }
            else { MoveSet[0] = new Tackle(content); MoveSet[1] = new Tackle(content); MoveSet[2] = new Roar(content); MoveSet[3] = new Roar(content); }
            Name = "GRUNT";
            element = ELEMENT.NORMAL;
            HP = 11;
            MP = 70;
            Att = 6;
            Def = 6;
            MagAtt = 5;
            MagDef = 5;
            Speed = 6;
            baseEXP = 25;
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;
            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;
            if (CXP == -1)
                CurrentEXP = (int)(Math.Pow((double)Level, 3));
            else CurrentEXP = CXP;
            this.MOVELIST = new List<string>();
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
        /// Going from level 4 to 5 gives HP +2, Att +3, MagAtt +2 and MagDef +3, the extra points
        /// coming from the multiple-of-five bonus.
        /// </summary>
        public override void LevelUp()
        {
            HP += 2;
            MP += 10;
            CurrentHP += 2;
            CurrentMP += 10;
            Att += 3;
            Def += 2;
            MagAtt += 1;
            MagDef += 2;
            Speed += 2;
            Level += 1;

            if (Level % 5 == 0)
            {
                MagAtt += 1;
                MagDef += 1;
            }
        }
    }

    /// <summary>
    /// Magic-leaning base stats: MagAtt 7 against Att 5.
    /// </summary>
    class LightMage : Unit
    {
        public LightMage(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy33";
            EnemySpriteFile = "Battle/Enemy33";
            MoveSet = new Ability[4];
            // Level 20 or below repeats Lightning in two slots; 21 to 29 keeps Regen and
            // Lightning; 30 and above replaces all four.
            if (Level <= 20) { MoveSet[0] = new Lightning(content); MoveSet[1] = new Restore(content); MoveSet[2] = new Regen(content); MoveSet[3] = new Lightning(content); }
            else if (Level > 20 && Level < 30) { MoveSet[0] = new Bubble(content); MoveSet[1] = new Stalagmite(content); MoveSet[2] = new Regen(content); MoveSet[3] = new Lightning(content); }
            else { MoveSet[0] = new Voltage(content); MoveSet[1] = new Restore(content); MoveSet[2] = new Incinerate(content); MoveSet[3] = new LightPulse(content); }
            Name = "LIGHT MAGE";
            element = ELEMENT.NORMAL;
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 7;
            MagDef = 6;
            Speed = 5;
            baseEXP = 40;
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;
            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;
            if (CXP == -1)
                CurrentEXP = (int)(Math.Pow((double)Level, 3));
            else CurrentEXP = CXP;
            this.MOVELIST = new List<string>();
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
        /// Same per-level gains as Necromancer except Speed, which grows by 1 here and by 2 there.
        /// Every fifth level adds one to Att, Def and Speed.
        /// </summary>
        public override void LevelUp()
        {
            HP += 3;
            MP += 10;
            CurrentHP += 3;
            CurrentMP += 10;
            Att += 1;
            Def += 2;
            MagAtt += 4;
            MagDef += 3;
            Speed += 1;
            Level += 1;

            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
                Speed += 1;
            }
        }
    }

    /// <summary>
    /// Base stats and EXP match LightMage exactly; only the sprite, abilities and Speed growth
    /// differ.
    /// </summary>
    class Necromancer : Unit
    {
        public Necromancer(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy41";
            EnemySpriteFile = "Battle/Enemy41";
            MoveSet = new Ability[4];
            // Devour stays in slot 1 at every level, and the other three slots change at 21 and at
            // 30.
            if (Level <= 20) { MoveSet[0] = new Regen(content); MoveSet[1] = new Devour(content); MoveSet[2] = new IceDrop(content); MoveSet[3] = new Hex(content); }
            else if (Level > 20 && Level < 30) { MoveSet[0] = new LightBlade(content); MoveSet[1] = new Devour(content); MoveSet[2] = new NightBlade(content); MoveSet[3] = new Hex(content); }
            else { MoveSet[0] = new LightPulse(content); MoveSet[1] = new Devour(content); MoveSet[2] = new DarkStrike(content); MoveSet[3] = new MegaHex(content); }

            Name = "NECROMANCER";
            element = ELEMENT.NORMAL;
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 7;
            MagDef = 6;
            Speed = 5;
            baseEXP = 40;
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;
            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;
            if (CXP == -1)
                CurrentEXP = (int)(Math.Pow((double)Level, 3));
            else CurrentEXP = CXP;
            this.MOVELIST = new List<string>();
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
        /// Going from level 9 to 10 gives Att +2, Def +3 and Speed +3 with the fifth-level bonus.
        /// </summary>
        public override void LevelUp()
        {
            HP += 3;
            MP += 10;
            CurrentHP += 3;
            CurrentMP += 10;
            Att += 1;
            Def += 2;
            MagAtt += 4;
            MagDef += 3;
            Speed += 2;
            Level += 1;

            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
                Speed += 1;
            }
        }
    }

    /// <summary>
    /// The only class here whose four abilities do not depend on Level; Needle fills two of the
    /// slots.
    /// </summary>
    class Snake : Unit
    {
        public Snake(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy34";
            EnemySpriteFile = "Battle/Enemy34";
            MoveSet = new Ability[4];
            MoveSet[0] = new Glare(content);
            MoveSet[1] = new Needle(content);
            MoveSet[2] = new Intimidate(content);
            MoveSet[3] = new Needle(content);
            Name = "SNAKE";
            element = ELEMENT.NORMAL;
            HP = 11;
            MP = 70;
            Att = 6;
            Def = 5;
            MagAtt = 5;
            MagDef = 6;
            Speed = 6;
            baseEXP = 20;
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;
            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;
            // EXP defaults to Level cubed as in the other classes, so level 3 gives 27.
            if (CXP == -1)
                CurrentEXP = (int)(Math.Pow((double)Level, 3));
            else CurrentEXP = CXP;
            this.MOVELIST = new List<string>();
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
        /// Going from level 14 to 15 gives Speed +3, Def +3, MagAtt +2 and MagDef +3, the
        /// fifth-level bonus adding one each to Def, MagAtt and MagDef.
        /// </summary>
        public override void LevelUp()
        {
            HP += 2;
            MP += 10;
            CurrentHP += 2;
            CurrentMP += 10;
            Att += 3;
            Def += 2;
            MagAtt += 1;
            MagDef += 2;
            Speed += 3;
            Level += 1;

            if (Level % 5 == 0)
            {
                Def += 1;
                MagAtt += 1;
                MagDef += 1;
            }
        }
    }
}
