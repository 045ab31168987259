/*
 * Defines a normal-element physical ability with no mana cost. The constructor loads ten slash
 * frames, and PerformMove picks an offset from the target sprite's vertical position before
 * calling the base Ability logic.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class Slash : Ability
    {
        public Slash(ContentManager content)
        {
            this.AbilityName = "SLASH";
            this.AbilitySprites = new List<string>();
            this.animcounter = 4;
            for (int a = 1; a < 11; a++)
            {
                this.AbilitySprites.Add("Abilities/Normal/slash" + a);
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 2, this.AbilitySprites.First(), content);
            this.ManaCost = 0;
            this.MoveDamage = 40;
            this.element = ELEMENT.NORMAL;
            this.movetype = MOVETYPE.PHYSICAL;
            this.soundplay = 2;
            this.soundfile = 8;
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Targets with Y below 200 get a smaller up-left shift, so Y 150 gives an offset of
            // (-100,-100) and Y 300 gives (-150,-150).
            if (tSprite.Position.Y < 200)
            {
                this.currentSprite.Position = tSprite.Position - new Vector2(100, 100);
            }
            else
            {
                this.currentSprite.Position = tSprite.Position - new Vector2(150, 150);
            }

            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
