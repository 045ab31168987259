/*
 * Implements a status ability that lowers the target's battle speed. It uses the same shell frame
 * names as Roar but adds them from 16 down to 1, so the animation plays in reverse, and then
 * appends two speed frames. PerformMove sets the message, centers the effect on the target, runs
 * the base move, and applies the reduction whenever Finished is false.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class Subdue : Ability
    {
        public int anim;

        public Subdue(ContentManager content)
        {
            this.AbilityName = "SUBDUE";
            this.AbilitySprites = new List<string>();
            this.animcounter = 4;
            for (int a = 16; a > 0; a--)
            {
                this.AbilitySprites.Add("Abilities/Normal/turtleshell_front_" + a);
            }

            this.AbilitySprites.Add("Abilities/Status/Move/speed");
            this.AbilitySprites.Add("Abilities/Status/Move/speed");

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 2, this.AbilitySprites.First(), content);
            this.ManaCost = 25;
            this.MoveDamage = 0;
            this.element = ELEMENT.NORMAL;
            this.movetype = MOVETYPE.STATUS;
            this.anim = 0;
            this.soundfile = 22;
            this.soundplay = 1;
            this.STATUSDESC = "LOWERS TARGETS SPEED";
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            this.STATUS = Target.Name + "'S SPEED IS LOWERED";
            this.anim++;
            this.currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                this.anim = 0;
                // Subtracts a third of base speed after adding 1, so Speed 20 gives 21/3 = 7; this
                // method sets no lower bound.
                Target.BattleSpeed -= (Target.Speed + 1) / 3;
            }
        }
    }
}
