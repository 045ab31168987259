/*
 * Defines a dark-element physical ability that plays a fireblade animation over the target. The
 * constructor builds the frame list and the move stats, and on each call PerformMove places the
 * effect sprite just above the target before handing control to the shared Ability logic.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class NightBlade : Ability
    {
        public NightBlade(ContentManager content)
        {
            this.AbilityName = "NIGHTBLADE";
            this.AbilitySprites = new List<string>();
            this.animcounter = 5;
            // Runs for a = 1 to 15, so the list holds 15 frames, fireblade1 through fireblade15;
            // the first one seeds the sprite below.
            for (int a = 1; a < 16; a++)
            {
                this.AbilitySprites.Add("Abilities/Dark/fireblade" + a);
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 1, this.AbilitySprites.First(), content);
            this.ManaCost = 20;
            this.MoveDamage = 60;
            this.element = ELEMENT.DARK;
            this.movetype = MOVETYPE.PHYSICAL;
            this.soundfile = 7;
            this.soundplay = 3;
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Subtracting 20 from Y draws the effect 20 units higher on screen than the target
            // sprite.
            this.currentSprite.Position = tSprite.Position - new Vector2(0, 20);
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
