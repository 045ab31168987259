/*
 * Implements a status ability that raises the user's battle attack. The constructor queues sixteen
 * shell frames followed by two copies of the att frame. PerformMove centers the effect on the user
 * at double scale, runs the base move, and adds the attack boost whenever Finished is false
 * afterward.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class Roar : Ability
    {
        /// <summary>
        /// Incremented on every PerformMove call and reset to 0 when the boost is applied.
        /// </summary>
        public int anim;

        public Roar(ContentManager content)
        {
            this.AbilityName = "ROAR";
            this.AbilitySprites = new List<string>();
            this.animcounter = 4;
            for (int a = 1; a < 17; a++)
            {
                this.AbilitySprites.Add("Abilities/Normal/turtleshell_front_" + a);
            }

            this.AbilitySprites.Add("Abilities/Status/Move/att");
            this.AbilitySprites.Add("Abilities/Status/Move/att");

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 2, this.AbilitySprites.First(), content);
            this.ManaCost = 25;
            this.MoveDamage = 0;
            this.element = ELEMENT.NORMAL;
            this.movetype = MOVETYPE.STATUS;
            this.anim = 0;
            this.soundfile = 20;
            this.soundplay = 1;
            this.STATUSDESC = "RAISES USERS ATTACK";
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            this.STATUS = User.Name + "'S ATTACK IS INCREASED";
            this.anim++;
            this.currentSprite.Position = uSprite.Position;
            this.currentSprite.Scale = 2;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                this.anim = 0;
                // The boost is a third of base attack after adding 1, so Att 10 gives 11/3 = 3 and
                // Att 8 gives 9/3 = 3.
                User.BattleAtt += (User.Att + 1) / 3;
            }
        }
    }
}
