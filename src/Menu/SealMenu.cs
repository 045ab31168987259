/*
 * Shows the player's seals as a grid and lets the player move a highlight through it and confirm
 * one. The constructor loads the sprites and font, takes the seal bag from the player, and lays
 * out one selection sprite per entry. Update runs each frame: once a frame-delay counter passes
 * GlobalData.INPUT_COUNTER it reads the buttons, then clamps Selection and re-highlights the
 * sprites. It returns false when the menu should close. Draw renders the grid, the seal names in
 * matching columns, and the selected seal's effect text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Editor.SpriteClasses;
using RPG.EquipItems;
using RPG.Input;
using RPG.Area;
using RPG.Player;
using RPG.Sound;
using Microsoft.Xna.Framework.Graphics;
using RPG.Items;
using RPG.Items;


namespace RPG.Menu
{
    class SealMenu
    {
        /// <summary>
        /// Keys are seal names, resolved through getSealFromString; the int values are never read
        /// in this class.
        /// </summary>
        public Dictionary<String, int> SEALBAG;
        private CPlayer PLAYER;
        private const int SELECT = 3;


        public Sprite ScrollCutOff;

        private int Selection = 0;
        /// <summary>
        /// Counts frames since the last accepted input; buttons are only read once it exceeds
        /// GlobalData.INPUT_COUNTER.
        /// </summary>
        int input = 0;


        public EquipItemBase SelectedSeal;
        

        public SealMenu(ContentManager theContentManager, CPlayer player)
        {
            this.Background = new Sprite(new Vector2(0, 0), 1, "Menu/UnitMenuBG", theContentManager);
            this.ScrollCutOff = new Sprite(new Vector2(0, 0), 1, "Menu/ScrollCutOff1", theContentManager);

            this.font = theContentManager.Load<SpriteFont>("NPCText");

            SEALBAG = player.GetSealBag();
            PLAYER = player;
            this.SetBagSizes(theContentManager);
        }
        private void SetBagSizes(ContentManager theContentManager)
        {
            this.SealCount = SEALBAG.Count();
            SealSprites = new Sprite[SealCount];
            float LeftX = -290;
            float TopY = 10;

            for (int i = 0; i < SealCount; i++)
            {
                // The vector is built as (TopY, LeftX), so TopY sets X and LeftX sets Y. Each item
                // sits 60 lower, and after indices 7, 15 and 23 a new column starts 215 to the
                // right. For example, index 8 lands at (225, -290).
                SealSprites[i] = new Sprite(new Vector2(TopY, LeftX), .75f, "Menu/SelectionItem1", theContentManager);
                LeftX += 60;

                if (i == 7 || i == 15 || i == 23)
                {
                    LeftX = -290;
                    TopY += 215f;
                }
            }        
        }
        public Sprite Background { get; set; }
        public SpriteFont font { get; set; }
        public Sprite[] SealSprites { get; set; }

        public int SelectedItem { get; set; }

        public int SealCount { get; set; }

        //Update the menu and return to the default menu
        public bool Update(ContentManager theContentManager)
        {
            input++;
            if (input > GlobalData.INPUT_COUNTER)
            {

                //Enter Button
                if (UserInput.OK())
                {
                    if (SealCount > 0)
                    {
                        // ElementAt walks the same dictionary that Draw enumerates, so the
                        // highlighted slot matches the name drawn beside it.
                        this.SelectedSeal = EquipItemBase.getSealFromString(SEALBAG.ElementAt(Selection).Key);
                        SoundManager.PlaySound(5);

                        // Returning false closes the menu with SelectedSeal set; the cancel branch
                        // below returns false without touching it.
                        return false;

                    }
                    else
                    {
                        // With an empty bag, OK does nothing except restart the delay.
                        input = 0;
                    }
                }

                //Cancel Button
                if (UserInput.BACK())
                {
                    SoundManager.PlaySound(3);
                    return false;
                }

                if (SealCount > 0)
                {
                    //Select up
                    if (UserInput.UP())
                    {
                        // Resetting input after each move restarts the delay, so a held direction
                        // moves once per delay.
                        input = 0;
                        Selection--;
                        SoundManager.PlaySound(3);
                    }

                    //Select Down
                    if (UserInput.DOWN())
                    {
                        input = 0;
                        Selection++;
                        SoundManager.PlaySound(3);
                    }

                    if (UserInput.LEFT())
                    {
                        input = 0;
                        SoundManager.PlaySound(3);
                        // Columns hold 8 seals, so left and right jump a whole column. For
                        // example, 3 goes to 11, and with 10 seals the clamp below pulls it back
                        // to 9.
                        Selection-=8;
                    }

                    if (UserInput.RIGHT())
                    {
                        input = 0;
                        SoundManager.PlaySound(3);
                        Selection+=8;
                    }
                }
            }

            //Sets the bounds on the respective scrolls
            if (Selection < 0)
            {
                Selection = 0;
            }
            if (Selection >= this.SealCount)
            {
                // With no seals this sets Selection to -1; the SealCount guards below keep it from
                // being used as an index.
                Selection = SealCount - 1;
            }

            for (int i = 0; i < SealCount; i++)
            {
                // All sprites are reset first so only the current slot keeps the selected image.
                SealSprites[i].File = "Menu/SelectionItem1";
            }
            if (SealCount > 0)
            {
                SealSprites[Selection].File = "Menu/SelectionItemSelected1";

            }



            return true;
        }

        public void Reset()
        {
            input = 0;
            Selection = 0;
        }

        public void Draw(SpriteBatch SB)
        {
            //Draw Background For everything in Menu
            Background.Draw(SB);

            float Left = 0;
            float cutX = 20;
            try{
            // Names start 410 below the first sprite; with no sprites the index throws and the
            // catch falls back to 0.
            Left = SealSprites[0].Position.Y + 410;
            }catch(Exception ex){
            Left = 0;
            }


            ScrollCutOff.Draw(SB);
            if (SealCount > 0)
            {
                //Draw the select sprites
                for (int i = 0; i < SealCount; i++)
                {
                    SealSprites[i].Draw(SB);
                }

                int cnt = 0;
                  //Draw the name of the seal
                foreach (KeyValuePair<string, int> x in SEALBAG)
                {
                    SB.DrawString(font, x.Key, new Vector2(cutX, Left), Color.White, 0, new Vector2(0, 0), .75f, SpriteEffects.None, .5f);
                    // These steps and column breaks mirror SetBagSizes so each name lines up with
                    // its sprite.
                    Left += 60;

                    if (cnt == 7 || cnt == 15 || cnt == 23)
                    {
                        Left = SealSprites[0].Position.Y + 410;
                        cutX += 215f;
                    }
                    cnt++;
                }

                SB.DrawString(font, EquipItemBase.getSealFromString(SEALBAG.ElementAt(Selection).Key).Effect, new Vector2(290, 600), Color.White);
            }

            SB.DrawString(font, "SEALS", new Vector2(60, 35), Color.White);
        }



    }
}
