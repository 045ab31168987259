/*
 * Creates an earth-element physical ability costing 10 mana for 50 damage. Its 20-frame spike
 * animation is drawn at double scale, offset from the target by an amount chosen from the target's
 * height on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class Fissure : Ability
    {
        public Fissure(ContentManager content)
        {

            AbilityName = "FISSURE";
            AbilitySprites = new List<String>();
            animcounter = 3;
            // Produces spikes_1 to spikes_20, one name per frame.
            for (int i = 1; i < 21; i++)
            {
                AbilitySprites.Add("Abilities/Earth/spikes_" + i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000),1, AbilitySprites.First(), content);
            ManaCost = 10;
            MoveDamage = 50;
            element = ELEMENT.EARTH;
            movetype = MOVETYPE.PHYSICAL;
            soundfile = 10;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Above Y = 200 the offset is (75, 75); otherwise it is (50, 30). A target at (500,
            // 100) therefore gets spikes at (575, 175).
            if (tSprite.Position.Y < 200) currentSprite.Position = tSprite.Position + new Vector2(75, 75);
            else currentSprite.Position = tSprite.Position + new Vector2(50, 30) ;
            // Scale is set on every call before the base routine, not once in the constructor.
            currentSprite.Scale = 2;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
