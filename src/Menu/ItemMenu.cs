/*
 * Runs the inventory screen over three name-to-count bags (items, key items, abilities) read from
 * the player, laying out one highlight sprite per entry in columns of eight. Update is called
 * every frame on the field and UpdateBattle in combat; both advance the shared input counter,
 * which gates when a button press is accepted. From the list, Update hands control to a unit
 * picker (item use), a move-equip screen, a map view or a teleport picker, and it returns true
 * when the menu should close or a teleport has been chosen. UseItem applies an item's effect and
 * decrements its count. SetBagSizes must run again after any bag changes so the sprite arrays and
 * counts match. Draw renders whichever mode is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPG.Input;
using RPG.Sound;
using Editor.SpriteClasses;
using RPG.PlayerUnits;
using RPG.Abilities;
using RPG.Player;
using RPG.Area.Logic;
using RPG.Area;

namespace RPG.Menu
{
    /// <summary>
    /// Selection state is spread over several flags (SelectUnit, SelectUnitMove, ShowMap, ShowTPD,
    /// PerformTP); the main list only takes input while the first four are all false.
    /// </summary>
    class ItemMenu
    {
        public Sprite Background { get; set; }
        public SpriteFont font { get; set; }
        public Sprite[] SelectionSprites { get; set; }
        public Sprite[] KeySelectionSprites { get; set; }
        public Sprite[] MoveSelectionSprites { get; set; }
        /// <summary>
        /// Each bag maps an entry name to its count. Entries are addressed by position through
        /// ElementAt, so a list index lines up with the dictionary's enumeration order, and Draw
        /// uses that same order.
        /// </summary>
        public Dictionary<string, int> BAG;
        public Dictionary<string, int> KEYBAG;
        public Dictionary<string, int> MOVEBAG;
        /// <summary>
        /// These are cached copies of the bag sizes, refreshed only by SetBagSizes. Every index
        /// check in Update and Draw uses these values, not the live dictionaries.
        /// </summary>
        int ItemCount;
        int KeyItemCount;
        int MoveCount;
        int Money;
        const int SELECT = 3;
        /// <summary>
        /// Index into PARTY returned by the unit menu. This class treats any value of 10 or above
        /// as no unit chosen, and UpdateBattle sets it to 10 when nothing was used.
        /// </summary>
        public int selectedUnit;

        List<Unit> PARTY;

        public Sprite MAP;
        public Sprite PlayerHead;

        /// <summary>
        /// Flat index into the current bag. Rows step by 1 and columns by 8, matching the
        /// eight-per-column layout.
        /// </summary>
        private int Selection = 0;

        /// <summary>
        /// Counts frames since the last accepted press; a press only registers once it exceeds
        /// GlobalData.INPUT_COUNTER. Most accepted actions set it back to 0.
        /// </summary>
        private int input = -5;
        private bool SelectUnit = false;
        private bool SelectUnitMove = false;
        private bool remove = false;
        /// <summary>
        /// 0 = items, 1 = key items, 2 = abilities; LB/RB wrap around through the three.
        /// </summary>
        private int currentBag = 0;

        public ItemMenu(ContentManager theContentManager, CPlayer player,string location = "")
        {
            // ScrollCutOff is assigned here, although its field is declared below the constructor.
            Background = new Sprite(new Vector2(0, 0), 1.0f, "Menu/ItemMenuBG", theContentManager);
            ScrollCutOff = new Sprite(new Vector2(0, 0), 1.0f, "Menu/ScrollCutOff", theContentManager);
            font = theContentManager.Load<SpriteFont>("NPCText");

            Money = player.Money;
            BAG = player.GetBag();
            KEYBAG = player.GetKeyBag();
            MOVEBAG = player.GetMoveBag();

            // This has to follow the three bag loads, because it sizes the sprite arrays from
            // them.
            SetBagSizes(theContentManager);

            LeftArrow = new Sprite(new Vector2(50, 630), 1f, "Menu/arrow1", theContentManager);
            RightArrow = new Sprite(new Vector2(750, 630), 1f, "Menu/arrow", theContentManager);
            MAP = new Sprite(new Vector2(0,0),1f, "MAP", theContentManager);
            TPText = new Sprite(new Vector2(0, 0), 1f, "TeleportText", theContentManager);
            PlayerHead = new Sprite(new Vector2(0, 0), 1.0f, "head", theContentManager);
            NewLocationBox = new Sprite(new Vector2(2,2), 1.0f, "TownLabel", theContentManager);
            uMenu = new UnitMenu(player.Party, theContentManager, null);
            PARTY = player.Party;
            // LOCATION must be set before setHeadPosition, which reads it to place the player
            // marker on the map.
            LOCATION = location;
            setHeadPosition();

            // Builds the teleport destination lists once, from the areas the player has visited at
            // construction time.
            GetTPLocations(player);

            // Clears the counter so a press carried over from opening the menu is not read on the
            // first frames.
            input = 0;
        }
        public Sprite ScrollCutOff;
        /// <summary>
        /// Rebuilds all three sprite arrays from the current bag sizes, so any highlight state is
        /// lost. Update reapplies the highlight on the next frame.
        /// </summary>
        private void SetBagSizes(ContentManager theContentManager)
        {
            ItemCount = BAG.Count();
            KeyItemCount = KEYBAG.Count();
            MoveCount = MOVEBAG.Count();
            SelectionSprites = new Sprite[ItemCount];
            KeySelectionSprites = new Sprite[KeyItemCount];
            MoveSelectionSprites = new Sprite[MoveCount];

            // Each column holds 8 entries, 60 apart, starting at y = -285. Index 0 sits at (10,
            // -285) and index 7 at (10, 135). After index 7 the column resets to y = -285 and x
            // moves to 225, so index 8 is at (225, -285). Breaks happen only after indices 7, 15
            // and 23, so entries from index 32 on keep stacking down the fourth column.
            int y = -285;
            int x = 10;
            for (int i = 0; i < ItemCount; i++)
            {
                SelectionSprites[i] = new Sprite(new Vector2(x, y), .75f, "Menu/SelectionItem1", theContentManager);
                y += 60;
                if (i == 7 || i == 15 || i == 23)
                {
                    y = -285;
                    x += 215;
                }

            }
            x = 10;
            y = -285;
            for (int i = 0; i < KeyItemCount; i++)
            {
                KeySelectionSprites[i] = new Sprite(new Vector2(x, y), .75f, "Menu/SelectionItem1", theContentManager);
                y += 60;
                if (i == 7 || i == 15 || i == 23)
                {
                    y = -285;
                    x += 215;
                }
            }
            x = 10;
            y = -285;
            for (int i = 0; i < MoveCount; i++)
            {
                MoveSelectionSprites[i] = new Sprite(new Vector2(x, y), .75f, "Menu/SelectionItem1", theContentManager);
                y += 60;
                if (i == 7 || i == 15 || i == 23)
                {
                    y = -285;
                    x += 215;
                }
            }
        }

        /// <summary>
        /// Returns true when BACK is pressed on the main list or a teleport is confirmed; the
        /// caller treats true as leaving the menu. The sub-mode blocks below run after the main
        /// list within the same frame, each checking its own flag.
        /// </summary>
        public bool Update(ContentManager theContentManager)
        {
            input++;
            // Main list navigation is active only when no unit picker, move equip, map or teleport
            // overlay is open.
            if (!SelectUnit && !SelectUnitMove && !ShowMap && !ShowTPD)
            {
                if (input > GlobalData.INPUT_COUNTER)
                {//////////////Select Options//////
                    if (UserInput.OK())
                    {
                        if (currentBag == 0)
                        {
                            if (ItemCount > 0)
                            {
                                // The item's index is stored for UseItem, which looks up the name
                                // from BAG after a unit is picked.
                                SelectedItem = Selection;
                                SelectUnit = true;
                            }
                        }
                        if (currentBag == 1)
                        {
                            if (KeyItemCount > 0)
                            {
                                SelectedItem = Selection;
                                if (KEYBAG.ElementAt(SelectedItem).Key == "MAP")
                                {
                                    ShowMap = true;
                                }
                                if (KEYBAG.ElementAt(SelectedItem).Key == "TPD")
                                {
                                   // The teleport picker only opens when the current location name
                                   // does not start with "KE". The counter resets either way so
                                   // the same OK press is not read again.
                                   if(!(LOCATION.StartsWith("KE")) )
                                   {
                                        ShowTPD = true;
                                        PerformTP = false;
                                        currentTPIndex = 0;
                                    }
                                    input = 0;
                                }
                                
                            }                            
                        }
                        if (currentBag == 2)
                        {
                            if (MoveCount > 0)
                            { 
                                // Ability equipping reads the entry straight from Selection rather
                                // than SelectedItem.
                                SelectUnitMove = true; 
                            }
                        }
                        // Reached for every OK in the list, so the click sound plays and the
                        // counter resets even when the bag is empty.
                        input = 0;
                        SoundManager.PlaySound(3);

                    }
                    if (UserInput.BACK())
                    {
                        SoundManager.PlaySound(3);
                        return true;
                    }
                    // Each direction is tested on its own, so several can apply in one frame. The
                    // clamping below keeps Selection in range afterwards.
                    if (UserInput.UP())
                    {

                        input = 0;
                        Selection--;
                        SoundManager.PlaySound(3);
                    }
                    if (UserInput.DOWN())
                    {
                        input = 0;
                        Selection++;
                        SoundManager.PlaySound(3);
                    }
                    if (UserInput.LB())
                    {
                        currentBag--;

                        input = 0;
                        SoundManager.PlaySound(3);
                        Selection = 0;
                    }
                    if (UserInput.RB())
                    {
                        currentBag++;
                        input = 0;
                        SoundManager.PlaySound(3);
                        Selection = 0;
                    }
                    // A step of 8 moves one column. From index 10, RIGHT gives 18, and with only
                    // 14 items the clamp below brings it back to 13.
                    if (UserInput.LEFT())
                    {
                        input = 0;
                        SoundManager.PlaySound(3);
                        Selection -= 8;
                    }
                    if (UserInput.RIGHT())
                    {
                        input = 0;
                        SoundManager.PlaySound(3);
                        Selection += 8;
                    }
                }
                // Wraps the bag index so LB from items lands on abilities and RB from abilities
                // lands on items.
                if (currentBag < 0) { currentBag = 2; }
                if (currentBag > 2) { currentBag = 0; }
                if (currentBag == 0)
                {
                    // Clamps to the first or last entry rather than wrapping. With an empty bag
                    // the second check leaves Selection at -1, which is why the highlight below is
                    // guarded by ItemCount.
                    if (Selection < 0) { Selection = 0; }
                    if (Selection >= ItemCount) { Selection = ItemCount - 1; }
                    // Clears all highlights, then marks only the selected entry.
                    for (int i = 0; i < ItemCount; i++)
                    {
                        SelectionSprites[i].File = "Menu/SelectionItem1";
                    }
                    if (ItemCount > 0)
                    {
                        SelectionSprites[Selection].File = "Menu/SelectionItemSelected1";
                    }
                }
                if (currentBag == 1)
                {
                    if (Selection < 0) { Selection = 0; }
                    if (Selection >= KeyItemCount ) { Selection = KeyItemCount - 1; }
                    for (int i = 0; i < KeyItemCount; i++)
                    {
                        KeySelectionSprites[i].File = "Menu/SelectionItem1";
                    }
                    KeySelectionSprites[Selection].File = "Menu/SelectionItemSelected1";

                }

                if (currentBag == 2)
                {
                    if (Selection < 0) { Selection = 0; }
                    if (Selection >= MoveCount) { Selection = MoveCount - 1; }
                    for (int i = 0; i < MoveCount; i++)
                    {
                        MoveSelectionSprites[i].File = "Menu/SelectionItem1";
                    }
                    if (MoveCount > 0)
                    { 
                        MoveSelectionSprites[Selection].File = "Menu/SelectionItemSelected1";
                    }

                }


            }

            // The unit menu keeps control until UpdateItem reports a choice in selectedUnit. A
            // valid unit gets the item and SelectUnit stays true, so the same item can go on to
            // further units. UseItem ends the picker when the stack runs out; otherwise the picker
            // closes when a value of 10 or more comes back.
            if (SelectUnit)////Select item if OK is pressed
            {
                if (uMenu.UpdateItem(ref selectedUnit))
                {
                    if (selectedUnit < 10)
                    {
                        remove = false;
                        UseItem(BAG.ElementAt(SelectedItem).Key, PARTY.ElementAt(selectedUnit));
                        // UseItem may have removed the entry, so the counts and sprite arrays are
                        // rebuilt to match the bag.
                        SetBagSizes(theContentManager);
                    }
                    else
                    {
                        SelectUnit = false;

                    }

                    input = 0;
                }
            }
            if (SelectUnitMove)////Select item if OK is pressed
            {
                // The move bag is passed by reference together with the Ability parsed from the
                // selected name. UpdateEquipMove returning true ends equip mode.
                if (uMenu.UpdateEquipMove(ref MOVEBAG, Ability.getMoveFromString(MOVEBAG.ElementAt(Selection).Key)))
                {
                    SelectUnitMove = false;
                    SetBagSizes(theContentManager);
                    input = 0;
                    // This resets only when Selection is above the new count. The main list clamp
                    // then bounds it on the next frame, now that SelectUnitMove is false.
                    if (Selection > MOVEBAG.Count())
                    {
                        Selection = 0;
                    }
                }
            }

            // The counter advances a second time here, so it moves two per frame while the map is
            // open. BACK is accepted after 10.
            if (ShowMap)
            {
                // This runs every frame so the marker returns to the current location. When
                // LOCATION matches no name, the marker keeps its last position.
                setHeadPosition();
                input++;
                if (input > 10)
                {
                    if (UserInput.BACK())
                    {
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                        ShowMap = false;
                        input = 0;
                    }
                }
            }
            // The counter also advances twice per frame here, against a threshold of twice
            // INPUT_COUNTER.
            if (ShowTPD)
            {
                input++;
                if (input > GlobalData.INPUT_COUNTER * 2)
                {
                    if (UserInput.BACK())
                    {
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                        ShowTPD = false;
                        input = 0;
                    }

                    if (UserInput.LEFT())
                    {
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                        currentTPIndex--;
                        input = 0;

                    }
                    if (UserInput.RIGHT())
                    {
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                        currentTPIndex++;
                        input = 0;

                    }
                    // Confirming closes the picker and sets PerformTP. The block below then acts
                    // on it in the same frame.
                    if (UserInput.OK())
                    {
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                        ShowTPD = false;
                        PerformTP = true;
                        input = 0;
                    }
                }

                // Wraps the destination index at both ends: with 3 destinations, -1 becomes 2 and
                // 3 becomes 0.
                if (currentTPIndex < 0)
                {
                    currentTPIndex = TPLocations.Count() - 1;
                }
                if (currentTPIndex == TPLocations.Count())
                {
                    currentTPIndex = 0;
                }
                // The marker jumps to the highlighted destination's map position.
                PlayerHead.Position = TPLocations[currentTPIndex];
            }
            if (PerformTP)
            {
                GlobalData.PERFORMTPANIMATION = true;
                GlobalData.TPANIMTIMER = 0;
                // TPNames, TPCoords and TPLocations are parallel lists, so one index picks the
                // area name, its coordinates and its marker together.
                GlobalData.AreaName = TPNames[currentTPIndex];
                GlobalData.xPos = (int)TPCoords[currentTPIndex].X;
                GlobalData.yPos = (int)TPCoords[currentTPIndex].Y;

                return true;

            }
            return false;

        }
        /// <summary>
        /// Battle version: items bag only, no bag switching, and Selection wraps instead of
        /// clamping. It returns true on BACK (with selectedUnit set to 10) or after any attempt to
        /// use an item on a unit.
        /// </summary>
        public bool UpdateBattle()
        {
            input++;
            if (!SelectUnit)
            {
                if (input > GlobalData.INPUT_COUNTER)
                {//////////////Select Options//////
                    if (UserInput.OK())
                    {
                        if (ItemCount > 0)
                        {
                            SelectedItem = Selection;
                            SelectUnit = true;
                        }
                        input = 0;
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);

                    }
                    if (UserInput.BACK())
                    {
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                        selectedUnit = 10;
                        return true;

                    }
                    if (UserInput.UP())
                    {
                        input = 0;
                        Selection--;
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                    }
                    if (UserInput.DOWN())
                    {
                        input = 0;
                        Selection++;
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                    }
                }
                // Wraps around: with 4 items, -1 becomes 3 and 4 becomes 0. With no items,
                // Selection ends at -1, and the highlight is skipped by the guard below.
                if (Selection < 0)
                {
                    Selection = ItemCount - 1;
                }
                if (Selection == ItemCount) { Selection = 0; }
                for (int i = 0; i < ItemCount; i++)
                {
                    SelectionSprites[i].File = "Menu/SelectionItem1";
                }
                if (ItemCount > 0)
                {
                    SelectionSprites[Selection].File = "Menu/SelectionItemSelected1";
                }
            }
            else////Select item if OK is pressed
            {

                if (uMenu.UpdateItem(ref selectedUnit))
                {
                    // The picker is closed before the item is applied, so at most one item is used
                    // per battle action.
                    SelectUnit = false;
                    if (selectedUnit < 10)
                    {
                        remove = false;
                        UseItem(BAG.ElementAt(SelectedItem).Key, PARTY.ElementAt(selectedUnit));
                        // If the item had no effect, selectedUnit is forced to 10. The caller then
                        // sees no unit and no item used, even though true is returned.
                        if (!remove) { selectedUnit = 10; }

                        return true;
                    }
                    // Reached when the unit menu was cancelled (value 10 or more); control returns
                    // to the item list.
                    input = 0;
                }
            }
            return false;
        }
        /// <summary>
        /// Clears only the counter, the selection and the chosen unit. The bag tab, the mode flags
        /// and PerformTP keep their values.
        /// </summary>
        public void Reset()
        {
            input = 0;
            Selection = 0;
            selectedUnit = 0;
        }
        /// <summary>
        /// While a unit or move is being chosen, only the unit menu is drawn. Otherwise the active
        /// bag, its descriptions and the shared footer are drawn.
        /// </summary>
        public void Draw(SpriteBatch SB)
        {
            if (!SelectUnit && !SelectUnitMove)
            {
                Background.Draw(SB);
                if (currentBag == 0)
                {
                    float y = 0;
                    float x = 20;
                    // Falls back to y = 0 when there are no item sprites to read a position from.
                    try
                    {
                        // Text is placed 410 below its sprite's y, so an entry whose sprite sits
                        // at -285 has its text at 125.
                        y = SelectionSprites[0].Position.Y + 410;
                    }
                    catch
                    {
                        y = 0;
                    }
                    ScrollCutOff.Draw(SB);
                    if (ItemCount > 0)
                    {
                        for (int i = 0; i < ItemCount; i++)
                        {
                            SelectionSprites[i].Draw(SB);
                        }


                        int count = 0;
                        foreach (KeyValuePair<string, int> ItemAndCount in BAG)
                        {
                            // The count and name use the same eight-per-column breaks as
                            // SetBagSizes, so each text line sits on its sprite. The name is
                            // offset 40 to the right of the count.
                            SB.DrawString(font, ItemAndCount.Value.ToString() + "x", new Vector2(x, y), Color.White, 0, new Vector2(0, 0), .75f, 0, 0.5f);
                            SB.DrawString(font, ItemAndCount.Key, new Vector2(x + 40, y), Color.White, 0, new Vector2(0, 0), .75f, 0, 0.5f);

                            y += 60;
                            if (count == 7 || count == 15 || count == 23)
                            {
                                y = SelectionSprites[0].Position.Y + 410;
                                x += 215;
                            }
                            count ++;
                        }
                        // Any exception from the description lookup is swallowed, and the
                        // description is simply not drawn that frame.
                        try
                        {
                            SB.DrawString(font, GetDescription(BAG.ElementAt(Selection).Key), new Vector2(290, 600), Color.White);
                        }
                        catch { }

                    }

                    SB.DrawString(font, "ITEMS", new Vector2(60, 35), Color.White);
                    
                }
                if (currentBag == 1)
                {
                    float y = KeySelectionSprites[0].Position.Y + 410;
                    float x = 20;
                    for (int i = 0; i < KeyItemCount; i++)
                    {
                        KeySelectionSprites[i].Draw(SB);
                    }

                    int count = 0;
                    foreach (KeyValuePair<string, int> item in KEYBAG)
                    {
                        SB.DrawString(font, item.Key, new Vector2(x, y), Color.White, 0, new Vector2(0, 0), .75f, 0, 0.5f);
                        y += 60;
                        if (count == 7 || count == 15 || count == 23)
                        {
                            y = KeySelectionSprites[0].Position.Y + 410;
                            x += 215;
                        }
                        count++;
                    }

                    ScrollCutOff.Draw(SB);
                    SB.DrawString(font, GetDescription(KEYBAG.ElementAt(Selection).Key), new Vector2(290, 600), Color.White);
                    SB.DrawString(font, "KEY ITEMS", new Vector2(60, 35), Color.White);
                    // The map and teleport overlays are drawn after the key item list within this
                    // bag's branch, so they only appear while the key items bag is active.
                    if(ShowMap)
                    {
                        MAP.Draw(SB);
                        PlayerHead.Draw(SB);
                    }
                    if (ShowTPD)
                    {
                        MAP.Draw(SB);
                        PlayerHead.Draw(SB);
                        NewLocationBox.Draw(SB);
                        // Shows the display name of the highlighted destination, which shares its
                        // index with TPLocations.
                        SB.DrawString(font, TPDisplayNames.ElementAt(currentTPIndex), new Vector2(10, 15), Color.White);
                        TPText.Draw(SB);
                    }
                }
                if (currentBag == 2)
                {
                    float x = 20;
                    float y = 0;
                    try
                    {
                        y = MoveSelectionSprites[0].Position.Y + 410;
                    }
                    catch
                    {
                        y = 0;
                    }
                    ScrollCutOff.Draw(SB);
                    if (MoveCount > 0)
                    {
                        for (int i = 0; i < MoveCount; i++)
                        {
                            MoveSelectionSprites[i].Draw(SB);
                        }


                        int count = 0;
                        foreach (KeyValuePair<string, int> ItemAndCount in MOVEBAG)
                        {
                            SB.DrawString(font, ItemAndCount.Value.ToString() + "x", new Vector2(x, y), Color.White, 0, new Vector2(0, 0), .75f, 0, 0.5f);
                            // Ability names sit 25 to the right of the count, and their colour
                            // comes from GetColour.
                            SB.DrawString(font, ItemAndCount.Key, new Vector2(x + 25, y), GetColour(Ability.getMoveFromString(ItemAndCount.Key)), 0, new Vector2(0, 0), .75f, 0, 0.5f);

                            y += 60;
                            if (count == 7 || count == 15 || count == 23)
                            {
                                y = MoveSelectionSprites[0].Position.Y + 410;
                                x += 215;
                            }
                            count++;
                        }
                        try
                        {
                            SB.DrawString(font, GetMoveDesc(Ability.getMoveFromString(MOVEBAG.ElementAt(Selection).Key)), new Vector2(200, 600), Color.White);
                        }
                        catch { }

                    }

                    SB.DrawString(font, "ABILITY LIST", new Vector2(60, 35), Color.White);

                }
                // The bag arrows, button labels and gold total are hidden while either overlay is
                // open.
                if (!ShowMap && !ShowTPD)
                {
                    LeftArrow.Draw(SB);
                    RightArrow.Draw(SB);
                    SB.DrawString(font, "LB", new Vector2(50, 660), Color.White);
                    SB.DrawString(font, "RB", new Vector2(750, 660), Color.White);
                    SB.DrawString(font, "GOLD: " + Money, new Vector2(550, 30), Color.White);
                }

            }
            else
            {
                uMenu.Draw(SB);
            }
        }



        /// <summary>
        /// Matches the exact item name; "\r\n" splits the text over two lines. Any other name gives
        /// an empty string.
        /// </summary>
        private string GetDescription(string item)
        {
            if (item == "SALVE") { return "RESTORE 25 HP TO\r\nA SINGLE UNIT"; }

            if (item == "MEGASALVE") { return "RESTORE 50 HP TO\r\nA SINGLE UNIT"; }

            if (item == "GIGASALVE") { return "RESTORE 100 HP TO\r\nA SINGLE UNIT"; }

            if (item == "POTION") { return "RESTORE 25 MP TO\r\nA SINGLE UNIT"; }

            if (item == "MEGPOTION") { return "RESTORE 50 MP TO\r\nA SINGLE UNIT"; }

            if (item == "GIGPOTION") { return "RESTORE 100 MP TO\r\nA SINGLE UNIT"; }

            if (item == "FULL HEAL") { return "FULLY RESTORE \r\nA SINGLE UNIT"; }

            if (item == "HP+") { return "INCREASE MAX HP OF\r\nA SINGLE UNIT"; }

            if (item == "MP+") { return "INCREASE MAX MP OF\r\nA SINGLE UNIT"; }

            if (item == "ATTACK+") { return "INCREASE ATTACK OF\r\nA SINGLE UNIT"; }

            if (item == "DEFENCE+"){return "INCREASE DEFENCE OF\r\nA SINGLE UNIT";}

            if (item == "MAGICATT+") { return "INCREASE MAGIC ATTACK OF\r\nA SINGLE UNIT"; }

            if (item == "MAGICDEF+") { return "INCREASE MAGIC DEFENCE OF\r\nA SINGLE UNIT"; }

            if (item == "SPEED+") { return "INCREASE SPEED OF\r\nA SINGLE UNIT"; }

            if (item == "LEVEL+") { return "INCREASE LEVEL OF\r\nA SINGLE UNIT"; }

            if (item == "REVIVE") { return "REVIVE A UNIT"; }

            if (item == "REVIVE+") { return "REVIVE A UNIT"; }

            if (item == "ROBES") { return "TRAINING ROBES";}

            if (item == "TPD") { return "A TELEPORTATION\r\nDEVICE"; }

            if (item == "MAP") { return "MAP OF THE REGION"; }
            return "";
        }
        /// <summary>
        /// Status moves show only their MP cost and STATUSDESC. Other moves show damage, MP,
        /// element and physical/magical type. An element or type not listed leaves that field
        /// blank.
        /// </summary>
        private string GetMoveDesc(Ability move)
        {
            string element = "";
            string type = "";
            if(move.element == Ability.ELEMENT.FIRE)
            {element = "FIRE";}
            if (move.element == Ability.ELEMENT.NATURE)
            { element = "NATURE"; }
            if (move.element == Ability.ELEMENT.WATER)
            { element = "WATER"; }
            if (move.element == Ability.ELEMENT.NORMAL)
            { element = "NORMAL"; }
            if (move.element == Ability.ELEMENT.EARTH)
            { element = "EARTH"; }
            if (move.element == Ability.ELEMENT.WIND)
            { element = "WIND"; }
            if (move.element == Ability.ELEMENT.LIGHTNING)
            { element = "LIGHNING"; }
            if (move.element == Ability.ELEMENT.DARK)
            { element = "DARK"; }
            if (move.element == Ability.ELEMENT.LIGHT)
            { element = "LIGHT"; }

            if(move.movetype == Ability.MOVETYPE.PHYSICAL)
            {type = "PHYSICAL";}
            if (move.movetype == Ability.MOVETYPE.MAGICAL)
            { type = "MAGICAL"; }

            if (move.movetype == Ability.MOVETYPE.STATUS)
            {return "MP: " + move.ManaCost + "\r\nEFFECT: " + move.STATUSDESC;}

            return " DAMAGE:" + move.MoveDamage + " MP:" + move.ManaCost + "\r\n ELEMENT:" + element + " TYPE:" + type;
        }
        /// <summary>
        /// Returns white for every move, so all ability names draw in the same colour.
        /// </summary>
        private Color GetColour(Ability move)
        {
            return Color.White;
        }


        /// <summary>
        /// Each branch sets remove only when the item would have an effect. After that, one is
        /// taken off the stack, the entry is deleted at zero (which also ends the unit picker), and
        /// sound 5 plays; otherwise sound 6 plays. Callers set remove to false before calling. The
        /// name must be a key in BAG, or the decrement fails.
        /// </summary>
        public void UseItem(string item,Unit unit)
        {
            if( item == "REVIVE")
            {
                // Works only on a unit at 0 HP and gives back a fifth of max HP: with HP 100, the
                // unit returns at 20.
                if (unit.CurrentHP == 0)
                {
                    unit.AddHP(unit.HP / 5);
                    remove = true;
                }
            }
            if( item == "REVIVE+")
            {
                if (unit.CurrentHP == 0)
                {
                    unit.AddHP(unit.HP );
                    remove = true;
                }
            }
            if (item == "SALVE")
            {
                // Salves need a unit that is alive and below max HP. Potions below check only that
                // MP is below max.
                if (unit.CurrentHP != unit.HP && unit.CurrentHP > 0)
                {
                    unit.AddHP(25);
                    remove = true;
                }
            }
            if (item == "MEGASALVE")
            {
                if (unit.CurrentHP != unit.HP && unit.CurrentHP > 0)
                {
                    unit.AddHP(50);
                    remove = true;
                }
            }
            if (item == "GIGASALVE")
            {
                if (unit.CurrentHP != unit.HP && unit.CurrentHP > 0)
                {
                    unit.AddHP(100);
                    remove = true;
                }
            }
            if (item == "POTION")
            {
                if (unit.CurrentMP != unit.MP)
                {
                    unit.AddMana(25);
                    remove = true;
                }
            }
            if (item == "MEGPOTION")
            {
                if (unit.CurrentMP != unit.MP)
                {
                    unit.AddMana(50);
                    remove = true;
                }
            }
            if (item == "GIGPOTION")
            {
                if (unit.CurrentMP != unit.MP)
                {
                    unit.AddMana(100);
                    remove = true;
                }
            }

            if (item == "FULL HEAL")
            {
                // Needs a living unit that is missing HP or MP; it then adds 500 to each.
                if(unit.CurrentHP > 0)
                { 
                    if (unit.CurrentMP != unit.MP || unit.CurrentHP != unit.HP)
                    {
                        unit.AddMana(500);
                        unit.AddHP(500);
                        remove = true;
                    }
                }
            }

            // HP+ and MP+ have no upper limit here, so they are always consumed.
            if (item == "HP+")
            {
                unit.HP+= 5;
                remove = true;
            }

            if (item == "MP+")
            {
                unit.MP += 10;
                remove = true;
            }
            if (item == "ATTACK+")
            {
                // Each stat booster only works while the stat is below 255.
                if (unit.Att < 255)
                {
                    unit.Att += 1;
                    remove = true;
                }
            }
            if (item == "DEFENCE+")
            {
                if (unit.Def < 255)
                {
                    unit.Def += 1;
                    remove = true;
                }
            }
            if (item == "MAGICATT+")
            {
                if (unit.MagAtt < 255)
                {
                    unit.MagAtt += 1;
                    remove = true;
                }
            }
            if (item == "MAGICDEF+")
            {
                if (unit.MagDef < 255)
                {
                    unit.MagDef += 1;
                    remove = true;
                }
            }
            if (item == "SPEED+")
            {
                if (unit.Speed < 255)
                {
                    unit.Speed += 1;
                    remove = true;
                }
            }
            if (item == "LEVEL+")
            {
                // Below level 99, experience is set to exactly the amount needed and LevelUp is
                // called, which raises the unit by one level.
                if (unit.Level < 99)
                {
                    unit.CurrentEXP = unit.EXPNeeded();
                    unit.LevelUp();
                    remove = true;
                }
            }

            

            if (remove)
            {
                // One use takes one from the count. At zero the entry is deleted, which shifts the
                // indices of later entries, so callers rebuild with SetBagSizes.
                BAG[item] -= 1;
                if (BAG[item] == 0)
                {
                    BAG.Remove(item);
                    SelectUnit = false;
                }
                SoundManager.PlaySound(5);
            }
            else
            {
                SoundManager.PlaySound(6);
            }

        }

        /// <summary>
        /// Index into BAG captured when OK was pressed in the item list.
        /// </summary>
        public int SelectedItem { get; set; }
        /// <summary>
        /// A single unit menu serves both choosing an item's target and equipping abilities.
        /// </summary>
        public UnitMenu uMenu { get; set; }
        public Sprite LeftArrow { get; set; }
        public Sprite RightArrow { get; set; }
        public bool ShowMap { get; set; }
        public String LOCATION { get; set; }
        /// <summary>
        /// Fills four parallel lists: map marker position, area name for GlobalData, display name,
        /// and destination coordinates. Only visited areas are added, in the fixed order below. K6
        /// also needs the RivalBattleK6 flag and shares its marker position with KT1.
        /// </summary>
        private void GetTPLocations(CPlayer player)
        {
            TPCoords = new List<Vector2>();
            TPLocations = new List<Vector2>();
            TPNames = new List<string>();
            TPDisplayNames = new List<string>();
            if (player.HasVisited("MENUMAP"))
            {TPLocations.Add(new Vector2(190,610)); TPNames.Add("MENUMAP"); TPDisplayNames.Add("AELVIEW"); TPCoords.Add(new Vector2(33,15));}
            if (player.HasVisited("TOWN2"))
            {TPLocations.Add(new Vector2(95, 500)); TPNames.Add("TOWN2"); TPDisplayNames.Add("DRACMEAD"); TPCoords.Add(new Vector2(67,69));}
            if (player.HasVisited("T5"))
            {TPLocations.Add(new Vector2(180, 380)); TPNames.Add("T5"); TPDisplayNames.Add("VALEDGE TOWN"); TPCoords.Add(new Vector2(37,61));}
            if (player.HasVisited("T6"))
            {TPLocations.Add(new Vector2(400, 270)); TPNames.Add("T6"); TPDisplayNames.Add("ESTERBOURNE"); TPCoords.Add(new Vector2(40,28));}
            if (player.HasVisited("T4"))
            {TPLocations.Add(new Vector2(400, 80)); TPNames.Add("T4"); TPDisplayNames.Add("NORTH PORT"); TPCoords.Add(new Vector2(84,69));}
            if (player.HasVisited("T3"))
            {TPLocations.Add(new Vector2(180, 140)); TPNames.Add("T3"); TPDisplayNames.Add("FAIR CLIFF"); TPCoords.Add(new Vector2(55,46));}
            if (player.HasVisited("T7"))
            {TPLocations.Add(new Vector2(400, 510)); TPNames.Add("T7"); TPDisplayNames.Add("SOUTH PORT"); TPCoords.Add(new Vector2(46,30));}
            if (player.HasVisited("T8"))
            {TPLocations.Add(new Vector2(570, 70)); TPNames.Add("T8"); TPDisplayNames.Add("ESTERDELL"); TPCoords.Add(new Vector2(16,30));}
            if (player.HasVisited("T9"))
            {TPLocations.Add(new Vector2(700, 340)); TPNames.Add("T9"); TPDisplayNames.Add("EAST PORT"); TPCoords.Add(new Vector2(57,38)); }
            if (player.HasVisited("T12"))
            { TPLocations.Add(new Vector2(710, 620)); TPNames.Add("T12"); TPDisplayNames.Add("SOUTHERN ILSE"); TPCoords.Add(new Vector2(49, 37)); }
            if (player.HasVisited("LF"))
            { TPLocations.Add(new Vector2(530, 310)); TPNames.Add("LF"); TPDisplayNames.Add("LAKE FRONT"); TPCoords.Add(new Vector2(41, 37)); }

            if (player.HasVisited("KT1"))
            {TPLocations.Add(new Vector2(400, 5)); TPNames.Add("KT1");TPDisplayNames.Add("NORTH CHECKPOINT"); TPCoords.Add(new Vector2(45,24));}
            if (player.HasVisited("K6") && GameLogic.GetValue("RivalBattleK6"))
            { TPLocations.Add(new Vector2(400, 5)); TPNames.Add("K6"); TPDisplayNames.Add("NORTH KEEP"); TPCoords.Add(new Vector2(84,36)); }

        }
        /// <summary>
        /// Places the marker from the location name. F2, F3 and F4 match by prefix and the rest by
        /// exact name.
        /// </summary>
        private void setHeadPosition()
        {
            if (LOCATION == "MENUMAP") { PlayerHead.Position = new Vector2(190, 610); }
            if (LOCATION == "TOWN2") { PlayerHead.Position = new Vector2(95, 500); }
            if (LOCATION == "T3") { PlayerHead.Position = new Vector2(180, 140); }
            if (LOCATION == "T4") { PlayerHead.Position = new Vector2(400, 80); }
            if (LOCATION == "T5") { PlayerHead.Position = new Vector2(180, 380); }
            if (LOCATION == "T6") { PlayerHead.Position = new Vector2(400, 270); }
            if (LOCATION == "T7") { PlayerHead.Position = new Vector2(400, 510); }
            if (LOCATION == "T8") { PlayerHead.Position = new Vector2(570, 70); }
            if (LOCATION == "T9") { PlayerHead.Position = new Vector2(700, 340); }
            if (LOCATION == "T10") { PlayerHead.Position = new Vector2(700, 370); }
            if (LOCATION == "T11") { PlayerHead.Position = new Vector2(710, 570); }
            if (LOCATION == "T12") { PlayerHead.Position = new Vector2(710, 620); }

            if (LOCATION == "ROUTEONE") { PlayerHead.Position = new Vector2(190, 510); }
            if (LOCATION == "ROUTETWO") { PlayerHead.Position = new Vector2(80, 390); }
            if (LOCATION == "R3") { PlayerHead.Position = new Vector2(80, 180); }
            if (LOCATION == "R4") { PlayerHead.Position = new Vector2(270, 140); }
            if (LOCATION == "R5") { PlayerHead.Position = new Vector2(400, 200); }
            if (LOCATION == "R6") { PlayerHead.Position = new Vector2(290, 390); }
            if (LOCATION == "R7") { PlayerHead.Position = new Vector2(400, 390); }
            if (LOCATION == "R8") { PlayerHead.Position = new Vector2(470, 270); }
            if (LOCATION == "R9") { PlayerHead.Position = new Vector2(570, 190); }
            if (LOCATION == "R10") { PlayerHead.Position = new Vector2(700, 160); }
            if (LOCATION == "R11") { PlayerHead.Position = new Vector2(700, 280); }
            if (LOCATION == "LF") { PlayerHead.Position = new Vector2(530, 310); }

            if (LOCATION == "I1") { PlayerHead.Position = new Vector2(400, 5); }
            if (LOCATION == "I2") { PlayerHead.Position = new Vector2(500, 620); }
            if (LOCATION == "FOREST") { PlayerHead.Position = new Vector2(225, 590); }
            if (LOCATION.StartsWith("F2")) { PlayerHead.Position = new Vector2(750, 160); }
            if (LOCATION.StartsWith("F3")) { PlayerHead.Position = new Vector2(180, 50); }
            if (LOCATION.StartsWith("F4")) { PlayerHead.Position = new Vector2(180, 280); }

            // The fallback applies only while the marker is still at the origin; any earlier
            // position is kept.
            if (PlayerHead.Position == new Vector2(0, 0))
            {
                PlayerHead.Position = new Vector2(400, 5);
            }


        }

        public bool ShowTPD { get; set; }
        public int currentTPIndex { get; set; }

        /// <summary>
        /// Set by confirming in the teleport picker. It is cleared only when the picker opens
        /// again, so until then every Update call rewrites GlobalData and returns true.
        /// </summary>
        public bool PerformTP { get; set; }
        public Sprite TPText { get; set; }
        public List<Vector2> TPLocations;
        public List<Vector2> TPCoords;
        public List<String> TPNames;
        public List<String> TPDisplayNames { get; set; }
        public Sprite NewLocationBox { get; set; }
    }

}
