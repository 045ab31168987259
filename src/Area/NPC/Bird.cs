/*
 * Animates a flying background creature that crosses the map horizontally in an endless loop,
 * using a five-entry frame array instead of walk frames. The constructor picks a frame set from
 * colour (1, 2, or any other value) and a start side and direction from type. Update advances the
 * animation and position every frame and respawns the sprite off the far side once it passes 6000
 * pixels. It ignores its player, collision and tile arguments and does not call the base update.
 */
using Editor.SpriteClasses;
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Area.Logic;
using RPG.Player;

namespace RPG.Area.NPC
{
    class Bird : NPCBase
    {
        /// <summary>
        /// 1 flies left (decreasing X). Any other value flies right.
        /// </summary>
        public int BirdType { get; set; }
        /// <summary>
        /// Frames per animation step, random in 3..6, since Random.Next excludes its upper bound.
        /// </summary>
        public int BirdSpeed;
        
        public Bird(Vector2 Coordinate, ContentManager theContentManager, string NPCTextFile, int type, int colour)
            : base(theContentManager, NPCTextFile)
        {
            BirdType = type;
            if (colour == 1)
            {
                if (type == 1)
                {
                    left = new string[5];

                    left[0] = "NPC/Bird/bird1";
                    left[1] = "NPC/Bird/bird2";
                    left[2] = "NPC/Bird/bird3";
                    left[3] = "NPC/Bird/bird4";
                    left[4] = "NPC/Bird/bird5";

                    // Type 1 starts 6000 pixels right of its tile; tile (2,40) gives (6128, 2560).
                    // The other types start 6000 pixels left.
                    currentSprite = new Sprite(new Vector2(Coordinate.X * 64 + 6000, Coordinate.Y * 64), 1f, left[0], theContentManager);
                    BirdSpeed = GameLogic.GlobalRandom.Next(3, 7);
                }
                else
                {
                    left = new string[5];
                    left[0] = "NPC/Bird/bird6";
                    left[1] = "NPC/Bird/bird7";
                    left[2] = "NPC/Bird/bird8";
                    left[3] = "NPC/Bird/bird9";
                    left[4] = "NPC/Bird/bird10";


                    currentSprite = new Sprite(new Vector2(Coordinate.X * 64 - 6000, Coordinate.Y * 64), 1f, left[0], theContentManager);
                    BirdSpeed = GameLogic.GlobalRandom.Next(3, 7);
                }
            }
            else if (colour == 2)
            {
                if (type == 1)
                {
                    left = new string[5];

                    left[0] = "NPC/Bird/wbird1";
                    left[1] = "NPC/Bird/wbird2";
                    left[2] = "NPC/Bird/wbird3";
                    left[3] = "NPC/Bird/wbird4";
                    left[4] = "NPC/Bird/wbird5";

                    currentSprite = new Sprite(new Vector2(Coordinate.X * 64 + 6000, Coordinate.Y * 64), 1f, left[0], theContentManager);
                    BirdSpeed = GameLogic.GlobalRandom.Next(3, 7);
                }
                else
                {
                    left = new string[5];
                    left[0] = "NPC/Bird/wbird6";
                    left[1] = "NPC/Bird/wbird7";
                    left[2] = "NPC/Bird/wbird8";
                    left[3] = "NPC/Bird/wbird9";
                    left[4] = "NPC/Bird/wbird10";


                    currentSprite = new Sprite(new Vector2(Coordinate.X * 64 - 6000, Coordinate.Y * 64), 1f, left[0], theContentManager);
                    BirdSpeed = GameLogic.GlobalRandom.Next(3, 7);
                }
            }
            else
            {
                if (type == 1)
                {
                    left = new string[5];

                    left[0] = "NPC/Bird/bat1";
                    left[1] = "NPC/Bird/bat2";
                    left[2] = "NPC/Bird/bat3";
                    left[3] = "NPC/Bird/bat4";
                    left[4] = "NPC/Bird/bat5";

                    currentSprite = new Sprite(new Vector2(Coordinate.X * 64 + 6000, Coordinate.Y * 64), 1f, left[0], theContentManager);
                    BirdSpeed = GameLogic.GlobalRandom.Next(3, 7);
                }
                else
                {
                    left = new string[5];
                    left[0] = "NPC/Bird/bat6";
                    left[1] = "NPC/Bird/bat7";
                    left[2] = "NPC/Bird/bat8";
                    left[3] = "NPC/Bird/bat9";
                    left[4] = "NPC/Bird/bat10";

                    currentSprite = new Sprite(new Vector2(Coordinate.X * 64 - 6000, Coordinate.Y * 64), 1f, left[0], theContentManager);
                    BirdSpeed = GameLogic.GlobalRandom.Next(3, 7);
                }
            }
        }
        public override void Update(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle)
        {
            counter++;
            // counter counts frames. With BirdSpeed 4, the image changes at 4, 8, 12, 16 and 20,
            // and the reset at 20 restarts the cycle.
            if (counter == BirdSpeed)
            {
                currentSprite.File = left[0];
            }
            if (counter == BirdSpeed * 2)
            {
                currentSprite.File = left[1];
            }
            if (counter == BirdSpeed * 3)
            {
                currentSprite.File = left[2];
            }
            if (counter == BirdSpeed * 4)
            {
                currentSprite.File = left[3];
            }
            if (counter == BirdSpeed * 5)
            {
                currentSprite.File = left[4];
                counter = 0;
            }
            if (BirdType == 1)
            {
                // Moves 10 pixels per frame. From 6128, it passes -6000 after 1213 frames.
                currentSprite.Position -= new Vector2(10, 0);
                // After passing -6000, it reappears at an X from 3000 to 5999 on a row from 30 to
                // 59, which is Y 1920 to 3776.
                if (currentSprite.Position.X < -6000)
                    currentSprite.Position = new Vector2(GameLogic.GlobalRandom.Next(3000, 6000), GameLogic.GlobalRandom.Next(30, 60) * 64);
            }
            else
            {
                currentSprite.Position += new Vector2(10, 0);
                // Mirror of the left flyer: X restarts from -6000 to -3001.
                if (currentSprite.Position.X > 6000)
                    currentSprite.Position = new Vector2(GameLogic.GlobalRandom.Next(-6000, -3000), GameLogic.GlobalRandom.Next(30, 60) * 64);
            }
            


        }



    }
}
