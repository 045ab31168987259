/*
 * Builds a normal-element status ability costing 25 mana that deals no damage. Once the base
 * routine leaves Finished false, it cuts the target's battle defence by about a third of the
 * target's base defence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class Glare : Ability
    {
        /// <summary>
        /// Incremented on each PerformMove call and cleared to 0 when the defence cut is applied,
        /// so it counts calls since the last application.
        /// </summary>
        public int anim;
        public Glare(ContentManager content)
        {

            AbilityName = "GLARE";
            AbilitySprites = new List<String>();
            animcounter = 4;
            // Counting down from 16 adds iceshield_16 to iceshield_1, the reverse of LightBrace's
            // order. Two copies of the def image follow, for 18 entries in total.
            for (int i = 16; i > 0; i--)
            {
                AbilitySprites.Add("Abilities/Normal/iceshield_" + i);
            }
            AbilitySprites.Add("Abilities/Status/Move/def");
            AbilitySprites.Add("Abilities/Status/Move/def");

            currentSprite = new Sprite(new Vector2(1000, 1000), 2, AbilitySprites.First(), content);
            ManaCost = 25;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 22;
            soundplay = 1;
            STATUSDESC = "LOWERS TARGETS DEFENCE";
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            STATUS = Target.Name + "'S DEFENCE IS LOWERED";
            anim++;
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                anim = 0;
                // Integer division applies here: a Def of 20 gives (20 + 1) / 3 = 7, so BattleDef
                // drops by 7.
                Target.BattleDef -= (Target.Def + 1) / 3;
            }
        }
    }
}
