/*
 * Defines two dark-element moves that play their frames over the target through the base Ability
 * animation loop. DarkPulse registers under the name DARKCLOUD and grows its sprite as it plays,
 * then restores the starting scale when done. DarkStrike is a plain physical strike.
 */
using System.Collections.Generic;
using System.Linq;
using RPG.PlayerUnits;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using RPG.Sound;

namespace RPG.Abilities
{
    class DarkPulse : Ability
    {
        public DarkPulse(ContentManager content)
        {
            AbilityName = "DARKCLOUD";
            AbilitySprites = new List<string>();
            animcounter = 15;

            for (int a = 1; a < 10; a++)
            {
                AbilitySprites.Add("Abilities/Dark/dark ("+ a + ")");
            }
            currentSprite = new Sprite(new Vector2(1000, 1000), 0.25f, AbilitySprites.First(), content);
            ManaCost = 30;
            MoveDamage = 80;
            element = ELEMENT.DARK;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 12;
            soundplay = 1;

        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Placed 15 units further along Y than the target sprite's position, and re-placed on
            // every tick.
            currentSprite.Position = tSprite.Position + new Vector2(0, 15);
            // True on exactly the call that will advance the frame, so the scale grows by 0.055
            // per frame. After all 9 frames it is about 0.25 + 9 × 0.055 = 0.745; sound 12 plays
            // on call 30.
            if (counter == animcounter - 1)
            {
                currentSprite.Scale += 0.055f;
            }
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            // Once completion is reported, the scale returns to the constructor's 0.25, because
            // reset does not restore Scale.
            if (!Finished)
            {
                currentSprite.Scale = 0.25f;
            }
        }
    }

    class DarkStrike : Ability
    {
        public DarkStrike(ContentManager content)
        {
            AbilityName = "DARKSTRIKE";
            AbilitySprites = new List<string>();
            animcounter = 4;

            for (int a = 1; a < 12; a++)
            {
                AbilitySprites.Add("Abilities/Dark/Attack" + a);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000), 1f, AbilitySprites.First(), content);
            ManaCost = 35;
            MoveDamage = 90;
            element = ELEMENT.DARK;
            movetype = MOVETYPE.PHYSICAL;
            soundfile = 10;
            soundplay = 1;


        }

        /// <summary>
        /// Eleven frames at 4 calls each report completion on call 45, and sound 10 plays on call
        /// 8.
        /// </summary>
        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
