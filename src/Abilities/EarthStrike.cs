/*
 * Defines an earth-element physical ability costing 35 mana with 90 damage. On each call its
 * effect sprite is moved onto the target before the shared base routine runs.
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
    class EarthStrike : Ability
    {
        public EarthStrike(ContentManager content)
        {

            AbilityName = "EARTHSTRIKE";
            AbilitySprites = new List<String>();
            animcounter = 4;
            // The loop runs for i = 1 through 11, so the list holds eleven frame names, Attack1 to
            // Attack11, and First() below picks Attack1 as the starting texture.
            for (int i = 1; i < 12; i++)
            {
                AbilitySprites.Add("Abilities/Earth/Attack" + i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000),1, AbilitySprites.First(), content);
            ManaCost = 35;
            MoveDamage = 90;
            element = ELEMENT.EARTH;
            movetype = MOVETYPE.PHYSICAL;
            soundfile = 10;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Copying the target's position on every call keeps the effect on the target even if
            // the target sprite has moved since the last call.
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
