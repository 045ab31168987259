/*
 * Runs one unit's attack from animation to outcome. update first lets the ability animate, then
 * rolls accuracy once. On a hit, update calls DoDamage every frame to drain the target's HP in
 * small steps and the user's mana one point at a time, then applies the user's status effect and
 * sets performed. Draw shows the ability animation and a rising CRITICAL or MISS label, both timed
 * by CRITTIMER. All counters live on the instance, so each action needs a fresh PerformMove.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPG.PlayerUnits;
using RPG.Abilities;
using Editor.SpriteClasses;

namespace RPG.BattleClasses
{
    public class PerformMove
    {
        public bool performed;
        public Unit Target;
        public Unit User;
        public Sprite UserSP;
        public Sprite TargetSP;
        /// <summary>
        /// Index into User.MoveSet shared by the animation, reset and damage calls.
        /// </summary>
        public int moveSelection;
        public int MoveSide;
        

        public void update()
        {
            // PerformingMove is passed by ref, so the ability's animation call can change it; the
            // outcome branch runs only once it is false.
            if (PerformingMove)
            {
                //Play the move animation until it is finished
                User.MoveSet[moveSelection].PerformMove(User, Target,UserSP,TargetSP, ref PerformingMove);
            }

            else
            {

                User.MoveSet[moveSelection].reset();
                // Refreshed every frame so the CRITICAL or MISS text follows the target sprite.
                CRITUNIT = TargetSP.Position;

                // Accuracy is rolled once per move even though this branch runs every frame;
                // Next(101) gives 0 to 100, so AccuracyMultiplier 90 hits on 91 of 101 rolls and
                // 100 or more always hits.
                if (!ACCURACYCHECK)
                {
                    HASHIT = DAMAGERAND.Next(101) <= User.AccuracyMultiplier;

                    ACCURACYCHECK = true;
                }


                if (HASHIT)
                {
                    
                    // DoDamage returns false until all damage and the mana cost are applied, so
                    // performed and the status tick come on a later frame, not the first.
                    if (DoDamage(User, Target, User.MoveSet[moveSelection]))
                    {

                        performed = true;

                        UpdateUnitStatus(User);
                        
                    }

                   
                }
                else
                {
                    // A miss skips damage and mana cost but still applies the user's status
                    // effect.
                    performed = true;

                    MISSED = true;

                    // Restarts the shared label timer so MISS is drawn for 50 frames.
                    CRITTIMER = 0;

                    UpdateUnitStatus(User);
                    
                }

                
            }

            

        }

        public bool CRITICAL { get; set; }
        public int CRITTIMER {get; set;}
        public Vector2 CRITUNIT { get; set; }


        public bool ACCURACYCHECK { get; set; }
        public bool HASHIT {get; set;}

        public bool MISSED { get; set; }

        /// <summary>
        /// Draw will handle the move animation and the critical or miss text
        /// </summary>
        public void Draw(SpriteBatch SB)
        {
            if(PerformingMove)
                User.MoveSet[moveSelection].Draw(SB);

            // CRITICAL and MISSED share CRITTIMER; each Draw moves the label up one pixel, from
            // 100 to 51 below CRITUNIT, then clears the flag.
            if (CRITICAL)
            {
                if (CRITTIMER < 50)
                {
                    SB.DrawString(ATBBattle.INFO, "CRITICAL", CRITUNIT + new Vector2(100,100- CRITTIMER), Color.Red);
                    CRITTIMER++;
                }
                else
                {
                    CRITICAL = false;
                }
            }

            if (MISSED)
            {
                if(CRITTIMER < 50)
                {
                    SB.DrawString(ATBBattle.INFO, "MISS", CRITUNIT + new Vector2(100, 100 - CRITTIMER), Color.Red);
                    CRITTIMER++;
                }
                else
                {
                    MISSED = false;
                }
            }

        }
       

        public int DamageAnim =0;
        
       //Damage the target consistintly until the calculated damage is reached
        /// PerformingMove insures the method isnt called even when the move is finished being performed
        /// at the moment only used for animation purposes
        public int DamageCounter = 0; 
        public int MoveDamage = 0;
        public int ManaCounter = 0;
        public bool PerformingMove = true;
        /// <summary>
        /// Acts only on every second call: DamageAnim counts to 2 and is reset after each step,
        /// which paces the HP and mana drain.
        /// </summary>
        private bool DoDamage(Unit current, Unit Target, Ability move)
        {
            DamageAnim++;

            if (DamageAnim > 1)
            {
                
                // DamageCounter is zero only before the first step, since damage is at least 1, so
                // the damage is computed once per PerformMove.
                if (DamageCounter == 0)
                {
                    //figure out the damage amount to be dealt
                    MoveDamage = (int)CalculateDamage(current, Target, move);
                }

                if (DamageCounter < MoveDamage)
                {
                    // Example: MoveDamage 25 gives steps of 2, with the last clamped to 1, so
                    // twelve steps of 2 and one of 1 reach 25; below 10 damage every step is 1.
                    int dmg = MoveDamage / 10;

                    if (dmg == 0)
                        dmg = 1;

                    if (dmg > MoveDamage - DamageCounter)
                        dmg = MoveDamage - DamageCounter;

                    // Other move types still count up to MoveDamage but deal no HP damage and only
                    // pay their mana cost.
                    if (move.movetype == Ability.MOVETYPE.MAGICAL ||move.movetype == Ability.MOVETYPE.PHYSICAL)
                        Target.TakeDamage(dmg);

                    DamageCounter += dmg;

                    if (Target.CurrentHP <= 0)
                    {
                        // A knocked-out target ends the drain at once by pushing the counter past
                        // MoveDamage.
                        DamageCounter = MoveDamage + 1;
                    }

                }
                else
                {
                    // Mana is taken one point per step after all damage; true comes on the step
                    // after ManaCounter reaches ManaCost.
                    if (ManaCounter != move.ManaCost)
                    {
                        current.TakeMana(1);
                        ManaCounter++;
                        
                    }
                    else
                    {
                        return true;
                    }
                }
                DamageAnim = 0;

           }
            return false;
        }


        public System.Random DAMAGERAND = new System.Random();
        ///Calculate damage by follwing this equation, which takes into account
        /// 1.)Move strength
        /// 2.)Attack and Defense for each User and Target
        /// 3.)Bonus damage for using element that is the "stronger" element
        /// 4.)Weakness to a stronger element
        /// 5.)Ran chance multiplied to the damage to make it more random and less predictable
        /// 
        ///***ALSO*** if damage is small (below 1) set damage to 1. this is because we dont wanna deal no damage at all
        private float CalculateDamage(Unit current, Unit Target, Ability move)
        {

            // Must run before the formula, since it rewrites the Battle modifiers that the
            // divisions below read.
            CheckForNegatives(current, Target);

            
            float damage = 0;

            if (move.movetype == Ability.MOVETYPE.PHYSICAL)
            {
                // Worked example: Level 50, Att 100, MoveDamage 50 and target Def 100 give 22 ×
                // 100 × 50 / 100 / 50 + 2 = 24; a same-element bonus of 1.5 and a weakness of 2.0
                // make 72, and the random factor of 85 to 99 percent leaves 61.2 to 71.28, which
                // DoDamage casts to 61 to 71.
                damage = (((2 * current.Level / 5 + 2) * (current.Att + current.BattleAtt) * move.MoveDamage / (Target.Def + Target.BattleDef) / 50 + 2) * SameType(current, move) * WeaknessResistance(Target, move) * DAMAGERAND.Next(85, 100) / 100);
            }
            else
            {
                // Non-physical moves, STATUS included, use MagAtt against MagDef.
                damage = (((2 * current.Level / 5 + 2) * (current.MagAtt + current.BattleMagAtt) * move.MoveDamage / (Target.MagDef + Target.BattleMagDef) / 50 + 2) * SameType(current, move) * WeaknessResistance(Target, move) * DAMAGERAND.Next(85, 100) / 100);
            }
            
            if (damage < 1)
                damage = 1;


            //critical damage is still its own thing because it needs to be outside of the damage equation
            if (move.movetype != Ability.MOVETYPE.STATUS)
            {
                // The critical roll comes after the floor of 1, so the smallest critical is 1.5,
                // cast to 1 in DoDamage.
                if (isCritical(current))
                {
                    damage *= (float)(1.5);

                    CRITICAL = true;
                    CRITTIMER = 0;
                   

                }
            }

            return damage;
        }
        
        /// <summary>
        /// Each check sets the battle modifier to 1 minus the base, putting the sum at exactly 1:
        /// Att 10 with BattleAtt −15 becomes BattleAtt −9, sum 1. The target's Def and MagDef also
        /// trigger on zero, keeping the divisors in CalculateDamage positive.
        /// </summary>
        private void CheckForNegatives(Unit current, Unit Target)
        {
            if (current.Att + current.BattleAtt < 0)
                current.BattleAtt = -(current.Att - 1);

            if (current.Def + current.BattleDef < 0)
                current.BattleDef = -(current.Def - 1);

            if (current.MagAtt + current.BattleMagAtt < 0)
                current.BattleMagAtt = -(current.MagAtt - 1);

            if (current.MagDef + current.BattleMagDef < 0)
                current.BattleMagDef = -(current.MagDef - 1);

            if (current.Speed + current.BattleSpeed < 0)
                current.BattleSpeed = -(current.Speed - 1);

            if (Target.Att + Target.BattleAtt < 0)
                Target.BattleAtt = -(Target.Att - 1);

            if (Target.Def + Target.BattleDef <= 0)
                Target.BattleDef = -(Target.Def - 1);

            if (Target.MagAtt + Target.BattleMagAtt < 0)
                Target.BattleMagAtt = -(Target.MagAtt - 1);

            if (Target.MagDef + Target.BattleMagDef <= 0)
                Target.BattleMagDef = -(Target.MagDef - 1);

            if (Target.Speed + Target.BattleSpeed < 0)
                Target.BattleSpeed = -(Target.Speed - 1);
        }


        /// <summary>
        /// The blocks are separate ifs, but only the one matching move.element assigns; NORMAL and
        /// any element without a block give 1.0. Example: a FIRE move returns 2.0 on a NATURE
        /// target and 0.5 on a WATER target.
        /// </summary>
        private float WeaknessResistance(Unit Target, Ability move)
        {
            
            float damageOffset = (float)1.0;

            if (move.element == Ability.ELEMENT.NORMAL)
            {
                damageOffset = (float)1.0;
            }

            //Fire
            if (move.element == Ability.ELEMENT.FIRE)
            {
                //Targets resistant to this element
                if (Target.element == Unit.ELEMENT.ICE || Target.element == Unit.ELEMENT.WATER || Target.element == Unit.ELEMENT.EARTH)
                {
                    damageOffset = (float)0.5;
                }
                //Targets weak against this element
                else if (Target.element == Unit.ELEMENT.NATURE || Target.element == Unit.ELEMENT.WIND)
                {
                    damageOffset = (float)2.0;
                }
                else
                {
                    damageOffset = (float)1.0;
                }
            }

            //Nature
            if (move.element == Ability.ELEMENT.NATURE)
            {
                //Targets resistant to this element
                if (Target.element == Unit.ELEMENT.NATURE || Target.element == Unit.ELEMENT.ICE || Target.element == Unit.ELEMENT.WIND)
                {
                    damageOffset = (float)0.5;
                }
                //Targets weak against this element
                else if (Target.element == Unit.ELEMENT.WATER || Target.element == Unit.ELEMENT.LIGHTNING)
                {
                    damageOffset = (float)2.0;
                }
                else
                {
                    damageOffset = (float)1.0;
                }
            }
            //Water
            if (move.element == Ability.ELEMENT.WATER)
            {
                //Targets resistant to this element
                if (Target.element == Unit.ELEMENT.NATURE || Target.element == Unit.ELEMENT.WATER || Target.element == Unit.ELEMENT.LIGHTNING)
                {
                    damageOffset = (float)0.5;
                }
                //Targets weak against this element
                else if (Target.element == Unit.ELEMENT.ICE || Target.element == Unit.ELEMENT.EARTH)
                {
                    damageOffset = (float)2.0;
                }
                else
                {
                    damageOffset = (float)1.0;
                }
            }
            //Earth
            if (move.element == Ability.ELEMENT.EARTH)
            {
                //Targets resistant to this element
                if (Target.element == Unit.ELEMENT.EARTH || Target.element == Unit.ELEMENT.WIND || Target.element == Unit.ELEMENT.WATER)
                {
                    damageOffset = (float)0.5;
                }
                //Targets weak against this element
                else if (Target.element == Unit.ELEMENT.LIGHTNING || Target.element == Unit.ELEMENT.FIRE)
                {
                    damageOffset = (float)2.0;
                }
                else
                {
                    damageOffset = (float)1.0;
                }
            }
            //Wind
            if (move.element == Ability.ELEMENT.WIND)
            {
                //Targets resistant to this element
                if (Target.element == Unit.ELEMENT.WIND || Target.element == Unit.ELEMENT.LIGHTNING || Target.element == Unit.ELEMENT.FIRE)
                {
                    damageOffset = (float)0.5;
                }
                //Targets weak against this element
                else if (Target.element == Unit.ELEMENT.EARTH || Target.element == Unit.ELEMENT.NATURE)
                {
                    damageOffset = (float)2.0;
                }
                else
                {
                    damageOffset = (float)1.0;
                }
            }
            //Lightning
            if (move.element == Ability.ELEMENT.LIGHTNING)
            {
                //Targets resistant to this element
                if (Target.element == Unit.ELEMENT.LIGHTNING || Target.element == Unit.ELEMENT.EARTH || Target.element == Unit.ELEMENT.NATURE)
                {
                    damageOffset = (float)0.5;
                }
                //Targets weak against this element
                else if (Target.element == Unit.ELEMENT.WIND || Target.element == Unit.ELEMENT.WATER)
                {
                    damageOffset = (float)2.0;
                }
                else
                {
                    damageOffset = (float)1.0;
                }
            }
            //Light
            if (move.element == Ability.ELEMENT.LIGHT)
            {
                //Targets resistant to this element
                if (Target.element == Unit.ELEMENT.LIGHT)
                {
                    damageOffset = (float)0.5;
                }
                //Targets weak against this element
                else if (Target.element == Unit.ELEMENT.DARK)
                {
                    damageOffset = (float)2.0;
                }
                else
                {
                    damageOffset = (float)1.0;
                }
            }
            

            if (move.element == Ability.ELEMENT.DARK)
            {
                //Targets resistant to this element
                if (Target.element == Unit.ELEMENT.DARK)
                {
                    damageOffset = (float)0.5;
                }
                //Targets weak against this element
                else if (Target.element == Unit.ELEMENT.LIGHT)
                {
                    damageOffset = (float)2.0;
                }
                else
                {
                    damageOffset = (float)1.0;
                }
            }
            return damageOffset;
        }

        //Bonus damage for using attack element that shares the same element
        private float SameType(Unit current, Ability move)
        {
            // Compares the two enums by integer value, so the bonus depends on Unit.ELEMENT and
            // Ability.ELEMENT listing elements in the same order.
            if ((int)current.element == (int)move.element)
                return (float)1.5;

            return (float)1;
        }

        private bool isCritical(Unit current)
        {
            // A roll of 0 to 100 is critical when divisible by CriticalMultiplier; with 10 that is
            // 11 of 101 outcomes (0, 10, …, 100), so a lower multiplier means more criticals.
            bool isCritical = DAMAGERAND.Next(101) % current.CriticalMultiplier == 0 ;
            return isCritical;
        }

        


        private bool UpdateUnitStatus(Unit StatusUnit)
        {
            
            // Skips units whose status is the enum's zero value. Amounts are fractions of HP: with
            // HP 200, POISON, BURN and HEXED take 10, their stronger forms take 20, and REGEN adds
            // 20; CURSE drains MP / 7.
            if (StatusUnit.STATUS != 0)
            {               
               
                if (StatusUnit.STATUS == Unit.Status.POISON)
                {
                    StatusUnit.TakeDamage((int)StatusUnit.HP / 20);

                }
                if (StatusUnit.STATUS == Unit.Status.BADPOISON)
                {
                    StatusUnit.TakeDamage((int)StatusUnit.HP / 10);

                }
                if (StatusUnit.STATUS == Unit.Status.BURN)
                {
                    StatusUnit.TakeDamage((int)StatusUnit.HP / 20);

                }
                if (StatusUnit.STATUS == Unit.Status.SEVEREBURN)
                {
                    StatusUnit.TakeDamage((int)StatusUnit.HP / 10);

                }
                if (StatusUnit.STATUS == Unit.Status.CURSE)
                {
                    StatusUnit.TakeMana((int)StatusUnit.MP / 7);
                }
                if (StatusUnit.STATUS == Unit.Status.REGEN)
                {
                    StatusUnit.AddHP((int)StatusUnit.HP / 10);
                }
                if (StatusUnit.STATUS == Unit.Status.HEXED)
                {
                    StatusUnit.TakeDamage((int)StatusUnit.HP / 20);
                }
                if (StatusUnit.STATUS == Unit.Status.MEGAHEXED)
                {
                    StatusUnit.TakeDamage((int)StatusUnit.HP / 10);
                }


                // Status damage that leaves CurrentHP at exactly 0 is turned back into 1, so this
                // tick does not knock the unit out at that value; the method always returns true.
                if (StatusUnit.CurrentHP == 0)
                {
                    StatusUnit.CurrentHP = 1;
                }

            }
            return true;
        }

    }
}
