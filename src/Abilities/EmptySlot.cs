/*
 * Describes an ability with the name "...", zero mana cost, zero damage and the EMPTY move type.
 * Performing it places its sprite on the target and then defers to the base routine.
 */
using Editor.SpriteClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
namespace RPG.Abilities
{
    class EmptySlot : Ability
    {
        public EmptySlot()
        {

            AbilityName = "...";
            ManaCost = 0;
            MoveDamage = 0;
            element = ELEMENT.NORMAL;
            movetype = MOVETYPE.EMPTY;
        }

        public override void PerformMove(PlayerUnits.Unit User, PlayerUnits.Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            currentSprite.Position = tSprite.Position;
            base.PerformMove(User, Target, uSprite, tSprite, ref Finished);
        }
    }
}
