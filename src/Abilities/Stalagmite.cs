/*
 * Defines an earth-element magical ability costing 30 mana that plays a stalagmite animation
 * directly on the target. On each call PerformMove sets the effect position to the target sprite
 * and then defers to the base Ability logic.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class Stalagmite : Ability
    {
        public Stalagmite(ContentManager content)
        {
            this.AbilityName = "STALAGMITE";
            this.AbilitySprites = new List<string>();
            this.animcounter = 7;
            // Loops a = 1 to 19 and adds nineteen names of the form Stalag (n), with a space
            // before the parenthesis.
            for (int a = 1; a < 20; a++)
            {
                this.AbilitySprites.Add("Abilities/Earth/Stalag (" + a + ")");
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 2, this.AbilitySprites.First(), content);
            this.ManaCost = 30;
            this.MoveDamage = 80;
            this.element = ELEMENT.EARTH;
            this.movetype = MOVETYPE.MAGICAL;
            this.soundfile = 13;
            this.soundplay = 1;
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            this.currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
