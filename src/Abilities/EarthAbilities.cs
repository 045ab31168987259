/*
 * Defines Bombard, an earth magic move that plays seven boulder frames over the target in
 * descending file order, eight calls per frame, and plays sound 10 as frame 1 ends.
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
    class Bombard : Ability
    {
        public Bombard(ContentManager content)
        {
            AbilityName = "BOMBARD";
            AbilitySprites = new List<string>();
            animcounter = 8;

            for (int a = 7; a > 0; a--)
            {
                AbilitySprites.Add("Abilities/Earth/Boulder1_" + a);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000), 1f, AbilitySprites.First(), content);
            ManaCost = 20;
            MoveDamage = 60;
            element = ELEMENT.EARTH;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 10;
            soundplay = 1;
        }


        /// <summary>
        /// The sprite is moved onto the target before every tick, so it follows the target sprite
        /// throughout. Seven frames at 8 calls each report completion on call 57.
        /// </summary>
        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
