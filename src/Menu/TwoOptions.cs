/*
 * Shows a two-choice prompt in the text box area and reports the player's answer. The caller polls
 * Update each frame until it returns true, then reads SelectedOption: 0 or 1 for the confirmed
 * choice, or 2 when the prompt was cancelled with BACK. The highlighted choice is shown by
 * swapping the option sprite's file every frame.
 */
using System;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Sound;
using RPG.Input;


namespace RPG.Menu
{
    class TwoOptions
    {
        public Sprite Background { get; set; }
        public SpriteFont font { get; set; }
        string op1, op2, optxt;
        int Selection = 0;
        int input = 0;
        /// <summary>
        /// Sound index played on every move and confirmation.
        /// </summary>
        public int SELECT = 3;
        public int SelectedOption { get; set; }
        public Sprite[] OptionSprites { get; set; }
        public TwoOptions(ContentManager theContentManager, string Option1,string Option2,string OptionText)
        {
            Background = new Sprite(new Vector2(10, 494), 1.0f, "NPC/TextBox", theContentManager);
            OptionSprites = new Sprite[2];
            OptionSprites[0] = new Sprite(new Vector2(400, -15), 1.0f, "Battle/SelectionItem1", theContentManager);
            OptionSprites[1] = new Sprite(new Vector2(400, 65), 1.0f, "Battle/SelectionItem1", theContentManager);

            op1 = Option1;
            op2 = Option2;
            optxt = OptionText;
            font = theContentManager.Load<SpriteFont>("NPCText");
            // Starting below zero delays the first accepted input by INPUT_COUNTER + 6 calls, so a
            // press that opened the prompt is not read as an answer.
            input = -5;
        }
        public Boolean Update(ContentManager theContentManager)
        {
            input++;
            if (input > RPG.Area.GlobalData.INPUT_COUNTER)
            {
                if (UserInput.OK())
                {
                    input = 0;
                    SelectedOption = Selection;
                    SoundManager.PlaySound(SELECT);
                    return true;
                }
                if (UserInput.BACK())
                {
                    input = 0;
                    // 2 is outside the two choice indices and marks a cancel.
                    SelectedOption = 2;
                    SoundManager.PlaySound(SELECT);
                    return true;
                }
                if (UserInput.UP())
                {
                    input = 0;
                    Selection--;
                    SoundManager.PlaySound(SELECT);
                }
                if (UserInput.DOWN())
                {
                    input = 0;
                    Selection++;
                    SoundManager.PlaySound(SELECT);
                }
            }
            // The cursor is clamped, not wrapped, so UP on the first option stays on it.
            if (Selection < 0)
            {
                Selection = 0;
            }
            if (Selection > 1)
            {
                Selection = 1;
            }


            // All sprites are reset to the plain image and then only the current choice is given
            // the highlighted file.
            for (int q = 0; q < 2; q++)
            {
                OptionSprites[q].File = "Battle/SelectionItem1";
            }
            OptionSprites[Selection].File = "Battle/SelectionItemSelected1";
         
            return false;
        }
        public void Draw(SpriteBatch SB)
        {
            Background.Draw(SB);
            for (int q = 0; q < 2; q++)
            {
                OptionSprites[q].Draw(SB);
            }
            // The option labels are drawn at y 530 and 610, on top of the two option sprites.
            SB.DrawString(font, op1, new Vector2(425, 530), Color.White);
            SB.DrawString(font, op2, new Vector2(425, 610), Color.White);
           
            SB.DrawString(font, optxt, Background.Position+new Vector2(20,20),Color.White);
        }
    }
}
