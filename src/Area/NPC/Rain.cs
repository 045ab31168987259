/*
 * Animates rain by cycling four images, advancing one image every AnimationSpeed calls to Update.
 * The constructor chooses a plain or flipped image set. Update touches none of its arguments.
 */
using Editor.SpriteClasses;
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.Logic;
using RPG.Player;
 
namespace RPG.Area.NPC
{
    class Rain : NPCBase
    {
        public int AnimationSpeed;

        #region Constructors
        public Rain(Vector2 Coordinate, ContentManager theContentManager, int type = 1,
            string NPCTextFile = "START\\SIGN")
            : base(theContentManager, NPCTextFile)
        {
            // Replaced with a four-slot array so the cycle has four images. right, front and back
            // are not set here.
            left = new string[4];
            // Any type other than 1 selects the flipped images.
            if (type == 1)
            {
                left[0] = "rain/rain4";
                left[1] = "rain/rain2";
                left[2] = "rain/rain3";
                left[3] = "rain/rain1";
            }
            else
            {
                left[0] = "rain/rain4Flip";
                left[1] = "rain/rain2Flip";
                left[2] = "rain/rain3Flip";
                left[3] = "rain/rain1Flip";
            }

            // Coord is not set here; only the sprite is positioned.
            currentSprite = new Sprite(new Vector2(Coordinate.X * 64, Coordinate.Y * 64),
                1.0f, left[0], theContentManager);

            AnimationSpeed = 6;
        }
        #endregion

        #region Update
        public override void Update(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, 
            ref bool canMove, ref bool StartBattle)
        {
            counter++;
            // With AnimationSpeed 6, the image changes on calls 6, 12, 18 and 24, and the counter
            // resets at 24, so one full cycle takes 24 calls.
            if (counter == AnimationSpeed)
            {
                currentSprite.File = left[0];            
            }

            if (counter == AnimationSpeed * 2)
            {
                currentSprite.File = left[1];
            }

            if (counter == AnimationSpeed * 3)
            {
                currentSprite.File = left[2];
            }

            if (counter == AnimationSpeed * 4)
            {
                currentSprite.File = left[3];
                counter = 0;
            }
        }
        #endregion

    }
}
