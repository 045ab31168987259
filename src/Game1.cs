/*
 * Runs the whole game loop for a tile-based RPG: a title screen drawn over a randomly chosen
 * scrolling map, overworld movement, area changes, and hand-off to one of two battle classes.
 * Update calls a fixed chain of helpers each frame, and the flags FRONTEND, StartBattle and
 * inBattle pick which mode runs, while FadeOut, LoadArea and FadeIn form one fade-to-black,
 * rebuild, fade-in cycle shared by the title exit, teleports, resting and battles. The player
 * sprite never moves on screen: every tile, NPC and item sprite is shifted instead, and MS keeps
 * the total so onGrid can tell when a 64-pixel step has finished. Game progress is stored as one
 * value per line, written by SaveGame and read back field by field in LoadGame, so the two must
 * keep the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Editor.SpriteClasses;
using MapArea = Editor.SpriteClasses.MapArea;
using RPG.Area;
using RPG.Area.Logic;
using RPG.Teleports;
using System.IO;
using RPG.Input;
using RPG.Player;
using RPG.Area.NPC;
using RPG.BattleClasses;
using RPG.Items;
using RPG.Abilities;
using RPG.Sound;
using RPG.Menu;

namespace RPG
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// The area shown now. Every load (title, new game, continue, teleport, defeat) replaces it
        /// with a new AreaMap, and the NPC, battle-NPC and item lists in its mapLogic are what the
        /// scroll code moves each frame.
        /// </summary>
        AreaMap maparea;
        public string oldFile { get; set; }
        /// <summary>
        /// First of two sprite layers handed to AreaMap by reference. Draw renders it before NPCs
        /// and the player, and the player sprite is registered in it between loads.
        /// </summary>
        CSpriteManager manager;
        /// <summary>
        /// Second sprite layer, drawn after the player, so its sprites cover him.
        /// </summary>
        CSpriteManager manager1;
        CPlayer p;
        /// <summary>
        /// Pixel offset the world has scrolled, changed by the same amount and in the same
        /// direction as the tiles. When both parts are multiples of 64 the player stands exactly on
        /// a tile, which is the test onGrid makes before a new step may begin.
        /// </summary>
        Vector2 MS;
        /// <summary>
        /// SoundManager indices of battle music; BattleFade stops all four when a battle ends,
        /// whichever one was playing.
        /// </summary>
        const int BOSS = 1;
        const int MAINBATTLE = 0;
        const int RIVAL = 4;
        const int BOSS2 = 23;
        /// <summary>
        /// SoundManager index of the current area's music, taken from mapLogic.SoundFile. It is
        /// paused while the fade into a battle runs and resumed or restarted once the battle is
        /// over, and compared on each load to decide whether the music changes.
        /// </summary>
        int CURRENTBGM = 0;

        /// <summary>
        /// Screen pixel where the player sprite sits on both axes. A load shifts every world sprite
        /// by tile*64-384 so the target tile lands under him; tile (18,72) gives xp=18*64-384=768
        /// and yp=72*64-384=4224.
        /// </summary>
        private const int SCREENOFFSET = 384;
        private const int SCREENOFFSETY = 384;
        /// <summary>
        /// Pixels per frame while a step is under way: UpdateMap sets 4 for walking and 7 when BACK
        /// is held.
        /// </summary>
        float SPEED = 4.0f;
        /// <summary>
        /// Per-frame scroll of the title backdrop; unlike map movement it never has to land on the
        /// 64-pixel grid.
        /// </summary>
        float MENUSPEED = 0.75f;
        /// <summary>
        /// Pixels moved on the frame a step starts. It pairs with SPEED so each step totals 64:
        /// walking 4+15*4=64, running 1+9*7=64. Both values change only while on grid, so one step
        /// never mixes the two pairs.
        /// </summary>
        float SPRITEOFFSET = 4.0f;

        /// <summary>
        /// Gates player input in UpdateMap and the opening of the side menu. Fades, menus, the
        /// teleport spin and battle fades clear it; the end of a fade-in sets it again.
        /// </summary>
        bool CanMove = false;
        /// <summary>
        /// FadeOut, LoadArea and FadeIn drive LoadNewArea: FadeOut darkens Fade to black, LoadArea
        /// rebuilds the area from TP, FadeIn clears the screen again. BattleFade uses the same
        /// three flags for battle transitions. FadeIn starts true so the first screen goes through
        /// the fade-in branch.
        /// </summary>
        bool FadeOut = false;
        bool FadeIn = true;
        bool LoadArea = false;

        /// <summary>
        /// True while the title screen runs. UpdateMain then calls UpdateFrontend instead of
        /// UpdateMap, Draw adds DrawMenu and hides the player, and a finished fade-out calls
        /// unLoadMenu instead of loading an area.
        /// </summary>
        bool FRONTEND = false;
        /// <summary>
        /// Title sprites: entries 0 to 3 and 7 are the title letters, 4 the press prompt, 5 and 6
        /// the Continue and New Game options.
        /// </summary>
        Sprite[] MenuText;
        /// <summary>
        /// Current backdrop scroll phase, counted down 3, 2, 1, 0 and wrapped back to 3 by
        /// UpdateFrontend; ScrollMenu maps each value to one direction.
        /// </summary>
        int MenuScroll = 3;
        /// <summary>
        /// Frames spent in the current scroll phase, set back to 0 when the phase changes.
        /// </summary>
        int MenuScrollCounter = 0;
        /// <summary>
        /// Frames since the title screen started. UpdateFrontend, DrawMenu and AnimateMenuText all
        /// key their timeline off it: the intro ends at 800, the prompt appears after 1000, the
        /// options after 1100.
        /// </summary>
        int MenuTextCounter = 0;
        /// <summary>
        /// Frames since the last accepted option input; input is read only once it exceeds 10,
        /// which spaces out repeated up and down presses.
        /// </summary>
        static int MenuInput = 0;
        SoundEffect MenuMusic, MenuMusic1;
        /// <summary>
        /// Blink counter for the press prompt, cycled from 0 to 100 by DrawMenu.
        /// </summary>
        int EnterTimer = 0;
        /// <summary>
        /// Banner showing a new area's name; it waits at y=-100, off screen, until
        /// UpdateNewLocationBox slides it in.
        /// </summary>
        Sprite NewLocationBox;
        /// <summary>
        /// The banner is updated and drawn while NewLocation holds and NewLocationTimer is under
        /// 500.
        /// </summary>
        public bool NewLocation { get; set; }
        public int NewLocationTimer { get; set; }
        /// <summary>
        /// Destination of the pending area load. A teleport the player steps on or UpdateFadeOuts
        /// sets it, and LoadNewArea reads it once the fade-out reaches black.
        /// </summary>
        Teleport TP;
        /// <summary>
        /// Looping title music instance; replaced when the intro is skipped and disposed by
        /// unLoadMenu.
        /// </summary>
        SoundEffectInstance SI;
        /// <summary>
        /// SoundManager index played when a menu opens or a choice is confirmed.
        /// </summary>
        int PAUSE = 3;
        /// <summary>
        /// Zero while idle. It is set to 1 when a battle fade reaches black and then grows each
        /// frame, and BattleFade only lets the screen fade back in after it passes 100.
        /// </summary>
        int BattleFadeTimer = 0;
        /// <summary>
        /// Highlighted title option, 0 for Continue and 1 for New Game; LoadGame receives it.
        /// </summary>
        int MenuSelection = 0;
        bool InMenu = false;
        /// <summary>
        /// True once the Continue and New Game options are showing on the title screen.
        /// </summary>
        bool OptionSelection = false;

        /// <summary>
        /// True while a battle is on screen; UpdateMain then calls UpdateBattle and Draw calls
        /// DrawBattle.
        /// </summary>
        bool inBattle = false;

        /// <summary>
        /// Set by area logic or the heal message through their ref parameters. While it is true,
        /// UpdateMain runs BattleFade to take the screen to black and load the battle.
        /// </summary>
        bool StartBattle = false;

        /// <summary>
        /// MFade darkens the title backdrop and starts at half strength; Fade covers the whole
        /// screen for every area and battle transition.
        /// </summary>
        FadeInOut MFade;
        FadeInOut Fade;

        /// <summary>
        /// Only one of these two is in use at a time, chosen by GlobalData.BATTLETYPE. The last
        /// battle stays referenced after it ends so BattleFade can read BattleFinished and Victory.
        /// </summary>
        Battle BATTLE;
        ATBBattle ATBBATTLE;
        Random rand;
        /// <summary>
        /// Text box in NPC form, drawn over the map whenever it is set; LoadNewArea makes it talk
        /// after a rest.
        /// </summary>
        internal RPG.Area.NPC.Rival HEALMESSAGE { get; set; }
        /// <summary>
        /// Passed by ref to the area logic. When it is set, the next battle loaded is the area's
        /// fixed special battle, and unLoadBattle clears it afterwards.
        /// </summary>
        bool SPECIAL = false;

        /// <summary>
        /// Side menu, built anew each time the player opens it.
        /// </summary>
        SideMenu MENU;

        /// <summary>
        /// Number of steps started on the map; it is written to the save file.
        /// </summary>
        int StepsTaken = 0;

        /// <summary>
        /// Display mode cycled by ToggleFS through 0, 1 and 2 and back to 0.
        /// </summary>
        public int IsFull { get; set; }
        SpriteFont UVfont;

        /// <summary>
        /// Frames since the last display toggle; a new toggle is accepted only after 150, so a held
        /// key does not flip modes every frame.
        /// </summary>
        static int fullscreenTimer = 0;

        /// <summary>
        /// Transform passed to SpriteBatch.Begin so the fixed 832x704 layout fills whatever back
        /// buffer is in use.
        /// </summary>
        public Matrix SpriteScale { get; set; }

        /// <summary>
        /// Draw counts frames in frameCounter, and UpdateFPS copies that count to frameRate once
        /// per elapsed second.
        /// </summary>
        static int frameRate = 0;
        static int frameCounter = 0;
        static TimeSpan elapsedTime = TimeSpan.Zero;

        public Game1()
        {
            // The 832x704 window here is the base size: the scale code divides by these same two
            // numbers, so a change here must be made there too.
            graphics = new GraphicsDeviceManager(this);

            graphics.PreferredBackBufferWidth = 832;
            graphics.PreferredBackBufferHeight = 704;
            graphics.IsFullScreen = false;
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            SPECIAL = false;
            rand = new Random();
            // Empties the log so each run starts fresh; LOGMESSAGE only ever appends to it.
            File.WriteAllText(Environment.CurrentDirectory + "/LOG.txt", "");
            LOGMESSAGE("Initialising");
            // Makes sure the save folder under LocalApplicationData exists, since SaveGame writes
            // its file there without creating folders.
            if(!System.IO.Directory.Exists(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Enche")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Enche"));
            }
           
            // The handler recomputes SpriteScale whenever the device is reset, such as after
            // ToggleFS changes the back-buffer size.
            graphics.GraphicsDevice.DeviceReset += new EventHandler<EventArgs>(GraphicsDevice_DeviceReset);
            base.Initialize();
            
        }

        void GraphicsDevice_DeviceReset(object sender, EventArgs e)
        {
            // Scale is viewport size over the 832x704 base. At 1088x960 that is about 1.308 by
            // 1.364, so width and height stretch by different amounts.
            float x = graphics.GraphicsDevice.Viewport.Width / 832f;
            float y = graphics.GraphicsDevice.Viewport.Height / 704f;
            SpriteScale = Matrix.CreateScale(x, y, 1.0f);
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // LoadMenu creates the SpriteBatch and the title scene, so it must run before the
            // first Draw.
            LoadMenu();
            // Same calculation as the reset handler, done once here because no reset has happened
            // yet.
            float x = graphics.GraphicsDevice.Viewport.Width / 832f;
            float y = graphics.GraphicsDevice.Viewport.Height / 704f;
            SpriteScale = Matrix.CreateScale(x, y, 1.0f);

        }
        public void ToggleFS()
        {
            // Each call moves to the next display mode: from IsFull 0 to a 1088x960 window, from 1
            // to the desktop resolution with full screen toggled, from 2 back to 832x704 with full
            // screen toggled again. IsFull then advances, wrapping 2 to 0, and the 150-frame
            // debounce restarts.
            if (IsFull == 0)
            {
                graphics.PreferredBackBufferWidth = 1088;
                graphics.PreferredBackBufferHeight = 960;
                graphics.ApplyChanges();
            }
            else if (IsFull == 1)
            {
                graphics.PreferredBackBufferWidth = base.GraphicsDevice.DisplayMode.Width;
                graphics.PreferredBackBufferHeight = base.GraphicsDevice.DisplayMode.Height;
                graphics.ApplyChanges();
                graphics.ToggleFullScreen();
            }
            else
            {
                graphics.PreferredBackBufferWidth = 832;
                graphics.PreferredBackBufferHeight = 704;
                graphics.ApplyChanges();
                graphics.ToggleFullScreen();
            }
            IsFull++;
            if (IsFull == 3)
            {
                IsFull = 0;
            }
            fullscreenTimer = 0;
        }
        /// <summary>
        /// Builds the title screen from scratch: sound and ability tables, default game logic, new
        /// sprite managers and area, a randomly picked backdrop map, title sprites and looping
        /// music. LoadGame also calls it to go back to the title when the save cannot be read.
        /// </summary>
        protected void LoadMenu()
        {
                RPG.Sound.SoundManager.LoadSounds(Content);
                Ability.GETALL(Content);
                // Both battle flags are cleared so UpdateMain takes the overworld branch for the
                // title.
                inBattle = StartBattle = false;
                GameLogic.LoadDefaultLogic();
                LOGMESSAGE("Loading Menu");
                FRONTEND = true;
                // A fresh SpriteBatch is created on every call, including a return to the title
                // after a failed load.
                spriteBatch = new SpriteBatch(GraphicsDevice);
                manager = new CSpriteManager();
                manager1 = new CSpriteManager();
                maparea = new AreaMap(ref manager, ref manager1, Content);
                MS = new Vector2(0.0f, 0.0f);
                Vector2 MenuCoord = new Vector2(24, 20);
                string area = "MENUMAP";
                Random r = new Random();
                // r.Next(8) yields 0 to 7, one value per backdrop; each case pairs a map with the
                // tile coordinate that will sit under the screen's player position.
                switch (r.Next(8))
                {
                    case 0:
                        area = "MENUMAP";
                        MenuCoord = new Vector2(24, 20);
                        break;
                    case 1:
                        area = "LF";
                        MenuCoord = new Vector2(35, 30);
                        break;
                    case 2:
                        area = "T7";
                        MenuCoord = new Vector2(38, 28);
                        break;
                    case 3:
                        area = "T6";
                        MenuCoord = new Vector2(40, 28);
                        break;
                    case 4:
                        area = "T12";
                        MenuCoord = new Vector2(38, 30);
                        break;
                    case 5:
                        area = "T9";
                        MenuCoord = new Vector2(28, 27);
                        break;
                    case 6:
                        area = "TOWN2";
                        MenuCoord = new Vector2(47, 63);
                        break;
                    case 7:
                        area = "T11";
                        MenuCoord = new Vector2(42, 29);
                        break;
                    default:
                        break;
                }
                // Turns the backdrop coordinate into a pixel offset; for case 0, (24,20) gives
                // xp=1152 and yp=896. LoadArea applies it to the tiles, and the NPC and item
                // sprites are shifted by hand just below.
                int xp = ((int)MenuCoord.X * 64) - SCREENOFFSET;
                int yp = ((int)MenuCoord.Y * 64) - SCREENOFFSET;
                maparea.LoadArea(area, ref manager, xp, yp);
                maparea.LoadLogic(Content);
                foreach (NPCBase n in maparea.mapLogic.NPCList)
                {
                    n.currentSprite.Position = n.currentSprite.Position - new Vector2(xp, yp);
                }

                foreach (ItemBase i in maparea.mapLogic.ItemList)
                {
                    i.itemSprite.Position = i.itemSprite.Position - new Vector2(xp, yp);
                }
                // The player sprite sits at the fixed screen spot with MenuCoord as its map
                // coordinate; Draw does not show it while FRONTEND is set.
                p = new CPlayer(new Vector2(SCREENOFFSET, SCREENOFFSET), 1.0f, "Player/front", Content, MenuCoord);
                p.Coord = new Vector2(99, 0);
                // Both fades use the same texture; only MFade starts at half strength.
                MFade = new FadeInOut(new Vector2(0, 0), 1.0f, "Fade", Content);
                MFade.FadeAmount = 0.5f;
                Fade = new FadeInOut(new Vector2(0, 0), 1.0f, "Fade", Content);
                MenuText = new Sprite[8];
                // Title letters start at scale 100, and AnimateMenuText shrinks them to 2 once the
                // intro ends.
                MenuText[0] = new Sprite(new Vector2(150, 70), 100.0f, "TitleR", Content);
                MenuText[1] = new Sprite(new Vector2(250, 70), 100.0f, "TitleG", Content);
                MenuText[2] = new Sprite(new Vector2(350, 70), 100.0f, "TitleP", Content);
                MenuText[3] = new Sprite(new Vector2(450, 70), 100.0f, "TitleEXE", Content);
                // The prompt wording is picked once here, by whether a gamepad is connected at
                // load time.
                if (GamePad.GetState(PlayerIndex.One).IsConnected)
                { MenuText[4] = new Sprite(new Vector2(150, 500), 100.0f, "pressStart", Content); }
                else { MenuText[4] = new Sprite(new Vector2(150, 500), 100.0f, "pressEnter", Content); }
                MenuText[5] = new Sprite(new Vector2(150, 400), 1.0f, "Continue", Content);
                MenuText[6] = new Sprite(new Vector2(150, 550), 1.0f, "NewGame", Content);
                MenuText[7] = new Sprite(new Vector2(550, 70), 100.0f, "TitleE", Content);
                MenuArrow = new Sprite(new Vector2(150, 400), 1.0f, "Menu/arrow", Content);
                TitleIMG = new Sprite(new Vector2(0, 0), 1.0f, "TitleIMG", Content);
                MenuMusic = Content.Load<SoundEffect>("Music/boss");
                MenuMusic1 = Content.Load<SoundEffect>("Music/boss1");
                // A sound instance is used so the music can loop, have its volume set and be
                // stopped when the intro is skipped.
                SI = MenuMusic.CreateInstance();
                SI.IsLooped = true;
                SI.Volume = 0.5f;
                SI.Play();

                // Movement and fade flags are reset so the title enters through LoadNewArea's
                // fade-in branch, even when reached after a failed load.
                CanMove = false;
                FadeOut = false;
                FadeIn = true;
                LoadArea = false;
                LOGMESSAGE("Menu Running...");
                UVfont = Content.Load<SpriteFont>("NPCText");
        }
        /// <summary>
        /// Per-frame title logic, called only while FRONTEND is set. Before MenuTextCounter reaches
        /// 800, MENU skips the intro; after 1000 MENU opens the options, which take input after
        /// 1100; confirming an option sets FadeOut, and LoadNewArea finishes the exit. Every frame
        /// it also advances the backdrop scroll and the title animation.
        /// </summary>
        private void UpdateFrontend(MapArea.MAPTILES[,] TILES, MapArea.MAPTILES[,] LAYER2)
        {
            // The prompt accepts MENU only after the letters have finished shrinking and until the
            // options are open.
            if (MenuTextCounter > 1000 && !OptionSelection)
            {
                if (UserInput.MENU())
                {
                    SoundManager.PlaySound(PAUSE);
                    OptionSelection = true;
                }
            }
            if (OptionSelection && MenuTextCounter > 1100)
            {
                MenuInput++;
                // Input is read only after more than 10 frames since the last accepted one, and
                // each accepted input sets the count back to 0.
                if (MenuInput > 10)
                {
                    if (UserInput.OK())
                    {
                        // Continue needs an existing save file; without one a different sound
                        // plays and the title stays.
                        if (MenuSelection == 0)
                        {
                            string file = @"Enche/SaveData.rpg";
                            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                            string filename = System.IO.Path.Combine(path, file);
                            if (File.Exists(filename))
                            {
                                SoundManager.PlaySound(PAUSE);
                                // Starts the exit. Once Fade reaches black, LoadNewArea calls
                                // unLoadMenu, which loads the game for MenuSelection.
                                FadeOut = true;
                            }
                            else
                            {
                                SoundManager.PlaySound(6);
                            }
                        }
                        else
                        {
                            SoundManager.PlaySound(PAUSE);
                            FadeOut = true;
                        }
                        MenuInput = 0;
                    }
                    if (UserInput.UP())
                    {
                        SoundManager.PlaySound(3);
                        MenuSelection--;
                        MenuInput = 0;
                    }
                    if (UserInput.DOWN())
                    {
                        SoundManager.PlaySound(3);
                        MenuSelection++;
                        MenuInput = 0;
                    }
                    // With two options the highlight wraps both ways: down from 1 gives 0 and up
                    // from 0 gives 1.
                    if (MenuSelection > 1)
                    {
                        MenuSelection = 0;
                    }
                    if (MenuSelection < 0)
                    {
                        MenuSelection = 1;
                    }
                }
            }
            // Skipping sets the timeline to 801, so the letter shrink starts at once, and switches
            // to the second music track.
            if (MenuTextCounter < 800)
            {
                if (UserInput.MENU())
                {
                    SI.Stop();
                    MenuTextCounter = 801;
                    SI = MenuMusic1.CreateInstance();
                    SI.IsLooped = true;
                    SI.Volume = 0.5f;
                    SI.Play();
                }
            }
            // Phases 3 and 1 move the backdrop horizontally in opposite directions for 1500 frames
            // each, and 2 and 0 move it vertically in opposite directions for 1000 each. At 0.75
            // pixels per frame each horizontal leg covers 1125 pixels and each vertical leg 750,
            // and the paired legs cancel, so the backdrop is back where it started every 5000
            // frames.
            MenuScrollCounter++;
            if (MenuScroll == 0 || MenuScroll == 2)
            {
                if (MenuScrollCounter == 1000)
                {
                    MenuScroll--;
                    if (MenuScroll < 0)
                    {
                        MenuScroll = 3;
                    }
                    MenuScrollCounter = 0;

                }
            }
            else
            {
                if (MenuScrollCounter == 1500)
                {
                    MenuScroll--;
                    if (MenuScroll < 0)
                    {
                        MenuScroll = 3;
                    }
                    MenuScrollCounter = 0;

                }
            }
            // ScrollMenu uses the phase just updated; AnimateMenuText advances MenuTextCounter, so
            // the checks above saw the previous frame's count.
            ScrollMenu(TILES, LAYER2);
            AnimateMenuText();
        }
        Sprite MenuArrow;
        Sprite TitleIMG;

        /// <summary>
        /// Draws the title overlay inside Draw's open SpriteBatch, after the map and before Fade.
        /// It also changes state, ramping MFade and cycling EnterTimer, so the title's look depends
        /// on draw calls as well as updates.
        /// </summary>
        private void DrawMenu()
        {
            if (RPG.Input.UserInput.LB())
            { }

            // During the exit fade only the title image is drawn, under Fade.
            if (FadeOut)
            {
                TitleIMG.Draw(spriteBatch);
            }
            if (!FadeOut)
            {
                // From counter 1101 to 1149 MFade rises by 0.05 per frame from 0.5 and stops at 1,
                // hiding the backdrop after 10 frames. After 1150 the title image is drawn under
                // MFade, which then falls back to 0 over 20 frames and reveals it.
                if (MenuTextCounter > 1100 && MenuTextCounter < 1150)
                {
                    MFade.FadeAmount += 0.05f;
                    if (MFade.FadeAmount > 1f)
                    {
                        MFade.FadeAmount = 1f;
                    }
                }
                if (MenuTextCounter > 1150)
                {
                    TitleIMG.Draw(spriteBatch);
                    MFade.FadeAmount -= 0.05f;
                    if (MFade.FadeAmount < 0.0f)
                    {
                        MFade.FadeAmount = 0.0f;
                    }
                }
                MFade.Draw(spriteBatch);
                for (int i = 0; i < 4; i++)
                {
                    MenuText[i].Draw(spriteBatch);

                    MenuText[7].Draw(spriteBatch);
                }
                // The prompt is hidden while EnterTimer is 0 to 50 and shown from 51 to 100, which
                // makes it blink every 100 frames.
                if (MenuTextCounter > 1000 && !OptionSelection)
                {
                    EnterTimer++;
                    if (EnterTimer > 50)
                    {
                        MenuText[4].Draw(spriteBatch);
                    }
                    if (EnterTimer > 100)
                    {
                        EnterTimer = 0;
                    }
                }
                // The highlighted option is marked by swapping each entry's texture file and
                // moving the arrow beside the chosen one.
                if (OptionSelection)
                {
                    if (MenuSelection == 0)
                    {
                        MenuText[5].File = "Continue1";
                        MenuText[6].File = "NewGame";
                        MenuArrow.Position = new Vector2(130, 450);
                    }
                    else
                    {
                        MenuText[5].File = "Continue";
                        MenuText[6].File = "NewGame1";
                        MenuArrow.Position = new Vector2(130, 600);
                    }
                    MenuText[5].Draw(spriteBatch);
                    MenuText[6].Draw(spriteBatch);
                    MenuArrow.Draw(spriteBatch);
                }
            }
        }

        /// <summary>
        /// Moves the title backdrop by MENUSPEED per frame in the direction picked by MenuScroll: 1
        /// moves everything right, 3 left, 0 down and 2 up. Every tile on both layers and every NPC
        /// and item sprite gets the same shift, MS follows it, and the player's facing is set to
        /// match the way the view travels.
        /// </summary>
        private void ScrollMenu(MapArea.MAPTILES[,] TILES, MapArea.MAPTILES[,] LAYER2)
        {
            if (MenuScroll == 1)
            {
                // The animation counter resets only when the facing changes, so the walk cycle
                // restarts on a turn and otherwise keeps running.
                if (p.currentDirection != 0)
                {
                    p.currentDirection = 0;
                    p.counter = 0;
                }
                p.Direction = 0;
                MapArea.MAPTILES[,] grid = TILES;
                int UpperBoundD = grid.GetUpperBound(0);
                int UpperBoundR = grid.GetUpperBound(1);
                for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                {
                    for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                    {
                        MapArea.MAPTILES T = grid[rowindex, colIndex];
                        T.tile.Texture.Position += new Vector2(MENUSPEED, 0);
                    }
                }
                MapArea.MAPTILES[,] grid2 = LAYER2;
                int UpperBoundD2 = grid2.GetUpperBound(0);
                int UpperBoundR2 = grid2.GetUpperBound(1);
                for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                {
                    for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                    {
                        MapArea.MAPTILES T = grid2[rowindex, colIndex];
                        T.tile.Texture.Position += new Vector2(MENUSPEED, 0);
                    }
                }
                foreach (NPCBase n in maparea.mapLogic.NPCList)
                {
                    n.currentSprite.Position += new Vector2(MENUSPEED, 0);
                }
                foreach (ItemBase i in maparea.mapLogic.ItemList)
                {
                    i.itemSprite.Position += new Vector2(MENUSPEED, 0);
                }
                MS += new Vector2(MENUSPEED, 0);
            }
            else if (MenuScroll == 3)
            {
                if (p.currentDirection != 1)
                {
                    p.currentDirection = 1;
                    p.counter = 0;

                }
                p.Direction = 1;
                MapArea.MAPTILES[,] grid = TILES;
                int UpperBoundD = grid.GetUpperBound(0);
                int UpperBoundR = grid.GetUpperBound(1);
                for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                {
                    for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                    {
                        MapArea.MAPTILES T = grid[rowindex, colIndex];
                        T.tile.Texture.Position -= new Vector2(MENUSPEED, 0);
                    }
                }
                MapArea.MAPTILES[,] grid2 = LAYER2;
                int UpperBoundD2 = grid2.GetUpperBound(0);
                int UpperBoundR2 = grid2.GetUpperBound(1);
                for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                {
                    for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                    {
                        MapArea.MAPTILES T = grid2[rowindex, colIndex];
                        T.tile.Texture.Position -= new Vector2(MENUSPEED, 0);
                    }
                }
                foreach (NPCBase n in maparea.mapLogic.NPCList)
                {
                    n.currentSprite.Position -= new Vector2(MENUSPEED, 0);
                }
                foreach (ItemBase i in maparea.mapLogic.ItemList)
                {
                    i.itemSprite.Position -= new Vector2(MENUSPEED, 0);
                }
                MS -= new Vector2(MENUSPEED, 0);
            }
            else if (MenuScroll == 0)
            {
                if (p.currentDirection != 3)
                {
                    p.currentDirection = 3;
                    p.counter = 0;
                }
                p.Direction = 3;
                MapArea.MAPTILES[,] grid = TILES;
                int UpperBoundD = grid.GetUpperBound(0);
                int UpperBoundR = grid.GetUpperBound(1);
                for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                {
                    for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                    {
                        MapArea.MAPTILES T = grid[rowindex, colIndex];
                        T.tile.Texture.Position += new Vector2(0, MENUSPEED);
                    }
                }
                MapArea.MAPTILES[,] grid2 = LAYER2;
                int UpperBoundD2 = grid2.GetUpperBound(0);
                int UpperBoundR2 = grid2.GetUpperBound(1);
                for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                {
                    for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                    {
                        MapArea.MAPTILES T = grid2[rowindex, colIndex];
                        T.tile.Texture.Position += new Vector2(0, MENUSPEED);
                    }
                }
                foreach (NPCBase n in maparea.mapLogic.NPCList)
                {
                    n.currentSprite.Position += new Vector2(0, MENUSPEED);
                }
                foreach (ItemBase i in maparea.mapLogic.ItemList)
                {
                    i.itemSprite.Position += new Vector2(0, MENUSPEED);
                }
                MS += new Vector2(0, MENUSPEED);
            }
            else if (MenuScroll == 2)
            {
                if (p.currentDirection != 2)
                {
                    p.currentDirection = 2;
                    p.counter = 0;
                }
                p.Direction = 2;
                MapArea.MAPTILES[,] grid = TILES;
                int UpperBoundD = grid.GetUpperBound(0);
                int UpperBoundR = grid.GetUpperBound(1);
                for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                {
                    for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                    {
                        MapArea.MAPTILES T = grid[rowindex, colIndex];
                        T.tile.Texture.Position -= new Vector2(0, MENUSPEED);
                    }
                }
                MapArea.MAPTILES[,] grid2 = LAYER2;
                int UpperBoundD2 = grid2.GetUpperBound(0);
                int UpperBoundR2 = grid2.GetUpperBound(1);
                for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                {
                    for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                    {
                        MapArea.MAPTILES T = grid2[rowindex, colIndex];
                        T.tile.Texture.Position -= new Vector2(0, MENUSPEED);
                    }
                }

                foreach (NPCBase n in maparea.mapLogic.NPCList)
                {
                    n.currentSprite.Position -= new Vector2(0, MENUSPEED);
                }
                foreach (ItemBase i in maparea.mapLogic.ItemList)
                {
                    i.itemSprite.Position -= new Vector2(0, MENUSPEED);
                }
                MS -= new Vector2(0, MENUSPEED);
            }
        }
        /// <summary>
        /// Advances the title timeline by one frame and shrinks the letters one after another: each
        /// starts at 100 and loses 2 per frame, starting after counter 800, 830, 850, 870 and 900
        /// in turn. The clamp stops each at 2, so MenuText[0] reaches 2 at counter 849.
        /// </summary>
        private void AnimateMenuText()
        {
            MenuTextCounter++;
            if (MenuTextCounter > 800)
            {
                MenuText[0].Scale -= 2f;
            }
            if (MenuTextCounter > 830)
            {
                MenuText[1].Scale -= 2f;
            }
            if (MenuTextCounter > 850)
            {
                MenuText[2].Scale -= 2f;
            }
            if (MenuTextCounter > 870)
            {
                MenuText[3].Scale -= 2f;
            }
            if (MenuTextCounter > 900)
            {
                MenuText[7].Scale -= 2f;
            }
            // The prompt is set straight to 2 before DrawMenu first shows it after counter 1000.
            if (MenuTextCounter > 990)
            {
                MenuText[4].Scale = 2;
            }
            // The clamp covers every entry, so the Continue and New Game sprites, created at scale
            // 1, are raised to 2 on the first frame.
            foreach (Sprite S in MenuText)
            {
                if (S.Scale < 2)
                {
                    S.Scale = 2;
                }
            }
        }
    /// <summary>
    /// Ends the title screen once its exit fade is black: clears FRONTEND, releases the backdrop
    /// area and the title music, and then loads the game for the chosen option. The backdrop leaves
    /// the shared sprite managers before LoadGame builds the first real area into them.
    /// </summary>
    protected void unLoadMenu()
    {
        LOGMESSAGE("unLoading Menu");
        FRONTEND = false;        
        maparea.UnLoad(ref manager, ref manager1);
        maparea.unLoadLogic();
        MenuMusic.Dispose();
        MenuMusic1.Dispose();
        SI.Dispose();
        LoadGame(MenuSelection);
    }

    /// <summary>
    /// Starts play, as a new game for menuSelection 1 and from the save file for any other value.
    /// Both paths build the first area with the SCREENOFFSET shift and set up the player and rival,
    /// then share the closing setup: player sprite, fade-in flags, area music and the heal message
    /// box. If anything in the continue path throws, the title is loaded again instead.
    /// </summary>
    protected void LoadGame(int menuSelection)
    {
        LOGMESSAGE("Loading Game");
        maparea = new AreaMap(ref manager, ref manager1,Content); 
        // The rival's last heal spot is a static Teleport. It starts at the new-game start tile; a
        // lost battle sends the player to whatever it holds, and the continue path overwrites it
        // from the save.
        RPG.Player.Rival.LastHealSpot = new Teleport();
        RPG.Player.Rival.LastHealSpot.NewFileName = "MENUMAP";
        RPG.Player.Rival.LastHealSpot.NewPosition = new Vector2(18, 72);
        MS = new Vector2(0.0f, 0.0f);
        RPG.Player.Rival.Party = new List<RPG.PlayerUnits.Unit>();
        RPG.Player.Rival.BattleCoolOff = 0;

        // The banner waits above the screen until a load sets NewLocation.
        NewLocationBox = new Sprite(new Vector2(0, -100), 1.0f, "TownLabel", Content);
        // Defaults for battle type and volume; the continue path replaces both with the saved
        // values.
        RPG.Area.GlobalData.BATTLETYPE = RPG.Area.GlobalData.POKO;
        GlobalData.SOUNDVOLUME = 0.5f;
        if (menuSelection == 1)
        {
            GameLogic.LoadDefaultLogic();
            // New games start at tile (18,72) of MENUMAP, the same spot as the default heal point.
            Vector2 MenuCoord = new Vector2(18, 72);
            int xp = ((int)MenuCoord.X * 64) - SCREENOFFSET;
            int yp = ((int)MenuCoord.Y * 64) - SCREENOFFSET;
            maparea.LoadArea("MENUMAP", ref manager, xp, yp);
            maparea.LoadLogic(Content);
            foreach (NPCBase n in maparea.mapLogic.NPCList)
            {
                n.currentSprite.Position = n.currentSprite.Position - new Vector2(xp, yp);
            }
            foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
            {
                n.npc.currentSprite.Position = n.npc.currentSprite.Position - new Vector2(xp, yp);
            }

            foreach (ItemBase i in maparea.mapLogic.ItemList)
            {
                i.itemSprite.Position = i.itemSprite.Position - new Vector2(xp, yp);
            }

            p = new CPlayer(new Vector2(SCREENOFFSET, SCREENOFFSET), 1.0f, "Player/front", Content, MenuCoord);
            p.Party.Add(new RPG.PlayerUnits.Beo(Content, 1, -1, -1, -1));
            p.Party.First().GrowToLevel(5, true);
            // Five SALVE and five POTION go into the bag.
            for (int x = 0; x < 5; x++)
            {
                p.AddItemToBag("SALVE", 0);
                p.AddItemToBag("POTION", 0);
            }
            // Passing 1 matches how the continue path restores key items, and the TPD check there
            // looks in the key bag before adding it with 1.
            p.AddItemToBag("ROBES", 1);
            p.AddItemToBag("TPD", 1);
            p.Money = 2000;
            p.places.Add("MENUMAP");
            // The rival's starter is built at level 1, grown to 5, and given two moves through
            // AddMove.
            RPG.Player.Rival.Party.Add(GetUnitFromString("ERINE", 1, -1, -1, -1));
            RPG.Player.Rival.Party.First().GrowToLevel(5, true);
            RPG.Player.Rival.Party.First().AddMove(Ability.getMoveFromString("SLASH"));
            RPG.Player.Rival.Party.First().AddMove(Ability.getMoveFromString("INTIMIDATE"));
            StepsTaken = 0;

            // Mission counts start at zero in both the player and GlobalData, which the continue
            // path also keeps in step.
            p.MissionsCompleted = 0;
            GlobalData.MISSIONSCOMPLETED = 0;
            GlobalData.CURRENTMISSION = 0;
        }
        else
        {
            // Reads the save as one value per line, in SaveGame's order, moving index by hand:
            // area name, x, y, party count, 18 lines per party unit (13 stats, 4 moves, seal),
            // four bag sections, money, the rival party (9 lines per unit), heal spot, steps,
            // place names up to EndFile, mission data, battle type, volume and 9 key bindings.
            // With one party unit the item count sits at index 4+18=22.
            try
            {
                GameLogic.LoadLogic();
                string[] fileData = LoadFromSave();

                string areaName = fileData[0];
                int xpos = Convert.ToInt32(fileData[1]);
                int ypos = Convert.ToInt32(fileData[2]);
                int partylength = Convert.ToInt32(fileData[3]);
                // The saved coordinate is both the player's map coordinate and, through
                // SCREENOFFSET, the offset for loading the area.
                Vector2 playerXY = new Vector2(Convert.ToInt32(fileData[1]), Convert.ToInt32(fileData[2]));
                int xp = ((int)playerXY.X * 64) - SCREENOFFSET;
                int yp = ((int)playerXY.Y * 64) - SCREENOFFSET;
                maparea.LoadArea(areaName, ref manager, xp, yp);
                maparea.LoadLogic(Content);
                foreach (NPCBase n in maparea.mapLogic.NPCList)
                {
                    n.currentSprite.Position = n.currentSprite.Position - new Vector2(xp, yp);
                }
                foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                {
                    n.npc.currentSprite.Position = n.npc.currentSprite.Position - new Vector2(xp, yp);
                }

                foreach (ItemBase i in maparea.mapLogic.ItemList)
                {
                    i.itemSprite.Position = i.itemSprite.Position - new Vector2(xp, yp);
                }
                p = new CPlayer(new Vector2(SCREENOFFSET, SCREENOFFSET), 1.0f, "Player/front", Content, playerXY);
                // A continued game always shows the area banner on arrival.
                NewLocation = true;
                NewLocationTimer = 0;
                // oldFile holds the area name so that later loads show the banner only when the
                // name changes.
                oldFile = maparea.AreaName;
                GlobalData.CURRENTAREA = oldFile;
                // The first party unit starts at index 4, right after the party count.
                int index = 4;
                for (int x = 0; x < partylength; x++)
                {
                    
                    // The 13 values follow SaveGame's order: name, level, exp, current HP and MP,
                    // attack, defence, magic attack, magic defence, speed, max HP, max MP and stat
                    // points.
                    getUnitfromString(fileData[index], Convert.ToInt32(fileData[index+1]), Convert.ToInt32(fileData[index+2]), Convert.ToInt32(fileData[index+3]), Convert.ToInt32(fileData[index+4]), Convert.ToInt32(fileData[index+5]), Convert.ToInt32(fileData[index+6]), Convert.ToInt32(fileData[index+7]), Convert.ToInt32(fileData[index+8]), Convert.ToInt32(fileData[index+9]), Convert.ToInt32(fileData[index+10]), Convert.ToInt32(fileData[index+11]), Convert.ToInt32(fileData[index+12]));
                    index += 13;
                    // Four move names, one per slot, follow the stats.
                    for (int m = 0; m < 4; m++)
                    {
                        p.Party.ElementAt(x).MoveSet[m] = Ability.getMoveFromString(fileData[index]);
                        index++;
                    }
                    // If the seal lookup throws, the unit is left without a seal and its line is
                    // still consumed by the step below.
                    try
                    {
                        p.Party.ElementAt(x).Seal = RPG.EquipItems.EquipItemBase.getSealFromString(fileData[index]); 
                    }
                    catch
                    {
                        p.Party.ElementAt(x).Seal = null;
                    }
                    index++;
                }
                // The four bag sections each begin with a count. If any of them throws, the
                // remaining sections are skipped, the failure is logged, and reading goes on to
                // money from the index reached.
                try
                {
                    int numItems = Convert.ToInt32(fileData[index]);
                    index++;
                    for (int x = 0; x < numItems; x++)
                    {
                        p.AddItems(fileData[index], Convert.ToInt32(fileData[index + 1]));
                        index += 2;
                    }

                    int numKeyItems = Convert.ToInt32(fileData[index]);
                    index++;
                    for (int x = 0; x < numKeyItems; x++)
                    {
                        p.AddItemToBag(fileData[index],1);
                        index +=1;
                    }
                    // Every loaded game ends up with the TPD key item, whether or not the save
                    // listed it.
                    if (!p.GetKeyBag().ContainsKey("TPD"))
                    {
                        p.AddItemToBag("TPD", 1);
                    }

                    int numMoves = Convert.ToInt32(fileData[index]);
                    index++;
                    for (int x = 0; x < numMoves; x++)
                    {
                        p.AddMoveToBag(Ability.getMoveFromString(fileData[index]), Convert.ToInt32(fileData[index+1]));
                        index += 2;
                    }
                     int numSeals = Convert.ToInt32(fileData[index]);
                    index++;
                    for (int x = 0; x < numSeals; x++)
                    {
                        p.AddSeal(fileData[index],Convert.ToInt32(fileData[index+1]));
                        index += 2;
                    }
                }
                catch
                {
                    LOGMESSAGE("EMPTY BAG");
                }
                p.Money = Convert.ToInt32(fileData[index]);
                index++;
                partylength = Convert.ToInt32(fileData[index]);
                index++;
                // Rival units are built at level 1 and grown to the saved level, so their stats
                // come from growth, while the saved exp, HP and MP lines go to the constructor.
                for (int x = 0; x < partylength; x++)
                {
                    RPG.Player.Rival.Party.Add(GetUnitFromString(fileData[index], 1, Convert.ToInt32(fileData[index+2]), Convert.ToInt32(fileData[index+3]), Convert.ToInt32(fileData[index+4])));
                    RPG.Player.Rival.Party.Last().GrowToLevel(Convert.ToInt32(fileData[index+1]), true);
                    index += 5;
                    for (int m = 0; m < 4; m++)
                    {
                        RPG.Player.Rival.Party.ElementAt(x).MoveSet[m] = Ability.getMoveFromString(fileData[index]);
                        index++;
                    }
                    
                }
                // The heal spot takes three lines: area file name, then x and y.
                RPG.Player.Rival.LastHealSpot.NewFileName = fileData[index];
                index++;
                string X = fileData[index];
                index++;
                string Y = fileData[index];
                RPG.Player.Rival.LastHealSpot.NewPosition = new Vector2(int.Parse(X), int.Parse(Y));
                index++;
                StepsTaken = int.Parse(fileData[index]);
                index++;
                // Place names have no count and run until the EndFile line. Without that line
                // reading goes past the end, throws, and the outer handler returns to the title.
                while (fileData[index] != "EndFile")
                {
                    p.AddPlace(fileData[index]);
                    index++;
                }
                index++;
                // Mission progress is read into the player and into GlobalData so both agree.
                p.MissionsCompleted = int.Parse(fileData[index]);
                GlobalData.MISSIONSCOMPLETED = p.MissionsCompleted;
                index++;
                GlobalData.CURRENTMISSION = int.Parse(fileData[index]);
                index++;
                GlobalData.BATTLETYPE = int.Parse(fileData[index]);
                index++;
                // The saved volume is applied to the sound manager straight away.
                GlobalData.SOUNDVOLUME = float.Parse(fileData[index]);
                SoundManager.SetVolume(GlobalData.SOUNDVOLUME);
                index++;
                // Bindings are read in this fixed order, and SaveGame writes
                // UserInput.GetBindings(), so that list must come out in the same order as these
                // nine names.
                UserInput.SetKeyBinding("OK", fileData[index]);
                index++;
                UserInput.SetKeyBinding("BACK", fileData[index]);
                index++;
                UserInput.SetKeyBinding("NEXT", fileData[index]);
                index++;
                UserInput.SetKeyBinding("PREV", fileData[index]);
                index++;
                UserInput.SetKeyBinding("MENU", fileData[index]);
                index++;
                UserInput.SetKeyBinding("UP", fileData[index]);
                index++;
                UserInput.SetKeyBinding("DOWN", fileData[index]);
                index++;
                UserInput.SetKeyBinding("LEFT", fileData[index]);
                index++;
                UserInput.SetKeyBinding("RIGHT", fileData[index]);
            }
            catch
            {
                // Any failure while reading the save returns to the title: the title music assets
                // are unloaded so LoadMenu can load them again, and return skips the shared setup
                // below, which needs a loaded player.
                LOGMESSAGE("SHIT BE LOADING CRAZY LIKE YO");
                Content.UnloadAssets(new[] { "Music/boss", "Music/boss1" });
                LoadMenu();
                return;
            }
        }
        // The player sprite joins the lower sprite layer; Draw takes it out during area fade-outs
        // and LoadNewArea puts it back after each load.
        manager.AddSprite(p.playerSprite);
        CanMove = false;
        FadeOut = false;
        // FadeIn makes UpdateMain run LoadNewArea, which fades the screen in and only then sets
        // CanMove.
        FadeIn = true;
        LoadArea = false;
        // The area's music index is kept in CURRENTBGM so later loads can tell whether the music
        // must change.
        CURRENTBGM = maparea.mapLogic.SoundFile;
        SoundManager.CurrentBGM = maparea.mapLogic.SoundFile;
        SoundManager.PlaySound(CURRENTBGM);
        HEALMESSAGE = new RPG.Area.NPC.Rival(new Vector2(99, 99), Content, NPCTYPE.DEFAULT, "START\\HPMP");
        // An NPC whose sprite file contains "rain" marks a rainy area; sound 45 then plays
        // alongside the music and is stopped or paused at each transition.
        if (maparea.mapLogic.NPCList.Any(n=>n.currentSprite.File.Contains("rain")))
        {
            SoundManager.PlaySound(45);
        }
        LOGMESSAGE("Game Running...");
    }
        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            // Releases all content and ends the game; UpdateMain also calls this directly when
            // Back or Shift+Escape is pressed outside battle.
            Content.Unload();
            Exit();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // The helpers run in a fixed order each frame. ManageTPAnimation and ManageResting may
            // raise GlobalData.PERFORMFADEOUT, as may area logic inside UpdateMain, and
            // UpdateFadeOuts, called last, turns the request into FadeOut the same frame;
            // LoadNewArea starts darkening on the next frame.
            UpdateFPS(gameTime);
            UpdateFullScreenCheck();
            ManageTPAnimation();
            ManageResting();
            UpdateNewLocationBox();
            UpdateMain(gameTime);
            UpdateFadeOuts();
        base.Update(gameTime);
    }

    /// <summary>
    /// Once more than a second has built up, the frames drawn in it become frameRate. Subtracting
    /// one second keeps the leftover time, so 1.02 s of elapsed time starts the next window at 0.02
    /// s.
    /// </summary>
    private void UpdateFPS(GameTime gameTime)
    {
        elapsedTime += gameTime.ElapsedGameTime;

        if (elapsedTime > TimeSpan.FromSeconds(1))
        {
            elapsedTime -= TimeSpan.FromSeconds(1);
            frameRate = frameCounter;
            frameCounter = 0;
        }
    }


    /// <summary>
    /// Turns a fade request raised elsewhere into an area load: movement stops, FadeOut starts, and
    /// TP is built from GlobalData.AreaName at (xPos, yPos). Clearing the flag makes each request
    /// fire only once.
    /// </summary>
    private void UpdateFadeOuts()
    {
        if (GlobalData.PERFORMFADEOUT)
        {
            CanMove = false;
            FadeOut = true;
            GlobalData.PERFORMFADEOUT = false;
            TP = new Teleport();
            TP.NewFileName = GlobalData.AreaName;
            TP.NewPosition = new Vector2(GlobalData.xPos, GlobalData.yPos);
        }
    }

    /// <summary>
    /// Chooses one of three modes each frame. With no battle pending it runs the title or the map
    /// and then either the fade cycle or the player and area logic; with StartBattle set it runs
    /// the fade into battle; otherwise it runs the battle itself.
    /// </summary>
    private void UpdateMain(GameTime gameTime)
    {

        if (!inBattle && !StartBattle)
        {
            // The quit keys are checked only outside battle.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                UnloadContent();
            if (Keyboard.GetState().IsKeyDown(Keys.LeftShift))
            {
                if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                    UnloadContent();
            }
            // The tile layers and collision grid are fetched every frame because each load
            // replaces maparea. COLS is indexed [x, y], and 0 marks a walkable tile.
            MapArea.MAPTILES[,] TILES = maparea.map.GetMapSprites();
            MapArea.MAPTILES[,] LAYER2 = maparea.map.GetMapLayer2();
            int[,] COLS = maparea.map.GetCol();
            if (FRONTEND)
            {
                UpdateFrontend(TILES, LAYER2);
            }
            else
            {
                UpdateMap(TILES, LAYER2, COLS);
                // The heal message gets the same refs as area logic, so it too can stop movement
                // or start a battle.
                HEALMESSAGE.Update(p, ref COLS, ref TILES, ref CanMove, ref StartBattle);
                UpdateSideMenu();
            }
            // While any fade runs, the player and area logic are not updated; the title backdrop
            // follows the same rule until its opening FadeIn ends.
            if (FadeIn || FadeOut)
            {
                LoadNewArea();
            }
            else
            {
                p.update(gameTime);
                maparea.UpdateLogic(p, ref COLS, ref TILES, ref CanMove, ref StartBattle, ref FadeOut, ref SPECIAL, Content);

            }
            // Both sprite layers keep animating during fades as well.
            manager.UpdateAllSprites(gameTime);
            manager1.UpdateAllSprites(gameTime);
        }
        else if (StartBattle)
        {
            // Map music is paused every frame of the fade into battle; BattleFade resumes it after
            // a win.
            BattleFade();
            SoundManager.PauseSound(CURRENTBGM);
        }
        else
        {
            UpdateBattle(gameTime);
        }
    }

    /// <summary>
    /// Runs the area banner over 500 frames. During the first 49 it drops 5 pixels per frame until
    /// its Y is at least 1, which from -100 takes 21 moves and leaves it at 5; it holds until frame
    /// 150, then rises 5 pixels per frame until the timer ends and Draw stops showing it.
    /// </summary>
    private void UpdateNewLocationBox()
    {
        if (NewLocation && NewLocationTimer < 500)
        {
            NewLocationTimer++;
            if (NewLocationTimer < 50 && NewLocationBox.Position.Y < 1)
            {
                NewLocationBox.Position += new Vector2(0, 5);
            }
            if (NewLocationTimer > 150)
            {
                NewLocationBox.Position -= new Vector2(0, 5);
            }
        }
    }

    /// <summary>
    /// Turns a rest request into a fade back to the same place: the current area and tile become
    /// both the fade target and the rival's last heal spot, RESTING is set and RESTINGTIMER
    /// restarts. LoadNewArea then holds the black screen for 50 frames and heals the party when the
    /// fade-in ends.
    /// </summary>
    private void ManageResting()
    {
        if (GlobalData.PERFORMRESTIN)
        {
            GlobalData.PERFORMFADEOUT = true;
            GlobalData.AreaName = maparea.MapFileName;
            GlobalData.xPos = (int)p.Coord.X;
            GlobalData.yPos = (int)p.Coord.Y;
            RPG.Player.Rival.LastHealSpot.NewFileName = maparea.MapFileName;
            RPG.Player.Rival.LastHealSpot.NewPosition = new Vector2((int)p.Coord.X, (int)p.Coord.Y);
            GlobalData.RESTING = true;
            GlobalData.PERFORMRESTIN = false;
            GlobalData.RESTINGTIMER = 0;
        }
        if (GlobalData.PERFORMRESTOUT)
        {
            // The rest-out flag, set by LoadNewArea after healing, is cleared here on the next
            // frame.
            GlobalData.PERFORMRESTOUT = false;
            
        }
    }

    /// <summary>
    /// Plays the teleport spin in two phases driven by GlobalData flags. Going out, the player
    /// faces front on frame 1, turns through the four facings every frame from frame 11, sound 41
    /// plays at frame 30, and he shrinks by 0.1 on each even frame after 30; once the scale is
    /// below 0 the second phase starts and a fade-out is requested. Coming back, the spin repeats,
    /// sound 42 plays at 30, and he grows by 0.1 on even frames after 40 until the scale is back at
    /// 1, which gives movement back.
    /// </summary>
    private void ManageTPAnimation()
    {
        if (GlobalData.PERFORMTPANIMATION)
        {
            // CanMove is forced off every frame, which overrides LoadNewArea turning it on when
            // the new area's fade-in ends during the animation.
            CanMove = false;
            GlobalData.TPANIMTIMER++;
            if (GlobalData.TPANIMTIMER == 1)
            {
                p.Direction = 2;
            }
            if (GlobalData.TPANIMTIMER == 30)
            {
                SoundManager.PlaySound(41);
            }
            if (GlobalData.TPANIMTIMER > 10)
            {
                p.Direction += 1;
                if (p.Direction == 4)
                {
                    p.Direction = 0;
                }
            }
            if (GlobalData.TPANIMTIMER % 2 == 0 && GlobalData.TPANIMTIMER > 30)
            {
                p.playerSprite.Scale -= 0.1f;
            }
            if (p.playerSprite.Scale < 0f)
            {
                GlobalData.PERFORMTPANIMATION = false;
                // The second phase lives in GlobalData, so it carries on across the area load,
                // with the timer starting again from 0.
                GlobalData.REPERFORMTPANIMATION = true;
                GlobalData.PERFORMFADEOUT = true;
                GlobalData.TPANIMTIMER = 0;
            }
        }
        if (GlobalData.REPERFORMTPANIMATION)
        {
            CanMove = false;
            GlobalData.TPANIMTIMER++;
            if (GlobalData.TPANIMTIMER == 30)
            {
                SoundManager.PlaySound(42);
            }
            if (GlobalData.TPANIMTIMER > 10)
            {
                p.Direction += 1;
                if (p.Direction == 4)
                {
                    p.Direction = 0;
                }
            }
            if (GlobalData.TPANIMTIMER % 2 == 0 && GlobalData.TPANIMTIMER > 40)
            {
                p.playerSprite.Scale += 0.1f;
            }
            if (p.playerSprite.Scale == 1)
            {
                p.Direction = 2;
                GlobalData.REPERFORMTPANIMATION = false;
                GlobalData.TPANIMTIMER = 0;
                CanMove = true;               
            }
        }
    }

    /// <summary>
    /// Counts frames since the last toggle and allows another only after 150, about 2.5 seconds at
    /// the default 60 updates per second.
    /// </summary>
    private void UpdateFullScreenCheck()
    {
        fullscreenTimer++;
        if (RPG.Input.UserInput.FULLSCREEN())
        {
            if (fullscreenTimer > 150)
            {
                ToggleFS();
            }
        }
    }

    /// <summary>
    /// While the side menu is open, movement stays locked and MENU.Update reports whether it is
    /// still open. On closing, a menu left in the SAVE state writes the save file, and any other
    /// close gives movement back here. A new menu opens only when the player is free to move and
    /// standing exactly on a tile.
    /// </summary>
    private void UpdateSideMenu()
    {
        if (InMenu)
        {
            CanMove = false;
            InMenu = MENU.Update(p, Content);
            if (!InMenu)
            {
                if (MENU.STATE == SideMenu.MenuState.SAVE)
                {
                    SaveGame();
                }
                else
                {                    
                    CanMove = true;                    
                }
            }
        }
        if (!InMenu && CanMove && onGrid())
        {
            if (UserInput.MENU())
            {
                SoundManager.PlaySound(PAUSE);
                                
                // A new menu is built on each opening, given the player and the current map file
                // name.
                MENU = new SideMenu(Content, p, maparea.MapFileName);
                InMenu = true;
            }
        }
    }

    /// <summary>
    /// This is called when the game should draw itself.
    /// </summary>
    /// <param name="gameTime">Provides a snapshot of timing values.</param>
    protected override void Draw(GameTime gameTime)
    {
        GraphicsDevice.Clear(Color.Black);
        // Draws everything in one Immediate-mode batch scaled by SpriteScale, so later draws cover
        // earlier ones. On the map the order is: lower sprite layer, NPCs, player, upper layer,
        // rain and bird or bat NPCs, teleport textures in front of the player, area logic, heal
        // message, area banner, title overlay, the full-screen Fade, and last the side menu, which
        // stays visible above a fade. In battle only the battle and Fade are drawn.
        spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null, SpriteScale);
        if (!inBattle)
        {
            if (FadeOut && !StartBattle)
            {
                // During an area fade-out the player sprite is taken out of the lower layer;
                // LoadNewArea adds it back after the load.
                manager.Remove(p.playerSprite);
            }
            manager.DrawAllSprites(spriteBatch);
            maparea.drawNPC(spriteBatch);
            // The player is drawn on his own, and not at all on the title screen.
            if(!FRONTEND)p.playerSprite.Draw(spriteBatch);
            manager1.DrawAllSprites(spriteBatch);

            // Rain and bird or bat NPCs are picked out by texture file name and drawn here, after
            // the upper sprite layer, so they appear above it.
            List<NPCBase> Rain = maparea.mapLogic.NPCList.Where(n => n.currentSprite.File.Contains("rain")).ToList();
            foreach (NPCBase N in Rain)
            {
                N.Draw(spriteBatch);
            }
            List<NPCBase> Bird = maparea.mapLogic.NPCList.Where(n => n.currentSprite.File.Contains("bird")||n.currentSprite.File.Contains("bat")).ToList();
            foreach (NPCBase N in Bird)
            {
                N.Draw(spriteBatch);
            }
            // Teleport textures at or below the player's Y are drawn after him so they overlap
            // him; textures whose file names mark ground such as grass, floor, stairs or water are
            // left out.
            foreach (Teleport T in maparea.ports.Where(l => l.tex.Position.Y >= p.playerSprite.Position.Y && !l.tex.File.Contains("grass") && !l.tex.File.Contains("floor") && !l.tex.File.Contains("stair") && !l.tex.File.Contains("brick") && !l.tex.File.Contains("b1") && !l.tex.File.Contains("weeds") && !l.tex.File.Contains("water") && !l.tex.File.Contains("Bridge")))
            {
                T.tex.Draw(spriteBatch);
            }
            maparea.drawLogic(spriteBatch);
            if (HEALMESSAGE != null)
            {
                HEALMESSAGE.TextBox.Draw(spriteBatch);
                HEALMESSAGE.DrawText(spriteBatch);
            }
            if (NewLocation && NewLocationTimer < 500)
            {
                NewLocationBox.Draw(spriteBatch);
                spriteBatch.DrawString(UVfont, maparea.AreaName, NewLocationBox.Position + new Vector2(10, 10), Color.White);
            }
            if (FRONTEND)
            {
                DrawMenu();
            }
            
            // Fade comes after the world and the title overlay so a full fade covers both.
            Fade.Draw(spriteBatch);

            

            if (InMenu)
            {
                MENU.Draw(spriteBatch);
            }
        }
        else
        {
            DrawBattle(spriteBatch);
            Fade.Draw(spriteBatch);
           
        }
        // Counts each drawn frame for UpdateFPS.
        frameCounter++;
        spriteBatch.End();

        base.Draw(gameTime);
    }
    /// <summary>
    /// dir is the step in progress, 0 up, 1 left, 2 down, 3 right, which differs from p.Direction
    /// (0 left, 1 right, 2 front, 3 back). moveIndex counts frames a direction has been held: the
    /// first only turns the player, a step starts after more than 5, and while the key stays held
    /// it keeps growing, so later steps start without delay.
    /// </summary>
    static int dir = 0, moveIndex = 0;
    /// <summary>
    /// Moves the player tile by tile by scrolling the world. On a tile it reads input, turns the
    /// player and, if the target tile is free, starts a step with SPRITEOFFSET and updates Coord at
    /// once; between tiles it continues the step by SPEED in dir's direction until onGrid holds
    /// again. Each frame it then checks whether the player stands on a teleport.
    /// </summary>
    private void UpdateMap(MapArea.MAPTILES[,] TILES, MapArea.MAPTILES[,] LAYER2, int[,] COLS)
    {
        if (CanMove)
        {

            if (onGrid())
            {
                // Letting go of all keys resets the hold count, so the next press turns before it
                // moves.
                if (UserInput.NOKEYS())
                {
                    moveIndex = 0;
                }
                // Running is chosen only on a tile, so a step keeps the speed it started with.
                if (UserInput.BACK())
                {
                    SPEED =7f;
                    SPRITEOFFSET = 1.0f;
                    p.AnimSpeed = 7;
                }
                else
                {
                    SPEED = 4f;
                        SPRITEOFFSET = 4.0f;
                    p.AnimSpeed = 10;
                }
                // The else-if chain takes one direction per frame, with priority up, left, down,
                // right.
                if (UserInput.UP())
                {                    
                    moveIndex++;
                    if (moveIndex == 1)
                    {                        
                        p.playerSprite.File = "Player/back";
                        p.counter = 0;
                        p.Direction = 3;
                    }
                    if (moveIndex > 5)
                    {
                        // The target tile is read from COLS before moving; a blocked tile only
                        // turns the player to face it.
                        if (COLS[(int)p.Coord.X, (int)p.Coord.Y - 1] == 0)
                        {
                            // MS and every world sprite move the same amount, down for an up step,
                            // so the view travels up while the player stays at the screen centre.
                            // After this nudge MS is off the grid, and the next frames take the
                            // continuation branch.
                            MS += new Vector2(0, SPRITEOFFSET);
                            MapArea.MAPTILES[,] grid = TILES;
                            int UpperBoundD = grid.GetUpperBound(0);
                            int UpperBoundR = grid.GetUpperBound(1);
                            for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                            {
                                for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                                {
                                    MapArea.MAPTILES T = grid[rowindex, colIndex];                                    
                                    T.tile.Texture.Position += new Vector2(0, SPRITEOFFSET);
                                }
                            }

                            MapArea.MAPTILES[,] grid2 = LAYER2;
                            int UpperBoundD2 = grid2.GetUpperBound(0);
                            int UpperBoundR2 = grid2.GetUpperBound(1);
                            for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                            {
                                for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                                {
                                    MapArea.MAPTILES T = grid2[rowindex, colIndex];                                    
                                    T.tile.Texture.Position += new Vector2(0, SPRITEOFFSET);
                                }
                            }
                            foreach (NPCBase n in maparea.mapLogic.NPCList)
                            {
                                n.currentSprite.Position += new Vector2(0, SPRITEOFFSET);
                            }
                            foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                            {
                                n.npc.currentSprite.Position += new Vector2(0, SPRITEOFFSET);
                            }

                            foreach (ItemBase i in maparea.mapLogic.ItemList)
                            {
                                i.itemSprite.Position += new Vector2(0, SPRITEOFFSET);
                            }
                            // Coord changes when the step starts, so area logic already sees the
                            // destination tile while the scroll catches up.
                            p.Coord -= new Vector2(0, 1);
                            dir = 0;
                            // StepsTaken counts started steps, not finished ones.
                            StepsTaken++;
                        }
                        else
                        {
                            p.playerSprite.File = "Player/back";
                            p.counter = 0;
                            p.Direction = 3;
                        }
                    }
                }
                else if (UserInput.LEFT())
                {
                    moveIndex++;
                    if (moveIndex == 1)
                    {
                        p.playerSprite.File = "Player/left";
                        p.counter = 0;
                        p.Direction = 0;
                    }
                    if (moveIndex > 5)
                    {
                        if (COLS[(int)p.Coord.X - 1, (int)p.Coord.Y] == 0)
                        {
                            MS += new Vector2(SPRITEOFFSET, 0);
                            MapArea.MAPTILES[,] grid = TILES;
                            int UpperBoundD = grid.GetUpperBound(0);
                            int UpperBoundR = grid.GetUpperBound(1);
                            for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                            {
                                for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                                {
                                    MapArea.MAPTILES T = grid[rowindex, colIndex];
                                    T.tile.Texture.Position += new Vector2(SPRITEOFFSET, 0);
                                }
                            }

                            MapArea.MAPTILES[,] grid2 = LAYER2;
                            int UpperBoundD2 = grid2.GetUpperBound(0);
                            int UpperBoundR2 = grid2.GetUpperBound(1);
                            for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                            {
                                for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                                {
                                    MapArea.MAPTILES T = grid2[rowindex, colIndex];                                    
                                    T.tile.Texture.Position += new Vector2(SPRITEOFFSET, 0);
                                }
                            }
                            foreach (NPCBase n in maparea.mapLogic.NPCList)
                            {
                                n.currentSprite.Position += new Vector2(SPRITEOFFSET, 0);
                            }

                            foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                            {
                                n.npc.currentSprite.Position += new Vector2(SPRITEOFFSET, 0);
                            }
                            foreach (ItemBase i in maparea.mapLogic.ItemList)
                            {
                                i.itemSprite.Position += new Vector2(SPRITEOFFSET, 0);
                            }
                            p.Coord -= new Vector2(1, 0);

                            dir = 1;
                            StepsTaken++;
                        }
                        else
                        {
                            p.playerSprite.File = "Player/left";
                            p.counter = 0;
                            p.Direction = 0;
                        }
                    }
                }
                else if (UserInput.DOWN())
                {
                    moveIndex++;
                    if (moveIndex == 1)
                    {
                        p.playerSprite.File = "Player/front";
                        p.counter = 0;
                        p.Direction = 2;
                    }
                    if (moveIndex > 5)
                    {
                        if (COLS[(int)p.Coord.X, (int)p.Coord.Y + 1] == 0)
                        {
                            MS -= new Vector2(0, SPRITEOFFSET);
                            MapArea.MAPTILES[,] grid = TILES;
                            int UpperBoundD = grid.GetUpperBound(0);
                            int UpperBoundR = grid.GetUpperBound(1);
                            for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                            {
                                for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                                {
                                    MapArea.MAPTILES T = grid[rowindex, colIndex];                                    
                                    T.tile.Texture.Position -= new Vector2(0, SPRITEOFFSET);
                                }
                            }

                            MapArea.MAPTILES[,] grid2 = LAYER2;
                            int UpperBoundD2 = grid2.GetUpperBound(0);
                            int UpperBoundR2 = grid2.GetUpperBound(1);
                            for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                            {
                                for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                                {
                                    MapArea.MAPTILES T = grid2[rowindex, colIndex];                                    
                                    T.tile.Texture.Position -= new Vector2(0, SPRITEOFFSET);
                                }
                            }

                            foreach (NPCBase n in maparea.mapLogic.NPCList)
                            {
                                n.currentSprite.Position -= new Vector2(0, SPRITEOFFSET);
                            }
                            foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                            {
                                n.npc.currentSprite.Position -= new Vector2(0, SPRITEOFFSET);
                            }
                            foreach (ItemBase i in maparea.mapLogic.ItemList)
                            {
                                i.itemSprite.Position -= new Vector2(0, SPRITEOFFSET);
                            }
                            p.Coord += new Vector2(0, 1);

                            dir = 2;
                            StepsTaken++;
                        }
                        else
                        {
                            p.playerSprite.File = "Player/front";
                            p.counter = 0;
                            p.Direction = 2;
                        }
                    }
                }
                else if (UserInput.RIGHT())
                {
                    moveIndex++;
                    if (moveIndex == 1)
                    {
                        p.playerSprite.File = "Player/right";
                        p.counter = 0;
                        p.Direction = 1;
                    }
                    if (moveIndex > 5)
                    {
                        if (COLS[(int)p.Coord.X + 1, (int)p.Coord.Y] == 0)
                        {
                            MS -= new Vector2(SPRITEOFFSET, 0);
                            MapArea.MAPTILES[,] grid = TILES;
                            int UpperBoundD = grid.GetUpperBound(0);
                            int UpperBoundR = grid.GetUpperBound(1);
                            for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                            {
                                for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                                {
                                    MapArea.MAPTILES T = grid[rowindex, colIndex];                                    
                                    T.tile.Texture.Position -= new Vector2(SPRITEOFFSET, 0);
                                }
                            }

                            MapArea.MAPTILES[,] grid2 = LAYER2;
                            int UpperBoundD2 = grid2.GetUpperBound(0);
                            int UpperBoundR2 = grid2.GetUpperBound(1);
                            for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                            {
                                for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                                {
                                    MapArea.MAPTILES T = grid2[rowindex, colIndex];
                                    T.tile.Texture.Position -= new Vector2(SPRITEOFFSET, 0);
                                }
                            }
                            foreach (NPCBase n in maparea.mapLogic.NPCList)
                            {
                                n.currentSprite.Position -= new Vector2(SPRITEOFFSET, 0);
                            }

                            foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                            {
                                n.npc.currentSprite.Position -= new Vector2(SPRITEOFFSET, 0);
                            }
                            foreach (ItemBase i in maparea.mapLogic.ItemList)
                            {
                                i.itemSprite.Position -= new Vector2(SPRITEOFFSET, 0);
                            }
                            p.Coord += new Vector2(1, 0);

                            dir = 3;
                            StepsTaken++;
                        }
                        else
                        {
                            p.playerSprite.File = "Player/right";
                            p.counter = 0;
                            p.Direction = 1;
                        }
                    }
                }
                else
                {
                    // With no direction held the walk animation is reset to its first frame.
                    p.counter = 0;
                }
            }
            else
            {
                // Continues the step begun on a tile. For dir 1 (left) the world keeps moving
                // right by SPEED each frame; walking, MS is 4 past the grid after the start, and
                // 15 more frames of 4 bring it to 64.
                if (dir == 1)
                {
                    if (p.currentDirection != 0)
                    {
                        p.currentDirection = 0;
                        p.counter = 0;
                    }
                    p.Direction = 0;
                    MapArea.MAPTILES[,] grid = TILES;
                    int UpperBoundD = grid.GetUpperBound(0);
                    int UpperBoundR = grid.GetUpperBound(1);
                    for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                    {
                        for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                        {
                            MapArea.MAPTILES T = grid[rowindex, colIndex];                            
                            T.tile.Texture.Position += new Vector2(SPEED, 0);
                        }
                    }

                    MapArea.MAPTILES[,] grid2 = LAYER2;
                    int UpperBoundD2 = grid2.GetUpperBound(0);
                    int UpperBoundR2 = grid2.GetUpperBound(1);
                    for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                    {
                        for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                        {
                            MapArea.MAPTILES T = grid2[rowindex, colIndex];                            
                            T.tile.Texture.Position += new Vector2(SPEED, 0);
                        }
                    }
                    foreach (NPCBase n in maparea.mapLogic.NPCList)
                    {
                        n.currentSprite.Position += new Vector2(SPEED, 0);
                    }
                    foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                    {
                        n.npc.currentSprite.Position += new Vector2(SPEED, 0);
                    }

                    foreach (ItemBase i in maparea.mapLogic.ItemList)
                    {
                        i.itemSprite.Position += new Vector2(SPEED, 0);
                    }
                    MS += new Vector2(SPEED, 0);
                }
                else if (dir == 3)
                {
                    // dir 3 (right): the world moves left by SPEED until MS is back on a multiple
                    // of 64.
                    if (p.currentDirection != 1)
                    {
                        p.currentDirection = 1;
                        p.counter = 0;

                    }
                    p.Direction = 1;
                    MapArea.MAPTILES[,] grid = TILES;
                    int UpperBoundD = grid.GetUpperBound(0);
                    int UpperBoundR = grid.GetUpperBound(1);
                    for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                    {
                        for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                        {
                            MapArea.MAPTILES T = grid[rowindex, colIndex];                            
                            T.tile.Texture.Position -= new Vector2(SPEED, 0);
                        }
                    }

                    MapArea.MAPTILES[,] grid2 = LAYER2;
                    int UpperBoundD2 = grid2.GetUpperBound(0);
                    int UpperBoundR2 = grid2.GetUpperBound(1);
                    for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                    {
                        for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                        {
                            MapArea.MAPTILES T = grid2[rowindex, colIndex];                            
                            T.tile.Texture.Position -= new Vector2(SPEED, 0);
                        }
                    }

                    foreach (NPCBase n in maparea.mapLogic.NPCList)
                    {
                        n.currentSprite.Position -= new Vector2(SPEED, 0);
                    }

                    foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                    {
                        n.npc.currentSprite.Position -= new Vector2(SPEED, 0);
                    }
                    foreach (ItemBase i in maparea.mapLogic.ItemList)
                    {
                        i.itemSprite.Position -= new Vector2(SPEED, 0);
                    }
                    MS -= new Vector2(SPEED, 0);
                }
                else if (dir == 0)
                {
                    // dir 0 (up): the world moves down by SPEED.
                    if (p.currentDirection != 3)
                    {
                        p.currentDirection = 3;
                        p.counter = 0;
                    }
                    p.Direction = 3;
                    MapArea.MAPTILES[,] grid = TILES;
                    int UpperBoundD = grid.GetUpperBound(0);
                    int UpperBoundR = grid.GetUpperBound(1);
                    for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                    {
                        for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                        {
                            MapArea.MAPTILES T = grid[rowindex, colIndex];                            
                            T.tile.Texture.Position += new Vector2(0, SPEED);
                        }
                    }

                    MapArea.MAPTILES[,] grid2 = LAYER2;
                    int UpperBoundD2 = grid2.GetUpperBound(0);
                    int UpperBoundR2 = grid2.GetUpperBound(1);
                    for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                    {
                        for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                        {
                            MapArea.MAPTILES T = grid2[rowindex, colIndex];                            
                            T.tile.Texture.Position += new Vector2(0, SPEED);
                        }
                    }
                    foreach (NPCBase n in maparea.mapLogic.NPCList)
                    {
                        n.currentSprite.Position += new Vector2(0, SPEED);
                    }
                    foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                    {
                        n.npc.currentSprite.Position += new Vector2(0, SPEED);
                    }
                    foreach (ItemBase i in maparea.mapLogic.ItemList)
                    {
                        i.itemSprite.Position += new Vector2(0,SPEED);
                    }
                    MS += new Vector2(0, SPEED);
                }
                else if (dir == 2)
                {
                    // dir 2 (down): the world moves up by SPEED.
                    if (p.currentDirection != 2)
                    {
                        p.currentDirection = 2;
                        p.counter = 0;
                    }
                    p.Direction = 2;
                    MapArea.MAPTILES[,] grid = TILES;
                    int UpperBoundD = grid.GetUpperBound(0);
                    int UpperBoundR = grid.GetUpperBound(1);
                    for (int rowindex = grid.GetLowerBound(0); rowindex <= UpperBoundD; rowindex++)
                    {
                        for (int colIndex = grid.GetLowerBound(1); colIndex <= UpperBoundR; colIndex++)
                        {
                            MapArea.MAPTILES T = grid[rowindex, colIndex];                            
                            T.tile.Texture.Position -= new Vector2(0, SPEED);
                        }
                    }

                    MapArea.MAPTILES[,] grid2 = LAYER2;
                    int UpperBoundD2 = grid2.GetUpperBound(0);
                    int UpperBoundR2 = grid2.GetUpperBound(1);
                    for (int rowindex = grid2.GetLowerBound(0); rowindex <= UpperBoundD2; rowindex++)
                    {
                        for (int colIndex = grid2.GetLowerBound(1); colIndex <= UpperBoundR2; colIndex++)
                        {
                            MapArea.MAPTILES T = grid2[rowindex, colIndex];                            
                            T.tile.Texture.Position -= new Vector2(0, SPEED);
                        }
                    }

                    foreach (NPCBase n in maparea.mapLogic.NPCList)
                    {
                        n.currentSprite.Position -= new Vector2(0, SPEED);
                    }
                    foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                    {
                        n.npc.currentSprite.Position -= new Vector2(0, SPEED);
                    }
                    foreach (ItemBase i in maparea.mapLogic.ItemList)
                    {
                        i.itemSprite.Position -= new Vector2(0, SPEED);
                    }
                    MS -= new Vector2(0, SPEED);
                }
            }
            // A teleport fires when its texture position equals the player sprite's exactly. The
            // first match is stored in TP, movement stops, the standing sprite is set, and the
            // fade-out begins.
            Teleport[] port = maparea.getPorts();
            foreach (Teleport ports in port)
            {
                if (p.playerSprite.Position == ports.tex.Position)
                {
                    TP = ports;
                    CanMove = false;
                    SetPlayerTex();
                    FadeOut = true;
                    break;
                }
            }
        }
        else
        {
            // Without movement the walk animation stays on its first frame.
            p.counter = 0;
        }
    }
    /// <summary>
    /// Shows the standing sprite for currentDirection (0 left, 1 right, 2 front, 3 back) and sets
    /// Direction to it, so the player is drawn facing the way he was going while the teleport fade
    /// runs.
    /// </summary>
    private void SetPlayerTex()
    {
        if (p.currentDirection == 0)
        {
            p.playerSprite.File = "Player/left";
        }
        if (p.currentDirection == 1)
        {
            p.playerSprite.File = "Player/right";
        }
        if (p.currentDirection == 2)
        {
            p.playerSprite.File = "Player/front";
        }
        if (p.currentDirection == 3)
        {
            p.playerSprite.File = "Player/back";
        }
        p.counter = 0;
        p.Direction = p.currentDirection;
    }
    public int FadeInTimer { get; set; }
        /// <summary>
        /// Runs the area transition one frame at a time. FadeOut adds 0.1 to Fade per frame until
        /// it passes 1, about 10 frames, then either ends the title screen or sets LoadArea;
        /// LoadArea rebuilds the area at TP in a single frame; FadeIn then lowers Fade by 0.1 per
        /// frame and frees the player when it reaches 0.
        /// </summary>
        public void LoadNewArea()
        {
            if (FadeOut)
            {
                Fade.FadeAmount += 0.1f;
                if (Fade.FadeAmount > 1f)
                {
                    FadeOut = false;
                    Fade.FadeAmount = 1f;
                    // From the title the fade ends in unLoadMenu, which loads the game and sets
                    // FadeIn itself.
                    if (FRONTEND)
                    {
                        unLoadMenu();
                        
                    }
                    else
                    {
                        LoadArea = true;
                    }
                }
            }
            if (LoadArea)
            {
                File.AppendAllText(Environment.CurrentDirectory + "/LOG.txt", "Loading new Area " + TP.NewFileName + "\r\n");
                Vector2 xypos = TP.NewPosition;
                string areaFile = TP.NewFileName;
                // oldFile gets a value on first use so the banner comparison below has something
                // to compare against.
                if (oldFile == null)
                {
                    oldFile = "Test";
                }
                // Coord takes the destination first so it agrees with the offset used to load the
                // area.
                p.Coord = xypos;
                int xp = ((int)xypos.X * 64) - SCREENOFFSET;
                int yp = ((int)xypos.Y * 64) - SCREENOFFSET;
                // The old area leaves the shared sprite managers before the new one is built into
                // them.
                maparea.UnLoad(ref manager, ref manager1);
                maparea.unLoadLogic();
                maparea = new AreaMap(ref manager, ref manager1, Content);
                maparea.LoadArea(areaFile, ref manager, xp, yp);
                maparea.LoadLogic(Content);
                // The banner appears only when the displayed area name changes; moving between
                // maps with the same name shows none.
                NewLocation = maparea.AreaName != oldFile;
                if (NewLocation)
                {
                    NewLocationTimer = 0;
                    NewLocationBox.Position = new Vector2(0, -100);
                }
                oldFile = maparea.AreaName;
                GlobalData.CURRENTAREA = oldFile;
                // Rain sound is stopped on every load and started again below if the new area has
                // rain.
                SoundManager.StopSound(45);
                SoundManager.CurrentBGM = maparea.mapLogic.SoundFile;
                // Music restarts only when the new area's index differs, so maps sharing a track
                // play on without a break.
                if(CURRENTBGM!=maparea.mapLogic.SoundFile)
                {
                    SoundManager.StopSound(CURRENTBGM);
                    CURRENTBGM = maparea.mapLogic.SoundFile;
                    SoundManager.PlaySound(CURRENTBGM);
                }
                // NPC, item and battle-NPC sprites get the same shift as the tiles so they line up
                // with their tiles.
                foreach (NPCBase n in maparea.mapLogic.NPCList)
                {
                    n.currentSprite.Position = n.currentSprite.Position - new Vector2(xp, yp);
                }
                
                foreach (ItemBase i in maparea.mapLogic.ItemList)
                {
                    i.itemSprite.Position = i.itemSprite.Position - new Vector2(xp, yp);
                }
                foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                {
                    n.npc.currentSprite.Position = n.npc.currentSprite.Position - new Vector2(xp, yp);
                }
                // The player sprite taken out during the fade-out goes back into the lower layer.
                manager.AddSprite(p.playerSprite);
                // The map is added to the player's visited places, which SaveGame writes out.
                p.AddPlace(maparea.MapFileName);
                LoadArea = false;
                FadeIn = true;
                FadeInTimer = 0;

                if (maparea.mapLogic.NPCList.Any(n => n.currentSprite.File.Contains("rain")))
                {
                    SoundManager.PlaySound(45);
                }
            }
            if (FadeIn)
            {
                // While resting the black screen holds until RESTINGTIMER passes 50; otherwise it
                // is set to 51 so the fade-in starts at once.
                if (GlobalData.RESTING)
                {
                    GlobalData.RESTINGTIMER++;
                }
                else
                {
                    GlobalData.RESTINGTIMER = 51;
                }
                if (GlobalData.RESTINGTIMER > 50)
                {
                    Fade.FadeAmount -= 0.1f;
                    if (Fade.FadeAmount < 0)
                    {
                        FadeIn = false;
                        Fade.FadeAmount = 0;
                        CanMove = true;
                        // Every arrival gives the rival a cooldown of 150, the same value
                        // unLoadBattle sets after a battle.
                        RPG.Player.Rival.BattleCoolOff = 150;
                        // After a rest the heal message talks and every party unit is restored to
                        // full HP and MP.
                        if (GlobalData.RESTING)
                        {
                            HEALMESSAGE.SetTalking();
                            foreach (RPG.PlayerUnits.Unit u in p.Party)
                            {
                                u.CurrentHP = u.HP;
                                u.CurrentMP = u.MP;
                            }
                            GlobalData.PERFORMRESTOUT = true;
                            GlobalData.RESTING = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reports whether MS is a whole number of tiles on both axes and copies the answer into
        /// p.isonGrid. MS (128, -64) is on the grid; (132, -64) is not, since 132 % 64 is 4.
        /// Because of the copy, calling it also refreshes the player's flag.
        /// </summary>
        public bool onGrid()
        {
            if (MS.X % 64f == 0 && MS.Y % 64f == 0)
            {
                p.isonGrid = true;
                return true;
            }
            p.isonGrid = false;
            return false;
        }
        /// <summary>
        /// Builds the foe party and the battle object for the active battle type. A normal
        /// encounter draws 1 to 3 random enemies from the area's list; a special battle takes the
        /// area's fixed units, levels and moves.
        /// </summary>
        public void LoadBattle(bool isSpecial = false)
        {
            if (!isSpecial)
            {
                List<RPG.PlayerUnits.Unit> FoeParty = new List<RPG.PlayerUnits.Unit>();
                LOGMESSAGE("LOADING BATTLE");
                // rand.Next(1, 100) yields 1 to 99: even gives 1 enemy, odd above 50 gives 2, odd
                // below 20 gives 3, other odd values give 1. So 57 gives 2, 13 gives 3 and 33
                // gives 1, and over all 99 values the chances are 64 in 99 for one foe, 25 for two
                // and 10 for three.
                int numEnemies = rand.Next(1, 100);
                if (numEnemies % 2 == 0) numEnemies = 1; else
                   if (numEnemies > 50) { numEnemies = 2; } else
                      if (numEnemies < 20) { numEnemies = 3; } else { numEnemies = 1; }
                for (int x = 1; x <= numEnemies; x++)
                {

                    // Enemy index falls in [0, EnemyNum) and level in [MinLevel, MaxLevel), since
                    // Next excludes its upper bound.
                    int enemyIndex = rand.Next(maparea.mapLogic.EnemyNum);
                    int level = rand.Next(maparea.mapLogic.MinLevel, maparea.mapLogic.MaxLevel);
                    // The unit is set back to level 1 and grown to the drawn level, so its stats
                    // come from GrowToLevel.
                    RPG.PlayerUnits.Unit newunit = GetUnitFromString(maparea.mapLogic.EnemyArray[enemyIndex], level - 1, -1, -1, -1);
                    newunit.Level = 1;
                    newunit.GrowToLevel(level, false);
                    FoeParty.Add(newunit);
                }
                if (GlobalData.BATTLETYPE == GlobalData.ATB)
                {
                    ATBBATTLE = new ATBBattle(Content, p, FoeParty);
                }
                else
                {
                    BATTLE = new Battle(Content, p, FoeParty);
                }
            }
            else
            {
                List<RPG.PlayerUnits.Unit> FoeParty = new List<RPG.PlayerUnits.Unit>();
                LOGMESSAGE("LOADING SPECIAL BATTLE");
                // Special battles take one unit per entry of the area's special lists, each with a
                // fixed level and four fixed moves.
                for (int x = 0; x < maparea.mapLogic.SpecialNum; x++)
                {
                    int level = maparea.mapLogic.speciallevel[x];
                    RPG.PlayerUnits.Unit newunit = GetUnitFromString(maparea.mapLogic.specialUnit[x], 1, -1, -1, -1);
                    newunit.MoveSet[0] = Ability.getMoveFromString(maparea.mapLogic.specialMoves[x].ElementAt(0));
                    newunit.MoveSet[1] = Ability.getMoveFromString(maparea.mapLogic.specialMoves[x].ElementAt(1));
                    newunit.MoveSet[2] = Ability.getMoveFromString(maparea.mapLogic.specialMoves[x].ElementAt(2));
                    newunit.MoveSet[3] = Ability.getMoveFromString(maparea.mapLogic.specialMoves[x].ElementAt(3));
                    // GrowToLevel gets true when GlobalData.ENCHEBATTLE is set or the unit has one
                    // of the listed names, and false otherwise.
                    if (GlobalData.ENCHEBATTLE)
                    {
                        newunit.GrowToLevel(level, true);
                    }
                    else
                    {
                    if (newunit.Name == "DRAGON" || newunit.Name == "LION" || newunit.Name == "BISON" || newunit.Name == "SERPENT" || newunit.Name == "TITAN" || newunit.Name == "TALON" || newunit.Name == "MANTIS" || newunit.Name == "LIGHTNING" || newunit.Name == "ANGEL" || newunit.Name == "REAPER" || newunit.Name=="NORMAL")
                    {
                        newunit.GrowToLevel(level, true);
                    }
                    else
                    {
                        newunit.GrowToLevel(level, false);
                    }
                }
                    FoeParty.Add(newunit);
                }
                if (GlobalData.BATTLETYPE == GlobalData.ATB)
                {
                    ATBBATTLE = new ATBBattle(Content, p, FoeParty);
                }
                else
                {
                    BATTLE = new Battle(Content, p, FoeParty);
                }
            }
        }
        /// <summary>
        /// Updates the active battle; when it asks for a fade, FadeOut is set and BattleFade,
        /// called every frame in battle, takes the screen to black and back to the map.
        /// </summary>
        public void UpdateBattle(GameTime GT)
        {
            if (GlobalData.BATTLETYPE == GlobalData.ATB)
            {
                ATBBATTLE.UpdateBattle(GT);
                if (ATBBATTLE.PerformFade)
                {
                    FadeOut = true;
                    ATBBATTLE.PerformFade = false;
                }
                BattleFade();
            }
            else
            {
                BATTLE.UpdateBattle(GT);
                if (BATTLE.PerformFade)
                {
                    FadeOut = true;
                    BATTLE.PerformFade = false;
                }
                BattleFade();
            }
        }
        /// <summary>
        /// Releases the active battle. After a special battle it tells GlobalData the battle has
        /// ended and clears the special flags; every battle leaves the rival a cooldown of 150.
        /// </summary>
        public void unLoadBattle()
        {
            if (GlobalData.BATTLETYPE == GlobalData.ATB)
            {
                ATBBATTLE.UnloadBattle();
            }
            else
            {
                BATTLE.UnloadBattle();
            }
            if (SPECIAL)
            {
                GlobalData.BattleEnded();
                GlobalData.SPECIALBATTLE = false;
                GlobalData.ENCHEBATTLE = false;
                SPECIAL = false;
            }
            GlobalData.ENCHEBATTLE = false;
            RPG.Player.Rival.BattleCoolOff = 150;
        }
        public void DrawBattle(SpriteBatch SB)
        {
            if (GlobalData.BATTLETYPE == GlobalData.ATB)
            {
                ATBBATTLE.DrawBattle(SB);
            }
            else
            {
                BATTLE.DrawBattle(SB);
            }
        }
        /// <summary>
        /// Drives the fade into and out of a battle, with one branch per battle type following the
        /// same steps. Fade rises by 0.1 per frame to black; at black, LoadArea either loads a new
        /// battle or, if the last one has finished, unloads it and on defeat reloads the last heal
        /// spot with the party healed. The screen then stays black for 100 frames and fades in; if
        /// that fade-in follows a finished battle, control returns to the map and area music
        /// resumes after a win or restarts after a loss.
        /// </summary>
        public void BattleFade()
        {
            if (GlobalData.BATTLETYPE == GlobalData.ATB)
            {
                if (FadeOut)
                {
                    CanMove = false;
                    Fade.FadeAmount += 0.1f;
                    if (Fade.FadeAmount > 1f)
                    {
                        // Rain sound is paused at black so it does not play over the battle.
                        if (maparea.mapLogic.NPCList.Any(n => n.currentSprite.File.Contains("rain")))
                        {
                            SoundManager.PauseSound(45);
                        }
                        FadeOut = false;
                        Fade.FadeAmount = 1f;
                        LoadArea = true;
                        FadeIn = true;
                        BattleFadeTimer = 1;
                    }
                }
                if (LoadArea)
                {
                    // No battle object, or one not yet finished, means this fade leads into a
                    // battle; a finished one means it leads back out.
                    if (ATBBATTLE != null)
                    {
                        if (ATBBATTLE.BattleFinished)
                        {
                            LOGMESSAGE("UNLOAD BATTLE");
                            unLoadBattle();
                            if (!ATBBattle.Victory)
                            {
                                LOGMESSAGE("BATTLE LOST");
                                Vector2 xypos = RPG.Player.Rival.LastHealSpot.NewPosition;
                                string areaFile = RPG.Player.Rival.LastHealSpot.NewFileName;

                                p.Coord = xypos;
                                int xp = 0;
                                int yp = 0;
                                // Defeat can come in the middle of a step, so MS is snapped back
                                // to a tile: (132, -70) loses remainders 4 and -6 and becomes
                                // (128, -64), and onGrid holds on the new map.
                                if (!onGrid())
                                {
                                    float X = this.MS.X % 64;
                                    float Y = this.MS.Y % 64;
                                    MS -= new Vector2(X, Y);
                                }
                                xp = ((int)xypos.X * 64) - SCREENOFFSET;
                                yp = ((int)xypos.Y * 64) - SCREENOFFSET;
                                maparea.UnLoad(ref manager, ref manager1);
                                maparea.unLoadLogic();
                                maparea = new AreaMap(ref manager, ref manager1, Content);
                                maparea.LoadArea(areaFile, ref manager, xp, yp);
                                maparea.LoadLogic(Content);
                                // The new area's music index is recorded and the old track
                                // stopped, but nothing plays yet; the end of the fade-in plays
                                // CURRENTBGM after a loss.
                                if (CURRENTBGM != maparea.mapLogic.SoundFile)
                                {
                                    SoundManager.StopSound(CURRENTBGM);
                                    CURRENTBGM = maparea.mapLogic.SoundFile;
                                }
                                foreach (NPCBase n in maparea.mapLogic.NPCList)
                                {
                                    n.currentSprite.Position = n.currentSprite.Position - new Vector2(xp, yp);
                                }

                                foreach (ItemBase i in maparea.mapLogic.ItemList)
                                {
                                    i.itemSprite.Position = i.itemSprite.Position - new Vector2(xp, yp);
                                }
                                foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                                {
                                    n.npc.currentSprite.Position = n.npc.currentSprite.Position - new Vector2(xp, yp);
                                }
                                manager.AddSprite(p.playerSprite);
                                // A defeat restores every party unit to full HP and MP.
                                foreach (RPG.PlayerUnits.Unit u in p.Party)
                                {
                                    u.CurrentHP = u.HP;
                                    u.CurrentMP = u.MP;
                                }
                                GlobalData.CURRENTAREA = maparea.AreaName;
                            }
                            FadeIn = true;
                        }
                        else
                        {
                            LoadBattle(SPECIAL);
                            inBattle = true;
                            StartBattle = false;
                            FadeIn = true;
                        }
                    }
                    else
                    {
                        LoadBattle(SPECIAL);
                        inBattle = true;
                        StartBattle = false;
                        FadeIn = true;
                    }
                    LoadArea = false;
                }
                if (BattleFadeTimer > 0)
                {
                    BattleFadeTimer++;
                }
                // Fading back in waits until BattleFadeTimer passes 100, about 100 frames of
                // black.
                if (FadeIn && BattleFadeTimer > 100)
                {
                    Fade.FadeAmount -= 0.1f;
                    if (Fade.FadeAmount < 0)
                    {
                        FadeIn = false;
                        Fade.FadeAmount = 0;
                        // After a fade into battle BattleFinished is still false, so the game
                        // stays in battle; only the fade that follows a finished battle returns to
                        // the map.
                        if (ATBBATTLE.BattleFinished)
                        {
                            ATBBATTLE.BattleFinished = false;
                            CanMove = true;
                            StartBattle = false;
                            inBattle = false;
                            BattleFadeTimer = 0;
                            SoundManager.StopSound(MAINBATTLE);
                            SoundManager.StopSound(BOSS);
                            SoundManager.StopSound(BOSS2);
                            SoundManager.StopSound(RIVAL);
                            // After a win the paused map music resumes where it stopped; after a
                            // loss it was stopped, so it starts over. This branch reads the static
                            // ATBBattle.Victory.
                            if (ATBBattle.Victory)
                            {
                                SoundManager.ResumeSound(CURRENTBGM);
                                if (maparea.mapLogic.NPCList.Any(n => n.currentSprite.File.Contains("rain")))
                                {
                                    SoundManager.ResumeSound(45);
                                }
                            }
                            else
                            {
                                SoundManager.PlaySound(CURRENTBGM);
                            }
                        }
                    }
                }
            }
            else
            {
                // Same sequence for the turn-based Battle, reading BATTLE's own BattleFinished and
                // Victory.
                if (FadeOut)
                {
                    CanMove = false;
                    Fade.FadeAmount += 0.1f;
                    if (Fade.FadeAmount > 1f)
                    {
                        if (maparea.mapLogic.NPCList.Any(n => n.currentSprite.File.Contains("rain")))
                        {
                            SoundManager.PauseSound(45);
                        }
                        FadeOut = false;
                        Fade.FadeAmount = 1f;
                        LoadArea = true;
                        FadeIn = true;
                        BattleFadeTimer = 1;
                    }
                }
                if (LoadArea)
                {
                    if (BATTLE != null)
                    {
                        if (BATTLE.BattleFinished)
                        {
                            LOGMESSAGE("UNLOAD BATTLE");
                            unLoadBattle();
                            if (!BATTLE.Victory)
                            {
                                LOGMESSAGE("BATTLE LOST");
                                Vector2 xypos = RPG.Player.Rival.LastHealSpot.NewPosition;
                                string areaFile = RPG.Player.Rival.LastHealSpot.NewFileName;

                                p.Coord = xypos;
                                int xp = 0;
                                int yp = 0;
                                if (!onGrid())
                                {
                                    float X = this.MS.X % 64;
                                    float Y = this.MS.Y % 64;
                                    MS -= new Vector2(X, Y);
                                }
                                xp = ((int)xypos.X * 64) - SCREENOFFSET;
                                yp = ((int)xypos.Y * 64) - SCREENOFFSET;
                                maparea.UnLoad(ref manager, ref manager1);
                                maparea.unLoadLogic();
                                maparea = new AreaMap(ref manager, ref manager1, Content);
                                maparea.LoadArea(areaFile, ref manager, xp, yp);
                                maparea.LoadLogic(Content);
                                if (CURRENTBGM != maparea.mapLogic.SoundFile)
                                {
                                    SoundManager.StopSound(CURRENTBGM);
                                    CURRENTBGM = maparea.mapLogic.SoundFile;
                                }
                                foreach (NPCBase n in maparea.mapLogic.NPCList)
                                {
                                    n.currentSprite.Position = n.currentSprite.Position - new Vector2(xp, yp);
                                }

                                foreach (ItemBase i in maparea.mapLogic.ItemList)
                                {
                                    i.itemSprite.Position = i.itemSprite.Position - new Vector2(xp, yp);
                                }
                                foreach (BattleNPC n in maparea.mapLogic.BattleNpcList)
                                {
                                    n.npc.currentSprite.Position = n.npc.currentSprite.Position - new Vector2(xp, yp);
                                }
                                manager.AddSprite(p.playerSprite);
                                foreach (RPG.PlayerUnits.Unit u in p.Party)
                                {
                                    u.CurrentHP = u.HP;
                                    u.CurrentMP = u.MP;
                                }
                            }
                            FadeIn = true;
                        }
                        else
                        {
                            LoadBattle(SPECIAL);
                            inBattle = true;
                            StartBattle = false;
                            FadeIn = true;
                        }
                    }
                    else
                    {
                        LoadBattle(SPECIAL);
                        inBattle = true;
                        StartBattle = false;
                        FadeIn = true;
                    }
                    LoadArea = false;
                }
                if (BattleFadeTimer > 0)
                {
                    BattleFadeTimer++;
                }
                if (FadeIn && BattleFadeTimer > 100)
                {
                    Fade.FadeAmount -= 0.1f;
                    if (Fade.FadeAmount < 0)
                    {
                        FadeIn = false;
                        Fade.FadeAmount = 0;
                        if (BATTLE.BattleFinished)
                        {
                            BATTLE.BattleFinished = false;
                            CanMove = true;
                            StartBattle = false;
                            inBattle = false;
                            BattleFadeTimer = 0;
                            SoundManager.StopSound(MAINBATTLE);
                            SoundManager.StopSound(BOSS);
                            SoundManager.StopSound(BOSS2);
                            SoundManager.StopSound(RIVAL);
                            if (BATTLE.Victory)
                            {
                                SoundManager.ResumeSound(CURRENTBGM);
                                if (maparea.mapLogic.NPCList.Any(n => n.currentSprite.File.Contains("rain")))
                                {
                                    SoundManager.ResumeSound(45);
                                }
                            }
                            else
                            {
                                SoundManager.PlaySound(CURRENTBGM);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Appends one line to LOG.txt in the working directory, the file Initialize empties at
        /// start-up; each call opens and closes the file.
        /// </summary>
        public void LOGMESSAGE(string msg)
        {
            File.AppendAllText(Environment.CurrentDirectory + "/LOG.txt", msg + "\r\n");
        }

        /// <summary>
        /// Writes the save file from scratch, one value per line, in exactly the order LoadGame
        /// reads it, then stores game logic separately through GameLogic.SaveLogic. Each value is
        /// its own append, so the file is reopened for every line.
        /// </summary>
        public void SaveGame()
        {
            string file = @"Enche/SaveData.rpg";
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            string filename = System.IO.Path.Combine(path, file);
            // The map's save NPC is set talking before anything is written.
            maparea.mapLogic.SAVEGAME.SetTalking();
            // Truncates the file so the appends below start from an empty file.
            File.WriteAllText(filename, "");
            File.AppendAllText(filename, maparea.MapFileName + "\r\n");
            File.AppendAllText(filename, p.Coord.X + "\r\n");
            File.AppendAllText(filename, p.Coord.Y + "\r\n");
            File.AppendAllText(filename, p.Party.Count() + "\r\n");
            foreach (RPG.PlayerUnits.Unit u in p.Party)
            {
                File.AppendAllText(filename, u.Name + "\r\n");
                File.AppendAllText(filename, u.Level + "\r\n");
                File.AppendAllText(filename, u.CurrentEXP + "\r\n");
                File.AppendAllText(filename, u.CurrentHP + "\r\n");
                File.AppendAllText(filename, u.CurrentMP + "\r\n");
                File.AppendAllText(filename, u.Att + "\r\n");
                File.AppendAllText(filename, u.Def + "\r\n");
                File.AppendAllText(filename, u.MagAtt + "\r\n");
                File.AppendAllText(filename, u.MagDef + "\r\n");
                File.AppendAllText(filename, u.Speed + "\r\n");
                File.AppendAllText(filename, u.HP + "\r\n");
                File.AppendAllText(filename, u.MP + "\r\n");
                File.AppendAllText(filename, u.StatPoints + "\r\n");
                File.AppendAllText(filename, u.MoveSet[0].AbilityName + "\r\n");
                File.AppendAllText(filename, u.MoveSet[1].AbilityName + "\r\n");
                File.AppendAllText(filename, u.MoveSet[2].AbilityName + "\r\n");
                File.AppendAllText(filename, u.MoveSet[3].AbilityName + "\r\n");
                // NONE keeps a line for units without a seal, so each party unit always takes 18
                // lines.
                if (u.Seal == null)
                {
                    File.AppendAllText(filename, "NONE" + "\r\n");
                }
                else
                {
                    File.AppendAllText(filename, u.Seal.SealName + "\r\n");
                }
            }
            // Each bag section begins with its count so LoadGame knows how many lines follow;
            // items, moves and seals are written as name and count pairs.
            File.AppendAllText(filename, p.GetBag().Count() + "\r\n");
            foreach (KeyValuePair<string, int> item in p.GetBag())
            {
                File.AppendAllText(filename, item.Key + "\r\n");
                File.AppendAllText(filename, item.Value + "\r\n");
            }
            // Key items are written by name only, and LoadGame adds each back with 1.
            File.AppendAllText(filename, p.GetKeyBag().Count() + "\r\n");
            foreach (KeyValuePair<string, int> item in p.GetKeyBag())
            {
                File.AppendAllText(filename, item.Key + "\r\n");
            }
            File.AppendAllText(filename, p.GetMoveBag().Count() + "\r\n");
            foreach (KeyValuePair<string, int> move in p.GetMoveBag())
            {
                File.AppendAllText(filename, move.Key + "\r\n");
                File.AppendAllText(filename, move.Value + "\r\n");
            }
            File.AppendAllText(filename, p.GetSealBag().Count() + "\r\n");
            foreach (KeyValuePair<string, int> move in p.GetSealBag())
            {
                File.AppendAllText(filename, move.Key + "\r\n");
                File.AppendAllText(filename, move.Value + "\r\n");
            }
            File.AppendAllText(filename, p.Money + "\r\n");
            // Rival units take 9 lines with no stats, because LoadGame grows them again from their
            // level.
            File.AppendAllText(filename, RPG.Player.Rival.Party.Count() + "\r\n");
            foreach (RPG.PlayerUnits.Unit u in RPG.Player.Rival.Party)
            {
                File.AppendAllText(filename, u.Name + "\r\n");
                File.AppendAllText(filename, u.Level + "\r\n");
                File.AppendAllText(filename, u.CurrentEXP + "\r\n");
                File.AppendAllText(filename, u.CurrentHP + "\r\n");
                File.AppendAllText(filename, u.CurrentMP + "\r\n");
                File.AppendAllText(filename, u.MoveSet[0].AbilityName + "\r\n");
                File.AppendAllText(filename, u.MoveSet[1].AbilityName + "\r\n");
                File.AppendAllText(filename, u.MoveSet[2].AbilityName + "\r\n");
                File.AppendAllText(filename, u.MoveSet[3].AbilityName + "\r\n");
            }
            File.AppendAllText(filename, RPG.Player.Rival.LastHealSpot.NewFileName + "\r\n");
            File.AppendAllText(filename, RPG.Player.Rival.LastHealSpot.NewPosition.X + "\r\n");
            File.AppendAllText(filename, RPG.Player.Rival.LastHealSpot.NewPosition.Y + "\r\n");
            File.AppendAllText(filename, StepsTaken + "\r\n");
            // Places have no count line; the EndFile line marks where they stop.
            foreach (string place in p.places)
            {
                File.AppendAllText(filename, place + "\r\n");
            }
            File.AppendAllText(filename, "EndFile" + "\r\n");
            File.AppendAllText(filename, GlobalData.MISSIONSCOMPLETED + "\r\n");
            File.AppendAllText(filename, GlobalData.CURRENTMISSION + "\r\n");
            File.AppendAllText(filename, GlobalData.BATTLETYPE + "\r\n");
            // Volume is written with the default number formatting and read back with float.Parse.
            File.AppendAllText(filename, GlobalData.SOUNDVOLUME + "\r\n");
            // The bindings must come out in the order of LoadGame's nine SetKeyBinding calls.
            string[] bindings = RPG.Input.UserInput.GetBindings();
            foreach (string s in bindings)
            {
                File.AppendAllText(filename, s + "\r\n");
            }
            GameLogic.SaveLogic();
        }
        /// <summary>
        /// Returns every line of the save file; a missing or unreadable file throws, and LoadGame
        /// catches that to go back to the title.
        /// </summary>
        public string[] LoadFromSave()
        {

            string file = @"Enche/SaveData.rpg";
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            string filename = System.IO.Path.Combine(path, file);

            return System.IO.File.ReadAllLines(filename);
        }
        /// <summary>
        /// Adds a party unit built from saved values to p.Party, then overwrites its stats on
        /// Party.Last(), so the saved attack, defence, speed, max HP and MP and stat points replace
        /// whatever the constructor worked out. Unit constructors take level, hp, mp, xp, so the
        /// arguments are reordered from this method's list. It handles thirteen names, a smaller
        /// set than GetUnitFromString.
        /// </summary>
        public void getUnitfromString(string name, int level, int xp, int hp, int mp, int att, int def, int magatt, int magdef, int speed, int maxhp, int maxmp, int statpoints)
        {

            if (name == "SERPENT")
            {
                p.Party.Add(new RPG.PlayerUnits.Serpent(Content, level, hp, mp, xp));
            }
            if (name == "LION")
            {
                p.Party.Add(new RPG.PlayerUnits.Lion(Content, level, hp, mp, xp));
            }
            if (name == "BISON")
            {
                p.Party.Add(new RPG.PlayerUnits.Bison(Content, level, hp, mp, xp));
            }
            if (name == "DRAGON")
            {
                p.Party.Add(new RPG.PlayerUnits.Dragon(Content, level, hp, mp, xp));
            }
            if (name == "TITAN")
            {
                p.Party.Add(new RPG.PlayerUnits.EarthUnit(Content, level, hp, mp, xp));
            }
            if (name == "TALON")
            {
                p.Party.Add(new RPG.PlayerUnits.WindUnit(Content, level, hp, mp, xp));
            }
            if (name == "LIGHTNING")
            {
                p.Party.Add(new RPG.PlayerUnits.LightningUnit(Content, level, hp, mp, xp));
            }
            if (name == "MANTIS")
            {
                p.Party.Add(new RPG.PlayerUnits.LightningUnit(Content, level, hp, mp, xp));
            }
            if (name == "ANGEL")
            {
                p.Party.Add(new RPG.PlayerUnits.LightUnit(Content, level, hp, mp, xp));
            }
            if (name == "REAPER")
            {
                p.Party.Add(new RPG.PlayerUnits.DarkUnit(Content, level, hp, mp, xp));
            }
            if (name == "NORMAL")
            {
                p.Party.Add(new RPG.PlayerUnits.NormalUnit(Content, level, hp, mp, xp));
            }
            if (name == "BEO")
            {
                p.Party.Add(new RPG.PlayerUnits.Beo(Content, level, hp, mp, xp));
            }
            if (name == "ERINE")
            {
                p.Party.Add(new RPG.PlayerUnits.Erine(Content, level, hp, mp, xp));
            }
            p.Party.Last().Att = att;
            p.Party.Last().Def = def;
            p.Party.Last().MagAtt = magatt;
            p.Party.Last().MagDef = magdef;
            p.Party.Last().Speed = speed;
            p.Party.Last().HP = maxhp;
            p.Party.Last().MP = maxmp;
            p.Party.Last().CurrentHP = hp;
            p.Party.Last().CurrentMP = mp;
            p.Party.Last().StatPoints = statpoints;
        }
        /// <summary>
        /// Maps a unit name from the save, an area enemy list or a special battle to a new unit,
        /// passing level, hp, mp and xp to its constructor; most callers pass -1 for xp, hp and mp.
        /// A name not listed is written to the log and becomes a Grunt, so the caller always gets a
        /// unit back.
        /// </summary>
        public RPG.PlayerUnits.Unit GetUnitFromString(string name, int level, int xp, int hp, int mp)
        {

            if (name == "SERPENT")
            {
                return new RPG.PlayerUnits.Serpent(Content, level, hp, mp, xp);
            }
            if (name == "LION")
            {
                return new RPG.PlayerUnits.Lion(Content, level, hp, mp, xp);
            }
            if (name == "BISON")
            {
                return new RPG.PlayerUnits.Bison(Content, level, hp, mp, xp);
            }
            if (name == "TITAN")
            {
                return new RPG.PlayerUnits.EarthUnit(Content, level, hp, mp, xp);
            }
            if (name == "TALON")
            {
                return new RPG.PlayerUnits.WindUnit(Content, level, hp, mp, xp);
            }
            if (name == "LIGHTNING")
            {
                return new RPG.PlayerUnits.LightningUnit(Content, level, hp, mp, xp);
            }
            if (name == "MANTIS")
            {
                return new RPG.PlayerUnits.LightningUnit(Content, level, hp, mp, xp);
            }
            if (name == "ANGEL")
            {
                return new RPG.PlayerUnits.LightUnit(Content, level, hp, mp, xp);
            }
            if (name == "REAPER")
            {
                return new RPG.PlayerUnits.DarkUnit(Content, level, hp, mp, xp);
            }
            if (name == "NORMAL")
            {
                return new RPG.PlayerUnits.NormalUnit(Content, level, hp, mp, xp);
            }
            if (name == "DRAGON")
            {
                return new RPG.PlayerUnits.Dragon(Content, level, hp, mp, xp);
            }
            if (name == "BEO")
            {
                return new RPG.PlayerUnits.Beo(Content, level, hp, mp, xp);
            }
            if (name == "ERINE")
            {
                return new RPG.PlayerUnits.Erine(Content, level, hp, mp, xp);
            }
            if (name == "BEE")
            {
                return new RPG.PlayerUnits.Insect1(Content, level, hp, mp, xp);
            }
            if (name == "BEETLE")
            {
                return new RPG.PlayerUnits.Insect2(Content, level, hp, mp, xp);
            }
            if (name == "BIG EYE")
            {
                return new RPG.PlayerUnits.Insect3(Content, level, hp, mp, xp);
            }
            if (name == "BUTTERFLY")
            {
                return new RPG.PlayerUnits.Insect4(Content, level, hp, mp, xp);
            }
            if (name == "SNAKE")
            {
                return new RPG.PlayerUnits.Snake(Content, level, hp, mp, xp);
            }
            if (name == "GOBLIN SCOUT")
            {
                return new RPG.PlayerUnits.GoblinScout(Content, level, hp, mp, xp);
            }
            if (name == "GOBLIN DEFENDER")
            {
                return new RPG.PlayerUnits.GoblinDefender(Content, level, hp, mp, xp);
            }
            if (name == "GOBLIN MAGE")
            {
                return new RPG.PlayerUnits.GoblinMage(Content, level, hp, mp, xp);
            }
            if (name == "GOBLIN RIDER")
            {
                return new RPG.PlayerUnits.GoblinRider(Content, level, hp, mp, xp);
            }
            if (name == "GOBLIN SOLDIER")
            {
                return new RPG.PlayerUnits.GoblinSoldier(Content, level, hp, mp, xp);
            }
            if (name == "GOBLIN SPY")
            {
                return new RPG.PlayerUnits.GoblinSpy(Content, level, hp, mp, xp);
            }
            if (name == "GOBLIN WARRIOR")
            {
                return new RPG.PlayerUnits.GoblinWarrior(Content, level, hp, mp, xp);
            }
            if (name == "GOBLIN GENERAL")
            {
                return new RPG.PlayerUnits.GoblinGeneral(Content, level, hp, mp, xp);
            }
            if (name == "MINAGEN")
            {
                return new RPG.PlayerUnits.MinaGen(Content, level, hp, mp, xp);
            }
            if (name == "MINATAURL")
            {
                return new RPG.PlayerUnits.MinataurL(Content, level, hp, mp, xp);
            }
            if (name == "MINATAURD")
            {
                return new RPG.PlayerUnits.MinataurD(Content, level, hp, mp, xp);
            }
            if (name == "TENTICLE1")
            {
                return new RPG.PlayerUnits.Tenticle1(Content, level, hp, mp, xp);
            }
            if (name == "TENTICLE2")
            {
                return new RPG.PlayerUnits.Tenticle2(Content, level, hp, mp, xp);
            }
            if (name == "TENTICLE3")
            {
                return new RPG.PlayerUnits.Tenticle3(Content, level, hp, mp, xp);
            }
            if (name == "TENTICLE4")
            {
                return new RPG.PlayerUnits.Tenticle4(Content, level, hp, mp, xp);
            }
            if (name == "TENTICLE5")
            {
                return new RPG.PlayerUnits.Tenticle5(Content, level, hp, mp, xp);
            }
            if (name == "TENTICLE6")
            {
                return new RPG.PlayerUnits.Tenticle6(Content, level, hp, mp, xp);
            }
            if (name == "DINO")
            {
                return new RPG.PlayerUnits.Dino(Content, level, hp, mp, xp);
            }
            if (name == "FUNG")
            {
                return new RPG.PlayerUnits.Fung(Content, level, hp, mp, xp);
            }
            if (name == "GATOR")
            {
                return new RPG.PlayerUnits.Gator(Content, level, hp, mp, xp);
            }
            if (name == "PTEROSAUR")
            {
                return new RPG.PlayerUnits.Pterosaur(Content, level, hp, mp, xp);
            }

            if (name == "UNDEAD")
            {
                return new RPG.PlayerUnits.Undead(Content, level, hp, mp, xp);
            }
            if (name == "UNDEADCRAB")
            {
                return new RPG.PlayerUnits.UndeadCrab(Content, level, hp, mp, xp);
            }
            if (name == "GHOST")
            {
                return new RPG.PlayerUnits.Ghost(Content, level, hp, mp, xp);
            }
            if (name == "BLUE MAGE")
            {
                return new RPG.PlayerUnits.BlueMage(Content, level, hp, mp, xp);
            }
            if (name == "GHOUL")
            {
                return new RPG.PlayerUnits.Ghoul(Content, level, hp, mp, xp);
            }
            if (name == "GRUNT")
            {
                return new RPG.PlayerUnits.Grunt(Content, level, hp, mp, xp);
            }
            if (name == "LIGHT MAGE")
            {
                return new RPG.PlayerUnits.LightMage(Content, level, hp, mp, xp);
            }
            if (name == "NECROMANCER")
            {
                return new RPG.PlayerUnits.Necromancer(Content, level, hp, mp, xp);
            }
            if (name == "SOLDIER")
            {
                return new RPG.PlayerUnits.Soldier(Content, level, hp, mp, xp);
            }
            if (name == "BAT")
            {
                return new RPG.PlayerUnits.Bat(Content, level, hp, mp, xp);
            }
            if (name == "DEMON KING")
            {
                return new RPG.PlayerUnits.DemonKing(Content, level, hp, mp, xp);
            }
            if (name == "FALCO")
            {
                return new RPG.PlayerUnits.Falco(Content, level, hp, mp, xp);
            }
            if (name == "FIEND")
            {
                return new RPG.PlayerUnits.Fiend(Content, level, hp, mp, xp);
            }
            if (name == "GOLEM")
            {
                return new RPG.PlayerUnits.Golem(Content, level, hp, mp, xp);
            }
            if (name == "IMP")
            {
                return new RPG.PlayerUnits.Imp(Content, level, hp, mp, xp);
            }
            if (name == "MEGASTONE")
            {
                return new RPG.PlayerUnits.MegaStone(Content, level, hp, mp, xp);
            }
            if (name == "SPARROW")
            {
                return new RPG.PlayerUnits.Sparrow(Content, level, hp, mp, xp);
            }
            if (name == "STONE")
            {
                return new RPG.PlayerUnits.Stone(Content, level, hp, mp, xp);
            }
            if (name == "SATYR")
            {
                return new RPG.PlayerUnits.Satyr(Content, level, hp, mp, xp);
            }
            if (name == "BOSS MAGE")
            {
                return new RPG.PlayerUnits.BossMage(Content, level, hp, mp, xp);
            }
            if (name == "BOSS MAGE1")
            {
                return new RPG.PlayerUnits.BossMage1(Content, level, hp, mp, xp);
            }
            if (name == "BOSS MAGE2")
            {
                return new RPG.PlayerUnits.BossMage2(Content, level, hp, mp, xp);
            }
            if (name == "DARK WYRM")
            {
                return new RPG.PlayerUnits.DarkDragon(Content, level, hp, mp, xp);
            }
            if (name == "LIGHT WYRM")
            {
                return new RPG.PlayerUnits.LightDragon(Content, level, hp, mp, xp);
            }
            if (name == "EARTH WYRM")
            {
                return new RPG.PlayerUnits.EarthDragon(Content, level, hp, mp, xp);
            }
            if (name == "FIRE WYRM")
            {
                return new RPG.PlayerUnits.FireDragon(Content, level, hp, mp, xp);
            }
            if (name == "NATURE WYRM")
            {
                return new RPG.PlayerUnits.NatureDragon(Content, level, hp, mp, xp);
            }
            if (name == "GENERAL1")
            {
                return new RPG.PlayerUnits.General1(Content, level, hp, mp, xp);
            }
            if (name == "GENERAL2")
            {
                return new RPG.PlayerUnits.General2(Content, level, hp, mp, xp);
            }
            if (name == "GENERAL3")
            {
                return new RPG.PlayerUnits.General3(Content, level, hp, mp, xp);
            }
            if (name == "GENERAL4")
            {
                return new RPG.PlayerUnits.General4(Content, level, hp, mp, xp);
            }
            if (name == "GENERAL5")
            {
                return new RPG.PlayerUnits.General5(Content, level, hp, mp, xp);
            }
            if (name == "GENERAL6")
            {
                return new RPG.PlayerUnits.General6(Content, level, hp, mp, xp);
            }
            if (name == "KIM")
            {
                return new RPG.PlayerUnits.Kim(Content, level, hp, mp, xp);
            }
            if (name == "EBURGLAR")
            {
                return new RPG.PlayerUnits.ElfBurglar(Content, level, hp, mp, xp);
            }
            if (name == "EMAGE")
            {
                return new RPG.PlayerUnits.ElfMage(Content, level, hp, mp, xp);
            }
            if (name == "ENINJA")
            {
                return new RPG.PlayerUnits.ElfNinja(Content, level, hp, mp, xp);
            }
            if (name == "EORACLE")
            {
                return new RPG.PlayerUnits.ElfOracle(Content, level, hp, mp, xp);
            }
            if (name == "ESOLDIER")
            {
                return new RPG.PlayerUnits.ElfSoldier(Content, level, hp, mp, xp);
            }
            if (name == "EWARDEN")
            {
                return new RPG.PlayerUnits.ElfWarden(Content, level, hp, mp, xp);
            }
            if (name == "EWARRIOR")
            {
                return new RPG.PlayerUnits.ElfWarrior(Content, level, hp, mp, xp);
            }
            if (name == "EWITCH")
            {
                return new RPG.PlayerUnits.ElfWitch(Content, level, hp, mp, xp);
            }
            else
            {
                LOGMESSAGE(name);
                return new RPG.PlayerUnits.Grunt(Content, level, hp, mp, xp);
            }
        }
        /// <summary>
        /// Finds an ability by exact name in a freshly built GETALL list and falls back to TACKLE
        /// when none matches; a miss builds the whole list a second time for the fallback.
        /// </summary>
        public Ability getMoveFromString(string name)
        {
            Ability move = GETALL().Where(a => a.AbilityName == name).FirstOrDefault();
            if (move == null)
            {
                move = GETALL().Where(a => a.AbilityName == "TACKLE").First();
            }
            return move;
        }
        /// <summary>
        /// Builds a new instance of every ability on each call, with EmptySlot last;
        /// getMoveFromString searches this list by AbilityName, so an ability must be listed here
        /// to be found by name.
        /// </summary>
        public List<Ability> GETALL()
        {
            List<Ability> moves = new List<Ability>();

            moves.Add(new Tackle(Content));
            moves.Add(new Intimidate(Content));
            moves.Add(new Roar(Content));
            moves.Add(new Glare(Content));
            moves.Add(new Brace(Content));
            moves.Add(new Restore(Content));
            moves.Add(new Claw(Content));
            moves.Add(new Slash(Content));
            moves.Add(new Subdue(Content));
            moves.Add(new Meditate(Content));
            moves.Add(new Dispel(Content));
            moves.Add(new Agility(Content));
            moves.Add(new FireBlade(Content));
            moves.Add(new FireCleave(Content));
            moves.Add(new FireLash(Content));
            moves.Add(new Incinerate(Content));
            moves.Add(new Entangle(Content));
            moves.Add(new Thorns(Content));
            moves.Add(new Needle(Content));
            moves.Add(new LeafStrike(Content));
            moves.Add(new IceDrop(Content));
            moves.Add(new Bubble(Content));
            moves.Add(new WaterStrike(Content));
            moves.Add(new JetStream(Content));
            moves.Add(new Bombard(Content));
            moves.Add(new Stalagmite(Content));
            moves.Add(new Fissure(Content));
            moves.Add(new EarthStrike(Content));
            moves.Add(new Hurricane(Content));
            moves.Add(new Tornado(Content));
            moves.Add(new Whirlwind(Content));
            moves.Add(new WingStrike(Content));
            moves.Add(new Bolt(Content));
            moves.Add(new BoltStrike(Content));
            moves.Add(new Voltage(Content));
            moves.Add(new Lightning(Content));
            moves.Add(new LightBrace(Content));
            moves.Add(new LightBlade(Content));
            moves.Add(new LightPulse(Content));
            moves.Add(new LightStrike(Content));
            moves.Add(new Devour(Content));
            moves.Add(new DarkPulse(Content));
            moves.Add(new DarkStrike(Content));
            moves.Add(new NightBlade(Content));
            moves.Add(new EmptySlot());
            return moves;
        }
    }
}
