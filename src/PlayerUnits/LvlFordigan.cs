/*
 * Ten Unit subclasses, each setting one creature's sprite paths, element, starting stats,
 * four-slot ability set and list of move names. Every constructor takes a ContentManager that it
 * passes only to the abilities it creates, plus a level and current HP, MP and experience values.
 * A value of -1 in any of the last three means full HP, full MP, or Level cubed as experience. All
 * types but Bison pick their four abilities from three level tiers, and their LevelUp raises fixed
 * stats directly, with an extra bonus each time the new level is a multiple of five. Bison keeps
 * one fixed ability set, grants StatPoints in LevelUp instead of raising combat stats, and has a
 * separate RivalLevelUp that raises stats directly.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPG;



namespace RPG.PlayerUnits
{
    /// <summary>
    /// Dark-element variant whose constructor fills every inherited field it uses and whose LevelUp
    /// applies a fixed growth per level.
    /// </summary>
    class Tenticle1 : Unit
    {

        /// <summary>
        /// LVL is taken as given. CHP, CMP and CXP restore saved values, or are -1 to ask for the
        /// defaults computed below.
        /// </summary>
        public Tenticle1(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // Level is set first because both the tier choice and the default experience below
            // read it.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy1";
            EnemySpriteFile = "Battle/Enemy1";
            // Four slots, and each of the three branches below writes all four, so no slot is left
            // null.
            MoveSet = new Abilities.Ability[4];
            // The tiers are 20 and below (which also covers zero or negative levels), 21 to 29,
            // and 30 and above. For example, LVL 25 takes the middle branch and LVL 30 the last.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Devour(content);
                MoveSet[1] = new Abilities.Restore(content);
                MoveSet[2] = new Abilities.Entangle(content);
                MoveSet[3] = new Abilities.Bubble(content);
            }
            else if (Level > 20 && Level < 30)
            {

                MoveSet[0] = new Abilities.Devour(content);
                MoveSet[1] = new Abilities.Bubble(content);
                MoveSet[2] = new Abilities.Thorns(content);
                MoveSet[3] = new Abilities.NightBlade(content);
            }
            else
            {
                MoveSet[0] = new Abilities.Devour(content);
                MoveSet[1] = new Abilities.Regen(content);
                MoveSet[2] = new Abilities.LightPulse(content);
                MoveSet[3] = new Abilities.DarkStrike(content);
            }
            // These base stats are the same whatever LVL is, because the constructor does not
            // scale them by level.
            Name = "TENTICLE";
            element = ELEMENT.DARK;
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 6;
            MagDef = 6;
            Speed = 6;
            baseEXP = 35;
            // HP must already be assigned above, since -1 copies it into CurrentHP. Any other
            // value, even one above HP or below zero, is stored unchanged.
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
            // Default experience is Level cubed, computed as a double and truncated to int. LVL 10
            // gives 1000 and LVL 4 gives 64.
            if (CXP == -1)
            {
                CurrentEXP = (int)Math.Pow(Level, 3);
            }
            else
            {
                CurrentEXP = CXP;
            }
            // A new list of 15 uppercase move names, held apart from the Ability objects in
            // MoveSet. The names are stored exactly as written, including the space in "ICE DROP".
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


        /// <summary>
        /// Each call advances exactly one level and adds fixed amounts. Calling it n times applies
        /// n such increments to the constructor's base stats.
        /// </summary>
        public override void LevelUp()
        {
            HP += 3;
            MP += 10;
            // Current HP and MP rise by the same amounts as their maxima, so the missing amount is
            // kept. A max of 12 with 7 current becomes 15 with 10.
            CurrentHP += 3;
            CurrentMP += 10;
            Att++;
            Def += 2;
            MagAtt += 3;
            MagDef += 3;
            Speed += 3;
            // Level is raised before the multiple-of-five test, so the bonus belongs to the level
            // being reached. Going from 4 to 5 gives Att +2 and Def +3 in total, while going from
            // 5 to 6 gives Att +1 and Def +2.
            Level += 1;
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
            }





        }
    }

    /// <summary>
    /// Water variant that differs from Tenticle1 only in sprite, element and abilities. Its base
    /// stats, defaults and growth are the same.
    /// </summary>
    class Tenticle2 : Unit
    {

        public Tenticle2(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy4";
            EnemySpriteFile = "Battle/Enemy4";
            MoveSet = new Abilities.Ability[4];
            // LVL 20 still lands in this first tier, and 21 moves to the middle one. Slots 0 and 3
            // here both get Bubble, each as its own new instance.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Bubble(content);
                MoveSet[1] = new Abilities.Entangle(content);
                MoveSet[2] = new Abilities.Glare(content);
                MoveSet[3] = new Abilities.Bubble(content);
            }
            else if (Level > 20 && Level < 30)
            {

                MoveSet[0] = new Abilities.JetStream(content);
                MoveSet[1] = new Abilities.Restore(content);
                MoveSet[2] = new Abilities.Glare(content);
                MoveSet[3] = new Abilities.Bubble(content);
            }
            else
            {
                MoveSet[0] = new Abilities.JetStream(content);
                MoveSet[1] = new Abilities.WaterStrike(content);
                MoveSet[2] = new Abilities.Devour(content);
                MoveSet[3] = new Abilities.LightBrace(content);
            }
            Name = "TENTICLE";
            element = ELEMENT.WATER;
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 6;
            MagDef = 6;
            Speed = 6;
            baseEXP = 35;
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
            // With CXP of -1 and LVL 21, the unit starts with 9261 experience, which is 21 cubed.
            if (CXP == -1)
            {
                CurrentEXP = (int)Math.Pow(Level, 3);
            }
            else
            {
                CurrentEXP = CXP;
            }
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
            Att++;
            Def += 2;
            MagAtt += 3;
            MagDef += 3;
            Speed += 3;
            Level += 1;
            // Reaching level 10, 15, 20 and so on adds the extra Att and Def point on top of the
            // regular gain.
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
            }





        }
    }

    /// <summary>
    /// Second water variant on its own sprite, sharing Tenticle1's numbers. Its ability sets differ
    /// in slots 0, 2 and 3.
    /// </summary>
    class Tenticle3 : Unit
    {

        public Tenticle3(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy17";
            EnemySpriteFile = "Battle/Enemy17";
            MoveSet = new Abilities.Ability[4];
            // Slot 1 holds Regen in all three tiers, so only the other three slots change with
            // level.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Bubble(content);
                MoveSet[1] = new Abilities.Regen(content);
                MoveSet[2] = new Abilities.Entangle(content);
                MoveSet[3] = new Abilities.Bubble(content);
            }
            else if (Level > 20 && Level < 30)
            {

                MoveSet[0] = new Abilities.Bubble(content);
                MoveSet[1] = new Abilities.Regen(content);
                MoveSet[2] = new Abilities.Thorns(content);
                MoveSet[3] = new Abilities.Intimidate(content);
            }
            else
            {
                MoveSet[0] = new Abilities.WaterStrike(content);
                MoveSet[1] = new Abilities.Regen(content);
                MoveSet[2] = new Abilities.JetStream(content);
                MoveSet[3] = new Abilities.Intimidate(content);
            }
            Name = "TENTICLE";
            element = ELEMENT.WATER;
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 6;
            MagDef = 6;
            Speed = 6;
            baseEXP = 35;
            // Passing 0 for CHP gives a unit with zero current HP rather than full HP, because
            // only -1 selects the default.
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
            // Ten calls starting from level 1 leave HP at 42 (12 plus 10 times 3) and Def at 27 (5
            // plus 10 times 2, plus the bonus point on reaching 5 and on reaching 10).
            HP += 3;
            MP += 10;
            CurrentHP += 3;
            CurrentMP += 10;
            Att++;
            Def += 2;
            MagAtt += 3;
            MagDef += 3;
            Speed += 3;
            Level += 1;
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
            }





        }
    }

    /// <summary>
    /// Nature-element variant. Thorns sits in slot 2 in all three tiers, and Dispel appears in each
    /// tier.
    /// </summary>
    class Tenticle4 : Unit
    {

        public Tenticle4(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy18";
            EnemySpriteFile = "Battle/Enemy18";
            MoveSet = new Abilities.Ability[4];
            // In the top tier, slots 0 and 3 are both LeafStrike, so that tier offers three
            // distinct abilities.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Entangle(content);
                MoveSet[1] = new Abilities.Brace(content);
                MoveSet[2] = new Abilities.Thorns(content);
                MoveSet[3] = new Abilities.Dispel(content);
            }
            else if (Level > 20 && Level < 30)
            {

                MoveSet[0] = new Abilities.Hex(content);
                MoveSet[1] = new Abilities.Needle(content);
                MoveSet[2] = new Abilities.Thorns(content);
                MoveSet[3] = new Abilities.Dispel(content);
            }
            else
            {
                MoveSet[0] = new Abilities.LeafStrike(content);
                MoveSet[1] = new Abilities.Dispel(content);
                MoveSet[2] = new Abilities.Thorns(content);
                MoveSet[3] = new Abilities.LeafStrike(content);
            }
            Name = "TENTICLE";
            element = ELEMENT.NATURE;
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 6;
            MagDef = 6;
            Speed = 6;
            baseEXP = 35;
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
            Att++;
            Def += 2;
            MagAtt += 3;
            MagDef += 3;
            Speed += 3;
            Level += 1;
            // Att gains 1 per level plus 1 on every fifth level, so any five consecutive calls
            // raise Att by 6 and Def by 11.
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
            }





        }
    }

    /// <summary>
    /// Lightning-element variant. Restore stays in slot 3 across all tiers, and Entangle and Hex
    /// carry through the first two tiers.
    /// </summary>
    class Tenticle5 : Unit
    {

        public Tenticle5(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy38";
            EnemySpriteFile = "Battle/Enemy38";
            MoveSet = new Abilities.Ability[4];
            // The middle tier differs from this one only in slot 2, where Voltage replaces
            // Lightning.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Entangle(content);
                MoveSet[1] = new Abilities.Hex(content);
                MoveSet[2] = new Abilities.Lightning(content);
                MoveSet[3] = new Abilities.Restore(content);
            }
            else if (Level > 20 && Level < 30)
            {

                MoveSet[0] = new Abilities.Entangle(content);
                MoveSet[1] = new Abilities.Hex(content);
                MoveSet[2] = new Abilities.Voltage(content);
                MoveSet[3] = new Abilities.Restore(content);
            }
            else
            {
                MoveSet[0] = new Abilities.Voltage(content);
                MoveSet[1] = new Abilities.MegaHex(content);
                MoveSet[2] = new Abilities.Stalagmite(content);
                MoveSet[3] = new Abilities.Restore(content);
            }
            Name = "TENTICLE";
            element = ELEMENT.LIGHTNING;
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 6;
            MagDef = 6;
            Speed = 6;
            baseEXP = 35;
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
                // LVL 30 with CXP of -1 gives 27000 experience and also selects the last ability
                // tier above.
                CurrentEXP = (int)Math.Pow(Level, 3);
            }
            else
            {
                CurrentEXP = CXP;
            }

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
            Att++;
            Def += 2;
            MagAtt += 3;
            MagDef += 3;
            Speed += 3;
            Level += 1;
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
            }





        }
    }

    /// <summary>
    /// NORMAL-element variant, on its own sprite, with the same base stats and growth as the other
    /// five Tenticle types.
    /// </summary>
    class Tenticle6 : Unit
    {

        public Tenticle6(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy39";
            EnemySpriteFile = "Battle/Enemy39";
            MoveSet = new Abilities.Ability[4];
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Hex(content);
                MoveSet[1] = new Abilities.IceDrop(content);
                MoveSet[2] = new Abilities.FireLash(content);
                MoveSet[3] = new Abilities.Entangle(content);
            }
            else if (Level > 20 && Level < 30)
            {

                MoveSet[0] = new Abilities.Glare(content);
                MoveSet[1] = new Abilities.DarkStrike(content);
                MoveSet[2] = new Abilities.Hex(content);
                MoveSet[3] = new Abilities.Devour(content);
            }
            else
            {
                // In this top tier, LightStrike fills both slots 2 and 3 as separate instances.
                MoveSet[0] = new Abilities.Entangle(content);
                MoveSet[1] = new Abilities.DarkStrike(content);
                MoveSet[2] = new Abilities.LightStrike(content);
                MoveSet[3] = new Abilities.LightStrike(content);
            }
            Name = "TENTICLE";
            // ELEMENT.NORMAL sets this variant apart from the other five, which use DARK, WATER,
            // NATURE and LIGHTNING.
            element = ELEMENT.NORMAL;
            HP = 12;
            MP = 70;
            Att = 5;
            Def = 5;
            MagAtt = 6;
            MagDef = 6;
            Speed = 6;
            baseEXP = 35;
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


        /// <summary>
        /// MagAtt, MagDef and Speed each gain 3 per level with no five-level bonus, so they grow
        /// evenly. Only Att and Def pick up the extra point.
        /// </summary>
        public override void LevelUp()
        {
            HP += 3;
            MP += 10;
            CurrentHP += 3;
            CurrentMP += 10;
            Att++;
            Def += 2;
            MagAtt += 3;
            MagDef += 3;
            Speed += 3;
            Level += 1;
            if (Level % 5 == 0)
            {
                Att += 1;
                Def += 1;
            }

        }
    }


    /// <summary>
    /// Nature creature with a different profile. It has 11 base HP, Att and Def above its magic
    /// stats, 25 base experience, and growth that favours physical stats.
    /// </summary>
    class Fung : Unit
    {
        public Fung(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy6";
            EnemySpriteFile = "Battle/Enemy6";
            MoveSet = new Abilities.Ability[4];
            // Glare and Roar hold slots 0 and 1 in every tier. The level-30-and-above set repeats
            // the first tier's four abilities, so only levels 21 to 29 get Thorns and Bombard.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Glare(content);
                MoveSet[1] = new Abilities.Roar(content);
                MoveSet[2] = new Abilities.LeafStrike(content);
                MoveSet[3] = new Abilities.EarthStrike(content);
            }
            else if (Level > 20 && Level < 30)
            {

                MoveSet[0] = new Abilities.Glare(content);
                MoveSet[1] = new Abilities.Roar(content);
                MoveSet[2] = new Abilities.Thorns(content);
                MoveSet[3] = new Abilities.Bombard(content);
            }
            else
            {
                MoveSet[0] = new Abilities.Glare(content);
                MoveSet[1] = new Abilities.Roar(content);
                MoveSet[2] = new Abilities.LeafStrike(content);
                MoveSet[3] = new Abilities.EarthStrike(content);
            }
            Name = "FUNG";
            element = ELEMENT.NATURE;
            HP = 11;
            MP = 70;
            Att = 6;
            Def = 6;
            MagAtt = 5;
            MagDef = 5;
            Speed = 6;
            baseEXP = 25;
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
                // LVL 3 with CXP of -1 starts at 27 experience. LVL 1 gives 1, and LVL 0 gives 0.
                CurrentEXP = (int)Math.Pow(Level, 3);
            }
            else
            {
                CurrentEXP = CXP;
            }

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




        /// <summary>
        /// Per level: HP +2, MP +10, Att and Def +3, MagAtt +1, MagDef +2, Speed +2. The five-level
        /// bonus goes to the magic stats instead of Att and Def.
        /// </summary>
        public override void LevelUp()
        {
            HP += 2;
            MP += 10;
            CurrentHP += 2;
            CurrentMP += 10;
            Att += 3;
            Def += 3;
            MagAtt += 1;
            MagDef += 2;
            Speed += 2;
            Level += 1;
            // Going from 9 to 10 therefore raises MagAtt by 2 and MagDef by 3.
            if (Level % 5 == 0)
            {
                MagAtt += 1;
                MagDef += 1;
            }




        }
    }

    /// <summary>
    /// Earth creature with base Att and Def of 7, Speed 5, and a base experience of 40, the largest
    /// baseEXP among these types.
    /// </summary>
    class Dino : Unit
    {
        public Dino(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy48";
            EnemySpriteFile = "Battle/Enemy48";
            MoveSet = new Abilities.Ability[4];
            // Each tier repeats one ability in two slots (Fissure, then Bombard, then
            // EarthStrike), while Roar stays in slot 1 throughout. Every slot still gets its own
            // instance.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Fissure(content);
                MoveSet[1] = new Abilities.Roar(content);
                MoveSet[2] = new Abilities.Fissure(content);
                MoveSet[3] = new Abilities.Bombard(content);
            }
            else if (Level > 20 && Level < 30)
            {

                MoveSet[0] = new Abilities.Bombard(content);
                MoveSet[1] = new Abilities.Roar(content);
                MoveSet[2] = new Abilities.Bombard(content);
                MoveSet[3] = new Abilities.EarthStrike(content);
            }
            else
            {
                MoveSet[0] = new Abilities.Stalagmite(content);
                MoveSet[1] = new Abilities.Roar(content);
                MoveSet[2] = new Abilities.EarthStrike(content);
                MoveSet[3] = new Abilities.EarthStrike(content);
            }
            Name = "DINO";
            element = ELEMENT.EARTH;
            HP = 13;
            MP = 70;
            Att = 7;
            Def = 7;
            MagAtt = 5;
            MagDef = 5;
            Speed = 5;
            baseEXP = 40;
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


        /// <summary>
        /// HP, Att and Def gain 4 per level, but Speed gains only 1 plus 1 more on each fifth
        /// level. Going from level 5 to 10 raises Speed by 6.
        /// </summary>
        public override void LevelUp()
        {
            HP += 4;
            MP += 10;
            CurrentHP += 4;
            CurrentMP += 10;
            Att += 4;
            Def += 4;
            MagAtt += 1;
            MagDef += 2;
            Speed += 1;
            Level += 1;
            if (Level % 5 == 0)
            {
                MagAtt += 1;
                MagDef += 1;
                Speed += 1;
            }



        }
    }

    /// <summary>
    /// Earth creature with the highest base Speed among these types, 7. Its growth is weighted
    /// toward Att and Speed.
    /// </summary>
    class Gator : Unit
    {
        public Gator(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy45";
            EnemySpriteFile = "Battle/Enemy45";
            MoveSet = new Abilities.Ability[4];
            // The 21-to-29 tier puts Bombard in three of its four slots, with Stalagmite in slot
            // 1.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Claw(content);
                MoveSet[1] = new Abilities.Intimidate(content);
                MoveSet[2] = new Abilities.Fissure(content);
                MoveSet[3] = new Abilities.Fissure(content);
            }
            else if (Level > 20 && Level < 30)
            {

                MoveSet[0] = new Abilities.Bombard(content);
                MoveSet[1] = new Abilities.Stalagmite(content);
                MoveSet[2] = new Abilities.Bombard(content);
                MoveSet[3] = new Abilities.Bombard(content);
            }
            else
            {
                MoveSet[0] = new Abilities.LightBrace(content);
                MoveSet[1] = new Abilities.EarthStrike(content);
                MoveSet[2] = new Abilities.EarthStrike(content);
                MoveSet[3] = new Abilities.Bombard(content);
            }
            Name = "GATOR";
            element = ELEMENT.EARTH;
            HP = 13;
            MP = 70;
            Att = 6;
            Def = 5;
            MagAtt = 5;
            MagDef = 5;
            Speed = 7;
            baseEXP = 35;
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
                // A negative LVL cubes to a negative value (-2 gives -8), which is stored as is,
                // like any result here.
                CurrentEXP = (int)Math.Pow(Level, 3);
            }
            else
            {
                CurrentEXP = CXP;
            }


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
        

        /// <summary>
        /// Speed +4 per level is the largest Speed gain in this set. The five-level bonus adds to
        /// Def, MagAtt and MagDef.
        /// </summary>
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
            Speed += 4;
            Level += 1;
            // Going from 14 to 15 raises Def by 3, MagAtt by 2 and MagDef by 3 in total.
            if (Level % 5 == 0)
            {
                Def += 1;
                MagAtt += 1;
                MagDef += 1;
            }




        }
    }

    /// <summary>
    /// Nature creature that uses one sprite for battle and another for enemy display, a
    /// level-independent move set, and a longer move-name list. Its LevelUp builds StatPoints
    /// instead of raising combat stats.
    /// </summary>
    class Bison : Unit
    {
        public Bison(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/bisonbattle";
            EnemySpriteFile = "Battle/bison1";
            // The same two abilities are chosen at every level. The last two slots hold EmptySlot
            // entries, which are built without a ContentManager.
            MoveSet = new Abilities.Ability[4];
            MoveSet[0] = new Abilities.Tackle(content);
            MoveSet[1] = new Abilities.Entangle(content);
            MoveSet[2] = new Abilities.EmptySlot();
            MoveSet[3] = new Abilities.EmptySlot();
            Name = "BISON";
            element = ELEMENT.NATURE;
            HP = 13;
            MP = 70;
            Att = 6;
            Def = 7;
            MagAtt = 5;
            MagDef = 6;
            Speed = 5;
            // StatPoints starts at zero here, and both level-up methods of this class only ever
            // add to it.
            StatPoints = 0;
            baseEXP = 35;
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
                // LVL 5 with CXP of -1 starts at 125 experience.
                CurrentEXP = (int)Math.Pow(Level, 3);
            }
            else
            {
                CurrentEXP = CXP;
            }

            // 28 move names, compared with 15 for the other types here. Entries such as "MEGA HEX"
            // keep their space exactly as written.
            MOVELIST = new List<string>();
            MOVELIST.Add("TACKLE");
            MOVELIST.Add("SLASH");
            MOVELIST.Add("INTIMIDATE");
            MOVELIST.Add("ROAR");
            MOVELIST.Add("BRACE");
            MOVELIST.Add("GLARE");
            MOVELIST.Add("SUBDUE");
            MOVELIST.Add("AGILITY");
            MOVELIST.Add("RESTORE");

            MOVELIST.Add("THORNS");
            MOVELIST.Add("ENTANGLE");
            MOVELIST.Add("NEEDLE");
            MOVELIST.Add("LEAFSTORM");
            MOVELIST.Add("FISSURE");
            MOVELIST.Add("BOMBARD");
            MOVELIST.Add("EARTHSTRIKE");
            MOVELIST.Add("STALAGMITE");
            MOVELIST.Add("LIGHTBRACE");


            MOVELIST.Add("DEVOUR");
            MOVELIST.Add("MEDITATE");
            MOVELIST.Add("DISPEL");
            MOVELIST.Add("LIGHTSTRIKE");
            MOVELIST.Add("DARKSTRIKE");
            MOVELIST.Add("HEX");
            MOVELIST.Add("MEGA HEX");
            MOVELIST.Add("REGEN");
            MOVELIST.Add("HINDER");
            MOVELIST.Add("BOOST");
        }

        /// <summary>
        /// Only HP, MP and Level change directly. Att, Def, MagAtt, MagDef and Speed are left
        /// untouched, and growth comes through the StatPoints added below.
        /// </summary>
        public override void LevelUp()
        {
            HP += 4;
            CurrentHP += 4;
            MP += 5;
            CurrentMP += 5;
            // Level is raised before the check, so the extra points land on reaching 5, 10, 15 and
            // so on.
            Level += 1;

            if (Level % 5 == 0)
            {
                StatPoints += 2;
            }
            // The 12 points are added on every call, so going from 9 to 10 yields 14 points and
            // going from 10 to 11 yields 12.
            StatPoints += 12;

        }

        /// <summary>
        /// Raises every stat directly, in the manner of the other types' LevelUp. It adds 2
        /// StatPoints only on each fifth level and never the 12 per level.
        /// </summary>
        public override void RivalLevelUp()
        {
            HP += 4;
            MP += 5;
            CurrentHP += 4;
            CurrentMP += 5;
            Att += 3;
            Def += 4;
            MagAtt += 1;
            MagDef += 2;
            Speed += 2;
            Level += 1;

            // The bonus also adds 3 to both MP and CurrentMP, so going from 14 to 15 raises each
            // of them by 8 in total.
            if (Level % 5 == 0)
            {
                MagAtt += 1;
                Speed += 1;
                MP += 3;
                CurrentMP += 3;
                StatPoints += 2;
            }
        }
    }
}
