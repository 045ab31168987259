/*
 * Defines a water-element physical ability named WATERSPIKE that uses frames from the Earth spike
 * set. On every call PerformMove offsets the effect from the target and doubles its scale before
 * running the base Ability logic.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class WaterStrike : Ability
    {
        public WaterStrike(ContentManager content)
        {
            this.AbilityName = "WATERSPIKE";
            this.AbilitySprites = new List<string>();
            this.animcounter = 3;
            // a = 21 to 40 adds twenty frames, spikes_21 through spikes_40, and the first of them
            // is loaded into the sprite below.
            for (int a = 21; a < 41; a++)
            {
                this.AbilitySprites.Add("Abilities/Earth/spikes_" + a);
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 1, this.AbilitySprites.First(), content);
            this.ManaCost = 25;
            this.MoveDamage = 70;
            this.element = ELEMENT.WATER;
            this.movetype = MOVETYPE.PHYSICAL;

            this.soundfile = 9;
            this.soundplay = 0;
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            this.currentSprite.Position = tSprite.Position + new Vector2(70, 50);
            this.currentSprite.Scale = 2;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
