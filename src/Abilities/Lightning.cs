/*
 * Defines a lightning-element magical ability costing 25 mana for 70 damage, with a 16-frame
 * animation placed on the target. Its Sprite is constructed with a second argument of 2 rather
 * than the 1 used by most of these abilities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class Lightning : Ability
    {
        public Lightning(ContentManager content)
        {

            AbilityName = "LIGHTNING";
            AbilitySprites = new List<String>();
            animcounter = 4;
            // Produces "Lightning (1)" to "Lightning (16)"; the parenthesised number is part of
            // each asset name.
            for (int i = 1; i < 17; i++)
            {
                AbilitySprites.Add("Abilities/Lightning/Lightning ("+i+")");
            }

            currentSprite = new Sprite(new Vector2(1000, 1000), 2,AbilitySprites.First(), content);
            ManaCost = 25;
            MoveDamage = 70;
            element = ELEMENT.LIGHTNING;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 19;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // The position is copied on each call before the base routine.
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
