/*
 * Wraps an existing NPCBase as an opponent that can spot the player along its facing line, walk up
 * to them on a computed path, talk, and then hand its party to the caller to start a battle. The
 * constructor picks the dialogue from a GameLogic flag and reads the party from a text file.
 * Update runs every frame and moves through watching, walking and talking phases, driven by
 * DoPath, PathIndex and the wrapped NPC's talking and battle flags. The flag named by LogicName
 * marks the encounter as done, and GlobalData.BATTLED ties the battle's outcome back to this NPC
 * afterwards.
 */
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using RPG.Area.Logic;
using RPG.Input;
using RPG.Menu;
using RPG.Player;
using RPG.Sound;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace RPG.Area.NPC
{
    class BattleNPC
    {
        public NPCBase npc;                         //NPC to use.
        /// <summary>
        /// Guards the post-battle block so that the second text is applied and BattleMoving cleared
        /// only on the first pass after the battle. It is incremented there and never reset.
        /// </summary>
        public int doonce = 0;

        public int PartyNum;                        //How many mons are u guna fight.
        public List<string>[] Moves;                    //assign moves to the mons
        public string[] Units;                      //Names of the mons you are guna fight.
        public int[] Levels;                      //Levels of the mons you are guna fight.
        /// <summary>
        /// Copied from the constructor's MoveTrigger. When false, Update skips sight detection and
        /// walking, and only reacts when the wrapped NPC itself starts talking or a battle.
        /// </summary>
        public bool LockedEyes;
        public BattleNPC(string NPCTextFile1, string NPCTextFile2, string PartyTextFile, NPCBase baseNPC, string logicName, bool  MoveTrigger=true, int viewRange=1)
        {
            LogicName = logicName;
            
            npc = baseNPC;
            npc.TYPE = NPCTYPE.DEFAULT;

            LockedEyes = MoveTrigger;

            ViewRange = viewRange;
            // If the flag is already set, the encounter counts as finished, so the NPC starts with
            // its second text.
            if (GameLogic.GetValue(logicName))
            {
                npc.SETTEXT(NPCTextFile2);
            }
            else
            {
                npc.SETTEXT(NPCTextFile1);
            }
            // Kept for the post-battle text switch and for the "GEN" test that picks which sounds
            // play.
            TextFile2 = NPCTextFile2;
            // Every backslash in the built path is turned into a forward slash before the file is
            // read.
            string[] temp = File.ReadAllLines((Environment.CurrentDirectory + "/DATA/NPC/BATTLENPC/" + PartyTextFile + ".txt").Replace('\\', '/'));

            PartyNum = int.Parse(temp[0]);
            // Shared read cursor; it advances once per line read, so each unit consumes exactly
            // six lines.
            int indexCounter = 1;
            Moves = new List<string>[PartyNum];
            Units = new string[PartyNum];
            Levels = new int[PartyNum];
            for(int i = 0; i < PartyNum; ++i)
            {
                Moves[i] = new List<string>();
                Units[i] = temp[indexCounter];
                indexCounter++;

                Levels[i] = int.Parse(temp[indexCounter]);
                indexCounter++;
                // Exactly four moves are read per unit, whatever the file holds after them.
                for (int j = 0; j < 4; ++j)
                {
                    Moves[i].Add(temp[indexCounter]);
                    indexCounter++;
                }
            }

            // Starts in the watching phase. StartPathing clears this once the player is seen.
            DoPath = true;
            
        }
        #region Pathfinding
        /// <summary>
        /// Asks CPathfinding for a route from the NPC's tile to the player's tile over the
        /// collision grid. It keeps both the direction list and the tile list, then switches Update
        /// into the walking phase.
        /// </summary>
        private void StartPathing(CPlayer player, int[,] Collisions)
        {
            CPathfinding p = new CPathfinding(npc.Coord, player.Coord, Collisions, Map.AREA, Map.AREA);
            p.CalculatePath();
            MoveDirections = p.getPath();
            MoveCoords = p.getPathCoords();
            // The first coordinate is dropped, so index 0 becomes the first tile to step onto.
            // Update compares that tile against npc.Coord to get the first direction.
            MoveCoords.RemoveAt(0);
            DoPath = false;
            // AcquireNext with PathIndex 0 makes the next Update read the first step before
            // moving.
            AcquireNext = true;
            PathIndex = 0;
            // Pixels per frame. With 64-pixel tiles, one tile takes 32 frames of movement.
            MoveSpeed = 2;
            SoundManager.PauseSound(SoundManager.CurrentBGM);
            SoundManager.PlaySound(1);
            // The post-battle block in Update sets this back to false.
            npc.BattleMoving = true;
        }
        /// <summary>
        /// Returns a compass letter for one grid step and turns the NPC to match, using Direction 0
        /// for west, 1 for east, 2 for north and 3 for south. Y is compared before X, so a step
        /// that changes both axes counts as vertical. Equal points return "S" without changing
        /// Direction. Example: (4,6) to (4,5) gives "N" and Direction 2.
        /// </summary>
        public string NextD(Vector2 current, Vector2 Next)
        {
            if (current.Y < Next.Y)
            {
                npc.Direction = 3;
                return "S";
            }
            else if (current.Y > Next.Y)
            {
                npc.Direction = 2;
                return "N";
            }
            else if (current.X > Next.X)
            {
                npc.Direction = 0;
                return "W";
            }
            else if (current.X < Next.X)
            {
                npc.Direction = 1;
                return "E";
            }
            else
                return "S";
        }
        #endregion
        #region Properties
        public string TextFile2 { get; set; }
        public string LogicName { get; set; }
        public List<string> Party { get; set; }
        /// <summary>
        /// Extra tiles checked beyond the NPC's own tile along its facing line.
        /// </summary>
        public int ViewRange { get; set; }
        public List<string> MoveDirections { get; set; }
        /// <summary>
        /// Route tiles without the start tile, indexed by PathIndex during the walk. The last entry
        /// becomes npc.Coord when the battle starts.
        /// </summary>
        public List<Vector2> MoveCoords { get; set; }
        public bool DoPath { get; set; }
        /// <summary>
        /// Set when a step is finished, so the next Update reads the following tile and direction.
        /// </summary>
        public bool AcquireNext { get; set; }
        public int PathIndex { get; set; }
        public string NextDirection { get; set; }
        /// <summary>
        /// Grid tile the NPC is walking to. Its pixel target is read from the tiles array.
        /// </summary>
        public Vector2 NextCoord { get; set; }
        public bool AquireDir { get; set; }
        public Vector2 NextPosition { get; set; }
        public int MoveSpeed { get; set; }
        #endregion
        #region Update
        /// <summary>
        /// Called every frame with the caller's state passed by ref. canMove is cleared to freeze
        /// the player when spotted, and the special* values, StartBattle, FadeOut and isSpecial are
        /// written when the battle begins. It first lets the wrapped NPC update. Then, only while
        /// LogicName is unset, it runs sight detection or path walking, and it finally handles the
        /// return from a battle this NPC started.
        /// </summary>
        public void Update(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref int SpecialNum, ref List<string>[] specialMoves, ref string[] specialUnit, ref int[] speciallevel, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial)
        {
            npc.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
            // Only an unfinished encounter can spot the player, walk or start a battle.
            if (!GameLogic.GetValue(LogicName))
            {
                if (LockedEyes)
                {
                    if (DoPath)
                    {
                        if (canMove)
                        {

                            // Sight checks are skipped while the NPC is already talking or has a
                            // battle pending.
                            if (!npc.isTalking && !npc.StartBattle)
                            {
                                //LEFT SIDE
                                if (npc.Direction == npc.LEFT)
                                {
                                    // i runs from 0 to ViewRange, so the NPC's own tile is
                                    // included. With ViewRange 2, the player must be exactly 0, 64
                                    // or 128 pixels to the left on the same row. Positions are
                                    // compared exactly, so a player caught between tiles is not
                                    // seen.
                                    for (int i = 0; i < ViewRange + 1; ++i)
                                    {
                                        if (player.playerSprite.Position.X == npc.currentSprite.Position.X - (64 * i) && player.playerSprite.Position.Y == npc.currentSprite.Position.Y)
                                        {
                                            canMove = false;
                                            // Turns the player to face the NPC: 1 is the code
                                            // NextD uses for east, opposite to this left-facing
                                            // NPC.
                                            player.Direction = 1;
                                            StartPathing(player, Collisions);
                                        }
                                    }

                                }
                                //LISTEN RIGHT SIDE
                                if (npc.Direction == npc.RIGHT)
                                {
                                    for (int i = 0; i < ViewRange + 1; ++i)
                                    {
                                        if (player.playerSprite.Position.X == npc.currentSprite.Position.X + (64 * i) && player.playerSprite.Position.Y == npc.currentSprite.Position.Y)
                                        {
                                            canMove = false;
                                            player.Direction = 0;
                                            StartPathing(player, Collisions);
                                        }
                                    }
                                }
                                //LISTEN UP SIDE
                                if (npc.Direction == npc.UP)
                                {
                                    for (int i = 0; i < ViewRange + 1; ++i)
                                    {
                                        if (player.playerSprite.Position.X == npc.currentSprite.Position.X && player.playerSprite.Position.Y == npc.currentSprite.Position.Y - (64 * i))
                                        {
                                            canMove = false;
                                            player.Direction = 2;
                                            StartPathing(player, Collisions);
                                        }
                                    }
                                }
                                //LISTEN DOWN SIDE
                                if (npc.Direction == npc.DOWN)
                                {
                                    for (int i = 0; i < ViewRange + 1; ++i)
                                    {
                                        if (player.playerSprite.Position.X == npc.currentSprite.Position.X && player.playerSprite.Position.Y == npc.currentSprite.Position.Y + (64 * i))
                                        {
                                            canMove = false;
                                            player.Direction = 3;
                                            StartPathing(player, Collisions);
                                        }
                                    }
                                }
                            }
                            // While the NPC talks, the music is paused and the sound played
                            // depends on whether the second text file name contains "GEN".
                            if (npc.isTalking)
                            {
                                if (TextFile2.Contains("GEN"))
                                {
                                    SoundManager.PauseSound(SoundManager.CurrentBGM);
                                    SoundManager.PlaySound(26);
                                }
                                else
                                {
                                    SoundManager.PauseSound(SoundManager.CurrentBGM);
                                    SoundManager.PlaySound(1);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Walking phase. Each step moves toward one tile until its pixel position
                        // is reached, then advances PathIndex.
                        if (PathIndex < MoveCoords.Count())
                        {
                            // Runs only on a step's first frame. The direction comes from the
                            // previous path tile, or from npc.Coord for the first step, and the
                            // animation counter restarts.
                            if (AcquireNext)
                            {
                                if (PathIndex == 0)
                                {
                                    NextDirection = NextD(npc.Coord, MoveCoords.ElementAt(PathIndex));

                                }
                                else
                                {
                                    NextDirection = NextD(MoveCoords.ElementAt(PathIndex - 1), MoveCoords.ElementAt(PathIndex));
                                }
                                NextCoord = MoveCoords.ElementAt(PathIndex);
                                AcquireNext = false;
                                AquireDir = true;
                                npc.counter = 0;
                            }
                            if (NextDirection == "N")
                            {
                                // The tiles array is indexed [X, Y] with grid coordinates, and the
                                // target is that tile's texture position in pixels.
                                NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;
                                //UP
                                if (npc.currentSprite.Position.Y > NextPosition.Y)
                                {
                                    Vector2 next = new Vector2(0, -MoveSpeed);
                                    npc.currentSprite.Position += next;
                                }
                                else
                                {
                                    PathIndex++;
                                    AcquireNext = true;
                                    AquireDir = true;
                                }
                                npc.Direction = npc.UP;

                            }
                            else if (NextDirection == "S")
                            {
                                //DOWN
                                NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;
                                // Starting 64 pixels above the target at speed 2, the sprite moves
                                // for 32 frames and the 33rd frame advances PathIndex. It lands
                                // exactly only if the gap is a multiple of MoveSpeed.
                                if (npc.currentSprite.Position.Y < NextPosition.Y)
                                {
                                    Vector2 next = new Vector2(0, MoveSpeed);
                                    npc.currentSprite.Position += next;
                                }
                                else
                                {
                                    PathIndex++;
                                    AcquireNext = true;
                                    AquireDir = true;
                                }
                                npc.Direction = npc.DOWN;

                            }
                            else if (NextDirection == "E")
                            {
                                NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;
                                //RIGHT
                                if (npc.currentSprite.Position.X < NextPosition.X)
                                {
                                    Vector2 next = new Vector2(MoveSpeed, 0);
                                    npc.currentSprite.Position += next;
                                }
                                else
                                {
                                    PathIndex++;
                                    AcquireNext = true;
                                    AquireDir = true;
                                }
                                npc.Direction = npc.RIGHT;
                            }
                            else
                            {
                                // Any letter other than N, S or E, including W, walks left.
                                NextPosition = tiles[(int)NextCoord.X, (int)NextCoord.Y].tile.Texture.Position;
                                //LEFT
                                if (npc.currentSprite.Position.X > NextPosition.X)
                                {
                                    Vector2 next = new Vector2(-MoveSpeed, 0);
                                    npc.currentSprite.Position += next;
                                }
                                else
                                {
                                    PathIndex++;
                                    AcquireNext = true;
                                    AquireDir = true;
                                }
                                npc.Direction = npc.LEFT;

                            }
                        }
                        else
                        {
                            // The path is finished: the NPC starts talking unless it already is or
                            // a battle is pending. The counter is held at 0 while it stands.
                            if (!npc.isTalking && !npc.StartBattle)
                            {
                                npc.SetTalking();
                            }
                            npc.counter = 0;
                        }
                        // Runs every frame of the walking phase and after it, since DoPath stays
                        // false.
                        npc.SetNPCTexture();

                    }




                    //-----------TALKING
                    if (npc.isTalking)
                    {
                        if (TextFile2.Contains("GEN"))
                        {
                            SoundManager.PauseSound(SoundManager.CurrentBGM);
                            SoundManager.PlaySound(26);
                        }
                        else
                        {
                            SoundManager.PauseSound(SoundManager.CurrentBGM);
                            SoundManager.PlaySound(1);
                        }
                    }
                    //--------BATTLE
                    if (npc.StartBattle)
                    {
                        // Coord is not updated during the walk. So the old collision cell is
                        // cleared and Coord jumps to the last path tile, which NextCoord still
                        // holds.
                        if (!DoPath && MoveCoords.Count > 0)
                        {
                            Collisions[(int)npc.Coord.X, (int)npc.Coord.Y] = 0;
                            npc.Coord = NextCoord;
                        }
                        // Arrays are reference types, so the caller receives these same party
                        // arrays, not copies.
                        SpecialNum = PartyNum;
                        specialMoves = Moves;
                        specialUnit = Units;
                        speciallevel = Levels;
                        // Setting the flag stops the encounter branch from the next frame and lets
                        // the post-battle block match.
                        GameLogic.SetValue(LogicName);
                        GlobalData.BATTLED = LogicName;

                        StartBattle = true;
                        FadeOut = true;
                        // Only for a "GEN" text is the talking sound stopped and a battle sound
                        // played.
                        if (TextFile2.Contains("GEN"))
                        {
                            SoundManager.StopSound(26);
                            SoundManager.PlaySound(23);
                        }

                        isSpecial = true;
                        GlobalData.SPECIALBATTLE = true;
                        // Cleared so that this battle setup runs once.
                        npc.StartBattle = false;

                    }
                }
                else
                {
                    //-----------TALKING
                    if (npc.isTalking)
                    {
                        if (TextFile2.Contains("GEN"))
                        {
                            SoundManager.PauseSound(SoundManager.CurrentBGM);
                            SoundManager.PlaySound(26);
                        }
                        else
                        {
                            SoundManager.PauseSound(SoundManager.CurrentBGM);
                            SoundManager.PlaySound(1);
                        }
                    }
                    //--------BATTLE
                    if (npc.StartBattle)
                    {
                        // Same hand-over as in the sight branch, without moving Coord, since this
                        // NPC never walks.
                        SpecialNum = PartyNum;
                        specialMoves = Moves;
                        specialUnit = Units;
                        speciallevel = Levels;
                        GameLogic.SetValue(LogicName);
                        GlobalData.BATTLED = LogicName;

                        StartBattle = true;
                        FadeOut = true;
                        if (TextFile2.Contains("GEN"))
                        {
                            SoundManager.StopSound(26);
                            SoundManager.PlaySound(23);
                        }

                        isSpecial = true;
                        GlobalData.SPECIALBATTLE = true;
                        npc.StartBattle = false;

                    }
                }

            }
            //-----------------PUT AFTER BATTLE---------------------------------------------------------------------------------------------------
            if (GameLogic.GetValue(LogicName) && !StartBattle && GlobalData.BATTLED == LogicName)
            {
                // Reached only after the caller has cleared StartBattle, and only for the NPC
                // named in BATTLED. When BATTLING and BATTLEVICTORY are both false, the flag is
                // unset again, so the encounter can trigger anew. Otherwise the first pass
                // switches to the second text and empties BATTLED, which keeps this block from
                // matching again.
                if (GlobalData.BATTLING == false && GlobalData.BATTLEVICTORY == false)
                {
                    GameLogic.UnSetValue(LogicName);
                }
                else
                {
                    if (doonce == 0)
                    {
                        npc.SETTEXT(TextFile2);
                        doonce++;
                        GlobalData.BATTLED = "";
                        npc.BattleMoving = false;
                    }
                }


            }
        }
        #endregion
    }
}
