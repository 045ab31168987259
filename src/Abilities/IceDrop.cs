/*
 * Sets up a water-element magical ability named "ICE DROP", costing 10 mana for 50 damage, with a
 * 14-frame animation drawn at the target's position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class IceDrop : Ability
    {
        public IceDrop(ContentManager content)
        {

            AbilityName = "ICE DROP";
            AbilitySprites = new List<String>();
            animcounter = 7;
            // Adds icedrop1 through icedrop14, since the loop ends before 15.
            for (int i = 1; i < 15; i++)
            {
                AbilitySprites.Add("Abilities/Water/icedrop" + i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000),1, AbilitySprites.First(), content);
            ManaCost = 10;
            MoveDamage = 50;
            element = ELEMENT.WATER;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 11;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // The position is copied on each call, so the effect follows the target sprite's
            // current position.
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
