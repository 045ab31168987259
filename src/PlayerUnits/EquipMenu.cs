/*
 * Shows one party member's status, equipped seal and four ability slots. It lets the player step
 * between members and rows, remove the seal, or open a seal or ability picker to swap gear with
 * the player's bag. Update is called each frame with the party list and returns false when this
 * menu should close; Draw renders the same state. A picker object is created only when the player
 * confirms on a row, and while one is open the main controls are skipped until the picker's own
 * Update reports it has closed. Seals and moves taken off or put on the unit are mirrored in the
 * player's bag through the CPlayer add and remove calls.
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
using System.IO;
using Editor;
using Editor.SpriteClasses;
using RPG.Player;
using RPG.Sound;
using RPG.Input;
using RPG.Menu;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class EquipMenu
    {
        public Editor.SpriteClasses.Sprite Background { get; set; }
        public SpriteFont font { get; set; }
        public Editor.SpriteClasses.Sprite UnitING { get; set; }
        public Unit UNIT { get; set; }
        public Editor.SpriteClasses.Sprite Divide;
        public Editor.SpriteClasses.Sprite HPMP { get; set; }
        /// <summary>
        /// One hundred bar segments per bar, one per percent. They are built off-screen at y 2000
        /// and placed by Draw every frame.
        /// </summary>
        private Editor.SpriteClasses.Sprite[] PartyHealth;
        private Editor.SpriteClasses.Sprite[] PartyMana;
        /// <summary>
        /// Frame counter that debounces input. Buttons are read only once it exceeds
        /// GlobalData.INPUT_COUNTER, and each handled press sets it back to 0.
        /// </summary>
        public int inputcounter { get; set; }
        public SpriteFont HPMPfont { get; set; }
        public Sprite OptionsArrow { get; set; }
        /// <summary>
        /// Row under the arrow. 0 is the seal row, and 1 to 4 are the ability slots, which map to
        /// MoveSet[SelectedElement - 1].
        /// </summary>
        public int SelectedElement { get; set; }
        /// <summary>
        /// Index into the party list of the unit being shown; Update wraps it at both ends.
        /// </summary>
        public int selectedOption;
        public RPG.Player.CPlayer PLAYER;
        public SealMenu SEALMENU { get; set; }
        public AbilityMenu ABILITYMENU { get; set; }

        /// <summary>
        /// While either flag is set, its picker takes the input and the main menu's own controls
        /// are ignored.
        /// </summary>
        private bool ShowSealMenu = false;
        private bool ShowMoveMenu = false;
        /// <summary>
        /// Index picks the party member shown first. The unit passed in only seeds the sprite and
        /// UNIT, and the first Update replaces UNIT from the party list.
        /// </summary>
        public EquipMenu(Unit unit, ContentManager theContentManager, int Index, RPG.Player.CPlayer player)
        {
            PLAYER = player;
            Background = new Editor.SpriteClasses.Sprite(new Vector2(0, 0), 1f, "Menu/EquipMenuBG", theContentManager);
            font = theContentManager.Load<SpriteFont>("NPCText");
            HPMPfont = theContentManager.Load<SpriteFont>("MenuFont");
            UnitING = new Editor.SpriteClasses.Sprite(new Vector2(420, 75), 2f, unit.EnemySpriteFile, theContentManager);
            UNIT = unit;
            PartyHealth = new Sprite[100];
            PartyMana = new Sprite[100];
            for (int i = 0; i < 100; i++)
            {
                PartyHealth[i] = new Sprite(new Vector2(0, 2000), 1f, "Battle/health", theContentManager);
                PartyMana[i] = new Sprite(new Vector2(0, 2000), 1f, "Battle/mana", theContentManager);
            }
            Divide = new Sprite(new Vector2(180, 80), 1f, "Battle/Divide", theContentManager);
            HPMP = new Sprite(new Vector2(180, 80), 1f, "Battle/HPMP", theContentManager);
            selectedOption = Index;
            SelectedElement = 0;
            // Starts off-screen; Draw moves it to the selected row before drawing it.
            OptionsArrow = new Sprite(new Vector2(642, 1000), 1f, "Menu/arrow", theContentManager);
            inputcounter = 0;
        }

        /// <summary>
        /// Returns false only when BACK is pressed on the main view; a picker closing does not
        /// close this menu.
        /// </summary>
        public bool Update(List<Unit> party, ContentManager content)
        {
            if (!ShowSealMenu && !ShowMoveMenu)
            {
                // Re-read every frame, so a change made by LB or RB shows from the next frame.
                UNIT = party.ElementAt(selectedOption);
                UnitING.File = UNIT.EnemySpriteFile;
                inputcounter++;
                if (inputcounter > RPG.Area.GlobalData.INPUT_COUNTER)
                {
                    if (RPG.Input.UserInput.OK())
                    {
                        // Confirm opens the seal picker on row 0, or the ability picker for the
                        // current unit on any ability row. The flag is set before the picker
                        // blocks below, so that picker's Update also runs in this same frame.
                        if (SelectedElement == 0)
                        {
                            SEALMENU = new SealMenu(content, PLAYER);
                            ShowSealMenu = true;
                            inputcounter = 0;
                        }
                        else if (SelectedElement >= 1)
                        {
                            ABILITYMENU = new AbilityMenu(content, PLAYER, UNIT);
                            ShowMoveMenu = true;
                            inputcounter = 0;
                        }
                    }
                    if (RPG.Input.UserInput.MENU())
                    {
                        // Removal returns the seal to the bag as one item, then empties the slot.
                        // With no seal equipped nothing happens and the counter is not reset.
                        if (SelectedElement == 0)
                        {
                            if (UNIT.Seal != null)
                            {
                                PLAYER.AddSeal(UNIT.Seal.SealName, 1);
                                UNIT.Seal = null;
                                inputcounter = 0;
                                

                            }
                        }
                    }
                    if (RPG.Input.UserInput.BACK())
                    {
                        return false;
                    }
                    // LB and RB step through the party. The sound is stopped first so that
                    // repeated presses restart it.
                    if (RPG.Input.UserInput.LB())
                    {
                        selectedOption--;
                        inputcounter = 0;
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                    }
                    if (RPG.Input.UserInput.RB())
                    {
                        selectedOption++;
                        inputcounter = 0;
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                    }
                    if (RPG.Input.UserInput.UP())
                    {
                        SelectedElement--;
                        inputcounter = 0;
                        SoundManager.PlaySound(3);
                    }
                    if (RPG.Input.UserInput.DOWN())
                    {
                        SelectedElement++;
                        inputcounter = 0;
                        SoundManager.PlaySound(3);
                    }
                }
                // Wraps after input. For a party of 3, index -1 becomes 2 and index 3 becomes 0.
                if (selectedOption < 0) { selectedOption = party.Count() - 1; }
                if (selectedOption == party.Count()) { selectedOption = 0; }
                // Rows cycle from 0 to 4, so DOWN from the last ability slot returns to the seal
                // row and UP from the seal row goes to slot 4.
                if (SelectedElement > 4) { SelectedElement = 0; }
                if (SelectedElement < 0) { SelectedElement = 4; }
            }
            if (ShowSealMenu)
            {
                // The picker's Update returns false when it closes, and only then is its choice
                // applied.
                ShowSealMenu = SEALMENU.Update(content);
                if (!ShowSealMenu)
                {
                    
                    // A null choice leaves the unit unchanged. Otherwise any old seal goes back to
                    // the bag first, then the new one is equipped and taken out of the bag.
                    if (SEALMENU.SelectedSeal != null)
                    {
                        if (UNIT.Seal != null)
                        {
                            //add seal to player bag
                            PLAYER.AddSeal(UNIT.Seal.SealName, 1);
                        }
                        UNIT.Seal = SEALMENU.SelectedSeal;
                        //remove seal from player bag
                        PLAYER.RemoveSeal(SEALMENU.SelectedSeal.SealName);
                    }
                    // A negative value makes this menu wait five more frames than usual before it
                    // reads buttons again after the picker closes.
                    inputcounter = -5;
                }
            }
            if (ShowMoveMenu)
            {
                ShowMoveMenu = ABILITYMENU.Update(content);
                if (!ShowMoveMenu)
                {

                    if (ABILITYMENU.SelectedSeal != null)
                    {
                        var move = PLAYER.GetMoveBag().Where(l => l.Key == ABILITYMENU.SelectedSeal.AbilityName).FirstOrDefault();
                        // An EMPTY slot has nothing to give back, so only a real move is returned
                        // to the bag. The chosen move then takes the slot and is removed from the
                        // bag.
                        if (UNIT.MoveSet[SelectedElement -1].movetype != Ability.MOVETYPE.EMPTY)
                        {
                            //add move to player bag
                            PLAYER.AddMoveToBag(UNIT.MoveSet[SelectedElement - 1], 1);
                        }
                        UNIT.MoveSet[SelectedElement -1] = ABILITYMENU.SelectedSeal;
                        //remove move from player bag
                        PLAYER.RemoveMoveToBag(ABILITYMENU.SelectedSeal);
                    }
                    // Same extra five-frame wait as after the seal picker.
                    inputcounter = -5;
                }
            }
            return true;
        }

        /// <summary>
        /// Draws the background, unit, bars and text, then the row arrow, and last any open picker
        /// so that it lies on top.
        /// </summary>
        public void Draw(SpriteBatch SB)
        {
            Background.Draw(SB);
            UnitING.Draw(SB);
            // Health segments sit 10 pixels above the divider and mana segments 2 below it. Each
            // segment is 2 pixels right of the one before, so a full bar spans 200 pixels.
            Vector2 hppos = Divide.Position - new Vector2(0, 10);
            Vector2 manapos = Divide.Position + new Vector2(0, 2);
            //position the health and mana bars
            for (int e = 0; e < 100; e++)
            {
                PartyHealth[e].Position = hppos;
                PartyMana[e].Position = manapos;
                hppos += new Vector2(2, 0);
                manapos += new Vector2(2, 0);
            }
             //and draw it so
            int count = UNIT.getHPPercent();
            // One segment is drawn per percent, and the colour follows the percentage. Above 50
            // uses the health sprite, below 50 healthY and below 25 healthR; 40 draws 40 healthY
            // segments and 20 draws 20 healthR segments.
            for (int i = 0; i < count; i++)
            {
                if (count > 50) { PartyHealth[i].File = "Battle/health"; }
                if (count < 50) { PartyHealth[i].File = "Battle/healthY";  }
                if (count < 25) { PartyHealth[i].File = "Battle/healthR"; }
                PartyHealth[i].Draw(SB);
            }
            // Mana uses one segment per percent in a single sprite, with no colour change.
            count = UNIT.getMPPercent();
            for (int i = 0; i < count; i++)
            {
                PartyMana[i].Draw(SB);
            }
            // Sits just above the first health segment, whose position the loop above has just
            // set.
            HPMP.Position = PartyHealth[0].Position- new Vector2(0,2);
            HPMP.Draw(SB);
            SB.DrawString(font, UNIT.Name, new Vector2(40, 20), Color.White);
            SB.DrawString(font, "LVL " + UNIT.Level, new Vector2(PartyHealth[0].Position.X, 20), Color.White);
            SB.DrawString(HPMPfont, "HP " + UNIT.CurrentHP + "/" + UNIT.HP, new Vector2(40, 55), Color.White);
            SB.DrawString(HPMPfont, "MP " + UNIT.CurrentMP + "/" + UNIT.MP, new Vector2(40, 75), Color.White);

            SB.DrawString(font, "SEAL: ", new Vector2(30, 120), Color.White);
            if (UNIT.Seal == null)
            {
                SB.DrawString(font, ".........", new Vector2(40, 170), Color.White);
            }
            else
            {
                SB.DrawString(font, UNIT.Seal.SealName, new Vector2(40, 170), Color.White);
                SB.DrawString(font, UNIT.Seal.Effect, new Vector2(40, 220), Color.White, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 1);
            }

            // The hint follows the row: the seal row can be equipped or cleared with the MENU
            // button, while ability rows can only be changed.
            if (SelectedElement == 0) 
            {  
                SB.DrawString(font, "PRESS A TO EQUIP", new Vector2(40, 320), Color.LightGray, 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 1);
                SB.DrawString(font, "PRESS X TO REMOVE", new Vector2(40, 360), Color.LightGray, 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 1);
            }
            else
            {
                SB.DrawString(font, "PRESS A TO CHANGE", new Vector2(40, 320), Color.LightGray, 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 1); 
            }

            SB.DrawString(font, "ABILITIES: ", new Vector2(30, 420), Color.White);

            // Each ability gets a 60-pixel row starting at y 460, and the arrow positions below
            // line up with these rows.
            int l = 460;
            foreach (var ability in UNIT.MoveSet)
            {
                if (ability.movetype != Ability.MOVETYPE.EMPTY)
                {
                    var text_colour = GetColour(ability);
                    string type;
                    // Anything not PHYSICAL is labelled MAGICAL. Status moves also show (STATUS)
                    // in place of their power.
                    if (ability.movetype == Ability.MOVETYPE.PHYSICAL) { type = "PHYSICAL"; } else { type = "MAGICAL"; };
                    SB.DrawString(font, ability.AbilityName, new Vector2(50, l), text_colour);
                    if (ability.movetype == Ability.MOVETYPE.STATUS) { SB.DrawString(font, "(STATUS)", new Vector2(240, l), text_colour); }
                    else { SB.DrawString(font, "POWER:" + ability.MoveDamage, new Vector2(240, l), text_colour); };
                    SB.DrawString(font, "MPCOST:" + ability.ManaCost, new Vector2(385, l), text_colour);
                    SB.DrawString(font, "TYPE:" + type, new Vector2(540, l), text_colour); l += 60;
                }
                else
                {
                    // EMPTY slots show only their name, in white, but still take up a row.
                    SB.DrawString(font, ability.AbilityName, new Vector2(50, l), Color.White); l += 60;
                }

            }
            // Arrow heights match the seal heading at 120 and the four ability rows at 460, 520,
            // 580 and 640.
            if (SelectedElement == 0) { OptionsArrow.Position = new Vector2(0, 125); }
            if (SelectedElement == 1) { OptionsArrow.Position = new Vector2(0, 465); }
            if (SelectedElement == 2) { OptionsArrow.Position = new Vector2(0, 525); }
            if (SelectedElement == 3) { OptionsArrow.Position = new Vector2(0, 583); }
            if (SelectedElement == 4) { OptionsArrow.Position = new Vector2(0, 640); }
            OptionsArrow.Draw(SB);
            // Pickers are drawn last so they cover the menu beneath them.
            if (ShowMoveMenu) { ABILITYMENU.Draw(SB); }
            if (ShowSealMenu) { SEALMENU.Draw(SB); }
        }

        /// <summary>
        /// Maps an ability's element to its text colour. An element not listed falls back to black,
        /// the same as DARK.
        /// </summary>
        private Color GetColour(Ability move)
        {
            if (move.element == Ability.ELEMENT.NORMAL) { return Color.White; }
            else if (move.element == Ability.ELEMENT.FIRE) { return Color.PaleVioletRed; }
            else if (move.element == Ability.ELEMENT.NATURE) { return Color.LawnGreen; }
            else if (move.element == Ability.ELEMENT.WATER) { return Color.Aqua; }
            else if (move.element == Ability.ELEMENT.EARTH) { return Color.Brown; }
            else if (move.element == Ability.ELEMENT.WIND) { return Color.LightGreen; }
            else if (move.element == Ability.ELEMENT.LIGHTNING) { return Color.Orange; }
            else if (move.element == Ability.ELEMENT.LIGHT) { return Color.Yellow; }
            else if (move.element == Ability.ELEMENT.DARK) { return Color.Black; }
            return Color.Black;
        }
    }
}
