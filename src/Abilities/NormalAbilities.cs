/*
 * Defines the normal-element moves: one physical strike and a set of status moves that share one
 * pattern. Each status move writes its STATUS message, places a 2x-scale sprite on the user or
 * target, and runs the base animation of 16 shell or shield frames plus two status-icon frames at
 * 4 calls each. It applies its effect on a call where Finished comes back false. Effects either
 * shift battle stats by a fraction of the base stat, move a multiplier toward a clamp, or set a
 * Unit.Status; the hex moves add a 70% roll and are blocked by a STATUSSEAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RPG.PlayerUnits;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using RPG.Sound;

namespace RPG.Abilities
{
    class Claw : Ability
    {
        public Claw(ContentManager content)
        {
            // Registers under the name SCRATCH, which is the string getMoveFromString must be
            // given. It costs no mana.
            AbilityName = "SCRATCH";
            AbilitySprites = new List<string>();
            animcounter = 4;

            for (int a = 1; a < 11; a++)
            {
                AbilitySprites.Add("Abilities/Normal/claw" + a);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000), 1f, AbilitySprites.First(), content);
            ManaCost = 0;
            MoveDamage = 40;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.PHYSICAL;
            // Sound 8 plays as frame 2 ends, on the 12th call; ten frames report completion on
            // call 41.
            soundplay = 2;
            soundfile = 8;
            
        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite,ref Finished);
        }


    }

    class Agility : Ability
    {
        public int anim;

        public Agility(ContentManager content)
        {
            AbilityName = "AGILITY";
            AbilitySprites = new List<string>();
            animcounter = 4;

            for (int a = 1; a < 17; a++)
            {
                AbilitySprites.Add("Abilities/Normal/turtleshell_front_" + a);
            }
            // Two copies of the speed icon hold it on screen for 8 more calls after the 16 shell
            // frames. That makes 18 frames, with completion reported on call 73.
            AbilitySprites.Add("Abilities/Status/Move/speed");
            AbilitySprites.Add("Abilities/Status/Move/speed");

            currentSprite = new Sprite(new Vector2(1000, 1000), 2f, AbilitySprites.First(), content);
            ManaCost = 25;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 20;
            soundplay = 1;
            STATUSDESC = "RAISES USERS SPEED";

        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Rewritten on every tick, so the message is already in place while the animation is
            // still running.
            STATUS = User.Name + "'S SPEED IS INCREASED";
            anim++;
            currentSprite.Position = uSprite.Position;


            currentSprite.Scale = 2f;
            base.PerformMove(User, Target, uSprite, tSprite,ref Finished);
            // Runs on any call where Finished comes back false, normally the one just after the
            // last frame.
            if (!Finished)
            {
                anim = 0;

                // Adds to the battle copy of the stat and computes from the base Speed, which
                // stays unchanged, so repeat uses each add the same amount. Speed 9 adds (9 + 1) /
                // 2 = 5.
                User.BattleSpeed += (User.Speed + 1) / 2;
            }

           


        }
    }

    class Brace : Ability
    {
        public int anim;

        public Brace(ContentManager content)
        {
            AbilityName = "BRACE";
            AbilitySprites = new List<string>();
            animcounter = 4;

            for (int a = 1; a < 17; a++)
            {
                AbilitySprites.Add("Abilities/Normal/iceshield_" + a);
            }
            // Frames run iceshield 1 to 16, then the defence icon for two frames; sound 20 plays
            // on call 8.
            AbilitySprites.Add("Abilities/Status/Move/def");
            AbilitySprites.Add("Abilities/Status/Move/def");


            currentSprite = new Sprite(new Vector2(1000, 1000), 2f, AbilitySprites.First(), content);
            ManaCost = 25;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 20;
            soundplay = 1;
            STATUSDESC = "RAISES USERS DEFENCE";


        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            STATUS = User.Name + "'S DEFENCE IS INCREASED";
            anim++;
            currentSprite.Position = uSprite.Position;


            currentSprite.Scale = 2f;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                anim = 0;

                // Adds about a third of base Def to BattleDef; Def 8 adds (8 + 1) / 3 = 3.
                User.BattleDef += (User.Def + 1) / 3;
            }




        }
    }

    class Dispel : Ability
    {
        public int anim;

        public Dispel(ContentManager content)
        {
            AbilityName = "DISPEL";
            AbilitySprites = new List<string>();
            animcounter = 4;

            // Counts down, so the shield frames play in the reverse order of Brace and Meditate.
            for (int a = 16; a > 0; a--)
            {
                AbilitySprites.Add("Abilities/Normal/iceshield_" + a);
            }
            AbilitySprites.Add("Abilities/Status/Move/mag");
            AbilitySprites.Add("Abilities/Status/Move/mag");


            currentSprite = new Sprite(new Vector2(1000, 1000), 2f, AbilitySprites.First(), content);
            ManaCost = 30;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 22;
            soundplay = 1;
            STATUSDESC = "LOWERS TARGETS MAGIC";


        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Names the target, not the user, because this move acts on the target's stats.
            STATUS = Target.Name + "'S MAGIC IS LOWERED";
            anim++;
            currentSprite.Position = tSprite.Position;


            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                anim = 0;

                // Both battle magic stats drop by a third of the matching base stat; MagAtt 11
                // takes (11 + 1) / 3 = 4 off BattleMagAtt. No lower bound is applied here, so
                // repeated uses keep subtracting.
                Target.BattleMagAtt -= (Target.MagAtt + 1) / 3;
                Target.BattleMagDef -= (Target.MagDef + 1) / 3;
            }




        }
    }

    class Hex : Ability
    {
        public int anim;

        public Hex(ContentManager content)
        {
            AbilityName = "HEX";
            AbilitySprites = new List<string>();
            animcounter = 4;

            // The same shell frames as Agility but played 16 down to 1, followed by two curse-icon
            // frames.
            for (int a = 16; a > 0; a--)
            {
                AbilitySprites.Add("Abilities/Normal/turtleshell_front_" + a);
            }
            AbilitySprites.Add("Abilities/Status/Move/curse");
            AbilitySprites.Add("Abilities/Status/Move/curse");


            currentSprite = new Sprite(new Vector2(1000, 1000), 2f, AbilitySprites.First(), content);
            ManaCost = 25;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 22;
            soundplay = 1;
            STATUSDESC = "TARGET DAMAGED EACH TURN";


        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            STATUS = Target.Name + " IS HEXED";
            anim++;
            currentSprite.Position = tSprite.Position;


            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {

                // A seal named STATUSSEAL blocks the hex: no roll is made and Target.STATUS keeps
                // its value. Any other seal, or no seal, gets the same roll.
                if (Target.Seal != null)
                {
                    if (Target.Seal.SealName != "STATUSSEAL")
                    {
                        Random r = new Random();


                        // Next(10) returns 0 to 9 and values 0 to 6 succeed, so the hex lands 7
                        // times in 10.
                        int w = r.Next(10);

                        if (w < 7)
                        {
                            // Overwrites whatever single Unit.Status the target held before.
                            Target.STATUS = Unit.Status.HEXED;
                            STATUS = Target.Name + " IS HEXED";
                        }
                        else
                        {
                            STATUS = "BUT IT FAILED";
                        }

                    }

                }
                else
                {
                    // The same 70% roll for a target with no seal at all.
                    Random r = new Random();


                    int w = r.Next(10);

                    if (w < 7)
                    {
                        Target.STATUS = Unit.Status.HEXED;
                        STATUS = Target.Name + " IS HEXED";
                    }
                    else
                    {
                        STATUS = "BUT IT FAILED";
                    }

                }


               
            }




        }
    }

    class Hinder : Ability
    {
        public int anim;

        public Hinder(ContentManager content)
        {
            AbilityName = "HINDER";
            AbilitySprites = new List<string>();
            animcounter = 4;

            // Shield frames played in reverse, then the hinder icon for two frames; sound 22 plays
            // on call 8.
            for (int a = 16; a > 0; a--)
            {
                AbilitySprites.Add("Abilities/Normal/iceshield_" + a);
            }
            AbilitySprites.Add("Abilities/Status/Move/hinder");
            AbilitySprites.Add("Abilities/Status/Move/hinder");


            currentSprite = new Sprite(new Vector2(1000, 1000), 2f, AbilitySprites.First(), content);
            ManaCost = 25;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 22;
            soundplay = 1;
            STATUSDESC = "LOWERS TARGETS ACCURACY";


        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            STATUS = Target.Name + "'S ACCURACY IS LOWERED";
            anim++;
            currentSprite.Position = tSprite.Position;


            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                anim = 0;
                // Each use takes 7 off the multiplier, and the clamp stops it at 50. Starting from
                // 100, seven uses reach 51, and the eighth is held at 50 instead of 44.
                Target.AccuracyMultiplier -= 7f;
                if (Target.AccuracyMultiplier < 50f)
                {
                    Target.AccuracyMultiplier = 50f;
                }
            }




        }
    }

    class Meditate : Ability
    {
        public int anim;

        public Meditate(ContentManager content)
        {
            AbilityName = "MEDITATE";
            AbilitySprites = new List<string>();
            animcounter = 4;

            // Shield frames in forward order, then the magic icon, the same icon Dispel shows
            // after its reversed frames.
            for (int a = 1; a < 17; a++)
            {
                AbilitySprites.Add("Abilities/Normal/iceshield_" + a);
            }
            AbilitySprites.Add("Abilities/Status/Move/mag");
            AbilitySprites.Add("Abilities/Status/Move/mag");


            currentSprite = new Sprite(new Vector2(1000, 1000), 2f, AbilitySprites.First(), content);
            ManaCost = 30;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 20;
            soundplay = 1;
            STATUSDESC = "RAISES USERS MAGIC";


        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            STATUS = User.Name + "'S MAGIC IS INCREASED";
            anim++;
            currentSprite.Position = uSprite.Position;


            currentSprite.Scale = 2f;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                anim = 0;

                // Raises both battle magic stats by a third of their base values, the mirror of
                // Dispel; MagDef 5 adds (5 + 1) / 3 = 2.
                User.BattleMagAtt += (User.MagAtt + 1) / 3;
                User.BattleMagDef += (User.MagDef + 1) / 3;
            }




        }
    }

    class MegaHex : Ability
    {
        public int anim;

        /// <summary>
        /// Same flow and frames as Hex, but it costs 40 mana and sets MEGAHEXED.
        /// </summary>
        public MegaHex(ContentManager content)
        {
            AbilityName = "MEGA HEX";
            AbilitySprites = new List<string>();
            animcounter = 4;

            for (int a = 16; a > 0; a--)
            {
                AbilitySprites.Add("Abilities/Normal/turtleshell_front_" + a);
            }
            AbilitySprites.Add("Abilities/Status/Move/curse");
            AbilitySprites.Add("Abilities/Status/Move/curse");


            currentSprite = new Sprite(new Vector2(1000, 1000), 2f, AbilitySprites.First(), content);
            ManaCost = 40;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 22;
            soundplay = 1;
            STATUSDESC = "TARGET DAMAGED EACH TURN";

        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            STATUS = Target.Name + " IS HEXED";
            anim++;
            currentSprite.Position = tSprite.Position;


            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {

                // As in Hex, STATUSSEAL blocks the effect with no roll; any other seal or none
                // leads to the 7-in-10 roll.
                if (Target.Seal != null)
                {
                    if (Target.Seal.SealName != "STATUSSEAL")
                    {
                        Random r = new Random();


                        int w = r.Next(10);

                        if (w < 7)
                        {
                            Target.STATUS = Unit.Status.MEGAHEXED;
                            STATUS = Target.Name + " IS MEGA HEXED";
                        }
                        else
                        {
                            STATUS = "BUT IT FAILED";
                        }

                    }

                }
                else
                {
                    Random r = new Random();


                    int w = r.Next(10);

                    if (w < 7)
                    {
                        Target.STATUS = Unit.Status.MEGAHEXED;
                        STATUS = Target.Name + " IS MEGA HEXED";
                    }
                    else
                    {
                        STATUS = "BUT IT FAILED";
                    }

                }



            }




        }
    }

    class Regen : Ability
    {
        public int anim;

        public Regen(ContentManager content)
        {
            AbilityName = "REGEN";
            AbilitySprites = new List<string>();
            animcounter = 4;

            // Shell frames 1 to 16 followed by the regen icon twice; completion is reported on
            // call 73.
            for (int a = 1; a < 17; a++)
            {
                AbilitySprites.Add("Abilities/Normal/turtleshell_front_" + a);
            }
            AbilitySprites.Add("Abilities/Status/Move/regen");
            AbilitySprites.Add("Abilities/Status/Move/regen");


            currentSprite = new Sprite(new Vector2(1000, 1000), 2f, AbilitySprites.First(), content);
            ManaCost = 40;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 20;
            soundplay = 1;
            STATUSDESC = "HEALTH REGEN";


        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // The message is set before the animation ends and is the only text this move
            // produces, since it never fails.
            STATUS = User.Name + " HAS REGEN";
            anim++;
            currentSprite.Position = uSprite.Position;

            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);

            if (currentIndex == 15)
            {
                
                currentSprite.Position = uSprite.Position;
            }

            // No seal check or roll: finishing always sets REGEN on the user, replacing any status
            // it held, such as HEXED.
            if (!Finished)
            {
                User.STATUS = Unit.Status.REGEN;
            }




        }
    }

    class Boost : Ability
    {
        public int anim;

        public Boost(ContentManager content)
        {
            AbilityName = "BOOST";
            AbilitySprites = new List<string>();
            animcounter = 4;

            // Shell frames 1 to 16, then the crit icon twice; sound 20 plays on call 8.
            for (int a = 1; a < 17; a++)
            {
                AbilitySprites.Add("Abilities/Normal/turtleshell_front_" + a);
            }
            AbilitySprites.Add("Abilities/Status/Move/crit");
            AbilitySprites.Add("Abilities/Status/Move/crit");


            currentSprite = new Sprite(new Vector2(1000, 1000), 2f, AbilitySprites.First(), content);
            ManaCost = 30;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 20;
            soundplay = 1;
            STATUSDESC = "RAISES CRITICAL %";


        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            STATUS = User.Name + "'S CRITICAL % IS RAISED";
            anim++;
            currentSprite.Position = uSprite.Position;


            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                anim = 0;
                // STATUSDESC describes this move as raising critical %. The code lowers
                // CriticalMultiplier by 2 and clamps it at 2, so 6 becomes 4, then 2, then stays
                // at 2.
                User.CriticalMultiplier -= 2;
                if (User.CriticalMultiplier < 2)
                {
                    User.CriticalMultiplier = 2;
                }
            }




        }
    }


}
