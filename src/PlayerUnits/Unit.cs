/*
 * Holds what all units share: base and battle stats, current HP, MP and EXP, a MoveSet that
 * AddMove treats as four slots, the MOVELIST of learnable names, element and an equipped Seal.
 * Derived constructors set base values first; GrowToLevel then calls the overridden LevelUp or
 * RivalLevelUp until the target level, setting EXP to each threshold along the way. EnteredBattle
 * clears the battle modifiers and applies the Seal, the CurrentHP and CurrentMP setters cap values
 * at the maximum, and TakeDamage and TakeMana floor them at 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using RPG.Abilities;
using RPG.EquipItems;

namespace RPG.PlayerUnits
{
    public class Unit
    {
        public enum Status
       {NONE, POISON, BADPOISON, BURN, SEVEREBURN, CURSE, REGEN, HEXED, MEGAHEXED, AFFLICTED};
        public enum ELEMENT
        {FIRE, NATURE, WATER, NORMAL, EARTH, WIND, LIGHTNING, LIGHT, DARK, ICE};
        //Status flag allows only one status per unit
        public Status STATUS = Status.NONE;
        /// <summary>
        /// Starts at 10, but EnteredBattle sets it to 15, so from the first battle on the value is
        /// 15 unless other code changes it.
        /// </summary>
        public int CriticalMultiplier = 10;
        public float AccuracyMultiplier = 99.0f;
        public Unit()
        {
        }

        public List<string> MOVELIST;

        /// <summary>
        /// Gives the unit stats based on its level.
        /// </summary>
        /// <param name="level">The level of the fighter</param>
        public void InitialStats(int level)
        {
            // Additive, not an assignment, so calling it twice doubles the gain; at level 10 it
            // adds 20 HP, 20 MP and 10 to each other stat.
            HP += (level * 2);
            MP += (level * 2);
            Att += (level);
            Def += (level);
            MagAtt += (level);
            MagDef += (level);
            Speed += (level);
        }

        /// <summary>
        /// Resets the battle stats, preps for the start of a battle. Also applies and gear effects and loads
        /// any status effects due to gear.
        /// </summary>
        public void EnteredBattle()
        {
            // Modifiers are zeroed before ApplyEquipEffect, so the seal's effect is applied on a
            // fresh base; the multipliers are set after it, so they end at 15 and 99 whatever the
            // seal did to them.
            BattleAtt = 0;
            BattleDef = 0;
            BattleMagAtt = 0;
            BattleMagDef = 0;
            BattleSpeed = 0;

            HasBattled = 1;

            ApplyEquipEffect();
            CriticalMultiplier = 15;
            AccuracyMultiplier = 99.0f;
        }

        /// <summary>
        /// Set to 1 by EnteredBattle; nothing in Unit clears it.
        /// </summary>
        public int HasBattled { get; set; }

        public Ability[] MoveSet;

        public string BattleSpriteFile;
        public string EnemySpriteFile;

        //Gains the specified amount of EXP to the Current EXP
        public void AddEXP(int amount)
        {
            CurrentEXP += amount;
        }

        public virtual void LevelUp()
        {
        }

        public virtual void RivalLevelUp()
        {
        }

        /// <summary>
        /// Gains levels until the desired level is reached given the supplied XP. Meant to
        /// allow derived classes to scale the rate at which stats and EXP increases for a unit.
        /// </summary>
        /// <param name="lvl">The level to grow to.</param>
        /// <param name="isRival">Permits the use of a function to scale the stats/EXP needed.</param>
        public void GrowToLevel(int lvl, bool isRival = false)
        {
            if (isRival)
            {
                while (Level < lvl)
                {
                    // Setting EXP to EXPNeeded before each level-up leaves CurrentEXP at the cube
                    // of the level just reached: going from 5 to 7 it becomes 216, then 343. The
                    // loop ends only because the level-up methods raise Level, and a target at or
                    // below Level does nothing.
                    CurrentEXP = EXPNeeded();
                    RivalLevelUp();
                }
            }
            else
            {
                while (Level < lvl)
                {
                    CurrentEXP = EXPNeeded();
                    LevelUp();
                }
            }
        }

        public virtual void SetMoveSet(int Set)
        {
        }

        public void TakeDamage(int Damage)
        {
            CurrentHP -= Damage;
            // Only the lower bound is handled here; the CurrentHP setter already caps the top, so
            // a negative Damage heals up to HP.
            if (CurrentHP < 0) CurrentHP = 0;
        }

        public void TakeMana(int Amount)
        {
            CurrentMP -= Amount;
            if (CurrentMP < 0) CurrentMP = 0;
        }

        public void AddHP(int Damage)
        {
            CurrentHP += Damage;
            if (CurrentHP > HP) CurrentHP = HP;
        }

        public void AddMana(int Amount)
        {
            CurrentMP += Amount;
            if (CurrentMP > MP) CurrentMP = MP;
        }

        public int getHPPercent()
        {
            // Float division, then truncation: 7 of 12 HP is 58.33, reported as 58.
            float perc = (float)CurrentHP / (float)HP * 100;
            return (int)perc;
        }

        public int getMPPercent()
        {
            float perc = (float)CurrentMP / (float)MP * 100;
            return (int)perc;
        }

        public int EXPNeeded()
        {
            // The EXP total at which the next level is reached: Level 9 needs 1000, Level 10 needs
            // 1331.
            return (int)Math.Pow(((double)Level + 1), 3.0);
        }

        public void AddMove(Ability move)
        {
            // Fills only the first slot whose movetype is EMPTY; if all four are taken, the move
            // is dropped without an error, and a null slot throws.
            for (int i = 0; i < 4; ++i)
            {
                if (MoveSet[i].movetype == Ability.MOVETYPE.EMPTY)
                {
                    MoveSet[i] = move;
                    break;
                }
            }
        }

        public void RemoveMove(int slot)
        {
            // slot must be 0 to 3, or the array index throws.
            MoveSet[slot] = new EmptySlot();
        }

        public bool canLearn(Ability move)
        {
            // An exact, case-sensitive match of AbilityName against this unit's own list.
            if (MOVELIST.Contains(move.AbilityName))
            {
                return true;
            }
            return false;
        }

        public void SetMoveSet(Ability[] moves)
        {
            // Stores the given array itself, so later changes to that array show up in the unit's
            // moves.
            MoveSet = moves;
        }

        #region Equipment

        public EquipItemBase Seal;

        public void ApplyEquipEffect()
        {
            if (Seal != null)
            {
                Seal.ApplyEffect(this);
            }
        }

        #endregion

        public string Name { get; set; }
        public ELEMENT element { get; set; }

        public string GetElement()
        {
            if (element == ELEMENT.EARTH)
            {
                return "EARTH";
            }
            else if (element == ELEMENT.FIRE)
            {
                return "FIRE";
            }
            else if (element == ELEMENT.LIGHTNING)
            {
                return "LIGHTNING";
            }
            else if (element == ELEMENT.NATURE)
            {
                return "NATURE";
            }
            else if (element == ELEMENT.NORMAL)
            {
                return "NORMAL";
            }
            else if (element == ELEMENT.WATER)
            {
                return "WATER";
            }
            else if (element == ELEMENT.WIND)
            {
                return "WIND";
            }
            else if (element == ELEMENT.LIGHT)
            {
                return "LIGHT";
            }
            else if (element == ELEMENT.DARK)
            {
                return "DARK";
            }
            else
            {
                // ICE has no branch above and falls through to this empty string.
                return "";//Shouldn't happen
            }
        }

        public List<ELEMENT> GetWeakness()
        {
            // Returns a new list on each call, so callers may change it; NORMAL and ICE both get
            // an empty list.
            if (element == ELEMENT.EARTH)
            {
                return new List<ELEMENT>() { ELEMENT.WATER, ELEMENT.WIND };
            }
            if (element == ELEMENT.FIRE)
            {
                return new List<ELEMENT>() { ELEMENT.WATER, ELEMENT.EARTH };
            }
            if (element == ELEMENT.LIGHTNING)
            {
                return new List<ELEMENT>() { ELEMENT.EARTH, ELEMENT.NATURE };
            }
            if (element == ELEMENT.NATURE)
            {
                return new List<ELEMENT>() { ELEMENT.FIRE, ELEMENT.WIND };
            }
            if (element == ELEMENT.NORMAL)
            {
                return new List<ELEMENT>() { };
            }
            if (element == ELEMENT.WATER)
            {
                return new List<ELEMENT>() { ELEMENT.NATURE, ELEMENT.LIGHTNING };
            }
            if (element == ELEMENT.WIND)
            {
                return new List<ELEMENT>() { ELEMENT.LIGHTNING, ELEMENT.FIRE };
            }
            if (element == ELEMENT.LIGHT)
            {
                return new List<ELEMENT>() { ELEMENT.DARK };
            }
            if (element == ELEMENT.DARK)
            {
                return new List<ELEMENT>() { ELEMENT.LIGHT };
            }
            else return new List<ELEMENT>();
        }

        public int Level { get; set; }
        public int HP { get; set; }

        private int unitHP = 0;
        public int CurrentHP
        {
            get
            {
                return unitHP;
            }
            set
            {
                unitHP = value;
                // Only the top is capped, at whatever HP is when the value is assigned; HP must
                // therefore be set before CurrentHP, and lowering HP later does not shrink a
                // stored value.
                if(unitHP > HP)
                {
                    unitHP = HP;
                }
            }
        }
        public int MP { get; set; }
        private int uintMP = 0;
        public int CurrentMP
        {
            get
            {
                return uintMP;
            }
            set
            {
                uintMP = value;
                // Same rule as CurrentHP, checked against MP.
                if(uintMP > MP)
                {
                    uintMP = MP;
                }
            }
        }

        private const int maxEXP = 1000000;
        public int CurrentEXP { get; set; }

        public int Att { get; set; }
        public int Def { get; set; }
        public int MagAtt { get; set; }
        public int MagDef { get; set; }
        public int Speed { get; set; }

        /// <summary>
        /// LevelUp in Lion and Serpent adds to this; nothing in Unit spends it.
        /// </summary>
        public int StatPoints { get; set; }

        //Battle Stats; Existing Stats + BattleStat
        public int BattleAtt { get; set; }
        public int BattleDef { get; set; }
        public int BattleMagAtt { get; set; }
        public int BattleMagDef { get; set; }
        public int BattleSpeed { get; set; }

        //BaseEXP for player's defeat
        public int baseEXP { get; set; }
    }
}
