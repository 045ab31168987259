using Editor.SpriteClasses;
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.Logic;
using RPG.Sound;
using RPG.Player;
 
namespace RPG.Area.NPC
{
    class OverworldEnemy : NPCBase
    {
        #region Constructors
        /// <summary>
        /// Frame files are numbered per facing: front 1-3, back 4-6, right 7-9, left 10-12. The
        /// sprite starts on front frame 1 at 64 pixels per tile, drawn at scale 1.5.
        /// </summary>
        public OverworldEnemy(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type, string NPCTextFile, string Filebase)
            : base(theContentManager, NPCTextFile)
        {
            left[0] = "NPC/" + Filebase + "/10";
            left[1] = "NPC/" + Filebase + "/11";
            left[2] = "NPC/" + Filebase + "/12";
            right[0] = "NPC/" + Filebase + "/7";
            right[1] = "NPC/" + Filebase + "/8";
            right[2] = "NPC/" + Filebase + "/9";
            front[0] = "NPC/" + Filebase + "/1";
            front[1] = "NPC/" + Filebase + "/2";
            front[2] = "NPC/" + Filebase + "/3";
            back[0] = "NPC/" + Filebase + "/4";
            back[1] = "NPC/" + Filebase + "/5";
            back[2] = "NPC/" + Filebase + "/6";

            Coord = Coordinate;
            currentSprite = new Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 1.5f, front[0], theContentManager);
            TYPE = type;
        }
        #endregion
        #region Properties
        public bool BattleMove { get; set; }
        public bool Battled { get; set; }
        #endregion
        #region Update
        public override void Update(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, 
            ref bool canMove, ref bool StartBattle, ref bool FadeOut)
        {
            // Delay the default movement if the player just talked to the NPC
            DefaultDelay++;

            // Once Battled is set, this guard stops every later update, so a defeated or removed
            // enemy stays frozen. DefaultDelay still counts up.
            if (!Battled && !StartBattle)
            {
                if (!isTalking & canMove)
                {
                    if (onGrid)
                    {
                        // Set the collision for the tile the default npc is standing on to 1
                        Collisions[(int)Coord.X, (int)Coord.Y] = 1;

                        // Check if the npc can talk to the player
                        isTalking = canTalk(player, ref canMove);

                        /// Default movement            
                        if (DefaultDelay > 100)
                        {
                            // After 100 frames there will be
                            // a small chance the NPC does something.
                            int rand = GameLogic.GlobalRandom.Next(1, 100);
                            // Next(1, 100) returns 1..99, and only 25, 50 and 75 pass. That gives
                            // a 3 in 99 chance per frame once the delay has run out.
                            if (rand % 25 == 0)
                            {
                                // 0 = left       = walkAnimation[0][0]
                                // 1 = right      = walkAnimation[1][0]
                                // 2 = up         = walkAnimation[2][0]
                                // 3 = down       = walkAnimation[3][0]
                                Direction = GameLogic.GlobalRandom.Next(0, 4);

                                // Set the direction of the movement
                                if (Direction == 0)
                                {
                                    // If the move is left and the new destination is free, move one to the left 
                                    if (Coord.X - 1 > 0)
                                        if (TileCheck((int)Coord.X - 1, (int)Coord.Y, tiles))
                                            TargetPos = tiles[(int)Coord.X - 1, (int)Coord.Y];
                                }
                                else if (Direction == 1)
                                {
                                    // If the move is right and the new destination is free, move one to the right 
                                    if (Coord.X + 1 < 100)
                                        if (TileCheck((int)Coord.X + 1, (int)Coord.Y, tiles))
                                            TargetPos = tiles[(int)Coord.X + 1, (int)Coord.Y];
                                }
                                else if (Direction == 2)
                                {
                                    // If the move is up and there is a free coordinate, set the target time to that coordinate
                                    if (Coord.Y - 1 > 0)
                                        if (TileCheck((int)Coord.X, (int)Coord.Y - 1, tiles))
                                            TargetPos = tiles[(int)Coord.X, (int)Coord.Y - 1];
                                }
                                else
                                {
                                    // If the move is down and the new destination is free, move one to down
                                    if (Coord.Y + 1 < 100)
                                        if (TileCheck((int)Coord.X, (int)Coord.Y + 1, tiles))
                                            TargetPos = tiles[(int)Coord.X, (int)Coord.Y + 1];
                                }

                                // _______________ Make the NPC Tile Move _______________

                                // Check if the tile being moved onto is free
                                if (Collisions[(int)TargetPos.Coordinate.X, (int)TargetPos.Coordinate.Y] == 0
                                    && TargetPos.Coordinate != player.Coord)
                                {
                                    // Reset the colision to 0 for the starting tile
                                    Collisions[(int)Coord.X, (int)Coord.Y] = 0;

                                    // Change the current position so the square will start to move, and is no longer on the grid
                                    onGrid = false;

                                    // Make the TargetPosition a non free movement tile.
                                    Collisions[(int)TargetPos.Coordinate.X, (int)TargetPos.Coordinate.Y] = 1;
                                }
                            }
                        }

                        // Check if the player has stepped onto the same coordinate as the npc. If so, start a battle!
                        StartBattle = BattleCheck(player, StartBattle, ref FadeOut);

                        // BattleMove is set either by BattleCheck or by a TileCheck exception.
                        // Either way the enemy leaves the board in the same frame it was flagged.
                        if (BattleMove)
                        {
                            // Destroy Current Position
                            currentSprite.SetPos(100000, 10000);

                            // Delete the position
                            Collisions[(int)Coord.X, (int)Coord.Y] = 0;
                            // The coordinate is parked at (99, 99) after its collision cell has
                            // been cleared, so the old tile becomes free again.
                            Coord = new Vector2(99, 99);

                            BattleMove = false;
                            // Setting Battled here makes the guard at the top skip this enemy from
                            // now on.
                            Battled = true;

                        }
                        // Reset the walking counter
                        counter = 0;
                    }

                    // Move the NPC tile toward the target position, if they are not on the grid. Move 1 pixel every frame.
                    // After the tile has touched the Target Position, make the current position the target
                    // position and make OnGrid true.
                    if (!onGrid)
                    {
                        // Check the direction the NPC is moving
                        if (Direction == 0)
                        {
                            // One pixel per frame along one axis, so a 64-pixel tile takes 64
                            // frames to cross.
                            currentSprite.Position -= new Vector2(1, 0);
                        }
                        else if (Direction == 1)
                        {
                            currentSprite.Position += new Vector2(1, 0);
                        }
                        else if (Direction == 2)
                        {
                            currentSprite.Position -= new Vector2(0, 1);
                        }
                        else
                        {
                            currentSprite.Position += new Vector2(0, 1);
                        }

                        // Set the Target destination NPC Sprite image
                        SetNPCTexture();

                        // Check if the sprite position is at the target position. If YES, set onGrid, change the current coordinate tothe target coordinate
                        if (TargetPos.tile != null)
                        {
                            // Exact equality can be reached only because each step is a whole
                            // pixel along a single axis toward the target.
                            if (currentSprite.Position == TargetPos.tile.Texture.Position)
                            {
                                // Stop the NPC
                                onGrid = true;
                                counter = 0;
                                // Coord changes only on arrival. Until then the start tile's
                                // collision is already 0 and the target's is 1.
                                Coord = TargetPos.Coordinate;

                                // Reset the Delay Movement Counter
                                DefaultDelay = GameLogic.GlobalRandom.Next(1, 50);

                            }
                        }
                        else
                        {
                            // Stop the NPC - During first battle spot it matches the coordinates of a deleted area... so instead of removing that NPC, 
                            // Check if the target pos is null and just stop the torwards movement.
                            onGrid = true;
                            counter = 0;
                            Coord = TargetPos.Coordinate;

                            // Reset the Delay Movement Counter
                            DefaultDelay = GameLogic.GlobalRandom.Next(1, 50);
                        }
                    }
                }
            }
        }
        #endregion
        #region Custom Functions
        /// <summary>
        /// Returns true only for the weeds and floor textures. Any other tile blocks the move.
        /// </summary>
        private bool TileCheck(int p1, int p2, MAPTILES[,] tiles)
        {
            try
            {
                MAPTILES tile;
                tile = tiles[p1, p2];

                if (tile.tile.Texture.File == "Exterior/weeds"
                    || tile.tile.Texture.File == "Exterior/floor")
                    return true;
                else
                    return false;
            }
            catch
            {

                // Any exception, such as an index outside the array or a tile without texture,
                // flags this enemy for removal instead of failing the update.
                BattleMove = true;
                return false;
            }
        }
        /// <summary>
        /// A battle starts only when the player stands one tile away orthogonally. Diagonal
        /// neighbours never trigger it. At most one branch can match, so the sound plays once. If
        /// none matches, StartBattle is returned unchanged.
        /// </summary>
        private bool BattleCheck(CPlayer player, bool StartBattle, ref bool FadeOut)
        {
            // The check waits until the player has finished stepping onto a tile.
            if (player.isonGrid)
            {
                if (Coord.X + 1 == player.Coord.X)
                {
                    if (Coord.Y == player.Coord.Y)
                    {
                        StartBattle = true;
                        BattleMove = true;
                        Battled = true;
                        FadeOut = true;
                        SoundManager.PlaySound(SoundList.BATTLESTART);

                    }
                }

                if (Coord.X - 1 == player.Coord.X)
                {
                    if (Coord.Y == player.Coord.Y)
                    {
                        StartBattle = true;
                        BattleMove = true;
                        Battled = true;
                        FadeOut = true;
                        SoundManager.PlaySound(SoundList.BATTLESTART);

                    }
                }

                if (Coord.Y + 1 == player.Coord.Y)
                {
                    if (Coord.X == player.Coord.X)
                    {
                        StartBattle = true;
                        BattleMove = true;
                        Battled = true;
                        FadeOut = true;
                        SoundManager.PlaySound(SoundList.BATTLESTART);

                    }
                }

                if (Coord.Y - 1 == player.Coord.Y)
                {
                    if (Coord.X == player.Coord.X)
                    {
                        StartBattle = true;
                        BattleMove = true;
                        Battled = true;
                        FadeOut = true;
                        SoundManager.PlaySound(SoundList.BATTLESTART);

                    }
                }
            }


            return StartBattle;
        }
        #endregion

    }
}
