/*
 * Defines a light-element status ability costing 50 mana that deals no damage and boosts the user
 * instead of the target. Its animation sits on the user sprite at double scale. When the base
 * routine leaves Finished false, five battle stats each rise by about a third of their base
 * values, and a 20% roll may set REGEN.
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
    class LightBrace : Ability
    {
        /// <summary>
        /// Counts calls since the boost was last applied and is reset to 0 together with the boost.
        /// </summary>
        public int anim;
        public LightBrace(ContentManager content)
        {

            AbilityName = "LIGHTBRACE";
            AbilitySprites = new List<String>();
            animcounter = 4;
            // The list holds 16 iceshield frames in ascending order, then 16 turtleshell_front
            // frames, then two regen images, for 34 entries.
            for (int i = 1; i < 17; i++)
            {
                AbilitySprites.Add("Abilities/Normal/iceshield_" + i);
            }
            for (int i = 1; i < 17; i++)
            {
                AbilitySprites.Add("Abilities/Normal/turtleshell_front_" + i);
            }
            AbilitySprites.Add("Abilities/Status/Move/regen");
            AbilitySprites.Add("Abilities/Status/Move/regen");

            currentSprite = new Sprite(new Vector2(1000, 1000),1, AbilitySprites.First(), content);
            ManaCost = 50;
            MoveDamage = 0;
            element = ELEMENT.LIGHT;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 20;
            soundplay = 12;
            STATUSDESC = "RAISES USERS STATS";
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            STATUS = User.Name + "'S STATS ARE INCREASED";
            anim++;
            currentSprite.Position = uSprite.Position;
            currentSprite.Scale = 2;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                anim = 0;
                // Each increment is (stat + 1) / 3 in integer arithmetic; for example, an Att of
                // 10 adds 11 / 3 = 3.
                User.BattleDef += (User.Def + 1) / 3;
                User.BattleAtt += (User.Att + 1) / 3;
                User.BattleMagAtt += (User.MagAtt + 1) / 3;
                User.BattleMagDef += (User.MagDef + 1) / 3;
                User.BattleSpeed += (User.Speed + 1) / 3;
                Random rand = new Random();
                // Next(100) % 5 == 0 holds for 20 of the 100 values, so REGEN has a 20% chance,
                // and no seal check is made here.
                if (rand.Next(100) % 5 == 0) User.STATUS = PlayerUnits.Unit.Status.REGEN;
            }
        }
    }
}
