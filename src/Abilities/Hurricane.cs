/*
 * Configures a wind-element magical ability costing 30 mana for 85 damage, whose tornado animation
 * is drawn 50 units to the right of the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class Hurricane : Ability
    {
        public Hurricane(ContentManager content)
        {

            AbilityName = "HURRICANE";
            AbilitySprites = new List<String>();
            animcounter = 7;
            for (int i = 1; i < 6; i++)
            {
                AbilitySprites.Add("Abilities/Wind/tornado (" + i + ")");
            }
            // This second loop repeats tornado (1) to tornado (5), so the list holds 10 entries
            // and the five-frame sequence appears twice in a row.
            for (int i = 1; i < 6; i++)
            {
                AbilitySprites.Add("Abilities/Wind/tornado (" + i + ")");
            }

            currentSprite = new Sprite(new Vector2(1000, 1000), 1,AbilitySprites.First(), content);
            ManaCost = 30;
            MoveDamage = 85;
            element = ELEMENT.WIND;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 44;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // For example, a target at (300, 150) puts the tornado at (350, 150).
            currentSprite.Position = tSprite.Position+ new Vector2(50, 0);
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
