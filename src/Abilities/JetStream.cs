/*
 * Builds a water-element magical ability costing 40 mana for 90 damage, with a 16-frame animation
 * shown on the target at double scale.
 */
using Editor.SpriteClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
namespace RPG.Abilities
{
    class JetStream : Ability
    {
        public JetStream(ContentManager content)
        {

            AbilityName = "JETSTREAM";
            AbilitySprites = new List<String>();
            animcounter = 3;
            // Adds torrentacle_1 through torrentacle_16 in ascending order.
            for (int i = 1; i < 17; i++)
            {
                AbilitySprites.Add("Abilities/Water/torrentacle_" + i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000), 1,AbilitySprites.First(), content);
            ManaCost = 40;
            MoveDamage = 90;
            element = ELEMENT.WATER;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 43;
            soundplay = 0;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            currentSprite.Position = tSprite.Position;
            // The constructor leaves the sprite at the scale it was built with, so the doubling
            // happens here on every call rather than once.
            currentSprite.Scale = 2;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
