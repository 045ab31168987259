/*
 * Sets up a nature-element magical ability costing 10 mana for 50 damage, with a 17-frame
 * animation. At each PerformMove call the animation is anchored on the target sprite before
 * control passes to the base Ability logic.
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
    class Entangle : Ability
    {
        public Entangle(ContentManager content)
        {
            AbilityName = "ENTANGLE";
            AbilitySprites = new List<String>();
            animcounter = 5;
            // i runs from 1 to 17, giving frame names entangle1 through entangle17 in ascending
            // order. The first of these builds the initial sprite.
            for (int i = 1; i < 18; i++)
            {
                AbilitySprites.Add("Abilities/Nature/entangle" + i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000),1, AbilitySprites.First(), content);
            ManaCost = 10;
            MoveDamage = 50;
            element = ELEMENT.NATURE;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 12;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            if (tSprite.Position.Y < 200) currentSprite.Position = tSprite.Position;
            else currentSprite.Position = tSprite.Position ;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
