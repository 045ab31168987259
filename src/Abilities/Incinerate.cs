/*
 * Defines a fire-element magical ability costing 40 mana for 90 damage, with an 18-frame
 * animation. After the base routine, while Finished is false, it may give the target SEVEREBURN
 * unless the target's seal is named "STATUSSEAL". Targets with no seal always get the roll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class Incinerate : Ability
    {
        public Incinerate(ContentManager content)
        {

            AbilityName = "INCINERATE";
            AbilitySprites = new List<String>();
            animcounter = 8;
            for (int i = 1; i < 19; i++)
            {
                AbilitySprites.Add("Abilities/Fire/Incinerate" + i);
            }

            currentSprite = new Sprite(new Vector2(1000, 1000),1, AbilitySprites.First(), content);
            ManaCost = 40;
            MoveDamage = 90;
            element = ELEMENT.FIRE;
            movetype = MOVETYPE.MAGICAL;
            soundfile = 15;
            soundplay = 0;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            // Subtracting (-20, 20) moves the effect 20 right and 20 up, so a target at (400, 150)
            // gets (420, 130). Targets at Y 200 or more use their own position.
            if (tSprite.Position.Y < 200) currentSprite.Position = tSprite.Position - new Vector2(-20, 20);
            else currentSprite.Position = tSprite.Position ;
            
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);

            if (!Finished)
            {
                if (Target.Seal != null )
                {
                    // A seal blocks the roll only when its name equals "STATUSSEAL"; any other
                    // seal allows it, just as having no seal does in the else branch.
                    if (Target.Seal.SealName != "STATUSSEAL")
                    {
                        Random rand = new Random();
                        // Ten of the 100 values from Next(100) are multiples of 10, which gives a
                        // 10% chance.
                        if (rand.Next(100) % 10 == 0) Target.STATUS = PlayerUnits.Unit.Status.SEVEREBURN;
                    }
                }
                else
                {
                    Random rand = new Random();
                    if (rand.Next(100) % 10 == 0) Target.STATUS = PlayerUnits.Unit.Status.SEVEREBURN;
                }
            }
        }
    }
}
