/*
 * Defines a wind-element magical ability whose effect frames run twice in a row. PerformMove
 * chooses one of two offsets from the target sprite's height before handing off to the base
 * Ability logic.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class Tornado : Ability
    {
        public Tornado(ContentManager content)
        {
            this.AbilityName = "TORNADO";
            this.AbilitySprites = new List<string>();
            this.animcounter = 7;
            // The two identical loops each add tornado (1) to tornado (5), giving ten entries so
            // the five-frame cycle plays twice.
            for (int a = 1; a < 6; a++)
            {
                this.AbilitySprites.Add("Abilities/Wind/tornado (" + a + ")");
            }

            for (int a = 1; a < 6; a++)
            {
                this.AbilitySprites.Add("Abilities/Wind/tornado (" + a + ")");
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 1, this.AbilitySprites.First(), content);
            this.ManaCost = 25;
            this.MoveDamage = 65;
            this.element = ELEMENT.WIND;
            this.movetype = MOVETYPE.MAGICAL;
            this.soundfile = 44;
            this.soundplay = 1;
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Y below 200 uses offset (70,20), so a target at (400,120) puts the effect at
            // (470,140); otherwise the offset is (50,0).
            if (tSprite.Position.Y < 200)
            {
                this.currentSprite.Position = tSprite.Position + new Vector2(70, 20);
            }
            else
            {
                this.currentSprite.Position = tSprite.Position + new Vector2(50, 0);
            }

            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
