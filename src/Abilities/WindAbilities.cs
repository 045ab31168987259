/*
 * Defines two lightning-element moves, Bolt and BoltStrike. Each places its sprite on the target
 * every tick and leaves frame timing, sound and completion to the base Ability animation loop.
 * Bolt is a cheap magical move with a long, fast animation; BoltStrike is a costlier physical one.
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
    class Bolt : Ability
    {
        public Bolt(ContentManager content)
        {
            AbilityName = "BOLT";
            AbilitySprites = new List<string>();
            // With 32 frames at 2 calls each, the animation reports completion on call 65 and
            // plays sound 19 on call 4, as frame 1 ends.
            animcounter = 2;

            for (int a = 1; a < 33; a++)
            {
                AbilitySprites.Add("Abilities/Lightning/bolt_" + a);
            }
            currentSprite = new Sprite(new Vector2(1000, 1000), 2f, AbilitySprites.First(), content);
            ManaCost = 10;
            MoveDamage = 50;
            element = ELEMENT.LIGHTNING;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 19;
            soundplay = 1;

        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Adding the zero vector leaves the sprite exactly on the target position.
            currentSprite.Position = tSprite.Position + new Vector2(0, 0);
         
            base.PerformMove(User, Target, uSprite, tSprite,ref Finished);
        }
    }

    class BoltStrike : Ability
    {
        public BoltStrike(ContentManager content)
        {
            AbilityName = "BOLTSTRIKE";
            AbilitySprites = new List<string>();
            // Eleven frames at 4 calls each report completion on call 45, and sound 10 plays on
            // call 8.
            animcounter = 4;

            for (int a = 1; a < 12; a++)
            {
                AbilitySprites.Add("Abilities/Lightning/Attack" + a);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000), 1f, AbilitySprites.First(), content);
            ManaCost = 35;
            MoveDamage = 90;
            element = ELEMENT.LIGHTNING;
            movetype = MOVETYPE.PHYSICAL;
            soundfile = 10;
            soundplay = 1;


        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
