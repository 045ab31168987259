/*
 * A scripted non-player character that, once PerformMove is true, walks to a fixed destination and
 * then takes itself out of play. Each Update first runs NPCBase, then, on the first moving frame,
 * asks CPathfinding for a route over the shared Collisions grid. On later frames it slides the
 * sprite toward one path tile at a time and advances PathIndex on arrival. While walking it holds
 * canMove false; at the end it clears the tiles it blocked and sets RemoveNPC.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Editor.SpriteClasses;
using RPG.Player;


namespace RPG.Area.NPC
{
    class MoveEventNPC : NPCBase
    {
        /// <summary>
        /// Stays true until the route has been computed once. Nothing here sets it back, so an
        /// instance walks its path a single time.
        /// </summary>
        bool DoPath;
        public MoveEventNPC(Vector2 Coordinate, ContentManager theContentManager,
            String[] Left, String[] Right, String[] Front, String[] Back, String startFile, 
            Vector2 MoveTo, String NPCTextFile, float moveSpeed)
            : base(theContentManager, NPCTextFile)
        {
            left = Left;
            right = Right;
            front = Front;
            back = Back;

            Coord = Coordinate;
            currentSprite = new Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 1.0f, startFile, theContentManager);
            TYPE = NPCTYPE.MOVEEVENT;
            Destination = MoveTo;
            PerformMove = false;

            DoPath = true;
            PathIndex = 0;

            MoveSpeed = moveSpeed;

            TRIGGER = false;
            RemoveNPC = false;
        }


        public override void Update(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle)
        {
            base.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);

            // Coord is not advanced while walking, so this keeps the starting tile blocked every
            // frame until the walk ends.
            Collisions[(int)Coord.X, (int)Coord.Y] = 1;

            if (PerformMove)
            {
                // Stays false for the whole walk and is restored only after the last path tile is
                // reached.
                canMove = false;

                if (DoPath)
                {
                    // Blocking the player's tile before the search keeps the route from passing
                    // through it.
                    Collisions[(int)player.Coord.X, (int)player.Coord.Y] = 1;
                    
                    CPathfinding newPath = new CPathfinding(
                        Coord,
                        Destination,
                        Collisions, Editor.SpriteClasses.MapArea.Map.AREA, Editor.SpriteClasses.MapArea.Map.AREA);

                    newPath.CalculatePath();
                    MoveDirections = newPath.getPath();
                    MoveCoords = newPath.getPathCoords();

                    // Drops the first coordinate, because Coord serves as the step before index 0.
                    // If only one coordinate came back, the list is now empty and the else branch
                    // ends the move in this same frame.
                    MoveCoords.RemoveAt(0);

                    DoPath = false;

                    AcquireNext = true;
                }

                if (PathIndex < MoveCoords.Count())
                {
                    if (AcquireNext)
                    {
                        // The step's direction runs from the previous tile to the next. The
                        // previous tile is Coord for the first step and the prior path entry after
                        // that.
                        if (PathIndex == 0)
                        {
                            NextDirection = NextD(Coord, MoveCoords.ElementAt(PathIndex));
                        }
                        else
                        {
                            NextDirection = NextD(MoveCoords.ElementAt(PathIndex - 1), MoveCoords.ElementAt(PathIndex));                            
                        }

                        NextCoord = MoveCoords.ElementAt(PathIndex);

                        AcquireNext = false;
                        AquireDir = true;

                        counter = 0;
                    }

                    if (NextDirection == "N")
                    {
                        NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;

                        // Moves the sprite by MoveSpeed each frame until it reaches or passes the
                        // target. For example, at speed 4 going from Y 320 to Y 256 takes 16
                        // frames, and the next frame advances PathIndex. There is no snapping, so
                        // a speed that doesn't divide the distance leaves the sprite slightly past
                        // the tile.
                        if (currentSprite.Position.Y > NextPosition.Y)
                        {
                            Vector2 NextRNPCPos = new Vector2(0, -MoveSpeed);

                            currentSprite.Position += NextRNPCPos;
                        }
                        else
                        {
                            PathIndex += 1;
                            AcquireNext = true;
                            AquireDir = true;
                        }
                    }
                    else if (NextDirection == "S")
                    {
                        NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;

                        if (currentSprite.Position.Y < NextPosition.Y)
                        {
                            Vector2 NextRNPCPos = new Vector2(0, MoveSpeed);

                            currentSprite.Position += NextRNPCPos;
                        }
                        else
                        {
                            PathIndex += 1;
                            AcquireNext = true;
                            AquireDir = true;
                        }
                    }
                    else if (NextDirection == "E")
                    {

                        NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;

                        if (currentSprite.Position.X < NextPosition.X)
                        {
                            Vector2 NextRNPCPos = new Vector2(MoveSpeed, 0);

                            currentSprite.Position += NextRNPCPos;
                        }
                        else
                        {
                            PathIndex += 1;
                            AcquireNext = true;
                            AquireDir = true;
                        }
                    }
                    else //MoveDirection == "W"
                    {
                        NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;

                        if (currentSprite.Position.X > NextPosition.X)
                        {
                            Vector2 NextRNPCPos = new Vector2(-MoveSpeed, 0);

                            currentSprite.Position += NextRNPCPos;
                        }
                        else
                        {
                            PathIndex += 1;
                            AcquireNext = true;
                            AquireDir = true;                            
                        }
                    }
                }
                else
                {
                    // Path finished: flags the NPC for removal, lets the player move again, clears
                    // its start tile and the player's tile in Collisions, and parks Coord at (99,
                    // 99).
                    PerformMove = false;
                    RemoveNPC = true;

                    canMove = true;

                    Collisions[(int)Coord.X, (int)Coord.Y] = 0;

                    Coord = new Vector2(99, 99);

                    Collisions[(int)player.Coord.X, (int)player.Coord.Y] = 0;
                }

                // Runs on every frame of the move, after the position has been updated.
                SetNPCTexture();
            }
        }

        /// <summary>
        /// Pixels added to the sprite position per Update while walking.
        /// </summary>
        public float MoveSpeed
        {
            get;
            set;
        }

        public bool TRIGGER
        {
            get;
            set;
        }

        /// <summary>
        /// Becomes true when the walk ends; this class only sets it.
        /// </summary>
        public Boolean RemoveNPC
        {
            get;
            set;
        }
    }
}
