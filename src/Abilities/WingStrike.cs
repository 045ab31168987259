/*
 * Defines a wind-element physical ability costing 35 mana and dealing 90 damage, the highest
 * damage set among these abilities. It draws sixteen tornado_ frames 10 units above the target
 * sprite before calling the base Ability logic.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class WingStrike : Ability
    {
        public WingStrike(ContentManager content)
        {
            this.AbilityName = "WINGSTRIKE";
            this.AbilitySprites = new List<string>();
            this.animcounter = 4;
            // These are tornado_n names with an underscore, a different frame set from the tornado
            // (n) names that Tornado uses.
            for (int a = 1; a < 17; a++)
            {
                this.AbilitySprites.Add("Abilities/Wind/tornado_" + a);
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 2, this.AbilitySprites.First(), content);
            this.ManaCost = 35;
            this.MoveDamage = 90;
            this.element = ELEMENT.WIND;
            this.movetype = MOVETYPE.PHYSICAL;
            this.soundfile = 21;
            this.soundplay = 1;
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            this.currentSprite.Position = tSprite.Position + new Vector2(0, -10);
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
