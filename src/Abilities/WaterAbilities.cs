/*
 * Defines Bubble, a water magic move that plays 14 bubble frames over the target at 5 calls per
 * frame through the base Ability animation loop.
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
    class Bubble : Ability
    {
        public Bubble(ContentManager content)
        {
            AbilityName = "BUBBLE";
            AbilitySprites = new List<string>();
            animcounter = 5;

            for (int a = 1; a < 15; a++)
            {
                AbilitySprites.Add("Abilities/Water/bubble" + a);
            }
            currentSprite = new Sprite(new Vector2(1000, 1000), 1f, AbilitySprites.First(), content);
            ManaCost = 20;
            MoveDamage = 60;
            element = ELEMENT.WATER;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 9;
            // soundplay 0 plays sound 9 as the very first frame ends, on the 5th call. The 14
            // frames report completion on call 71.
            soundplay = 0;

        }


        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            currentSprite.Position =tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite,ref Finished);
        }

     }
}
