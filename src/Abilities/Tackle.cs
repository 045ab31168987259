/*
 * Defines the basic normal-element physical ability, which costs no mana and deals 40 damage. Its
 * eleven-frame Attack animation is placed directly on the target before each call to the base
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

    internal class Tackle : Ability
    {
        public Tackle(ContentManager content)
        {
            this.AbilityName = "TACKLE";
            this.AbilitySprites = new List<string>();
            this.animcounter = 4;
            // a = 1 to 11 gives eleven frame names, Attack1 through Attack11, and the first one
            // seeds the sprite below.
            for (int a = 1; a < 12; a++)
            {
                this.AbilitySprites.Add("Abilities/Normal/Attack" + a);
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 1, this.AbilitySprites.First(), content);
            this.ManaCost = 0;
            this.MoveDamage = 40;
            this.element = ELEMENT.NORMAL;
            this.movetype = MOVETYPE.PHYSICAL;
            this.soundfile = 10;
            this.soundplay = 1;
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            this.currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
