/*
 * Defines a fire-element magical ability costing 10 mana for 50 damage. After the base routine
 * runs, it may inflict BURN on the target unless the target carries a seal named "STATUSSEAL".
 * Where the effect is drawn depends on the target's screen height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class FireLash : Ability
    {
        public FireLash(ContentManager content)
        {

            AbilityName = "FIRELASH";
            AbilitySprites = new List<String>();
            animcounter = 5;
            for (int i = 1; i < 16; i++)
            {
                AbilitySprites.Add("Abilities/Fire/FireLash" + i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000),1, AbilitySprites.First(), content);
            ManaCost = 10;
            MoveDamage = 50;
            element = ELEMENT.FIRE;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 14;
            soundplay = 1;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // A target whose sprite sits above Y = 200 gets the lash offset by (20, 50). For
            // example, (400, 120) becomes (420, 170), while a target at (400, 300) keeps (400,
            // 300).
            if (tSprite.Position.Y < 200) currentSprite.Position = tSprite.Position + new Vector2(20, 50);
            else currentSprite.Position = tSprite.Position ;

            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);

            // The burn roll happens only on calls where the base routine leaves Finished false.
            if (!Finished)
            {
                if (Target.Seal != null && Target.Seal.SealName != "STATUSSEAL")
                {
                    Random rand = new Random();
                    // rand.Next(100) returns 0 to 99, and exactly ten of those values (0, 10, ...,
                    // 90) are multiples of 10, so BURN lands with a 10% chance.
                    if (rand.Next(100) % 10 == 0) Target.STATUS = PlayerUnits.Unit.Status.BURN;
                }
                else if (Target.Seal == null)
                {
                    Random rand = new Random();
                    if (rand.Next(100) % 10 == 0) Target.STATUS = PlayerUnits.Unit.Status.BURN;
                }
            }
        }
    }
}
