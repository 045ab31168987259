/*
 * Shows the abilities from the player's move bag that one unit can learn, each with its count, as
 * a grid of slots the player moves through to pick one. The constructor filters the bag into
 * SEALBAG, then builds one slot sprite per entry. Update is called each frame and returns false
 * when the menu should close, either on BACK or on OK with a pick stored in SelectedSeal. Update's
 * Selection and Draw's text both follow SEALBAG's enumeration order, so slot, label and
 * description stay matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Editor.SpriteClasses;
using RPG.Abilities;
using RPG.PlayerUnits;

namespace RPG.Menu
{
    class AbilityMenu
    {
        public Sprite Background { get; set; }
        public SpriteFont font { get; set; }

        public Sprite[] SealSprites { get; set; }

        public int SelectedItem { get; set; }

        public int SealCount { get; set; }

        /// <summary>
        /// Full move bag taken from the player, keyed by ability name with the count held as the
        /// value.
        /// </summary>
        public Dictionary<string, int> UNITBAG;

        /// <summary>
        /// Subset of UNITBAG that the unit can learn; its order sets both slot indices and text
        /// rows.
        /// </summary>
        public Dictionary<string, int> SEALBAG;

        private Player.CPlayer PLAYER;

        private const int SELECT = 3;

        public Sprite ScrollCutOff;

        /// <summary>
        /// Set only when OK is pressed with at least one entry; BACK leaves it unchanged.
        /// </summary>
        public Ability SelectedSeal;

        private int Selection = 0;

        /// <summary>
        /// Frame counter that debounces input: keys are read only once it passes
        /// Area.GlobalData.INPUT_COUNTER.
        /// </summary>
        private int input = 0;

        public AbilityMenu(ContentManager theContentManager, Player.CPlayer player, Unit unit)
        {

            Background = new Sprite(new Vector2(0, 0), 1f, "Menu/UnitMenuBG", theContentManager);
            ScrollCutOff = new Sprite(new Vector2(0, 0), 1f, "Menu/ScrollCutOff1", theContentManager);
            font = theContentManager.Load<SpriteFont>("NPCText");
            UNITBAG = player.GetMoveBag();
            SEALBAG = new Dictionary<string, int>();
            foreach (KeyValuePair<string, int> move in UNITBAG)
            {
                // Each name is turned into an Ability only to test it, while SEALBAG keeps the
                // name and count.
                if (unit.canLearn(Ability.getMoveFromString(move.Key))) SEALBAG.Add(move.Key, move.Value);
            }
            PLAYER = player;
            SetBagSizes(theContentManager);
            input = 0;
        }
        /// <summary>
        /// Lays slots in columns of eight, 60 px apart vertically and 215 px apart horizontally.
        /// For example, index 9 sits at (225, -230). The column resets only after indices 7, 15 and
        /// 23, so entries from index 32 onward continue down the fourth column.
        /// </summary>
        private void SetBagSizes(ContentManager theContentManager)
        {
            SealCount = SEALBAG.Count();
            int spacer = 60;

            SealSprites = new Sprite[SealCount];
            int YPOS = -290;
            int XPOS = 10;
            for (int i = 0; i < SealCount; i++)
            {
                SealSprites[i] = new Sprite(new Vector2(XPOS, YPOS), 0.75f, "Menu/SelectionItem1", theContentManager);
                YPOS += spacer;
                if (i == 7 || i == 15 || i == 23)
                {
                    YPOS = -290;
                    XPOS += 215;
                }
            }
        }
        /// <summary>
        /// A return of true keeps the menu open.
        /// </summary>
        public bool Update(ContentManager theContentManager)
        {

            input++;
            if (input > Area.GlobalData.INPUT_COUNTER)
            {

                if (Input.UserInput.OK())
                {
                    if (SealCount > 0)
                    {
                        SelectedSeal = Ability.getMoveFromString(SEALBAG.ElementAt(Selection).Key);
                        Sound.SoundManager.PlaySound(5);
                        return false;
                    }
                    // With an empty list OK does nothing but restart the debounce.
                    input = 0;
                }
                if (Input.UserInput.BACK())
                {
                    Sound.SoundManager.PlaySound(3);
                    return false;
                }
                if (SealCount > 0)
                {
                    if (Input.UserInput.UP())
                    {
                        input = 0;
                        Selection--;
                        Sound.SoundManager.PlaySound(3);
                    }
                    if (Input.UserInput.DOWN())
                    {
                        input = 0;
                        Selection++;
                        Sound.SoundManager.PlaySound(3);
                    }
                    if (Input.UserInput.LEFT())
                    {
                        input = 0;
                        Sound.SoundManager.PlaySound(3);
                        // LEFT and RIGHT jump a whole column of eight, matching the layout from
                        // SetBagSizes.
                        Selection -= 8;
                    }
                    if (Input.UserInput.RIGHT())
                    {
                        input = 0;
                        Sound.SoundManager.PlaySound(3);
                        Selection += 8;
                    }

                }
            }
            // Clamping comes after input, so a jump past either end stops at the first or last
            // entry. With 10 entries, RIGHT from 5 gives 13, clamped to 9. With no entries the
            // second clamp leaves Selection at -1, which is why highlighting below is guarded by
            // SealCount.
            if (Selection < 0)
            {
                Selection = 0;
            }
            if (Selection >= SealCount)
            {
                Selection = SealCount - 1;
            }
            // Every slot is reset to the plain image each frame before the selected one is
            // highlighted, so only one slot shows as selected.
            for (int i = 0; i < SealCount; i++)
            {
                SealSprites[i].File = "Menu/SelectionItem1";
            }
            if (SealCount > 0)
                SealSprites[Selection].File = "Menu/SelectionItemSelected1";

            return true;
        }
        /// <summary>
        /// Restarts the debounce and moves the highlight back to the first entry.
        /// </summary>
        public void Reset() { input = 0; Selection=0; }
        public void Draw(SpriteBatch SB)
        {
            Background.Draw(SB);
            // In this method XPOS carries the vertical text position and YPOS the horizontal one.
            float XPOS = 0;
            float YPOS = 20;

            try
            {
                // Text rows line up with the slots by offsetting from the first slot's Y. With no
                // slots the index throws and the catch falls back to 0.
                XPOS = SealSprites[0].Position.Y + 410;
            }
            catch
            {
                XPOS = 0;
            }
                    ScrollCutOff.Draw(SB);
            if (SealCount > 0)
            {

                for (int i = 0; i < SealCount; i++)
                {
                    SealSprites[i].Draw(SB);

                }
                int count = 0;
                    for (int i = 0; i < SealCount; i++)
                    {
                        SealSprites[i].Draw(SB);

                    }
                    foreach (KeyValuePair<string, int> move in SEALBAG)
                    {
                        SB.DrawString(font, move.Value.ToString() + "x", new Vector2(YPOS, XPOS), Color.White, 0, new Vector2(0, 0), .75f, new SpriteEffects(), 0.5f);
                        SB.DrawString(font, move.Key, new Vector2(YPOS + 25, XPOS), GetColour(Ability.getMoveFromString(move.Key)), 0, new Vector2(0, 0), .75f, new SpriteEffects(), 0.5f);
                        XPOS += 60;
                        // Moves to the next column at the same indices as SetBagSizes, so labels
                        // stay on their slots.
                        if (count == 7 || count == 15 || count == 23)
                        {
                            XPOS = SealSprites[0].Position.Y + 410;
                            YPOS += 215;
                        }
                        count++;
                    }
                    try
                    {
                        // Description of the selected entry; any exception here is swallowed, so
                        // an out-of-range Selection simply draws nothing.
                        SB.DrawString(font, GetMoveDesc(Ability.getMoveFromString(SEALBAG.ElementAt(Selection).Key)), new Vector2(200, 600), Color.White);

                    }
                    catch { }
            }
            SB.DrawString(font, "ABILITY LIST", new Vector2(40, 50), Color.White);


        }
        /// <summary>
        /// Status abilities return only mana cost and effect text. Other types return damage, cost,
        /// element and type. An element or type matching no branch is left as an empty string.
        /// </summary>
        private string GetMoveDesc(Ability move)
        {
            string element="";
            string t="";
            if (move.element == Ability.ELEMENT.FIRE)
            {
                element = "FIRE";
            }
            if (move.element == Ability.ELEMENT.NATURE)
            {
                element = "NATURE";
            }
            if (move.element == Ability.ELEMENT.WATER)
            {
                element = "WATER";
            }
            if (move.element == Ability.ELEMENT.NORMAL)
            {
                element = "NORMAL";
            }
            if (move.element == Ability.ELEMENT.EARTH)
            {
                element = "EARTH";
            }
            if (move.element == Ability.ELEMENT.WIND)
            {
                element = "WIND";
            }
            if (move.element == Ability.ELEMENT.LIGHTNING)
            {
                element = "LIGHNING";
            }
            if (move.element == Ability.ELEMENT.DARK)
            {
                element = "DARK";
            }
            if (move.element == Ability.ELEMENT.LIGHT)
            {
                element = "LIGHT";
            }

            if (move.movetype == Ability.MOVETYPE.PHYSICAL)
            {
                t = "PHYSICAL";
            }
            if (move.movetype == Ability.MOVETYPE.MAGICAL)
            {
                t = "MAGICAL";
            }
            if (move.movetype == Ability.MOVETYPE.STATUS)
            {
                return "MP: " + move.ManaCost + "\r\nEFFECT: " + move.STATUSDESC;
            }
            return " DAMAGE:" + move.MoveDamage + " MP:" + move.ManaCost + "\r\n ELEMENT:" + element + " TYPE:" + t;
        }

        /// <summary>
        /// Returns white for every ability.
        /// </summary>
        private Color GetColour(Ability move)
        {
            return Color.White;
        }

    }
}
