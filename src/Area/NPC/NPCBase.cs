/*
 * Drives one non-player character on a tile map: each frame `Update` runs the branch chosen by
 * `TYPE`, which marks the NPC's cell in the shared `Collisions` grid, may turn or step it at
 * random, and checks whether the player is facing it and pressing OK. `UpdateTextBox` then reveals
 * the current dialogue page one character per frame and advances pages on input. Dialogue comes
 * from a text file split into pages of three lines. A scripted walk is armed by the short `WalkTo`
 * overload; while `StartMoving` is set, `Update` skips all type logic and calls the long `WalkTo`,
 * which builds a path once and slides the sprite cell by cell. The `canMove` flag is passed by
 * reference throughout; the NPC clears it while talking or walking and sets it back when done.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using Editor.SpriteClasses;
using MapArea = Editor.SpriteClasses.MapArea;

using RPG.Input;
using RPG.Sound;
using RPG.Player;
#endregion

namespace RPG.Area.NPC
{
    class NPCBase
    {
        #region Field Region

        /// <summary>
        /// Selects which branch of `Update` runs each frame.
        /// </summary>
        public NPCTYPE TYPE = NPCTYPE.DEFAULT;

        /// <summary>
        /// Holds 0 to 3, matched against `LEFT`/`RIGHT`/`UP`/`DOWN`; it is set by `randD.Next(0,
        /// 4)` or by `NextD`.
        /// </summary>
        public int Direction { get; set; }

        public Sprite currentSprite { get; set; }
        public Sprite TextBox { get; set; }

        /// <summary>
        /// `SetNPCTexture` compares `Direction` to the literals 0 to 3 rather than to these fields,
        /// so their values must stay 0, 1, 2, 3.
        /// </summary>
        public int LEFT = 0;
        public int RIGHT = 1;
        public int UP = 2;
        public int DOWN = 3;

        /// <summary>
        /// Grid cell (column, row) used to index `Collisions` and `tiles`; it is updated only when
        /// a step or scripted walk finishes, while `currentSprite.Position` changes every frame in
        /// between.
        /// </summary>
        public Vector2 Coord { get; set; }

        /// <summary>
        /// True when the sprite rests on the tile at `Coord`; false while a `MOVING` NPC slides
        /// toward `TargetPos`.
        /// </summary>
        public bool onGrid { get; set; }

        public bool isTalking { get; set; }

        /// <summary>
        /// The neighbouring tile picked for a random step; its texture position is the pixel goal
        /// of the slide.
        /// </summary>
        public MapArea.MAPTILES TargetPos { get; set; }

        /// <summary>
        /// Frames since the last random turn or step; a new one is only considered once this passes
        /// 50.
        /// </summary>
        public int DefaultDelay = 0;

        /// <summary>
        /// Off-screen position where the text box is parked whenever no dialogue is open.
        /// </summary>
        private static Vector2 HIDDEN = new Vector2(10000, 10000);

        /// <summary>
        /// Decides whether a random action happens on a given frame; `randD` below picks the
        /// direction.
        /// </summary>
        public static Random rand = new Random();

        public static Random randD = new Random();

        /// <summary>
        /// Index of the last revealed character of the current page; setting it to the page length
        /// marks the page as fully shown.
        /// </summary>
        private int charIndex = 0;

        private static SoundEffect NEXT;

        private static SoundEffect BattleNEXT;

        /// <summary>
        /// Frames per animation step; a full cycle is 4 × `AnimSpeed` frames, 60 at the default 15.
        /// </summary>
        public int AnimSpeed = 15;

        /// <summary>
        /// Frame counter for the walk cycle; movement code resets it so each step starts on frame
        /// 0.
        /// </summary>
        public int counter = 0;

        /// <summary>
        /// Three sprite file names per facing: index 0 is shown when resting and between steps,
        /// indexes 1 and 2 alternate while walking.
        /// </summary>
        public string[] left = new string[3];

        public string[] right = new string[3];

        public string[] front = new string[3];

        public string[] back = new string[3];

        private SpriteFont UVfont;

        /// <summary>
        /// The revealed prefix of the current page.
        /// </summary>
        private string currentText = "";

        public string[] NPCTEXTLINES;

        /// <summary>
        /// Frames since the last accepted press; starting a conversation and turning a page both
        /// need it above 25, so one press is not read twice.
        /// </summary>
        public int inputCounter { get; set; }

        public int lineNum;

        /// <summary>
        /// Number of pages, `lineNum` divided by 3 and rounded up.
        /// </summary>
        public int pageNum;

        /// <summary>
        /// The string `DrawText` renders.
        /// </summary>
        public string NPCTEXT { get; set; }

        /// <summary>
        /// Each entry holds up to three file lines, each followed by `Environment.NewLine`.
        /// </summary>
        public string[] Pages;

        public int currentPage;

        /// <summary>
        /// Set when the last dialogue page closes; the `ref` parameter of the same name in `Update`
        /// is a separate variable, and `UpdateTextBox` writes this property.
        /// </summary>
        public bool StartBattle { get; set; }

        /// <summary>
        /// While true, a `DEFAULT` NPC neither turns nor starts talking.
        /// </summary>
        public bool BattleMoving { get; set; }

        private static Vector2 TextOffset = new Vector2(20, 20);

        /// <summary>
        /// True when no path has been computed for the current scripted walk; the long `WalkTo`
        /// computes one and clears it, then sets it again on arrival.
        /// </summary>
        private bool Moving = true;

        #endregion

        #region AI Move Test

        public List<String> MoveDirections;

        /// <summary>
        /// Grid cells of the path with the first entry removed; index 0 is compared with `Coord` to
        /// get the first step's direction.
        /// </summary>
        public List<Vector2> MoveCoords;

        /// <summary>
        /// One of "N", "S", "E", "W", produced by `NextD`.
        /// </summary>
        public String NextDirection;

        /// <summary>
        /// `NextCoord` is the cell currently walked toward, `Destination` the walk's target cell,
        /// and `NextPosition` the pixel position of `NextCoord`'s tile.
        /// </summary>
        public Vector2 NextCoord, Destination, NextPosition;

        public int PathIndex;

        /// <summary>
        /// `AcquireNext` is true when the next path cell must be read before moving on.
        /// </summary>
        public bool AcquireNext, AquireDir, StartMoving;

        public bool PerformMove { get; set; }

        /// <summary>
        /// Pixels moved per frame during a scripted walk.
        /// </summary>
        public float SetMoveSpeed;
        #endregion

        #region Constructor

        /// <summary>
        /// Loads the text box, font and dialogue pages. `currentSprite` and the facing arrays are
        /// left unset, so they must be filled before `Update` or `Draw` is called.
        /// `File.ReadAllLines` throws if the named text file is missing.
        /// </summary>
        public NPCBase(ContentManager theContentManager, String NPCTextFile)
        {
            counter = 0;
            inputCounter = 0;
            onGrid = true;
            isTalking = false;
            TextBox = new Sprite(HIDDEN, 1, "NPC/TextBox", theContentManager);
            UVfont = theContentManager.Load<SpriteFont>("TextBoxText");

            SetUpNPCText(NPCTextFile);

            NEXT = theContentManager.Load<SoundEffect>("Music/cursor");
            BattleNEXT = theContentManager.Load<SoundEffect>("Music/cursor");


        }
        #endregion

        #region Update

        public virtual void Update(CPlayer player, ref int[,] Collisions, ref MapArea.MAPTILES[,] tiles, ref Boolean canMove, ref Boolean StartBattle)
        {

            // Both counters advance every frame whatever the type, so input debouncing and turn
            // timing keep running during dialogue.
            inputCounter++;
            DefaultDelay++;
            #region IfMoving

            // While a scripted walk is active, only `WalkTo` runs, and the text box is not
            // updated.
            if (!StartMoving)
            {
                #region MovingType


                if (TYPE == NPCTYPE.MOVING)
                {

                    if (!isTalking && canMove)
                    {
                        if (onGrid)
                        {
                            // Re-marks its own cell every frame so the player and pathfinding
                            // treat it as blocked.
                            Collisions[(int)Coord.X, (int)Coord.Y] = 1;
                            isTalking = canTalk(player, ref canMove);

                            if (DefaultDelay > 50)
                            {
                                // `r % 250 == 0` holds only for r = 0 or 250, two of 500 values,
                                // so after the delay a step is tried with a 1-in-250 chance per
                                // frame.
                                int r = rand.Next(0, 500);

                                if (r % 250 == 0)
                                {
                                    Direction = randD.Next(0, 4);

                                    // Maps the random direction to the adjacent tile.
                                    if (Direction == LEFT)
                                    {
                                        TargetPos = tiles[(int)Coord.X - 1, (int)Coord.Y];
                                    }
                                    else if (Direction == RIGHT)
                                    {
                                        TargetPos = tiles[(int)Coord.X + 1, (int)Coord.Y];
                                    }

                                    else if (Direction == UP)
                                    {
                                        TargetPos = tiles[(int)Coord.X, (int)Coord.Y - 1];
                                    }
                                    else
                                    {
                                        TargetPos = tiles[(int)Coord.X, (int)Coord.Y + 1];
                                    }

                                    // Steps only into a free cell that is not the player's. The
                                    // target is claimed and the old cell freed before sliding, so
                                    // nothing else can enter the target mid-move.
                                    if (Collisions[(int)TargetPos.Coordinate.X, (int)TargetPos.Coordinate.Y] == 0 && TargetPos.Coordinate != player.Coord)
                                    {
                                        Collisions[(int)Coord.X, (int)Coord.Y] = 0;
                                        onGrid = false;
                                        Collisions[(int)TargetPos.Coordinate.X, (int)TargetPos.Coordinate.Y] = 1;
                                    }
                                }
                            }

                            // Kept at 0 while resting, so the walk animation starts from its first
                            // frame.
                            counter = 0;


                        }


                        // Slides one pixel per frame along the chosen axis.
                        if (!onGrid)
                        {
                            if (Direction == LEFT)
                            {
                                currentSprite.Position -= new Vector2(1, 0);
                            }
                            else if (Direction == RIGHT)
                            {
                                currentSprite.Position += new Vector2(1, 0);
                            }
                            else if (Direction == UP)
                            {
                                currentSprite.Position -= new Vector2(0, 1);
                            }
                            else
                            {
                                currentSprite.Position += new Vector2(0, 1);
                            }

                            SetNPCTexture();

                            // Exact equality works because each move adds whole pixels along one
                            // axis, so the sprite lands exactly on the target tile's position.
                            if (currentSprite.Position == TargetPos.tile.Texture.Position)
                            {
                                onGrid = true;
                                counter = 0;
                                // `Coord` catches up only here, after the slide completes.
                                Coord = TargetPos.Coordinate;
                                DefaultDelay = 0;
                            }


                        }

                    }

                }

                #endregion

                #region STATIC

                // Ignores `Direction` and always loops the left-facing frames. With `AnimSpeed` 15
                // this shows `left[0]` at 0, `left[1]` at 15, `left[0]` at 30, `left[2]` at 45,
                // and resets at 60.
                if (TYPE == NPCTYPE.STATIC)
                {
                    Collisions[(int)Coord.X, (int)Coord.Y] = 1;

                    if (counter == 0)
                    {
                        currentSprite.File = left[0];
                    }
                    counter++;

                    if (counter == AnimSpeed)
                    {
                        currentSprite.File = left[1];
                    }

                    if (counter == AnimSpeed * 2)
                    {
                        currentSprite.File = left[0];
                    }

                    if (counter == AnimSpeed * 3)
                    {
                        currentSprite.File = left[2];
                    }

                    if (counter == AnimSpeed * 4)
                    {
                        counter = 0;
                    }

                    if (!isTalking)
                    {
                        isTalking = canTalk(player, ref canMove);
                    }
                }

                #endregion

                #region STATIONARY

                // Shows the resting frame for `Direction` every frame. Because the file is
                // reassigned each frame, `canTalk` skips turning this type toward the player.
                if (TYPE == NPCTYPE.STATIONARY)
                {
                    Collisions[(int)Coord.X, (int)Coord.Y] = 1;
                    if (Direction == LEFT)
                    {
                        currentSprite.File = left[0];
                    }
                    else if (Direction == RIGHT)
                    {
                        currentSprite.File = right[0];
                    }

                    else if (Direction == UP)
                    {
                        currentSprite.File = back[0];
                    }
                    else
                    {
                        currentSprite.File = front[0];
                    }

                    if (!isTalking)
                    {
                        isTalking = canTalk(player, ref canMove);
                    }
                }



                #endregion

                #region DEFAULT

                // Turns in place at random with the same odds as `MOVING`, but never walks or
                // animates. `DefaultDelay` is reset only when a turn happens.
                if (TYPE == NPCTYPE.DEFAULT)
                {
                    Collisions[(int)Coord.X, (int)Coord.Y] = 1;

                    if (!isTalking && !BattleMoving && canMove)
                    {
                        isTalking = canTalk(player, ref canMove);

                        if (DefaultDelay > 50)
                        {
                            int r = rand.Next(0, 500);

                            if (r % 250 == 0)
                            {
                                Direction = randD.Next(0, 4);
                                if (Direction == LEFT)
                                {
                                    currentSprite.File = left[0];
                                }
                                else if (Direction == RIGHT)
                                {
                                    currentSprite.File = right[0];
                                }

                                else if (Direction == UP)
                                {
                                    currentSprite.File = back[0];
                                }
                                else
                                {
                                    currentSprite.File = front[0];
                                }
                                DefaultDelay = 0;
                            }
                        }
                    }
                }
                #endregion

                #region MOVEEVENT
                // Only listens for talk input; unlike the other types it does not mark its cell in
                // `Collisions`.
                if (TYPE == NPCTYPE.MOVEEVENT)
                {
                    if (!isTalking)
                    {
                        isTalking = canTalk(player, ref canMove);
                    }

                }
                #endregion

                // Runs for every type; while a conversation is open it forces `canMove` to false.
                canMove = UpdateTextBox(canMove);
            }
            else
            {
                // `Destination` and `SetMoveSpeed` were stored by the short `WalkTo` overload.
                WalkTo(ref canMove, ref Collisions, player, ref tiles, Destination, SetMoveSpeed);
            }
            #endregion



        }

        /// <summary>
        /// Empty body; on a plain `NPCBase` this overload does nothing.
        /// </summary>
        public virtual void Update(CPlayer player, ref int[,] Collisions, ref MapArea.MAPTILES[,] tiles, ref Boolean canMove, ref Boolean StartBattle, ref Boolean FadeOut)
        {

        }

        /// <summary>
        /// Returns the new value for the caller's `canMove`: false while talking, true on the frame
        /// the last page closes, otherwise the value passed in.
        /// </summary>
        private Boolean UpdateTextBox(Boolean canMove)
        {
            if (!isTalking)
            {
                TextBox.Position = HIDDEN;
            }
            else
            {
                canMove = false;
                // Fixed on-screen box position; `DrawText` adds `TextOffset` to it.
                TextBox.Position = new Vector2(10, 494);
                if (inputCounter > 25)
                {
                    if ((UserInput.OK() || UserInput.BACK())
                        )
                    {
                        // A press while the page is still typing reveals the whole page; a press
                        // once it is fully shown turns the page.
                        if (charIndex < Pages[currentPage].Length - 1)
                        {
                            charIndex = Pages[currentPage].Length;
                            currentText = Pages[currentPage];
                            inputCounter = 0;
                        }
                        else
                        {
                            SoundManager.PlaySound(3);
                            currentPage = currentPage + 1;
                            // Closing the last page resets the page, text and character state so
                            // the next conversation starts at page 0.
                            if (currentPage >= pageNum)
                            {
                                isTalking = false;
                                StartBattle = true;
                                canMove = true;
                                inputCounter = 0;
                                currentPage = 0;
                                charIndex = 0;
                                currentText = "";
                            }
                            else
                            {
                                charIndex = 0;
                                currentText = "";
                                // Cleared so the next page types in from empty.
                                NPCTEXT = currentText;
                                inputCounter = 0;
                            }
                        }

                    }
                }

                // Rebuilds the prefix one character longer each frame. For a page "Hi" + "\r\n"
                // (length 4), it shows "H", "Hi", then "Hi\r", and stops once `charIndex` reaches
                // 3, so the final character is never added by this loop.
                if (charIndex < Pages[currentPage].Length - 1)
                {
                    currentText = "";
                    for (int i = 0; i < charIndex + 1; i++)
                    {
                        currentText += Pages[currentPage][i];
                    }
                    charIndex++;
                }



                NPCTEXT = currentText;
            }
            return canMove;

        }

        #endregion

        #region Draw

        public virtual void Draw(SpriteBatch spriteBatch)
        {


            currentSprite.Draw(spriteBatch);



        }

        /// <summary>
        /// Draws only while talking, so the text box can be parked off-screen without text left
        /// behind.
        /// </summary>
        public void DrawText(SpriteBatch spriteBatch)
        {
            if (isTalking)
            {
                spriteBatch.DrawString(UVfont, NPCTEXT, TextBox.Position + TextOffset, Color.White);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Advances one frame of the walk cycle for the current facing, with the same four-step
        /// timing as the `STATIC` branch. It is called once per frame while sliding or walking a
        /// path.
        /// </summary>
        public void SetNPCTexture()
        {
            if (Direction == 0)
            {
                if (counter == 0)
                {
                    currentSprite.File = left[0];
                }
                counter++;

                if (counter == AnimSpeed)
                {
                    currentSprite.File = left[1];
                }

                if (counter == AnimSpeed * 2)
                {
                    currentSprite.File = left[0];
                }

                if (counter == AnimSpeed * 3)
                {
                    currentSprite.File = left[2];
                }

                if (counter == (AnimSpeed * 4))
                {
                    counter = 0;
                }
            }

            if (Direction == 1)
            {
                if (counter == 0)
                {
                    currentSprite.File = right[0];
                }
                counter++;

                if (counter == AnimSpeed)
                {
                    currentSprite.File = right[1];
                }

                if (counter == AnimSpeed * 2)
                {
                    currentSprite.File = right[0];
                }

                if (counter == AnimSpeed * 3)
                {
                    currentSprite.File = right[2];
                }

                if (counter == (AnimSpeed * 4))
                {
                    counter = 0;
                }
            }

            if (Direction == 2)
            {
                if (counter == 0)
                {
                    currentSprite.File = back[0];
                }
                counter++;

                if (counter == AnimSpeed)
                {
                    currentSprite.File = back[1];
                }

                if (counter == AnimSpeed * 2)
                {
                    currentSprite.File = back[0];
                }

                if (counter == AnimSpeed * 3)
                {
                    currentSprite.File = back[2];
                }

                if (counter == (AnimSpeed * 4))
                {
                    counter = 0;
                }
            }

            if (Direction == 3)
            {
                if (counter == 0)
                {
                    currentSprite.File = front[0];
                }
                counter++;

                if (counter == AnimSpeed)
                {
                    currentSprite.File = front[1];
                }

                if (counter == AnimSpeed * 2)
                {
                    currentSprite.File = front[0];
                }

                if (counter == AnimSpeed * 3)
                {
                    currentSprite.File = front[2];
                }

                if (counter == (AnimSpeed * 4))
                {
                    counter = 0;
                }
            }
        }
        /// <summary>
        /// Returns true only on the frame the player, resting on the grid with `canMove` set and
        /// `inputCounter` above 25, stands one 64-pixel tile away, faces the NPC and presses OK.
        /// For example, a player facing `LEFT` must be at the NPC's X + 64 with the same Y, i.e.
        /// just to its right. It then turns the NPC toward the player (except
        /// `STATIC`/`STATIONARY`), blocks movement and loads page 0.
        /// </summary>
        public Boolean canTalk(CPlayer player, ref Boolean canMove)
        {
            #region Collidable

            if (player.isonGrid && canMove)
            {
                if (inputCounter > 25)
                {
                    if (player.Direction == LEFT)
                    {
                        if (player.playerSprite.Position.Y == currentSprite.Position.Y && player.playerSprite.Position.X == (currentSprite.Position.X + 64))
                        {
                            if (UserInput.OK())
                            {
                                if (TYPE != NPCTYPE.STATIC && TYPE != NPCTYPE.STATIONARY)
                                {
                                    currentSprite.File = right[0];
                                }
                                inputCounter = 0;
                                canMove = false;
                                NPCTEXT = Pages[0];
                                SoundManager.PlaySound(3);
                                return true;
                            }
                        }
                    }

                    if (player.Direction == RIGHT)
                    {
                        if (player.playerSprite.Position.Y == currentSprite.Position.Y && player.playerSprite.Position.X == (currentSprite.Position.X - 64))
                        {
                            if (UserInput.OK())
                            {
                                if (TYPE != NPCTYPE.STATIC && TYPE != NPCTYPE.STATIONARY)
                                {
                                    currentSprite.File = left[0];
                                }
                                inputCounter = 0;
                                canMove = false;
                                NPCTEXT = Pages[0];
                                SoundManager.PlaySound(3);
                                return true;
                            }
                        }
                    }

                    if (player.Direction == UP)
                    {
                        if (player.playerSprite.Position.Y == (currentSprite.Position.Y - 64) && player.playerSprite.Position.X == currentSprite.Position.X)
                        {
                            if (UserInput.OK())
                            {
                                if (TYPE != NPCTYPE.STATIC && TYPE != NPCTYPE.STATIONARY)
                                {
                                    currentSprite.File = back[0];
                                }
                                inputCounter = 0;
                                canMove = false;
                                NPCTEXT = Pages[0];
                                SoundManager.PlaySound(3);
                                return true;
                            }
                        }
                    }

                    if (player.Direction == DOWN)
                    {
                        if (player.playerSprite.Position.Y == (currentSprite.Position.Y + 64) && player.playerSprite.Position.X == currentSprite.Position.X)
                        {
                            if (UserInput.OK())
                            {
                                if (TYPE != NPCTYPE.STATIC && TYPE != NPCTYPE.STATIONARY)
                                {
                                    currentSprite.File = front[0];
                                }
                                inputCounter = 0;
                                canMove = false;
                                NPCTEXT = Pages[0];
                                SoundManager.PlaySound(3);
                                return true;
                            }
                        }
                    }
                }
                #endregion
            }

            return false;
        }

        /// <summary>
        /// Only arms the walk; the path is computed in the long overload on the next `Update`. With
        /// `ignorePlayer` false, the player's cell is treated as blocked while pathing.
        /// </summary>
        public void WalkTo(Vector2 MoveToDestination, float MoveSpeed, bool ignorePlayer = true)
        {
            IgnorePlayer = ignorePlayer;
            StartMoving = true;
            Destination = MoveToDestination;
            SetMoveSpeed = MoveSpeed;
        }

        public void WalkTo(ref Boolean canMove, ref int[,] Collisions, CPlayer player, ref MapArea.MAPTILES[,] tiles, Vector2 Destination, float MoveSpeed)
        {


            // Keeps the player frozen on every frame of the walk; it is released only on arrival.
            canMove = false;

            if (Moving)
            {
                // The player's cell is marked blocked just for path calculation and cleared at the
                // end of the walk, using the player's `Coord` at that moment.
                if (!IgnorePlayer)
                {
                    Collisions[(int)player.Coord.X, (int)player.Coord.Y] = 1;
                }

                // Runs once per walk, because `Moving` is cleared right after.
                CPathfinding pf = new CPathfinding(Coord, Destination, Collisions, MapArea.Map.AREA, MapArea.Map.AREA);

                pf.CalculatePath();
                MoveDirections = pf.getPath();
                MoveCoords = pf.getPathCoords();
                MoveCoords.RemoveAt(0);
                Moving = false;
                AcquireNext = true;
                PathIndex = 0;

                MoveComplete = false;

            }

            if (PathIndex < MoveCoords.Count())
            {
                if (AcquireNext)
                {
                    // The first step's direction is taken from the NPC's own cell; later steps
                    // compare consecutive path cells.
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

                    // Restarts the walk animation at each new cell.
                    counter = 0;
                }

                if (NextDirection == "N")
                {
                    NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;
                    // Moves by `MoveSpeed` while still short of the target on this axis; once not
                    // short, the next path cell is taken on the following frame.
                    if (currentSprite.Position.Y > NextPosition.Y)
                    {
                        Vector2 direction = new Vector2(0, -MoveSpeed);
                        currentSprite.Position += direction;
                    }
                    else
                    {
                        PathIndex++;
                        AcquireNext = true;
                        AquireDir = true;
                    }
                }

                else if (NextDirection == "S")
                {
                    NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;
                    if (currentSprite.Position.Y < NextPosition.Y)
                    {
                        Vector2 direction = new Vector2(0, MoveSpeed);
                        currentSprite.Position += direction;
                    }
                    else
                    {
                        PathIndex++;
                        AcquireNext = true;
                        AquireDir = true;
                    }
                }
                else if (NextDirection == "E")
                {
                    NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;
                    if (currentSprite.Position.X < NextPosition.X)
                    {
                        Vector2 direction = new Vector2(MoveSpeed, 0);
                        currentSprite.Position += direction;
                    }
                    else
                    {
                        PathIndex++;
                        AcquireNext = true;
                        AquireDir = true;
                    }
                }
                else
                {
                    NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;
                    if (currentSprite.Position.X > NextPosition.X)
                    {
                        Vector2 direction = new Vector2(-MoveSpeed, 0);
                        currentSprite.Position += direction;
                    }
                    else
                    {
                        PathIndex++;
                        AcquireNext = true;
                        AquireDir = true;
                    }
                }
            }
            else
            {
                // Arrival frees the starting cell and sets `Coord` to the last path cell. The new
                // cell is not marked here; the type branch in `Update` re-marks it on later frames
                // for the types that do so.
                StartMoving = false;
                Moving = true;

                canMove = true;

                Collisions[(int)Coord.X, (int)Coord.Y] = 0;
                Coord = NextCoord;
                counter = 0;

                MoveComplete = true;

                if (!IgnorePlayer)
                {
                    Collisions[(int)player.Coord.X, (int)player.Coord.Y] = 0;
                }
            }
            SetNPCTexture();

        }

        /// <summary>
        /// Sets `Direction` and returns a compass letter; a row change wins over a column change.
        /// Equal cells return "S" and leave `Direction` unchanged.
        /// </summary>
        public string NextD(Vector2 current, Vector2 Next)
        {
            if (current.Y < Next.Y)
            {
                Direction = DOWN;
                return "S";
            }
            else if (current.Y > Next.Y)
            {
                Direction = UP;
                return "N";
            }
            else if (current.X > Next.X)
            {
                Direction = LEFT;
                return "W";
            }
            else if (current.X < Next.X)
            {
                Direction = RIGHT;
                return "E";
            }
            return "S";
        }


        /// <summary>
        /// Reloads the dialogue pages and resets `currentPage`; `charIndex` is left as it was.
        /// </summary>
        public void SETTEXT(string NewFile)
        {
            SetUpNPCText(NewFile);
        }

        /// <summary>
        /// Opens the dialogue from code without an OK press; `UpdateTextBox` clears `canMove` on
        /// the next `Update`. Requires at least one page.
        /// </summary>
        public void SetBattleTalking()
        {
            StartBattle = false;
            isTalking = true;
            inputCounter = 0;
            NPCTEXT = Pages[0];
            SoundManager.PlaySound(3);
        }

        /// <summary>
        /// Same steps as `SetBattleTalking`.
        /// </summary>
        public void SetTalking()
        {
            StartBattle = false;
            isTalking = true;
            inputCounter = 0;
            NPCTEXT = Pages[0];
            SoundManager.PlaySound(3);
        }



        private void SetUpNPCText(string NPCTextFile)
        {
            NPCTEXT = "";
            // The path is built under the working directory with backslashes turned into forward
            // slashes.
            NPCTEXTLINES = File.ReadAllLines((Environment.CurrentDirectory + "/DATA/NPC/" + NPCTextFile + ".txt").Replace('\\', '/'));
            this.lineNum = NPCTEXTLINES.Count();
            pageNum = lineNum / 3;
            if (lineNum % 3 != 0)
            {
                this.pageNum = this.pageNum + 1;
            }
            int pageIndex = 0;
            Pages = new string[pageNum];
            for (int i = 0; i < pageNum; i++)
            {
                Pages[i] = "";
            }

            for (int n = 0; n < lineNum; n++)
            {
                Pages[pageIndex] += NPCTEXTLINES[n];
                Pages[pageIndex] += Environment.NewLine;
                // Breaks are listed for line indexes 2 through 26, so files of up to 30 lines
                // split three per page; lines from index 30 onward keep adding to page index 9.
                if (n == 2 || n == 5 || n == 8 || n == 11 || n == 14 || n == 17 || n == 20 || n == 23 || n == 26)
                {

                    pageIndex++;

                }


            }
            this.currentPage = 0;

        }
        #endregion

        #region MoveTest

        /// <summary>
        /// False from the first step of a scripted walk until arrival.
        /// </summary>
        public bool MoveComplete { get; set; }

        /// <summary>
        /// Set by the short `WalkTo` overload and read on both the first and last frame of the
        /// walk.
        /// </summary>
        public bool IgnorePlayer { get; set; }

        #endregion
    }
}
