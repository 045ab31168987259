/*
 * Defines a nature-element physical ability costing 10 mana for 40 damage, using 11 Attack frames
 * from the Nature folder. After the base routine, while Finished is false, it may poison the
 * target unless the target's seal is named "STATUSSEAL".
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
     class Needle : Ability
    {
         public Needle(ContentManager content)
        {

            AbilityName = "NEEDLE";
            AbilitySprites = new List<String>();
            animcounter = 4;
            for (int i = 1; i < 12; i++)
            {
                AbilitySprites.Add("Abilities/Nature/Attack" + i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000), 1,AbilitySprites.First(), content);
            ManaCost = 10;
            MoveDamage = 40;
            element = ELEMENT.NATURE;
            movetype = MOVETYPE.PHYSICAL;
            soundfile = 10;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            // The poison roll runs only on calls where the base routine leaves Finished false.
            if (!Finished)
            {
                // A target with any other seal gets the roll here, and a target with no seal gets
                // the same roll in the next branch.
                if (Target.Seal != null && Target.Seal.SealName != "STATUSSEAL")
                {
                    Random rand = new Random();
                    // Of the values 0 to 99, only 0, 10, ..., 90 pass the test, which gives a 10%
                    // chance of POISON.
                    if (rand.Next(100) % 10 == 0) Target.STATUS = PlayerUnits.Unit.Status.POISON;
                }
                else if (Target.Seal == null)
                {
                    Random rand = new Random();
                    if (rand.Next(100) % 10 == 0) Target.STATUS = PlayerUnits.Unit.Status.POISON;
                }
            }
        }
    }
}
