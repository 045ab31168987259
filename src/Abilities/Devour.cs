/*
 * Defines a dark status ability: PerformMove puts the effect sprite on the target, lets the base
 * Ability step the animation, then weakens the target's battle stats and may curse it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
namespace RPG.Abilities
{
    class Devour : Ability
    {
        public int anim;
        public Devour(ContentManager content)
        {

            AbilityName = "DEVOUR";
            AbilitySprites = new List<String>();
            animcounter = 4;
            // Frames are added from 16 down to 1. With the turtleshell loop and the curse image
            // added twice, the list holds 34 names.
            for (int i = 16; i > 0; i--)
            {
                AbilitySprites.Add("Abilities/Normal/iceshield_" + i);
            }
            for (int i = 16; i > 0; i--)
            {
                AbilitySprites.Add("Abilities/Normal/turtleshell_front_" + i);
            }
            AbilitySprites.Add("Abilities/Status/Move/curse");
            AbilitySprites.Add("Abilities/Status/Move/curse");

            currentSprite = new Sprite(new Vector2(1000, 1000), 2, AbilitySprites.First(), content);
            ManaCost = 50;
            MoveDamage = 0;
            element = ELEMENT.DARK;
            movetype = MOVETYPE.STATUS;
            anim = 0;
            soundfile = 22;
            soundplay = 12;
            STATUSDESC = "LOWERS TARGETS STATS";
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            STATUS = Target.Name + "'S STATS ARE LOWERED";
            anim++;
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            // The stat cuts and the curse roll run only when the base call leaves Finished false.
            if (!Finished)
            {
                anim = 0;
                // Each cut is the base stat plus one, divided by three with integer division. For
                // example, Def 10 gives (10+1)/3 = 3, and Def 1 gives 0.
                Target.BattleDef -= (Target.Def + 1) / 3;
                Target.BattleAtt -= (Target.Att + 1) / 3;
                Target.BattleMagAtt -= (Target.MagAtt + 1) / 3;
                Target.BattleMagDef -= (Target.MagDef + 1) / 3;
                Target.BattleSpeed -= (Target.Speed + 1) / 3;
                // A STATUSSEAL blocks only the curse, not the stat cuts above. Any other seal, or
                // no seal, still allows the roll.
                if (Target.Seal != null && Target.Seal.SealName != "STATUSSEAL")
                {
                    Random rand = new Random();
                    // Next(100) yields 0 to 99, and 20 of those are multiples of 5, so the curse
                    // lands one time in five.
                    if (rand.Next(100) % 5 == 0) Target.STATUS = PlayerUnits.Unit.Status.CURSE;
                }
                else if (Target.Seal == null)
                {
                    Random rand = new Random();
                    if (rand.Next(100) % 5 == 0) Target.STATUS = PlayerUnits.Unit.Status.CURSE;
                }
            }
        }
    }
}
