/*
 * Sets up the SOUTH PORT area and runs its logic each frame. LoadLogic fills NPCList with
 * townsfolk, signs, farm animals and birds, and uses the BoatFixed flag to choose one NPC's
 * position and dialogue. UpdateLogic lets the player start a rest from one tile. A talk with the
 * NPC at list index 5 becomes a BUY/SELL prompt and then a ShopMenu. Deciding and inShop carry
 * that dialog state between frames, keep canMove false while set, and tell DrawLogic which menu to
 * draw. Each override calls the LogicBase version last.
 */
using System.Collections.Generic;
using Rival = RPG.Area.NPC.Rival;
using System.Linq;
using RPG.Input;
using RPG.Player;
using RPG.Area.NPC;
using RPG.Menu;
using Editor.SpriteClasses;
using Editor.SpriteClasses.MapArea;
using RPG.Items;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPG.EquipItems;

namespace RPG.Area.Logic
{
    class TownSeven : LogicBase
    {
        /// <summary>
        /// Static, so every TownSeven instance shares it. It counts frames while the player can
        /// move and must pass 50 before a rest input is accepted. It resets to 0 once a rest is
        /// requested, so another rest needs 51 more frames of movement.
        /// </summary>
        private static int inputcounter = 0;
        public TownSeven() { }

