/*
 * Runs the Dracmead town area: LoadLogic fills the inherited NPC and item lists, adding a pickup
 * only while its flag is unset, and UpdateLogic runs each frame. UpdateLogic checks a rest
 * trigger, opens a buy/sell prompt when the shopkeeper is spoken to, runs the shop menu chosen
 * there, and then defers to LogicBase. The prompt and the shop turn off movement through the ref
 * canMove flag until closed, and DrawLogic draws whichever one is active before the base drawing.
 */
using System.Collections.Generic;
using Rival = RPG.Area.NPC.Rival;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using RPG.Player;
using RPG.Items;
using RPG.Input;
using RPG.Menu;


using RPG.Area.NPC;


namespace RPG.Area.Logic
{
    class TownTwoLogic : LogicBase
    {
        /// <summary>
        /// Static, so all TownTwoLogic instances share one count of movable frames since the rest
        /// prompt last fired.
        /// </summary>
        private static int inputcounter = 0;

        public bool Deciding { get; set; }

        public TwoOptions buysell { get; set; }

        public Dictionary<string, int> Items { get; set; }

        public Dictionary<string, int> Abilities { get; set; }

        public ShopMenu shop { get; set; }

        public bool inShop { get; set; }

        public TownTwoLogic()
            : base()
        {
        }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "DRACMEAD";

            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));

            NPCList.Add(new StaticNPC(new Vector2(44, 50), theContentManager, "START\\SHOPSIGN", "Sign", NPCTYPE.STATIC));

            NPCList.Add(new NPCWoman(new Vector2(26, 10), theContentManager, NPCTYPE.DEFAULT, "TOWN2\\NPC1", "Woman7"));
            NPCList.Add(new Man8(new Vector2(48, 10), theContentManager, NPCTYPE.DEFAULT, "TOWN2\\NPC2"));
            // Index 4 in NPCList (Rival 0, Sign 1, Woman7 2, Man8 3), which UpdateLogic treats as
            // the shopkeeper, so the Add order before this line must stay fixed.
            NPCList.Add(new Man1(new Vector2(11, 37), theContentManager, NPCTYPE.DEFAULT, "START\\SHOPSIGN"));
            NPCList.Add(new NPCWoman(new Vector2(9, 57), theContentManager, NPCTYPE.DEFAULT, "TOWN2\\NPC4", "Woman3"));
            NPCList.Add(new Man10(new Vector2(11, 59), theContentManager, NPCTYPE.DEFAULT, "TOWN2\\NPC5"));
            NPCList.Add(new Man11(new Vector2(8, 77), theContentManager, NPCTYPE.DEFAULT, "TOWN2\\NPC6"));
            NPCList.Add(new Man9(new Vector2(10, 90), theContentManager, NPCTYPE.DEFAULT, "TOWN2\\NPC7"));

            NPCList.Add(new OldMan(new Vector2(64, 36), theContentManager, "TOWN2\\NPC8", NPCTYPE.STATIC));

            NPCList.Add(new Man12(new Vector2(48, 75), theContentManager, NPCTYPE.DEFAULT, "TOWN2\\NPC9"));
            NPCList.Add(new NPCWoman(new Vector2(65, 70), theContentManager, NPCTYPE.MOVING, "TOWN2\\NPC10", "Woman2"));
            NPCList.Add(new NPCWoman(new Vector2(47, 50), theContentManager, NPCTYPE.DEFAULT, "TOWN2\\NPC11", "Woman5"));
            NPCList.Add(new Man5(new Vector2(63, 58), theContentManager, NPCTYPE.MOVING, "TOWN2\\NPC12"));

            NPCList.Add(new StaticNPC(new Vector2(70, 68), theContentManager, "START\\RESTSIGN", "Sign", NPCTYPE.STATIC));

            // The SALVE pickup is added only until T2item1 is set; ItemObject pairs that flag name
            // with the item.
            if (!GameLogic.GetValue("T2item1"))
            {

                PickUpItem I = new PickUpItem(new Vector2(72, 8), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "SALVE");
                ItemList.Add(I);

                PickupItemList.Add(new ItemObject("T2item1", I));
            }

            NPCList.Add(new Chicken(new Vector2(54, 65), theContentManager, NPCTYPE.MOVING, "START\\CHICKEN"));
            NPCList.Add(new Chicken(new Vector2(56, 66), theContentManager, NPCTYPE.MOVING, "START\\CHICKEN"));

            NPCList.Add(new Cow(new Vector2(52, 70), theContentManager, NPCTYPE.MOVING, "START\\COW"));
            NPCList.Add(new Cow(new Vector2(60, 71), theContentManager, NPCTYPE.MOVING, "START\\COW"));

            NPCList.Add(new Pig(new Vector2(55, 72), theContentManager, NPCTYPE.MOVING, "START\\PIG"));


             AddBirds(theContentManager);

            SoundFile = 30;

            hasBattle = false;

            // Called last, after the NPC and item lists are filled.
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
        }

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {

            // Counts only frames where the player can move; after a reset the counter must pass 50
            // before OK at (49, 10) with Direction equal to 1 fires the rest prompt again.
            if (canMove)
            {
                inputcounter = inputcounter + 1;

                if (inputcounter > 50)
                {
                    if ((player.Direction == 1) && (player.Coord == new Vector2(49, 10)))
                    {
                        if (UserInput.OK())
                        {
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            NPCBase villager = NPCList.ElementAt(4);

            // isTalking is cleared at once so the prompt is created a single time per
            // conversation.
            if (villager.isTalking)
            {
                Deciding = true;
                villager.isTalking = false;

                canMove = false;
                buysell = new TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");
            }

            if (Deciding)
            {
                canMove = false;

                // Update returns true once a choice is made; 0 builds the BUY stock, 1 opens the
                // player's own bags for SELL, and any other value gives movement back.
                if (buysell.Update(content))
                {
                    Deciding = false;

                    if (buysell.SelectedOption == 0)
                    {
                        // Rebuilt each time BUY is chosen, with 0 for every entry.
                        Items = new Dictionary<string, int>();

                        Items.Add("SALVE", 0);
                        Items.Add("POTION", 0);

                        Abilities = new Dictionary<string, int>();

                        Abilities.Add("ENTANGLE", 0);
                        Abilities.Add("FIRELASH", 0);
                        Abilities.Add("ICE DROP", 0);
                       Abilities.Add("MEDITATE", 0);
                       Abilities.Add("DISPEL", 0);

                        shop = new ShopMenu(content, player, Items, Abilities, "BUY");
                        inShop = true;
                    }
                    else if (buysell.SelectedOption == 1)
                    {
                        shop = new ShopMenu(content, player, player.GetBag(), player.GetMoveBag(), "SELL");
                        inShop = true;
                    }
                    else
                    {
                        canMove = true;
                    }
                }
            }

            if (inShop)
            {
                // Movement stays off every frame until shop.Update returns true.
                canMove = false;

                if (shop.Update(content))
                {
                    inShop = false;
                    canMove = true;
                }
            }
            

            // Runs after the local prompt and shop handling, so the base sees the canMove value
            // they left.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        public override void DrawLogic(SpriteBatch spriteBatch)
        {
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
