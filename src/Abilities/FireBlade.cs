/*
 * Configures a fire-element physical ability costing 30 mana for 80 damage, with a 15-frame blade
 * animation drawn slightly above the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class FireBlade : Ability
    {
        public FireBlade(ContentManager content)
        {

            AbilityName = "FIREBLADE";
            AbilitySprites = new List<String>();
            animcounter = 5;
            // The loop stops before 16, so it collects fireblade1 through fireblade15.
            for (int i = 1; i < 16; i++)
            {
                AbilitySprites.Add("Abilities/Fire/fireblade" + i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000),1, AbilitySprites.First(), content);
            ManaCost = 30;
            MoveDamage = 80;
            element = ELEMENT.FIRE;
            movetype = MOVETYPE.PHYSICAL;
            soundfile = 7;
            soundplay = 3;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Subtracting (0, 20) shifts the effect 20 units up from the target. For example, a
            // target at (300, 250) gets the blade drawn at (300, 230).
            currentSprite.Position = tSprite.Position-new Vector2(0,20);
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
