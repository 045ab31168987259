/*
 * Sets up a nature-element magical ability named "LEAFSTORM" costing 40 mana for 90 damage. Its
 * 44-frame animation is the longest list among these abilities, and it is lifted for targets
 * standing higher on screen.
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
    class LeafStrike : Ability
    {
        public LeafStrike(ContentManager content)
        {

            AbilityName = "LEAFSTORM";
            AbilitySprites = new List<String>();
            animcounter = 4;
            // Produces "LeafStorm (1)" through "LeafStorm (44)"; the space and parentheses are
            // part of each asset name.
            for (int i = 1; i < 45; i++)
            {
                AbilitySprites.Add("Abilities/Nature/LeafStorm ("+i+")");
            }

            currentSprite = new Sprite(new Vector2(1000, 1000),2, AbilitySprites.First(), content);
            ManaCost = 40;
            MoveDamage = 90;
            element = ELEMENT.NATURE;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 13;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // A target at (350, 120) gets the storm at (350, 70); a target at Y 200 or more keeps
            // its own position.
            if (tSprite.Position.Y < 200) currentSprite.Position = tSprite.Position - new Vector2(0, 50);
            else currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
