/*
 * Implements a nature-element physical ability that may also poison. The constructor loads sixteen
 * thorn frames. PerformMove positions the effect on the target and runs the base move. Then, while
 * Finished is false, it rolls a chance to set the target's status to BADPOISON, unless the target
 * holds a seal named STATUSSEAL.
 */
namespace RPG.Abilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class Thorns : Ability
    {
        public Thorns(ContentManager content)
        {
            this.AbilityName = "THORNS";
            this.AbilitySprites = new List<string>();
            this.animcounter = 5;
            for (int a = 1; a < 17; a++)
            {
                this.AbilitySprites.Add("Abilities/Nature/thorns" + a);
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 1, this.AbilitySprites.First(), content);
            this.ManaCost = 25;
            this.MoveDamage = 70;
            this.element = ELEMENT.NATURE;
            this.movetype = MOVETYPE.PHYSICAL;
            this.soundfile = 13;
            this.soundplay = 1;
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Y below 200 shifts the effect 30 units down; otherwise it sits exactly on the
            // sprite.
            if (tSprite.Position.Y < 200)
            {
                this.currentSprite.Position = tSprite.Position + new Vector2(0, 30);
            }
            else
            {
                this.currentSprite.Position = tSprite.Position;
            }

            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                // A target with no seal and one with any other seal both get the same roll; only
                // STATUSSEAL skips it.
                if (Target.Seal != null)
                {
                    if (Target.Seal.SealName != "STATUSSEAL")
                    {
                        Random tRand = new Random();
                        // Next(100) yields 0 to 99, and ten of those values (0, 10, ..., 90) are
                        // multiples of 10, giving a 10% chance; a hit replaces any current status.
                        if (tRand.Next(100) % 10 == 0)
                        {
                            Target.STATUS = Unit.Status.BADPOISON;
                        }
                    }
                }
                else
                {
                    Random tRand = new Random();
                    if (tRand.Next(100) % 10 == 0)
                    {
                        Target.STATUS = Unit.Status.BADPOISON;
                    }
                }
            }
        }
    }
}
