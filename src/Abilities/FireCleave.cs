/*
 * Configures a fire-element physical ability costing 20 mana for 60 damage, whose 17-frame cleave
 * animation is placed exactly on the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class FireCleave : Ability
    {
        public FireCleave(ContentManager content)
        {

            AbilityName = "FIRECLEAVE";
            AbilitySprites = new List<String>();
            animcounter = 5;
            // The exclusive bound 18 yields firecleave1 to firecleave17, kept in ascending order
            // in the list.
            for (int i = 1; i < 18; i++)
            {
                AbilitySprites.Add("Abilities/Fire/firecleave" + i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000),1, AbilitySprites.First(), content);
            ManaCost = 20;
            MoveDamage = 60;
            element = ELEMENT.FIRE;
            movetype = MOVETYPE.PHYSICAL;
            soundfile = 14;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // The target sprite's position is copied on every call, so the effect follows the
            // target even if it moved since the previous call.
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
