/*
 * Runs the in-game side menu as a state machine driven by STATE. The HOME list opens party, bag,
 * help, save or settings. UNITS and ITEMS hand each frame to UnitMenu or ItemMenu until those
 * report they are done, OPTIONS pages through help images, and SETTINGS edits battle mode, volume
 * and keyboard bindings. Update returns false to tell its caller to close the menu, which happens
 * on BACK from home, when the item menu raises PerformTP, or when SAVE is chosen, and true to keep
 * the menu open. One selection field is shared by the home list, the settings list and the binding
 * list, so every transition between them resets it. InputCounter debounces input against
 * GlobalData.INPUT_COUNTER.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using Editor.SpriteClasses;
using RPG.Player;
using RPG.PlayerUnits;
using System.Linq;
using RPG.Input;
using RPG.Sound;


namespace RPG.Menu
{
    class SideMenu
    {
        /// <summary>
        /// Sub-menus are created fresh each time their entry is chosen. They stay null until then,
        /// which is why Items is null-checked before PerformTP is read.
        /// </summary>
        UnitMenu Units;
        ItemMenu Items;
        Sprite BG;
        Sprite SelectionArrow;
        /// <summary>
        /// Cursor index shared by the home list (0-4), the settings list (0-2) and the key binding
        /// list (0-8).
        /// </summary>
        private int selection = 0;
        private int InputCounter = -5;
        SpriteFont font;
        /// <summary>
        /// Sound index played for every cursor move and confirmation.
        /// </summary>
        private const int SELECT = 3;
        public enum MenuState
        {
            HOME,
            UNITS,
            ITEMS,
            OPTIONS,
            SAVE,
            SETTINGS,
        };
        public MenuState STATE;
        Sprite Controls;
        /// <summary>
        /// One image per help page, loaded as "Menu/Help0" through "Menu/Help17".
        /// </summary>
        Sprite[] HelpMenu;
        private const int MaxPages = 18;
        public int CurrentHelpPage { get; set; }
        public string LOCATION;
        /// <summary>
        /// The player's move bag, read once at construction and handed to UnitMenu.
        /// </summary>
        public Dictionary<string, int> BAG { get; set; }
        public Sprite Settings { get; set; }
        public string BattleModeSelection { get; set; }
        /// <summary>
        /// Battle mode as 1 (time) or 2 (turn). It is copied into GlobalData.BATTLETYPE only when
        /// leaving settings with BACK.
        /// </summary>
        public int BattleSelection { get; set; }
        public SideMenu(ContentManager theContent, CPlayer player, string location)
        {
            BG = new Sprite(new Vector2(632, 294), 1f, "Menu/MenuBG", theContent);
            SelectionArrow = new Sprite(new Vector2(652, 1000), 1f, "Menu/arrow", theContent);
            Controls = new Sprite(new Vector2(0, 0), 1f, "Menu/Controls", theContent);
            Settings = new Sprite(new Vector2(0, 0), 1f, "Menu/SettingsBG", theContent);
            HelpMenu = new Sprite[MaxPages];
            for (int q = 0; q < MaxPages; q++)
            {
                HelpMenu[q] = new Sprite(new Vector2(0, 0), 1f, "Menu/Help" + q, theContent);
            }
            font = theContent.Load<SpriteFont>("NPCText");
            STATE = MenuState.HOME;
            BAG = player.GetMoveBag();
            LOCATION = location;
            BattleSelection = RPG.Area.GlobalData.BATTLETYPE;
            // Any stored value other than 1 is labelled as turn mode.
            if (BattleSelection == 1)
            {
                BattleModeSelection = "TIME (HARD MODE)";
            }
            else
            {
                BattleModeSelection = "TURN (RECOMMENDED)";
            }
            InputCounter = 0;
        }
        public Boolean InKeyBindings { get; set; }
        public Boolean EditingKey { get; set; }
        /// <summary>
        /// Advances the menu one frame. The state blocks are separate ifs, not else-ifs, so a state
        /// entered earlier in the same call also runs its own block in that call.
        /// </summary>
        public Boolean Update(CPlayer player, ContentManager theContent)
        {
           
            if (STATE == MenuState.HOME)
            {
                InputCounter++;
                 // When the item menu has raised PerformTP, the flag is cleared and false is
                 // returned so the caller closes the menu.
                 if (Items != null)
                {
                    if (Items.PerformTP)
                    {
                        Items.PerformTP = false;
                        return false;
                    }
                }
                if (InputCounter > RPG.Area.GlobalData.INPUT_COUNTER)
                {
                    if (UserInput.OK())
                    {
                        // The home entries map as 0 party, 1 bag, 2 help, 3 save, 4 settings,
                        // matching the labels drawn in Draw.
                        if (selection == 0)
                        {
                           
                            Units = new UnitMenu(player.Party, theContent, player);
                            STATE = MenuState.UNITS;
                        }
                        if (selection == 1)
                        {
                            Items = new ItemMenu(theContent, player, LOCATION);
                            STATE = MenuState.ITEMS;
                        }
                        // Help always opens at its first page.
                        if (selection == 2)
                        {
                            
                            STATE = MenuState.OPTIONS;
                            CurrentHelpPage = 0;
                        }
                        if (selection == 3)
                        {
                            
                            // Because the SAVE block below runs in the same call, choosing SAVE
                            // returns false on this frame.
                            STATE = MenuState.SAVE;
                        }
                        if (selection == 4)
                        {

                            // The settings list indexes from 0, so the shared cursor is reset
                            // before the state changes.
                            selection = 0;
                            STATE = MenuState.SETTINGS;
                        }
                        InputCounter = 0;
                        // Stopping the sound before playing it restarts it, so rapid presses each
                        // give an audible click.
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                        
                    }
                    if (UserInput.BACK())
                    {
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                        InputCounter = 0;
                        // BACK on the home list closes the whole menu.
                        return false;
                      
                    }
                    if (UserInput.UP())
                    {
                        InputCounter = 0;
                        selection--;
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                    }
                    if (UserInput.DOWN())
                    {
                        InputCounter = 0;
                        selection++;
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                    }
                }
                // The cursor wraps around the five entries: -1 becomes 4 and 5 becomes 0.
                if (selection < 0)
                {
                    selection = 4;
                }
                if (selection > 4)
                {
                    selection = 0;
                }
                // The arrow sits at y = 315 + 50 * selection, for example 415 for HELP, beside
                // labels drawn at 310 + 50 * index.
                if (selection == 0)
                {
                    SelectionArrow.Position = new Vector2(652, 315);
                }
                if (selection == 1)
                {
                    SelectionArrow.Position = new Vector2(652, 365);
                }
                
                if (selection == 2)
                {
                    SelectionArrow.Position = new Vector2(652, 415);
                }
                if (selection == 3)
                {
                    SelectionArrow.Position = new Vector2(652, 465);
                }
                if (selection == 4)
                {
                    SelectionArrow.Position = new Vector2(652, 515);
                }
            }
            if(STATE == MenuState.UNITS)
            {
                // UnitMenu.UpdateMenu returning true means the player backed out, so control
                // returns to the home list.
                if (Units.UpdateMenu(theContent, BAG))
                {
                    STATE = MenuState.HOME;
                }
            }
            if (STATE == MenuState.ITEMS)
            {
                // ItemMenu.Update returning true likewise returns to home. A PerformTP it raised
                // is acted on by the HOME block on the next call.
                if (Items.Update(theContent))
                {
                    STATE = MenuState.HOME;
                }

             
            }
            if (STATE == MenuState.OPTIONS)
            {
                InputCounter++;
                if (InputCounter > RPG.Area.GlobalData.INPUT_COUNTER)
                {
                    if (UserInput.BACK())
                    {
                        InputCounter = 0;
                        STATE = MenuState.HOME;
                    }
                    // LB and RB step one page back or forward. The result is clamped below rather
                    // than wrapped.
                    if (UserInput.LB())
                    {
                        InputCounter = 0;
                        CurrentHelpPage-=1;
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                    }
                    if (UserInput.RB())
                    {
                        InputCounter = 0;
                        CurrentHelpPage+=1;
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                    }
                    if (CurrentHelpPage < 0)
                    {
                        CurrentHelpPage = 0;
                    }
                    // Clamps to the last page: pressing RB on page 17 gives 18, which is set back
                    // to 17.
                    if (CurrentHelpPage == MaxPages)
                    {
                        CurrentHelpPage = 17;
                    }
                }
            }
            // Stays in SAVE and returns false on each call while STATE is SAVE.
            if(STATE == MenuState.SAVE)
            {
                return false;
            }
            if (STATE == MenuState.SETTINGS)
            {
                InputCounter++;
                Boolean goback = false;
                if (InputCounter > RPG.Area.GlobalData.INPUT_COUNTER)
                {
                    // Outside the binding list, the cursor chooses 0 battle mode, 1 volume or 2
                    // the key binding list.
                    if (!InKeyBindings)
                    {
                        if (UserInput.BACK())
                        {
                            InputCounter = 0;
                            STATE = MenuState.HOME;
                            SoundManager.PlaySound(SELECT);
                            // The chosen battle mode is committed to global data only on this exit
                            // path.
                            RPG.Area.GlobalData.BATTLETYPE = BattleSelection;
                            goback = true;
                        }

                        if (selection == 0)
                        {
                            
                            if (UserInput.LEFT())
                            {
                                // LEFT and RIGHT change the mode by one, and the wrap below keeps
                                // it within 1 and 2.
                                BattleSelection--;
                                InputCounter = 0;
                                SoundManager.PlaySound(SELECT);
                            }
                            if (UserInput.RIGHT())
                            {
                                BattleSelection++;
                                InputCounter = 0;
                                SoundManager.PlaySound(SELECT);
                            }
                        }
                        if (selection == 1)
                        {
                            if (UserInput.LEFT())
                            {
                                // Volume moves in steps of 0.1. The clamp below holds it between
                                // 0.1 and 1.0, so 1.0 + 0.1 becomes 1.0 again.
                                RPG.Area.GlobalData.SOUNDVOLUME -= 0.1f;
                                InputCounter = 0;
                                SoundManager.PlaySound(SELECT);
                                
                            }
                            if (UserInput.RIGHT())
                            {
                                RPG.Area.GlobalData.SOUNDVOLUME += 0.1f;
                                InputCounter = 0;
                                SoundManager.PlaySound(SELECT);
                            }
                        }

                        if (UserInput.OK())
                        {
                            // OK only acts on the bindings row, which switches to the binding list
                            // with its cursor on the first key.
                            if(selection == 2)
                            {
                                selection = 0;
                                InKeyBindings = true;
                                InputCounter = 0;
                                SoundManager.PlaySound(SELECT);
                            }

                        }
                        if (UserInput.UP())
                        {
                            InputCounter = 0;
                            selection--;
                            SoundManager.StopSound(SELECT);
                            SoundManager.PlaySound(SELECT);
                        }
                        if (UserInput.DOWN())
                        {
                            InputCounter = 0;
                            selection++;
                            SoundManager.StopSound(SELECT);
                            SoundManager.PlaySound(SELECT);
                        }
                        if (RPG.Area.GlobalData.SOUNDVOLUME > 1.0f)
                        {
                            RPG.Area.GlobalData.SOUNDVOLUME = 1.0f;
                        }
                        if (RPG.Area.GlobalData.SOUNDVOLUME < 0.1f)
                        {
                            RPG.Area.GlobalData.SOUNDVOLUME = 0.1f;
                        }
                        // The clamped volume is pushed to the sound manager on every settings
                        // frame, not only when it changes.
                        SoundManager.SetVolume(RPG.Area.GlobalData.SOUNDVOLUME);
                        if(selection < 0)
                        {
                            selection = 2;
                        }
                        if(selection > 2)
                        {
                            selection = 0;
                        }
                        // Battle mode wraps rather than clamps: 0 becomes 2 and 3 becomes 1.
                        if (BattleSelection < 1)
                        {
                            BattleSelection = 2;
                        }
                        if(BattleSelection > 2)
                        {
                            BattleSelection = 1;
                        }
                        if(BattleSelection == 1)
                        {
                            BattleModeSelection = "TIME (HARD MODE)";
                        }
                        else
                        {
                            BattleModeSelection = "TURN (RECOMMENDED)";
                        }
                        // Set after the wrap so the home arrow comes back on the SETTINGS entry
                        // (index 4).
                        if (goback)
                        {
                            selection = 4;
                        }

                    }
              
                    else
                    {
                        if (InputCounter > RPG.Area.GlobalData.INPUT_COUNTER)
                        {
                            // While browsing, OK arms capture for the highlighted row. While
                            // capturing, the next key reported after the debounce becomes that
                            // binding.
                            if (!EditingKey)
                            {
                                if (UserInput.UP())
                                {
                                    InputCounter = 0;
                                    selection--;
                                    SoundManager.StopSound(SELECT);
                                    SoundManager.PlaySound(SELECT);
                                }
                                if (UserInput.DOWN())
                                {
                                    InputCounter = 0;
                                    selection++;
                                    SoundManager.StopSound(SELECT);
                                    SoundManager.PlaySound(SELECT);
                                }
                                if (UserInput.BACK())
                                {
                                    InKeyBindings = false;
                                    InputCounter = 0;
                                    // Leaving the binding list puts the cursor back on the
                                    // bindings row (index 2) of the settings list.
                                    selection = 2;
                                    SoundManager.StopSound(SELECT);
                                    SoundManager.PlaySound(SELECT);
                                }
                                if (UserInput.OK())
                                {
                                    InputCounter = 0;
                                    EditingKey = true;
                                    SoundManager.StopSound(SELECT);
                                    SoundManager.PlaySound(SELECT);
                                }
                            }
                            else
                            {
                                // Any exception thrown during capture is discarded. EditingKey
                                // then stays set, so capture is tried again on a later frame.
                                try
                                {

                                
                                    if (InputCounter > RPG.Area.GlobalData.INPUT_COUNTER)
                                    {
                                  
                                        // Only the first pressed key is bound, and a frame with no
                                        // keys down leaves capture armed.
                                        Keys[] keys = Keyboard.GetState().GetPressedKeys();
                                        if (keys != null)
                                        {
                                            if (keys.Count() > 0)
                                            {
                                                // Rows 0-8 map to OK, BACK, NEXT, PREV, MENU, UP,
                                                // DOWN, LEFT and RIGHT, in the same order as the
                                                // rows drawn in Draw.
                                                if (selection == 0)
                                                {
                                                    UserInput.SetKeyBinding("OK", keys[0].ToString());
                                                }
                                                if (selection == 1)
                                                {
                                                    UserInput.SetKeyBinding("BACK", keys[0].ToString());
                                                }
                                                if (selection == 2)
                                                {
                                                    UserInput.SetKeyBinding("NEXT", keys[0].ToString());
                                                }
                                                if (selection == 3)
                                                {
                                                    UserInput.SetKeyBinding("PREV", keys[0].ToString());
                                                }
                                                if (selection == 4)
                                                {
                                                    UserInput.SetKeyBinding("MENU", keys[0].ToString());
                                                }
                                                if (selection == 5)
                                                {
                                                    UserInput.SetKeyBinding("UP", keys[0].ToString());
                                                }
                                                if (selection == 6)
                                                {
                                                    UserInput.SetKeyBinding("DOWN", keys[0].ToString());
                                                }
                                                if (selection == 7)
                                                {
                                                    UserInput.SetKeyBinding("LEFT", keys[0].ToString());
                                                }
                                                if (selection == 8)
                                                {
                                                    UserInput.SetKeyBinding("RIGHT", keys[0].ToString());
                                                }
                                                InputCounter = 0;
                                                EditingKey = false;
                                            }

                                        }
                                    }
                                }
                                catch { } 
                            }
                            // The binding cursor wraps over nine rows: -1 becomes 8 and 9 becomes
                            // 0.
                            if (selection < 0)
                            {
                                selection = 8;
                            }
                            if (selection > 8)
                            {
                                selection = 0;
                            }
                        }
                    }
                }
            }
            // Any path not returning early keeps the menu open.
            return true;
        }
        /// <summary>
        /// Draws the current state's screen. In SETTINGS it also positions the shared arrow, so the
        /// arrow follows the cursor only once drawn.
        /// </summary>
        public void Draw(SpriteBatch SB)
        {
            if (STATE == MenuState.HOME)
            {
                BG.Draw(SB);
                SelectionArrow.Draw(SB);
                SB.DrawString(font, "PARTY", new Vector2(682, 310), Color.White);
                SB.DrawString(font, "BAG", new Vector2(682, 360), Color.White);
                SB.DrawString(font, "HELP", new Vector2(682, 410), Color.White);
                SB.DrawString(font, "SAVE", new Vector2(682, 460), Color.White);
                SB.DrawString(font, "SETTINGS", new Vector2(682, 510), Color.White);
            }
            if(STATE == MenuState.UNITS)
            {
                Units.Draw(SB);
            }
            if(STATE == MenuState.ITEMS)
            {
                Items.Draw(SB);
            }
            if(STATE == MenuState.OPTIONS)
            {
                HelpMenu[CurrentHelpPage].Draw(SB);
            }
            if(STATE == MenuState.SETTINGS)
            {
                Settings.Draw(SB);
                if (!InKeyBindings)
                {
                    // Settings rows sit at y = 225 + 70 * selection.
                    if (selection == 0)
                    {
                        SelectionArrow.Position = new Vector2(5, 225);
                    }
                    if (selection == 1)
                    {
                        SelectionArrow.Position = new Vector2(5, 295);
                    }
                    if (selection == 2)
                    {
                        SelectionArrow.Position = new Vector2(5, 365);
                    }
                }
                else
                {
                    // Binding rows sit at y = 405 + 30 * selection, beside labels drawn at 400 +
                    // 30 * index.
                    if (selection == 0)
                    {
                        SelectionArrow.Position = new Vector2(5, 405);
                    }
                    if (selection == 1)
                    {
                        SelectionArrow.Position = new Vector2(5, 435);
                    }
                    if (selection == 2)
                    {
                        SelectionArrow.Position = new Vector2(5, 465);
                    }
                    if (selection == 3)
                    {
                        SelectionArrow.Position = new Vector2(5, 495);
                    }
                    if (selection == 4)
                    {
                        SelectionArrow.Position = new Vector2(5, 525);
                    }
                    if (selection == 5)
                    {
                        SelectionArrow.Position = new Vector2(5, 555);
                    }
                    if (selection == 6)
                    {
                        SelectionArrow.Position = new Vector2(5, 585);
                    }
                    if (selection == 7)
                    {
                        SelectionArrow.Position = new Vector2(5, 615);
                    }
                    if (selection == 8)
                    {
                        SelectionArrow.Position = new Vector2(5, 645);
                    }



                    SB.DrawString(font, "OK:      " + UserInput.OKKEY.ToString(), new Vector2(55, 400), Color.White);
                    SB.DrawString(font, "BACK:    " + UserInput.BACKKEY.ToString(), new Vector2(55, 430), Color.White);
                    // NEXT, PREV and MENU display the RB, LB and START keys respectively.
                    SB.DrawString(font, "NEXT:    " + UserInput.RBKEY.ToString(), new Vector2(55, 460), Color.White);
                    SB.DrawString(font, "PREV:    " + UserInput.LBKEY.ToString(), new Vector2(55, 490), Color.White);
                    SB.DrawString(font, "MENU:    " + UserInput.STARTKEY.ToString(), new Vector2(55, 520), Color.White);
                    SB.DrawString(font, "UP:      " + UserInput.UPKEY.ToString(), new Vector2(55, 550), Color.White);
                    SB.DrawString(font, "DOWN:    " + UserInput.DOWNKEY.ToString(), new Vector2(55, 580), Color.White);
                    SB.DrawString(font, "LEFT:    " + UserInput.LEFTKEY.ToString(), new Vector2(55, 610), Color.White);
                    SB.DrawString(font, "RIGHT:   " + UserInput.RIGHTKEY.ToString(), new Vector2(55, 640), Color.White);
                }
                SelectionArrow.Draw(SB);
                SB.DrawString(font, BattleModeSelection, new Vector2(310, 220), Color.White);
                // Volume is shown to one decimal place, for example "0.7".
                SB.DrawString(font, "GAME VOLUME:    " + RPG.Area.GlobalData.SOUNDVOLUME.ToString("0.0"), new Vector2(55, 290), Color.White);
                SB.DrawString(font, "BINDINGS (KEYBOARD) ", new Vector2(55, 360), Color.White);
            }
        }
        public void Transition()
        {

        }
    }
}
