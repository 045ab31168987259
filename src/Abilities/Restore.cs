/*
 * Implements a status ability that heals its user. The constructor loads six restore frames and
 * sets the cost and description. PerformMove sets the status message, places the effect beside the
 * user, runs the base move, and then applies the heal whenever Finished is still false afterward.
 */
namespace RPG.Abilities
{
    using System.Collections.Generic;
    using System.Linq;

    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.PlayerUnits;

    internal class Restore : Ability
    {
        public int anim;

        public Restore(ContentManager content)
        {
            this.AbilityName = "RESTORE";
            this.AbilitySprites = new List<string>();
            this.animcounter = 8;
            for (int a = 1; a < 7; a++)
            {
                this.AbilitySprites.Add("Abilities/Normal/restore_" + a);
            }

            this.currentSprite = new Sprite(new Vector2(1000, 1000), 2, this.AbilitySprites.First(), content);
            this.ManaCost = 25;
            this.MoveDamage = 0;
            this.element = ELEMENT.NORMAL;
            this.movetype = MOVETYPE.STATUS;
            this.anim = 0;
            this.soundfile = 20;
            this.soundplay = 1;
            this.STATUSDESC = "RESTORES THE USERS HP";
        }

        public override void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            this.STATUS = User.Name + "'S RESTORED SOME HP";
            // Offset 100 to the right and 50 down from the user sprite, set before the base call
            // runs.
            this.currentSprite.Position = uSprite.Position + new Vector2(100, 50);
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
            if (!Finished)
            {
                this.anim = 0;
                // Adds half of the user's HP using integer division, so HP 101 gives +50.
                User.CurrentHP += User.HP / 2;
            }
        }
    }
}
