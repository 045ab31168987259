/*
 * Defines a low-cost wind-element magical ability whose five whirl frames play twice. PerformMove
 * positions the effect relative to the target with a height test before the base Ability logic
 * runs.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class Whirlwind : Ability
    {
        public Whirlwind(ContentManager content)
        {
            this.AbilityName = "WHIRLWIND";
            this.AbilitySprites = new List<string>();
            this.animcounter = 7;
            // Both loops add whirl (1) to whirl (5), giving ten list entries in all.
            for (int a = 1; a < 6; a++)
            {
                this.AbilitySprites.Add("Abilities/Wind/whirl (" + a + ")");
            }

            for (int a = 1; a < 6; a++)
            {
                this.AbilitySprites.Add("Abilities/Wind/whirl (" + a + ")");
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 1, this.AbilitySprites.First(), content);
            this.ManaCost = 10;
            this.MoveDamage = 50;
            this.element = ELEMENT.WIND;
            this.movetype = MOVETYPE.MAGICAL;
            this.soundfile = 18;
            this.soundplay = 1;
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Y below 200 shifts the effect by (100,100), so a target at (300,150) gives
            // (400,250); otherwise the shift is (50,50).
            if (tSprite.Position.Y < 200)
            {
                this.currentSprite.Position = tSprite.Position + new Vector2(100, 100);
            }
            else
            {
                this.currentSprite.Position = tSprite.Position + new Vector2(50, 50);
            }

            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
