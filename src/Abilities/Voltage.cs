/*
 * Defines a lightning-element magical ability with a two-stage animation: sixteen Lightning frames
 * followed by four Voltage frames. PerformMove centers the effect on the target and, after the
 * base call, adjusts the effect sprite's scale according to currentIndex and Finished.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class Voltage : Ability
    {
        public Voltage(ContentManager content)
        {
            this.AbilityName = "VOLTAGE";
            this.AbilitySprites = new List<string>();
            this.animcounter = 4;
            // The Lightning frames take list positions 0 to 15, and the Voltage frames from the
            // next loop follow at 16 to 19.
            for (int a = 1; a < 17; a++)
            {
                this.AbilitySprites.Add("Abilities/Lightning/Lightning (" + a + ")");
            }

            for (int a = 1; a < 5; a++)
            {
                this.AbilitySprites.Add("Abilities/Lightning/Voltage (" + a + ")");
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 2, this.AbilitySprites.First(), content);
            this.ManaCost = 35;
            this.MoveDamage = 80;
            this.element = ELEMENT.LIGHTNING;
            this.movetype = MOVETYPE.MAGICAL;
            this.soundfile = 19;
            this.soundplay = 1;
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            this.currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            // After the base call, currentIndex 0 to 16 sets scale 2 here. Index 16 is then
            // changed to 0.5, and indexes 17 and above also get 0.5. If Finished is false, the
            // scale is set back to 2, overriding all of these.
            if (this.currentIndex < 17)
            {
                this.currentSprite.Scale = 2;
            }
            else
            {
                this.currentSprite.Scale = 0.5f;
            }

            if (this.currentIndex == 16)
            {
                this.currentSprite.Scale = 0.5f;
            }

            if (!Finished)
            {
                this.currentSprite.Scale = 2;
            }
        }
    }
}
