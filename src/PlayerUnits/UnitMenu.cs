/*
 * Drives a party screen that lays up to six units out in a two-column grid, one background slot
 * per unit, and moves a shared cursor over it. Each caller runs one of four update modes once per
 * frame and then calls Draw: Update picks a living unit other than the active one, UpdateItem
 * picks an item target or cancels, UpdateMenu runs the full party menu, and UpdateEquipMove
 * teaches an ability from the bag. All four share the same state: the input delay counter, the
 * Xpos/Ypos cursor, SelectedAction and the PartyBG slot images. Each mode clamps the cursor to
 * MinX/MinY, turns it into a party index and highlights that unit's slot. Draw reads that state to
 * place the stat text, portraits, HP/MP bars and any open option panel.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Editor.SpriteClasses;
using RPG.Sound;
using RPG.Area;
using RPG.Input;
using RPG.Player;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class UnitMenu
    {
        /// <summary>
        /// Frame counter that throttles input: a press is acted on only once it exceeds
        /// GlobalData.INPUT_COUNTER. Handlers set it back to 0 after a press, or to -10 when a
        /// panel opens or closes, which adds ten more frames of delay. The constructor overwrites
        /// this starting value with 0.
        /// </summary>
        public int inputcounter = -5;

        UnitStatus StatusOf;
        bool ShowOptions = false;
        bool ShowStatus = false;
        int selectedOption = 0;
        EquipMenu EquipOf;

        public List<Unit> PARTY;
        public List<Sprite[]> PartyHealth;
        public List<Sprite[]> PartyMana;
        public List<Sprite> PartyBG;
        public List<Sprite> PartyIMGS;
        public List<Sprite> partyDivs;
        public List<Sprite> partyHPMP;
        public Sprite Background;
        public SpriteFont UVfont { get; set; }
        public SpriteFont HPMPfont { get; set; }
        public bool DisplayMoves = false;
        public int selection = 0;
        public int SelectedAction {get; set;}
        public int SelectedUnit { get; set; }
        /// <summary>
        /// Index of the unit that is already acting; Update rejects it as a choice only when
        /// CurrentUnits is null.
        /// </summary>
        public int CurrentUnit;
        /// <summary>
        /// When not null, Update rejects any unit whose Name occurs in this string. The check is a
        /// substring match, not a comparison against a list.
        /// </summary>
        public string CurrentUnits;
        /// <summary>
        /// Cursor column (0 or 1) and row (0 to 2). After clamping, each update maps the pair to a
        /// party index as Ypos * 2 + Xpos, so Xpos 1 and Ypos 2 select unit 5.
        /// </summary>
        public int Xpos;
        public int Ypos;
        public bool ShowMoves = false;
        private const int SELECT = 3;
        private const int CANT = 6;
        private Sprite OptionsBG;
        private Sprite OptionsArrow;

        /// <summary>
        /// Moves the cursor back to the top-left cell and clears the input delay. SelectedAction
        /// keeps its old value until the next update call maps the cursor again.
        /// </summary>
        internal void Reset()
        {
            inputcounter = 0;
            Xpos = Ypos = 0;
        }

        /// <summary>
        /// These act as the largest cursor column and row allowed. Every update mode clamps Xpos
        /// and Ypos to them, and the constructor sets them from the party size.
        /// </summary>
        int MinX;
        int MinY;

        public SpriteFont font { get; set; }
        public Sprite Info { get; set; }
        string InfoText = "";
        /// <summary>
        /// Frame counter for the bobbing animation of highlighted slots. UpdateMenu and
        /// UpdateEquipMove both advance it.
        /// </summary>
        public int Bounce = 0;

        public bool ShowLevelUp { get; set; }
        public LevelUpMenu LevelMenu { get; set; }

        /// <summary>
        /// While DoSwitch is true, UpdateMenu's grid is choosing the second unit of a swap. The
        /// first unit's index is held in SelectedUnit, and SwitchUnit keeps a copy.
        /// </summary>
        public bool DoSwitch { get; set; }
        public int SwitchUnit { get; set; }
        public RPG.Player.CPlayer PLAYER { get; set; }

        /// <summary>
        /// Builds one background slot, a 100-segment health bar, a 100-segment mana bar, a divider,
        /// an HP/MP label and a portrait per unit, all in party order. Later code looks each of
        /// these up by the unit's index in PARTY, so the lists must stay the same length as PARTY.
        /// </summary>
        public UnitMenu(List<Unit> party, ContentManager theContentManager, RPG.Player.CPlayer player = null)
        {
            PLAYER = player;
            PARTY = party;
            Background = new Sprite(new Vector2(0, 0), 1.0f, "Menu/UnitMenuBG", theContentManager);
            PartyBG = new List<Sprite>();
            PartyHealth = new List<Sprite[]>();
            PartyMana = new List<Sprite[]>();
            partyDivs = new List<Sprite>();
            partyHPMP = new List<Sprite>();
            PartyIMGS = new List<Sprite>();

            // Slot layout: even indices go in the left column (x -475) and odd indices in the
            // right (x -100). Indices 0–1, 2–3 and 4–5 get rows at y -380, -200 and 0. For
            // example, unit 3 lands at (-100, -200).
            int BGx = 50;
            int BGy = 50;
            int count = 0;
            foreach (Unit u in PARTY)
            {
                
                if(count == 0 || count == 2 || count == 4)
                {
                    BGx = -475;
                }
                else
                {
                    BGx =  -100;
                }

                if (count == 0 || count == 1)
                    BGy = -380;

                if (count == 2 || count == 3)
                    BGy = -200;

                if (count == 4 || count == 5)
                    BGy = 0;
                PartyBG.Add(new Sprite(new Vector2(BGx,BGy), 1.0f, "Menu/BattleUnitDetails", theContentManager));

                // One sprite per percent point. Draw later lines them up 2 px apart and draws only
                // as many as the unit's HP or MP percent. They start at y 2000 until Draw gives
                // them positions.
                Sprite[] temparray = new Sprite[100];
                Sprite[] temparray2 = new Sprite[100];
                for (int i = 0; i < 100; i++)
                {
                    temparray[i] =new Sprite(new Vector2(0,2000), 1.0f, "Battle/health" , theContentManager);
                    temparray2[i] =new Sprite(new Vector2(0,2000), 1.0f, "Battle/mana" , theContentManager);
                }
                PartyHealth.Add(temparray);
                PartyMana.Add(temparray2);
                partyDivs.Add(new Sprite(new Vector2(0,2000), 1.0f , "Battle/Divide", theContentManager));
                partyHPMP.Add(new Sprite(new Vector2(0,2000), 1.0f, "Battle/HPMP", theContentManager));
                // The portrait is loaded at quarter scale from the unit's EnemySpriteFile.
                // UpdateMenu reloads it by index after a swap.
                PartyIMGS.Add(new Sprite(new Vector2(0, 2000), 0.25f, u.EnemySpriteFile, theContentManager));
                count++;
            }
            UVfont = theContentManager.Load<SpriteFont>("MenuFont");
            HPMPfont = theContentManager.Load<SpriteFont>("HPMPText");
            Xpos = Ypos = 0;

            font = theContentManager.Load<SpriteFont>("NPCText");
            OptionsBG = new Sprite(new Vector2(630, 294), 1.0f, "Menu/MenuBG1", theContentManager);
            OptionsArrow = new Sprite(new Vector2(642, 1000), 1.0f, "Menu/arrow", theContentManager);
            Info = new Sprite(new Vector2(0, 600), 1.0f, "Menu/BattleStatusText1", theContentManager);

            // Sets the cursor limits from the party size: one unit locks the cursor at (0,0), two
            // allow one column step, and four to six allow one column step plus one or two row
            // steps. Any other size leaves both limits at 0.
            if (PARTY.Count() == 1)
            {
                MinY = 0;
                MinX = 0;
            }
            
            if (PARTY.Count() == 2)
            {
                MinX = 1;
                MinY = 0;
            }

            if(PARTY.Count() == 3)
            {
                MinX = 2;
                MinY = 1;
            }

            if(PARTY.Count() == 4)
            {
                MinY = 1;
                MinX = 1;
            }

            if (PARTY.Count() == 5)
            {
                MinX = 1;
                MinY = 2;
            }

            if (PARTY.Count() == 6)
            {
                MinX = 1;
                MinY = 2;
            }
            inputcounter = 0;
        }

        /// <summary>
        /// Returns true only when OK confirms a unit that has HP above zero and is not the one
        /// already acting; SelectedUnit then holds its index. Every other frame moves the cursor,
        /// re-highlights a slot and returns false.
        /// </summary>
        public bool Update()
        {
            inputcounter++;
            if (inputcounter > GlobalData.INPUT_COUNTER)
            {
                if (UserInput.OK())
                {
                    inputcounter = 0;
                    // CurrentUnits, when present, takes the place of the single-index check. This
                    // lets several units be excluded by name at once.
                    if (CurrentUnits != null)
                    {
                        // A dead unit or an excluded one ignores OK, and the frame goes on to
                        // process direction keys.
                        if (PARTY.ElementAt(SelectedAction).CurrentHP > 0 && !CurrentUnits.Contains(PARTY.ElementAt(SelectedAction).Name))
                        {
                            SelectedUnit = SelectedAction;
                            return true;
                        }
                    }
                    else
                    {
                        if (PARTY.ElementAt(SelectedAction).CurrentHP > 0 && SelectedAction != CurrentUnit)
                        {
                            SelectedUnit = SelectedAction;
                            return true;
                        }
                    }
                }

                // Each direction key shifts the cursor by one cell and restarts the delay. The
                // sound is stopped before it is played again so that quick presses restart it.
                if (UserInput.UP())
                {
                    Ypos--;
                    inputcounter = 0;
                    SoundManager.StopSound(3);
                    SoundManager.PlaySound(3);
                }
                if (UserInput.DOWN())
                {
                    Ypos++;
                    inputcounter = 0;
                    SoundManager.StopSound(3);
                    SoundManager.PlaySound(3);
                }
                if (UserInput.LEFT())
                {
                    Xpos--;
                    inputcounter = 0;
                    SoundManager.StopSound(3);
                    SoundManager.PlaySound(3);
                }
                if (UserInput.RIGHT())
                {
                    Xpos++;
                    inputcounter = 0;
                    SoundManager.StopSound(3);
                    SoundManager.PlaySound(3);
                }
            }

            // Clamping happens every frame, even with no input, so a cursor moved past the grid's
            // edge lands back on the last valid cell.
            if (Xpos > MinX)
            {
                Xpos = MinX;
            }

            if (Ypos > MinY)
            {
                Ypos = MinY;
            }

            if (Xpos < 0)
            {
                Xpos = 0;
            }

            if (Ypos < 0)
            {
                Ypos = 0;
            }

            // Maps the cursor cell to a party index row by row. For example, (0,1) gives 2.
            if (Xpos == 0 && Ypos == 0)
            {
                SelectedAction = 0;
            }
            if (Xpos == 1 && Ypos == 0)
            {
                SelectedAction = 1;
            }
            if (Xpos == 0 && Ypos == 1)
            {
                SelectedAction = 2;
            }
            // With three units, cell (1,1) has no unit, so the selection stays on unit 2 and the
            // cursor is pulled back to column 0.
            if (Xpos == 1 && Ypos == 1)
            {
                if (PARTY.Count() == 3)
                {
                    SelectedAction = 2;
                    Xpos = 0;
                }
                else
                {
                    SelectedAction = 3;
                }
            }
            if (Xpos == 0 && Ypos == 2)
            {
                SelectedAction = 4;
            }
            // With five units, cell (1,2) is empty in the same way and falls back to unit 4 in
            // column 0.
            if (Xpos == 1 && Ypos == 2)
            {
                if (PARTY.Count() == 5)
                {
                    SelectedAction = 4;
                    Xpos = 0;
                }
                else
                {
                    SelectedAction = 5;
                }
            }
            // Resets every slot to the plain image and then swaps only the selected slot's image.
            // The selected slot therefore stands out with no extra state kept.
            for (int i = 0; i < PARTY.Count(); i++)
            {
                PartyBG.ElementAt(i).File = "Menu/BattleUnitDetails";
            }
            PartyBG.ElementAt(SelectedAction).File = "Menu/BattleUnitDetailsSelected";
            return false;
        }

        /// <summary>
        /// Item-target picker. It returns true on OK with the chosen index written to selectedUnit,
        /// or true with selectedUnit set to 10 on BACK. Callers must tell a cancel from a choice by
        /// that value. Unlike Update, it does not check HP.
        /// </summary>
        public bool UpdateItem(ref int selectedUnit)
        {
            inputcounter++;

            if (inputcounter > GlobalData.INPUT_COUNTER)
            {
                if (UserInput.OK())
                {
                        inputcounter = 0;
                        selectedUnit = SelectedAction;
                        return true;
                }
                // The value 10 is outside the index range 0–5, which is what lets the caller
                // recognise a cancel.
                if (UserInput.BACK())
                {
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                        inputcounter = 0;
                        selectedUnit = 10;
                        return true;
                }

                if (UserInput.UP())
                {
                        Ypos--;
                        inputcounter = 0;
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                }

                if (UserInput.DOWN())
                {
                    Ypos++;
                    inputcounter = 0;
                    SoundManager.StopSound(3);
                    SoundManager.PlaySound(3);
                }

                if (UserInput.LEFT())
                {
                    Xpos--;
                    inputcounter = 0;
                    SoundManager.StopSound(3);
                    SoundManager.PlaySound(3);
                }

                if (UserInput.RIGHT())
                {
                    Xpos++;
                    inputcounter = 0;
                    SoundManager.StopSound(3);
                    SoundManager.PlaySound(3);
                }
            }

            if (Xpos > MinX)
            {
                Xpos = MinX;
            }

            if (Ypos > MinY)
            {
                Ypos = MinY;
            }

            if (Xpos < 0)
            {
                Xpos = 0;
            }

            if (Ypos < 0)
            {
                Ypos = 0;
            }

            if (Xpos == 0 && Ypos == 0)
            {
                SelectedAction = 0;
            }
            if (Xpos == 1 && Ypos == 0)
            {
                SelectedAction = 1;
            }
            if (Xpos == 0 && Ypos == 1)
            {
                SelectedAction = 2;
            }
            if (Xpos == 1 && Ypos == 1)
            {
                if (PARTY.Count() == 3)
                {
                    SelectedAction = 2;
                    Xpos = 0;
                }
                else
                {
                    SelectedAction = 3;
                }
            }
            if (Xpos == 0 && Ypos == 2)
            {
                SelectedAction = 4;
            }
            if (Xpos == 1 && Ypos == 2)
            {
                if (PARTY.Count() == 5)
                {
                    SelectedAction = 4;
                    Xpos = 0;
                }
                else
                {
                    SelectedAction = 5;
                }
            }
            for (int i = 0; i < PARTY.Count(); i++)
            {
                PartyBG.ElementAt(i).File = "Menu/BattleUnitDetails";
            }
            PartyBG.ElementAt(SelectedAction).File = "Menu/BattleUnitDetailsSelected";
            return false;
        }

        /// <summary>
        /// Returns true only when BACK is pressed on the unit grid, which closes the menu. While
        /// ShowOptions is false, keys move the cursor or finish a swap. While it is true, keys
        /// drive the four-entry option list or whichever sub-panel is open. The panel's Update call
        /// then decides when control comes back.
        /// </summary>
        public bool UpdateMenu(ContentManager content, Dictionary<string, int> bag)
        {
            inputcounter++;

            if (!ShowOptions)
            {
                if (inputcounter > GlobalData.INPUT_COUNTER)
                {
                    // During a swap, OK and BACK are left to the DoSwitch block below, so
                    // confirming picks the second unit instead of reopening the options.
                    if (!DoSwitch)
                    {
                        if (UserInput.OK())
                        {
                            inputcounter = 0;
                            SelectedUnit = SelectedAction;
                            ShowOptions = true;
                        }
                        if (UserInput.BACK())
                        {
                            SoundManager.PlaySound(3);
                            inputcounter = 0;
                            return true;
                        }
                    }

                    if (UserInput.UP())
                    {
                        Ypos--;
                        inputcounter = 0;
                        SoundManager.PlaySound(3);
                    }

                    if (UserInput.DOWN())
                    {
                        Ypos++;
                        inputcounter = 0;
                        SoundManager.PlaySound(3);
                    }

                    if (UserInput.LEFT())
                    {
                        Xpos--;
                        inputcounter = 0;
                        SoundManager.PlaySound(3);
                    }

                    if (UserInput.RIGHT())
                    {
                        Xpos++;
                        inputcounter = 0;
                        SoundManager.PlaySound(3);
                    }
                }

                // Slots of units with unspent StatPoints bob: they move down 0.4 per frame while
                // Bounce is below 21 and back up after that. Bounce wraps to 0 once it passes 40.
                Bounce++;
                foreach (Unit u in PARTY)
                {
                    if (u.StatPoints > 0)
                    {
                        if (Bounce < 21)
                        {
                            PartyBG.ElementAt(PARTY.IndexOf(u)).Position += new Vector2(0f, 0.4f);
                        }
                        else
                        {
                            PartyBG.ElementAt(PARTY.IndexOf(u)).Position -= new Vector2(0f, 0.4f);
                            if (Bounce > 40)
                            {
                                Bounce = 0;
                            }
                        }
                    }
                    else
                    {
                    }
                }

                // Any direction press earlier in this frame has already reset inputcounter, so a
                // swap confirm cannot fire in the same frame as a cursor move.
                if (DoSwitch)
                {
                    if (inputcounter > GlobalData.INPUT_COUNTER)
                    {
                        if (UserInput.OK())
                        {
                            // Swaps the units at SelectedUnit (the first pick) and SelectedAction
                            // (the current cursor). For example, picks 0 and 3 exchange those two
                            // entries and leave the rest in place.
                            Unit[] temp = new Unit[PARTY.Count];

                            int count = 0;
                            foreach(Unit UN in PARTY)
                            {
                                temp[count] = UN;
                                count++;
                            }

                            Unit temp2 = temp[SelectedAction];
                            temp[SelectedAction] = temp[SelectedUnit];
                            temp[SelectedUnit] = temp2;

                            // PARTY is cleared and refilled in place instead of being replaced, so
                            // any other holder of this same list object sees the new order.
                            PARTY.Clear();

                            foreach (Unit UN in temp)
                            {
                                PARTY.Add(UN);
                                // Only the portrait images follow the units. Slot backgrounds and
                                // bars stay tied to positions and show whichever unit now occupies
                                // each index.
                                PartyIMGS.ElementAt(PARTY.IndexOf(UN)).File = UN.EnemySpriteFile;
                            }
                            DoSwitch = false;
                            inputcounter = 0;
                        }

                        if (UserInput.BACK())
                        {
                            SoundManager.PlaySound(3);
                            inputcounter = 0;
                            DoSwitch = false;
                        }
                    }

                }



            }
            else
            {
                // Option-list mode. Sub-panel updates also run only on frames past the input
                // threshold, so a panel opened with a counter of -10 waits about ten frames longer
                // before it first runs.
                if (inputcounter > GlobalData.INPUT_COUNTER)
                {
                    // The option list reacts only while no sub-panel is open, so a panel's keys
                    // never move the list cursor underneath it.
                    if (!ShowStatus && !ShowMoves && !ShowLevelUp)
                    {
                        if (UserInput.OK())
                        {
                            inputcounter = inputcounter = -10;
                            if (selectedOption == 0)
                            {
                                // SWITCH closes the options and starts a swap with the current
                                // unit as the first pick. The player then picks the second unit on
                                // the grid.
                                inputcounter = -10;
                                DoSwitch = true;
                                SwitchUnit = SelectedUnit;
                                ShowOptions = false;
                            }
                            if (selectedOption == 1)
                            {
                                SoundManager.StopSound(3);
                                SoundManager.PlaySound(3);
                                inputcounter = -10;
                                // A fresh status panel is built each time it is opened, for the
                                // selected unit and its index.
                                StatusOf = new UnitStatus(PARTY.ElementAt(SelectedUnit), content, SelectedUnit);
                                ShowStatus = true;
                            }

                            if (selectedOption == 2)
                            {
                                SoundManager.StopSound(3);
                                SoundManager.PlaySound(3);
                                inputcounter = -10;
                                ShowMoves = true;
                                // EquipMenu gets the selected unit, its index and PLAYER. PLAYER
                                // is null when the constructor was called without one.
                                EquipOf = new EquipMenu(PARTY.ElementAt(SelectedUnit), content, SelectedUnit, PLAYER);
                            }

                            if (selectedOption == 3)
                            {
                                // The level-up panel opens only for a unit that has StatPoints to
                                // spend. Otherwise a different sound is played and the list stays
                                // open.
                                if (PARTY[SelectedUnit].StatPoints > 0)
                                {
                                    LevelMenu = new LevelUpMenu(PARTY[SelectedUnit], content);
                                    ShowLevelUp = true;
                                    SoundManager.StopSound(3);
                                    SoundManager.PlaySound(3);
                                }
                                else
                                {
                                    SoundManager.StopSound(6);
                                    SoundManager.PlaySound(6);
                                }

                                inputcounter = -10;
                            }
                        }

                        if (UserInput.BACK())
                        {
                            SoundManager.PlaySound(3);
                            inputcounter = 0;
                            ShowOptions = false;
                        }

                        if (UserInput.UP())
                        {
                            selectedOption--;
                            inputcounter = 0;
                            SoundManager.PlaySound(3);
                        }

                        if (UserInput.DOWN())
                        {
                            selectedOption++;
                            inputcounter = 0;
                            SoundManager.PlaySound(3);
                        }

                        // The option cursor wraps, so moving up from SWITCH lands on LEVEL UP and
                        // moving down from LEVEL UP lands on SWITCH.
                        if (selectedOption > 3)
                        {
                            selectedOption = 0;
                        }

                        if (selectedOption < 0)
                        {
                            selectedOption = 3;
                        }
                    }

                    // A panel's Update returns true while it should stay open. When it returns
                    // false, the list cursor is put back on that panel's entry and the delay is
                    // restarted.
                    if (ShowStatus)
                    {
                        // PARTY is passed in so the status panel can work on the live party list.
                        ShowStatus = StatusOf.Update(PARTY);
                        if (!ShowStatus)
                        {
                            inputcounter = -10;
                            selectedOption = 1;
                        }
                    }

                    if (ShowMoves)
                    {
                        ShowMoves = EquipOf.Update(PARTY, content);
                        if (!ShowMoves)
                        {
                            inputcounter = -10;
                            selectedOption = 2;
                        }
                    }
                    // Closing level-up only clears the delay and does not reset selectedOption, so
                    // the list cursor stays on LEVEL UP.
                    if (ShowLevelUp)
                    {
                        ShowLevelUp = LevelMenu.Update();
                        if (!ShowLevelUp)
                        {
                            inputcounter = 0;
                        }
                    }
                }
            }

            // The clamp, mapping and highlight run in every mode. In option mode the cursor has
            // not moved, so the selection stays on the same unit.
            if (Xpos > MinX)
            {
                Xpos = MinX;
            }

            if (Ypos > MinY)
            {
                Ypos = MinY;
            }

            if (Xpos < 0)
            {
                Xpos = 0;
            }

            if (Ypos < 0)
            {
                Ypos = 0;
            }

            if (Xpos == 0 && Ypos == 0)
            {
                SelectedAction = 0;
            }
            if (Xpos == 1 && Ypos == 0)
            {
                SelectedAction = 1;
            }
            if (Xpos == 0 && Ypos == 1)
            {
                SelectedAction = 2;
            }
            if (Xpos == 1 && Ypos == 1)
            {
                if (PARTY.Count() == 3)
                {
                    SelectedAction = 2;
                    Xpos = 0;
                }
                else
                {
                    SelectedAction = 3;
                }
            }
            if (Xpos == 0 && Ypos == 2)
            {
                SelectedAction = 4;
            }
            if (Xpos == 1 && Ypos == 2)
            {
                if (PARTY.Count() == 5)
                {
                    SelectedAction = 4;
                    Xpos = 0;
                }
                else
                {
                    SelectedAction = 5;
                }
            }
            for (int i = 0; i < PARTY.Count(); i++)
            {
                PartyBG.ElementAt(i).File = "Menu/BattleUnitDetails";
            }
            PartyBG.ElementAt(SelectedAction).File = "Menu/BattleUnitDetailsSelected";
            return false;
        }

        /// <summary>
        /// Two phases share this method. With DisplayMoves false, the player picks a unit that
        /// canLearn the move. With it true, the player picks a move slot for it. It returns true on
        /// BACK from the unit grid or after a move has been placed, and false otherwise. bag maps
        /// ability names to counts and is changed in place.
        /// </summary>
        public bool UpdateEquipMove(ref Dictionary<string, int> bag, Ability move)
        {
            if (!DisplayMoves)
            {
                inputcounter++;

                if (inputcounter > GlobalData.INPUT_COUNTER)
                {
                    // Units that cannot learn the move ignore OK apart from a different sound, so
                    // the player stays in the unit phase.
                    if (UserInput.OK())
                    {
                            if (PARTY.ElementAt(SelectedAction).canLearn(move))
                            {
                                DisplayMoves = true;
                                SoundManager.PlaySound(3);
                            }
                            else
                            {
                                SoundManager.PlaySound(6);
                            }
                            inputcounter = 0;
                    }

                    // Leaving recomputes every slot's home position from the constructor's layout.
                    // This cancels any offset left by the bobbing animation.
                    if (UserInput.BACK())
                    {
                            SoundManager.PlaySound(3);
                            inputcounter = 0;
                            // Same column/row rule as the constructor: index 4, for example,
                            // returns to (-475, 0).
                            int BGx = 50;
                            int BGy = 50;
                            int count = 0;
                            foreach (Unit u in PARTY)
                            {
                                if (count == 0 || count == 2 || count == 4)
                                {
                                    BGx = -475;
                                }
                                else
                                {
                                    BGx = -100;
                                }

                                if (count == 0 || count == 1)
                                    BGy = -380;

                                if (count == 2 || count == 3)
                                    BGy = -200;

                                if (count == 4 || count == 5)
                                    BGy = 0;

                                PartyBG.ElementAt(count).Position = new Vector2(BGx, BGy); ;
                                count++;
                            }
                            return true;
                    }

                    if (UserInput.UP())
                    {
                        Ypos--;
                        inputcounter = 0;
                        SoundManager.PlaySound(3);
                    }

                    if (UserInput.DOWN())
                    {
                        Ypos++;
                        inputcounter = 0;
                        SoundManager.PlaySound(3);
                    }

                    if (UserInput.LEFT())
                    {
                        Xpos--;
                        inputcounter = 0;
                        SoundManager.PlaySound(3);
                    }

                    if (UserInput.RIGHT())
                    {
                        Xpos++;
                        inputcounter = 0;
                        SoundManager.PlaySound(3);
                    }
                }

                if (Xpos > MinX)
                {
                    Xpos = MinX;
                }

                if (Ypos > MinY)
                {
                    Ypos = MinY;
                }

                if (Xpos < 0)
                {
                    Xpos = 0;
                }

                if (Ypos < 0)
                {
                    Ypos = 0;
                }

                if (Xpos == 0 && Ypos == 0)
                {
                    SelectedAction = 0;
                }
                if (Xpos == 1 && Ypos == 0)
                {
                    SelectedAction = 1;
                }
                if (Xpos == 0 && Ypos == 1)
                {
                    SelectedAction = 2;
                }
                if (Xpos == 1 && Ypos == 1)
                {
                    if (PARTY.Count() == 3)
                    {
                        SelectedAction = 2;
                        Xpos = 0;
                    }
                    else
                    {
                        SelectedAction = 3;
                    }
                }
                if (Xpos == 0 && Ypos == 2)
                {
                    SelectedAction = 4;
                }
                if (Xpos == 1 && Ypos == 2)
                {
                    if (PARTY.Count() == 5)
                    {
                        SelectedAction = 4;
                        Xpos = 0;
                    }
                    else
                    {
                        SelectedAction = 5;
                    }
                }
                for (int i = 0; i < PARTY.Count(); i++)
                {
                    PartyBG.ElementAt(i).File = "Menu/BattleUnitDetails";
                }
                PartyBG.ElementAt(SelectedAction).File = "Menu/BattleUnitDetailsSelected";

                // Here the bobbing marks units that can learn the move, instead of units with stat
                // points as in UpdateMenu.
                Bounce++;
                foreach (Unit u in PARTY)
                {
                    if (u.canLearn(move))
                    {
                        if (Bounce < 21)
                        {
                            PartyBG.ElementAt(PARTY.IndexOf(u)).Position += new Vector2(0f, 0.4f);
                        }
                        else
                        {
                            PartyBG.ElementAt(PARTY.IndexOf(u)).Position -= new Vector2(0f, 0.4f);
                            if (Bounce > 40)
                            {
                                Bounce = 0;
                            }
                        }
                    }
                }
            }
            else
            {
                // Slot phase: selection runs 0 to 3 over the unit's first four MoveSet entries and
                // wraps at both ends.
                inputcounter++;
                if (inputcounter > GlobalData.INPUT_COUNTER)
                {
                    if (UserInput.OK())
                    {
                        // Slot 0 can never be overwritten. OK on it does nothing, and the player
                        // stays in the slot phase.
                        if (selection != 0)
                        {
                            // A non-empty ability being replaced goes back into the bag. Its count
                            // is raised by 1, or it is added with a count of 1 if it had no entry.
                            if (PARTY.ElementAt(SelectedAction).MoveSet[selection].movetype != Ability.MOVETYPE.EMPTY)
                            {
                                if (bag.ContainsKey(PARTY.ElementAt(SelectedAction).MoveSet[selection].AbilityName))
                                {
                                    bag[PARTY.ElementAt(SelectedAction).MoveSet[selection].AbilityName] += 1;
                                }
                                else
                                {
                                    bag.Add(PARTY.ElementAt(SelectedAction).MoveSet[selection].AbilityName, 1);
                                }
                            }

                            // The new move takes the slot and one copy leaves the bag. For
                            // example, a bag of {"Fire":1} with "Ice" in the slot ends up as
                            // {"Ice":1}. move.AbilityName must already be a key in bag, or the
                            // indexer throws KeyNotFoundException.
                            PARTY.ElementAt(SelectedAction).MoveSet[selection] = move;
                            // An entry whose count reaches 0 is removed, so bag never holds names
                            // with a zero count.
                            bag[move.AbilityName] -= 1;
                            if (bag[move.AbilityName] == 0)
                            {
                                bag.Remove(move.AbilityName);
                            }
                            SoundManager.PlaySound(5);
                            DisplayMoves = false;
                            SelectedAction = 0;
                            inputcounter = 0;
                            return true;
                        }
                    }

                    if (UserInput.BACK())
                    {
                        SoundManager.PlaySound(3);
                        DisplayMoves = false;
                        inputcounter = 0;
                    }

                    if (UserInput.UP())
                    {
                        inputcounter = 0;
                        selection--;
                        SoundManager.PlaySound(3);
                    }
                    if (UserInput.DOWN())
                    {
                        inputcounter = 0;
                        selection++;
                        SoundManager.PlaySound(3);
                    }
                }
                // Wrap runs before the arrow is placed, so the arrow is always on one of the four
                // rows.
                if (selection < 0)
                {
                    selection = 3;
                }
                if (selection > 3)
                {
                    selection = 0;
                }

                // The arrow rows are 50 px apart starting at y 315, matching the four move names
                // that Draw writes at y 310 to 460.
                if (selection == 0)
                {
                    OptionsArrow.Position = new Vector2(632, 315);
                }
                if (selection == 1)
                {
                    OptionsArrow.Position = new Vector2(632, 365);
                }
                if (selection == 2)
                {
                    OptionsArrow.Position = new Vector2(632, 415);
                }
                if (selection == 3)
                {
                    OptionsArrow.Position = new Vector2(632, 465);
                }
            }
            return false;
        }

        /// <summary>
        /// Draws in layer order: backdrop, unit slots, then per-unit text, portraits and bars
        /// positioned relative to each slot's current position, then any open panel on top. Because
        /// everything follows the slot position, the bobbing moves a unit's text and bars along
        /// with its slot.
        /// </summary>
        public void Draw(SpriteBatch SB)
        {
            Background.Draw(SB);
            foreach (Sprite s in PartyBG)
            {
                s.Draw(SB);
            }

            foreach (Unit u in PARTY)
            {
                // Name/level, HP and MP text sit at fixed offsets from the slot: 440, 475 and 495
                // px down, 530 px across.
                SB.DrawString(UVfont, u.Name + "  LVL " + u.Level,
                   PartyBG.ElementAt(PARTY.IndexOf(u)).Position + new Vector2(530, 440), Color.White);
                SB.DrawString(HPMPfont, "HP " + u.CurrentHP + "/" + u.HP,
                    PartyBG.ElementAt(PARTY.IndexOf(u)).Position + new Vector2(530, 475), Color.White);
                SB.DrawString(HPMPfont, "MP " + u.CurrentMP + "/" + u.MP,
                    PartyBG.ElementAt(PARTY.IndexOf(u)).Position + new Vector2(530, 495), Color.White);
            }

            foreach (Sprite s in PartyIMGS)
            {
                // Portraits are repositioned every frame from the slot with the same index, at 750
                // px across and 440 down.
                s.SetPos(PartyBG.ElementAt(PartyIMGS.IndexOf(s)).Position.X + 750, PartyBG.ElementAt(PartyIMGS.IndexOf(s)).Position.Y + 440);
                s.Draw(SB);
            }

            foreach (Sprite divide in partyDivs)
            {
                // The divider is anchored at (620, 495) from its slot, and both bars are laid out
                // from it.
                divide.Position = PartyBG.ElementAt(partyDivs.IndexOf(divide)).Position + new Vector2(620, 495);

                // The health row starts 10 px above the divider and the mana row 2 px below it.
                // Each of the 100 segments steps 2 px to the right, so a full bar spans 200 px.
                Vector2 Position = divide.Position - new Vector2(0, 10);
                Vector2 Position2 = divide.Position + new Vector2(0, 2);
                for (int i = 0; i < 100; i++)
                {
                    PartyHealth.ElementAt(partyDivs.IndexOf(divide)).ElementAt(i).Position = Position;
                    PartyMana.ElementAt(partyDivs.IndexOf(divide)).ElementAt(i).Position = Position2;
                    Position += new Vector2(2, 0);
                    Position2 += new Vector2(2, 0);
                }

                // Only the first getHPPercent segments are drawn. For example, 30 draws 30
                // segments, 60 px wide. The value must lie within 0–100, because the bar has
                // exactly 100 sprites.
                int length = PARTY.ElementAt(partyDivs.IndexOf(divide)).getHPPercent();
                for (int i = 0; i < length; i++)
                {
                    // The colour comes from the percent: above 50 uses the plain health image,
                    // below 50 the Y variant and below 25 the R variant. A later test overrides an
                    // earlier one, so 20 ends up with the R image.
                    if (length > 50)
                    {
                        PartyHealth.ElementAt(partyDivs.IndexOf(divide)).ElementAt(i).File = "Battle/health";
                    }
                    if (length < 50)
                    {
                        PartyHealth.ElementAt(partyDivs.IndexOf(divide)).ElementAt(i).File = "Battle/healthY";
                    }
                    if (length < 25)
                    {
                        PartyHealth.ElementAt(partyDivs.IndexOf(divide)).ElementAt(i).File = "Battle/healthR";
                    }

                    PartyHealth.ElementAt(partyDivs.IndexOf(divide)).ElementAt(i).Draw(SB);
                }

                length = PARTY.ElementAt(partyDivs.IndexOf(divide)).getMPPercent();
                for (int i = 0; i < length; i++)
                {
                    PartyMana.ElementAt(partyDivs.IndexOf(divide)).ElementAt(i).Draw(SB);
                }
            }

            foreach (Sprite hpmp in partyHPMP)
            {
                // The HP/MP label is placed 2 px above the first health segment, so it follows the
                // bar.
                hpmp.Position = PartyHealth.ElementAt(partyHPMP.IndexOf(hpmp)).ElementAt(0).Position - new Vector2(0, 2);
                hpmp.Draw(SB);
            }

            // When the option list is open, the list is drawn unless the equip panel is open, in
            // which case the equip panel replaces it. The status and level-up panels are drawn
            // after the list, on top of it.
            if (ShowOptions)
            {
                if (!ShowMoves)
                {
                    Info.Draw(SB);
                    OptionsBG.Draw(SB);
                    if (selectedOption == 0)
                    {
                        OptionsArrow.Position = new Vector2(632, 315);
                        InfoText = "SWITCH ORDER";
                    }
                    if (selectedOption == 1)
                    {
                        OptionsArrow.Position = new Vector2(632, 365);
                        InfoText = "STATUS MENU";
                    }
                    if (selectedOption == 2)
                    {
                        OptionsArrow.Position = new Vector2(632, 415);
                        InfoText = "EQUIP MENU";
                    }
                    if (selectedOption == 3)
                    {
                        OptionsArrow.Position = new Vector2(632, 465);
                        InfoText = "LEVEL UP MENU";
                    }


                    OptionsArrow.Draw(SB);

                    // Half the measured text size is used as the origin, which centres the hint
                    // text on (416, 640) whatever its length.
                    Vector2 origin = font.MeasureString(InfoText) / 2;
                    SB.DrawString(font, InfoText, new Vector2(416, 640), Color.White, 0, origin, 1, SpriteEffects.None, 0.5f);

                    SB.DrawString(font, "SWITCH", new Vector2(662, 310), Color.White);
                    SB.DrawString(font, "STATUS", new Vector2(662, 360), Color.White);
                    SB.DrawString(font, "EQUIP", new Vector2(662, 410), Color.White);
                    // LEVEL UP is greyed out when the selected unit has no stat points, matching
                    // UpdateMenu's refusal to open that panel.
                    if (PARTY[SelectedUnit].StatPoints > 0)
                    {
                        SB.DrawString(font, "LEVEL UP", new Vector2(662, 460), Color.White);
                    }
                    else
                    {
                        SB.DrawString(font, "LEVEL UP", new Vector2(662, 460), Color.Gray);
                    }
                }
                else
                {
                    EquipOf.Draw(SB);
                }

                if (ShowStatus)
                {
                    StatusOf.Draw(SB);
                }
                if (ShowLevelUp)
                {
                    LevelMenu.Draw(SB);
                }
            }

            // The slot list for UpdateEquipMove's second phase shows the first four MoveSet names
            // of the unit at SelectedAction. The arrow is drawn at the position UpdateEquipMove
            // last gave it.
            if (DisplayMoves)
            {
                OptionsBG.Draw(SB);
                SB.DrawString(font, PARTY.ElementAt(SelectedAction).MoveSet[0].AbilityName, new Vector2(662, 310), Color.White);
                SB.DrawString(font, PARTY.ElementAt(SelectedAction).MoveSet[1].AbilityName, new Vector2(662, 360), Color.White);
                SB.DrawString(font, PARTY.ElementAt(SelectedAction).MoveSet[2].AbilityName, new Vector2(662, 410), Color.White);
                SB.DrawString(font, PARTY.ElementAt(SelectedAction).MoveSet[3].AbilityName, new Vector2(662, 460), Color.White);

                OptionsArrow.Draw(SB);
            }
        }
    }
}
