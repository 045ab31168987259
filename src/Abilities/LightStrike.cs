/*
 * Configures a light-element physical ability costing 30 mana for 80 damage. It uses the same
 * 11-frame Attack naming as EarthStrike, taken from the Light folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class LightStrike : Ability
    {
        public LightStrike(ContentManager content)
        {

            AbilityName = "LIGHTSTRIKE";
            AbilitySprites = new List<String>();
            animcounter = 4;
            // Adds Attack1 to Attack11, since the loop ends before 12.
            for (int i = 1; i < 12; i++)
            {
                AbilitySprites.Add("Abilities/Light/Attack"+i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000),1, AbilitySprites.First(), content);
            ManaCost = 30;
            MoveDamage = 80;
            element = ELEMENT.LIGHT;
            movetype = MOVETYPE.PHYSICAL;
            soundfile = 10;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // The target's position is copied unchanged on each call, with no height-based offset.
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
