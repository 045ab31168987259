/*
 * Runs the "NORTH CHECKPOINT" town, which has no random battles, several NPCs, a rest trigger and
 * a shop. The last NPC added at load becomes the shop NPC. Talking to it opens a BUY/SELL prompt,
 * and the choice builds a ShopMenu from either a fixed stock list or the player's own bags. The
 * Deciding and inShop flags tie the steps together: UpdateLogic uses them to advance the prompt or
 * shop and to hold canMove false, and DrawLogic uses them to decide what to draw.
 */
using System.Collections.Generic;
using System.Linq;
using RPG.Area.NPC;
using RPG.Menu;
using RPG.Items;
using RPG.Abilities;
using RPG.EquipItems;
 
namespace RPG.Area.Logic
{
    class KimTown : LogicBase
    {
        #region Shop Properties
        /// <summary>
        /// True while the BUY/SELL prompt is open and waiting for a choice.
        /// </summary>
        public bool Deciding = false;
        /// <summary>
        /// Set to the last NPC added in LoadLogic, so adding an NPC after the shop sign changes
        /// which NPC opens the shop.
        /// </summary>
        public NPCBase shopNPC { get; set; }
        public TwoOptions buysell { get; set; }
        public Dictionary<string, int> Items { get; set; }
        public Dictionary<string, int> Abilities { get; set; }
        public ShopMenu shop { get; set; }
        public int inputcounter { get; set; }
        /// <summary>
        /// True from a BUY or SELL choice until the shop menu reports it is finished.
        /// </summary>
        public bool inShop = false;
        #endregion

        public KimTown() { }
        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            DisplayName = "NORTH CHECKPOINT";

            //bird stuff
            AddBirds(theContentManager);

            #region NPCs
            NPCList.Add(new Man2(new Microsoft.Xna.Framework.Vector2(24, 55), theContentManager, NPCTYPE.MOVING, "K3\\BLOCKADE1"));
            NPCList.Add(new Man2(new Microsoft.Xna.Framework.Vector2(33, 56), theContentManager, NPCTYPE.MOVING, "K3\\BLOCKADE"));
            NPCList.Add(new Man3(new Microsoft.Xna.Framework.Vector2(52, 52), theContentManager, NPCTYPE.MOVING, "K3\\BLOCKADE2"));
            NPCList.Add(new Man3(new Microsoft.Xna.Framework.Vector2(47, 46), theContentManager, NPCTYPE.MOVING, "K3\\BLOCKADE"));
            NPCList.Add(new Man2(new Microsoft.Xna.Framework.Vector2(45, 42), theContentManager, NPCTYPE.MOVING, "K3\\BLOCKADE1"));
            NPCList.Add(new Man2(new Microsoft.Xna.Framework.Vector2(32, 41), theContentManager, NPCTYPE.MOVING, "K3\\BLOCKADE2"));
            NPCList.Add(new Man3(new Microsoft.Xna.Framework.Vector2(91,81), theContentManager, NPCTYPE.DEFAULT, "K3\\INFOGUY"));
            NPCList.Add(new Man3(new Microsoft.Xna.Framework.Vector2(46, 26), theContentManager, NPCTYPE.DEFAULT, "START\\SHOPSIGN"));
            #endregion

            // Must come after every NPCList.Add above, since Last picks the final entry.
            shopNPC = NPCList.Last();

            //battle stuff
            SoundFile = 54;
            // No random encounters in this area.
            hasBattle = false;

            //animation stuff
            inputcounter = 0;

            //and finally
            base.LoadLogic(theContentManager);
        }

        public override void UpdateLogic(RPG.Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            inputcounter++;

            // Debounce: after a trigger resets the counter, the next one needs over 100 more
            // updates.
            if (inputcounter > 100)
            {
                if (player.Direction == (int)Input.Direction.Down)
                {
                    // Needs tile (93, 81) exactly while facing down.
                    if (player.Coord == new Microsoft.Xna.Framework.Vector2(93, 81))
                    {
                        if (Input.UserInput.OK())
                        {
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            #region Shop
            // The talking flag is consumed by resetting it, so one conversation creates exactly
            // one prompt.
            if (shopNPC.isTalking == true)
            {
                Deciding = true;
                shopNPC.isTalking = false;

                canMove = false;
                buysell = new TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");
            }

            if (Deciding == true)
            {
                canMove = false;
                // Once Update returns true, the prompt closes, and SelectedOption picks the path:
                // 0 buy, 1 sell, and any other value just restores movement.
                if (buysell.Update(content))
                {
                    Deciding = false;
                    if (buysell.SelectedOption == 0)
                    {
                        // Stock is rebuilt on every BUY choice with 0 as each entry's value.
                        // Dictionary.Add throws on a duplicate key, so a seal name that repeats a
                        // name listed here, or another seal, throws.
                        Items = new Dictionary<string, int>();
                        Items.Add("GIGASALVE", 0);
                        Items.Add("GIGPOTION", 0);
                        Items.Add("FULL HEAL", 0);
                        Items.Add("REVIVE", 0);
                        Items.Add("REVIVE+", 0);
                        Items.Add("HP+", 0);
                        Items.Add("MP+", 0);
                        Items.Add("ATTACK+", 0);
                        Items.Add("DEFENCE+", 0);
                        Items.Add("MAGICATT+", 0);
                        Items.Add("MAGICDEF+", 0);
                        Items.Add("SPEED+", 0);
                        Items.Add("LEVEL+", 0);
                        foreach (var uru in EquipItemBase.AllItems())
                        {
                            Items.Add(uru.SealName, 0);
                        }

                        Abilities = new Dictionary<string, int>();
                        Abilities.Add("LIGHTBRACE", 0);
                        Abilities.Add("DEVOUR", 0);
                        Abilities.Add("INCINERATE", 0);
                        Abilities.Add("RESTORE", 0);
                        Abilities.Add("EARTHSTRIKE", 0);
                        Abilities.Add("BOLTSTRIKE", 0);
                        Abilities.Add("LEAFSTORM", 0);
                        Abilities.Add("JETSTREAM", 0);
                        Abilities.Add("LIGHTPULSE", 0);
                        Abilities.Add("LIGHTSTRIKE", 0);
                        Abilities.Add("DARKSTRIKE", 0);
                        Abilities.Add("DARKCLOUD", 0);
                        Abilities.Add("MEGA HEX", 0);
                        Abilities.Add("REGEN", 0);
                        Abilities.Add("BOOST", 0);

                        shop = new ShopMenu(content, player, Items, Abilities, "BUY");
                        inShop = true;
                    }

                    else if (buysell.SelectedOption == 1)
                    {
                        // Selling lists the player's own item bag and move bag.
                        shop = new ShopMenu(content, player, player.GetBag(), player.GetMoveBag(), "SELL");
                        inShop = true;
                    }
                    else
                        canMove = true;
                }
            }

            if (inShop == true)
            {
                canMove = false;
                // The shop keeps canMove false until its Update returns true, which closes it and
                // frees movement.
                if (shop.Update(content))
                {
                    inShop = false;
                    canMove = true;
                }
            }
            #endregion
            
            // Base update runs after the shop has set canMove for this update.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        public override void DrawLogic(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            // Base drawing comes first so the shop and prompt appear on top of the area.
            base.DrawLogic(spriteBatch);
            #region Shop Drawing
            // Only the menu currently open is drawn, decided by the same flags UpdateLogic sets.
            if (inShop == true)
            {
                shop.Draw(spriteBatch);
            }

            if (Deciding == true)
            {
                buysell.Draw(spriteBatch);
            }
            #endregion
        }
    }
}