        /// <summary>
        /// True from the frame the shopkeeper is talked to until the BUY/SELL prompt in buysell
        /// reports that a choice was made.
        /// </summary>
        public bool Deciding { get; set; }
        public TwoOptions buysell { get; set; }
        /// <summary>
        /// Rebuilt with zero counts each time BUY is chosen and passed to ShopMenu as the stock on
        /// offer; Abilities below is handled the same way.
        /// </summary>
        public Dictionary<string, int> Items { get; set; }
        public Dictionary<string, int> Abilities { get; set; }
        public ShopMenu shop { get; set; }
        /// <summary>
        /// True while shop is open; it keeps the player still and makes DrawLogic draw the shop.
        /// </summary>
        public bool inShop { get; set; }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "SOUTH PORT";
            // Index 0. List order matters because UpdateLogic finds the shopkeeper by position
            // (index 5), so adding or removing any of the first six entries changes which NPC
            // opens the shop.
            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));

            NPCList.Add(new StaticNPC(new Vector2(52, 18), theContentManager, "START\\SHOPSIGN", "Sign", NPCTYPE.STATIC));

            //In the Town
            NPCList.Add(new NPCWoman(new Vector2(11, 69), theContentManager, NPCTYPE.DEFAULT, "TOWN7\\NPC1", "Woman6"));
            NPCList.Add(new Man3(new Vector2(38, 68), theContentManager, NPCTYPE.DEFAULT, "TOWN7\\NPC2"));
            NPCList.Add(new Man8(new Vector2(40, 68), theContentManager, NPCTYPE.DEFAULT, "TOWN7\\NPC3"));
            // Index 5, the shopkeeper. UpdateLogic watches this entry's isTalking flag to open the
            // BUY/SELL prompt.
            NPCList.Add(new NPCWoman(new Vector2(52, 69), theContentManager, NPCTYPE.DEFAULT, "START\\SHOPSIGN", "Woman5"));
            NPCList.Add(new Man9(new Vector2(63, 69), theContentManager, NPCTYPE.DEFAULT, "TOWN7\\NPC5"));
            NPCList.Add(new Man11(new Vector2(76, 69), theContentManager, NPCTYPE.DEFAULT, "TOWN7\\NPC6"));
            NPCList.Add(new Man12(new Vector2(44, 36), theContentManager, NPCTYPE.MOVING, "TOWN7\\NPC7"));
            NPCList.Add(new OldMan(new Vector2(51, 38), theContentManager, "TOWN7\\NPC8", NPCTYPE.STATIC));
            // Once BoatFixed is set, this NPC stands at x 45 (49 - 4) with NPC4 dialogue;
            // otherwise it stands at x 47 (49 - 2) with NPC9, so only one version is ever added.
            if (GameLogic.GetValue("BoatFixed"))
            {
                NPCList.Add(new Man5(new Vector2(49 - 4, 40), theContentManager, NPCTYPE.DEFAULT, "TOWN7\\NPC4"));
            }
            else
            {
                NPCList.Add(new Man5(new Vector2(49 - 2, 40), theContentManager, NPCTYPE.DEFAULT, "TOWN7\\NPC9"));
            }

            NPCList.Add(new NPCWoman(new Vector2(49 - 0, 30), theContentManager, NPCTYPE.MOVING, "TOWN7\\NPC10", "Woman1"));
            NPCList.Add(new NPCWoman(new Vector2(49 + 4, 19), theContentManager, NPCTYPE.DEFAULT, "TOWN7\\NPC11", "Woman2"));
            NPCList.Add(new Man4(new Vector2(49 + 10, 22), theContentManager, NPCTYPE.MOVING, "TOWN7\\NPC12"));

            NPCList.Add(new StaticNPC(new Vector2(49 - 1, 29), theContentManager, "START\\RESTSIGN", "Sign", NPCTYPE.STATIC));

            NPCList.Add(new StaticNPC(new Vector2(49 + 1, 41), theContentManager, "TOWN7\\NPC12", "BoatSail", NPCTYPE.STATIC));
            

            NPCList.Add(new Pig(new Vector2(49 + 11, 26), theContentManager, NPCTYPE.MOVING, "START\\PIG"));
            NPCList.Add(new Pig(new Vector2(49 + 15, 26), theContentManager, NPCTYPE.MOVING, "START\\PIG"));
            NPCList.Add(new Pig(new Vector2(49 + 18, 27), theContentManager, NPCTYPE.MOVING, "START\\PIG"));
            NPCList.Add(new Cow(new Vector2(49 + 12, 28), theContentManager, NPCTYPE.MOVING, "START\\COW"));
            NPCList.Add(new Cow(new Vector2(49 + 22, 28), theContentManager, NPCTYPE.MOVING, "START\\COW"));
            NPCList.Add(new Chicken(new Vector2(49 + 24, 26), theContentManager, NPCTYPE.MOVING, "START\\CHICKEN"));
            AddBirds(theContentManager);

            SoundFile = 35;
            hasBattle = false;
            // Called after DisplayName, every NPC, SoundFile and hasBattle have been set.
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {

        }

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            // To start a rest, the player must be free to move and past the 50-frame delay, face
            // direction 1 on tile (65,68) and press OK. This sets GlobalData.PERFORMRESTIN.
            if (canMove)
            {
                inputcounter++;
                if (inputcounter > 50)
                {
                    if (player.Direction == 1 && player.Coord == new Vector2(65,68))
                    {
                        if (UserInput.OK())
                        {
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            // The NPC at index 5 is polled every frame. Clearing isTalking consumes the talk so
            // the prompt opens once, and the new TwoOptions replaces any earlier prompt.
            NPCBase cNPC = NPCList.ElementAt(5);
            if (cNPC.isTalking)
            {
                Deciding = true;
                cNPC.isTalking = false;
                canMove = false;
                buysell = new TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");
            }


            // Also runs in the same frame the prompt is created; Update returns true once a choice
            // is made.
            if (Deciding)
            {
                canMove = false;
                if (buysell.Update(content))
                {
                    Deciding = false;
                    if (buysell.SelectedOption == 0)
                    {
                        // Option 0 is BUY. Stock is five consumables, then every equip item keyed
                        // by SealName. Dictionary.Add throws on a duplicate key, so each SealName
                        // must differ from the others and from these five names.
                        Items = new Dictionary<string, int>();
                        Items.Add("SALVE", 0);
                        Items.Add("MEGASALVE", 0);
                        Items.Add("POTION", 0);
                        Items.Add("MEGPOTION", 0);
                        Items.Add("REVIVE", 0);
                        //Add the equips in
                        foreach (EquipItemBase item in EquipItemBase.AllItems())
                        {
                            Items.Add(item.SealName, 0);
                        }

                        // Fourteen moves are offered here, all at count 0 like the items.
                        Abilities = new Dictionary<string, int>();
                        Abilities.Add("ENTANGLE", 0);
                        Abilities.Add("FIRELASH", 0);
                        Abilities.Add("ICE DROP", 0);
                        Abilities.Add("WHIRLWIND", 0);
                        Abilities.Add("FISSURE", 0);
                        Abilities.Add("AGILITY", 0);
                        Abilities.Add("BRACE", 0);
                        Abilities.Add("GLARE", 0);
                        Abilities.Add("RESTORE", 0);
                        Abilities.Add("ROAR", 0);
                        Abilities.Add("SLASH", 0);
                        Abilities.Add("SUBDUE", 0);
                        Abilities.Add("MEDITATE", 0);
                        Abilities.Add("DISPEL", 0);
                        shop = new ShopMenu(content, player, Items, Abilities, "BUY");
                        inShop = true;
                    }
                    else if (buysell.SelectedOption == 1)
                    {
                        // SELL passes the player's own bag and move bag, so the shop lists what
                        // the player holds.
                        shop = new ShopMenu(content, player, player.GetBag(), player.GetMoveBag(), "SELL");
                        inShop = true;
                    }
                    else
                    {
                        // Any other selection closes the prompt without opening a shop and frees
                        // the player.
                        canMove = true;
                    }
                }

            }

            // A newly opened shop gets its first Update in the same frame it was created; when
            // Update returns true the shop closes and movement returns.
            if (inShop)
            {
                canMove = false;
                if (shop.Update(content))
                {
                    inShop = false;
                    canMove = true;
                }
            }


            //NPC collusions
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        public override void DrawLogic(SpriteBatch spriteBatch)
        {
            // What gets drawn depends only on the dialog flags set in UpdateLogic; the menus are
            // drawn before the base area drawing is called.
            if (inShop)
            {
                shop.Draw(spriteBatch);
            }
            if (Deciding)
            {
                buysell.Draw(spriteBatch);
            }

            base.DrawLogic(spriteBatch);
        }

    }
}
