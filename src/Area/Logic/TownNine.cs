/*
 * Sets up and runs the "EAST PORT" map. LoadLogic fills the inherited NPC and item lists, and
 * saved game flags decide which dialogue each board shows and which reward pickups appear.
 * UpdateLogic then runs each frame to handle a rest point, a buy/sell shop and four mission
 * boards, and DrawLogic draws whichever menu is open. The two-option menu in buysell serves both
 * the shop prompt and the mission prompt. Deciding, inShop and MissionAccept record which menu is
 * active and keep canMove false while it is open. UpdateLogic finds the shopkeeper by its index in
 * NPCList, so it depends on the order LoadLogic adds NPCs.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Editor.SpriteClasses;
using MapArea = Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework.Content;
using RPG.Area.NPC;
using Microsoft.Xna.Framework.Graphics;

namespace RPG.Area.Logic
{
    /// <summary>
    /// Map logic for one town, built on LogicBase. It adds a shop, a rest spot and four mission
    /// boards to the shared NPC, item and battle handling of the base class.
    /// </summary>
    class TownNine : LogicBase
    {
        public TownNine()
        {

        }

        /// <summary>
        /// Counts frames while the player can move, and gates the rest-spot check until it passes
        /// 50. It is static, so the count is kept across instances of this class and is not reset
        /// when the map reloads.
        /// </summary>
        private static int inputcounter = 0;

        /// <summary>
        /// True from the moment the shopkeeper is spoken to until the BUY/SELL prompt returns a
        /// choice.
        /// </summary>
        public bool Deciding { get; set; }
        /// <summary>
        /// One prompt object reused for the shop question and for every mission question. Whichever
        /// feature last assigned it owns it, and DrawLogic draws it whenever Deciding or
        /// MissionAccept is set.
        /// </summary>
        public Menu.TwoOptions buysell { get; set; }
        /// <summary>
        /// Stock for the BUY screen, rebuilt each time BUY is chosen so every visit starts from the
        /// same list.
        /// </summary>
        public Dictionary<string, int> Items { get; set; }
        public Dictionary<string, int> Abilities { get; set; }
        public Menu.ShopMenu shop { get; set; }
        /// <summary>
        /// True while the shop menu is open. It stays set until shop.Update reports the menu has
        /// finished.
        /// </summary>
        public bool inShop { get; set; }

        /// <summary>
        /// The four mission boards are kept as fields so UpdateLogic can read and clear their
        /// StartBattle and inputCounter directly. Each is also a member of NPCList.
        /// </summary>
        public StaticNPC Mission1 { get; set; }
        public StaticNPC Mission2 { get; set; }
        public StaticNPC Mission3 { get; set; }
        public StaticNPC Mission4 { get; set; }
        /// <summary>
        /// Set while a "START THIS MISSION?" prompt is open. The four boards share this single
        /// flag, so a prompt opened by one board owns it until the player answers.
        /// </summary>
        public bool MissionAccept { get; set; }

        /// <summary>
        /// Load the NPCs and items of this map.
        /// </summary>
        public override void LoadLogic(ContentManager theContentManager)
        {
            // Adds the NPCs first and the pickups after, then hands the filled lists to the base
            // class. The order of the NPCList additions matters, because UpdateLogic reads the
            // shopkeeper at index 8.
            DisplayName = "EAST PORT";
            // Index 0 in NPCList, placed at (99, 99).
            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));
            NPCList.Add(new StaticNPC(new Vector2(31, 28), theContentManager, "START\\SHOPSIGN", "Sign", NPCTYPE.STATIC));
            // Index 2. The same monk at (5, 70) gets different dialogue once the
            // Completed15Missions flag is set.
            if (GameLogic.GetValue("Completed15Missions"))
                NPCList.Add(new StaticNPC(new Vector2(5, 70), theContentManager, "TOWN12\\LFACCESS", "monk1", NPCTYPE.STATIC));
            else
                NPCList.Add(new StaticNPC(new Vector2(5, 70), theContentManager, "TOWN9\\NPC1", "monk1", NPCTYPE.STATIC));
            NPCList.Add(new Man1(new Vector2(5, 86), theContentManager, NPCTYPE.DEFAULT, "TOWN9\\NPC2"));
            NPCList.Add(new Man6(new Vector2(7, 86), theContentManager, NPCTYPE.DEFAULT, "TOWN9\\NPC3"));
            NPCList.Add(new NPCWoman(new Vector2(24, 87), theContentManager, NPCTYPE.DEFAULT, "TOWN9\\NPC4", "Woman3"));
            NPCList.Add(new Man5(new Vector2(45, 86), theContentManager, NPCTYPE.DEFAULT, "TOWN9\\NPC5"));
            NPCList.Add(new Man4(new Vector2(69, 87), theContentManager, NPCTYPE.DEFAULT, "TOWN9\\NPC6"));
            // Index 8, the shopkeeper that UpdateLogic fetches with ElementAt(8). Adding or
            // removing any NPC above this line moves it to a different index, so the shop would
            // open for the wrong NPC.
            NPCList.Add(new Man1(new Vector2(90, 87), theContentManager, NPCTYPE.DEFAULT, "START\\SHOPSIGN"));
            NPCList.Add(new NPCWoman(new Vector2(37, 27), theContentManager, NPCTYPE.DEFAULT, "TOWN9\\NPC8", "Woman4"));
            NPCList.Add(new Man7(new Vector2(46, 37), theContentManager, NPCTYPE.DEFAULT, "TOWN9\\NPC9"));
            NPCList.Add(new NPCWoman(new Vector2(41, 47), theContentManager, NPCTYPE.MOVING, "TOWN9\\NPC10", "Woman6"));
            NPCList.Add(new NPCWoman(new Vector2(40, 47), theContentManager, NPCTYPE.DEFAULT, "TOWN9\\NPC11", "Woman5"));
            NPCList.Add(new Man8(new Vector2(47, 49), theContentManager, NPCTYPE.MOVING, "TOWN9\\NPC12"));
            NPCList.Add(new Man9(new Vector2(40, 53), theContentManager, NPCTYPE.MOVING, "TOWN9\\NPC13"));
            NPCList.Add(new Man10(new Vector2(25, 53), theContentManager, NPCTYPE.MOVING, "TOWN9\\NPC14"));
            NPCList.Add(new StaticNPC(new Vector2(42, 47), theContentManager, "START\\RESTSIGN", "Sign", NPCTYPE.STATIC));
            // Each board shows its mission text until its MissionCompleteN flag is set, and after
            // that a shared completion text. Boards 14 to 17 stand at x = 7, 8, 3 and 4 on row 68.
            if (GameLogic.GetValue("MissionComplete14"))
                NPCList.Add(Mission1 = new StaticNPC(new Vector2(7, 68), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            else
                NPCList.Add(Mission1 = new StaticNPC(new Vector2(7, 68), theContentManager, "MISSION\\MISSION14", "mission", NPCTYPE.STATIC));

            if (GameLogic.GetValue("MissionComplete15"))
                NPCList.Add(Mission2 = new StaticNPC(new Vector2(8, 68), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            else
                NPCList.Add(Mission2 = new StaticNPC(new Vector2(8, 68), theContentManager, "MISSION\\MISSION15", "mission", NPCTYPE.STATIC));

            if (GameLogic.GetValue("MissionComplete16"))
                NPCList.Add(Mission3 = new StaticNPC(new Vector2(3, 68), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            else
                NPCList.Add(Mission3 = new StaticNPC(new Vector2(3, 68), theContentManager, "MISSION\\MISSION16", "mission", NPCTYPE.STATIC));

            if (GameLogic.GetValue("MissionComplete17"))
                NPCList.Add(Mission4 = new StaticNPC(new Vector2(4, 68), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            else
                NPCList.Add(Mission4 = new StaticNPC(new Vector2(4, 68), theContentManager, "MISSION\\MISSION17", "mission", NPCTYPE.STATIC));

            // A board's reward pickup appears on row 69, just below it, only once its mission is
            // complete and the matching T9MissionItemN flag is still unset. The same key string is
            // given to the ItemObject, so the flag it is checked against is the one tied to this
            // pickup.
            if (GameLogic.GetValue("MissionComplete14") && !GameLogic.GetValue("T9MissionItem1"))
            {
                // Mission 14 reward: a SEAL-type pickup.
                RPG.Items.PickUpItem item = new RPG.Items.PickUpItem(new Vector2(7, 69), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.SEAL, "POWERSEAL");
                ItemList.Add(item);
                PickupItemList.Add(new RPG.Items.ItemObject("T9MissionItem1", item));
            }

            if (GameLogic.GetValue("MissionComplete15") && !GameLogic.GetValue("T9MissionItem2"))
            {
                // Mission 15 reward: a MOVE-type pickup.
                RPG.Items.PickUpItem item = new RPG.Items.PickUpItem(new Vector2(8, 69), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.MOVE, "VOLTAGE");
                ItemList.Add(item);
                PickupItemList.Add(new RPG.Items.ItemObject("T9MissionItem2", item));
            }

            if (GameLogic.GetValue("MissionComplete16") && !GameLogic.GetValue("T9MissionItem3"))
            {
                // Mission 16 reward: a GOLD-type pickup.
                RPG.Items.PickUpItem item = new RPG.Items.PickUpItem(new Vector2(3, 69), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.GOLD, "6000 GOLD");
                ItemList.Add(item);
                PickupItemList.Add(new RPG.Items.ItemObject("T9MissionItem3", item));
            }

            if (GameLogic.GetValue("MissionComplete17") && !GameLogic.GetValue("T9MissionItem4"))
            {
                // Mission 17 reward: a MOVE-type pickup.
                RPG.Items.PickUpItem item = new RPG.Items.PickUpItem(new Vector2(4, 69), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.MOVE, "REGEN");
                ItemList.Add(item);
                PickupItemList.Add(new RPG.Items.ItemObject("T9MissionItem4", item));
            }

            // The chickens are added after index 8, so they do not shift the shopkeeper's
            // position.
            NPCList.Add(new Chicken(new Vector2(54, 29), theContentManager, NPCTYPE.MOVING, "START\\CHICKEN"));
            NPCList.Add(new Chicken(new Vector2(58, 30), theContentManager, NPCTYPE.MOVING, "START\\CHICKEN"));
            NPCList.Add(new Chicken(new Vector2(62, 30), theContentManager, NPCTYPE.MOVING, "START\\CHICKEN"));
            AddBirds(theContentManager);

            // Which sound to play
            SoundFile = 36;
            // this setup has no battle sequence
            hasBattle = false;

            // Runs last, so the base class sees the full NPC and item lists built above.
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
            
        }

        /// <summary>
        /// Handles the shop, the rest point and the mission boards of this map.
        /// </summary>
        public override void UpdateLogic(Player.CPlayer player, ref int[,] Collisions, ref MapArea.MAPTILES[,] tiles,
            ref bool canMove,
            ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            // The rest spot works only while the player is free to move. Frames spent in menus do
            // not count toward the delay.
            if (canMove)
            {
                inputcounter++;
                // After more than 50 movable frames, the player must face direction 1 at tile (47,
                // 85) and press OK. The counter is reset only when a rest is actually triggered,
                // so once it passes 50 the check runs on every later movable frame.
                if (inputcounter > 50)
                {
                    if (player.Direction == 1 && player.Coord == new Vector2(47, 85))
                    {
                        if (Input.UserInput.OK())
                        {
                            // Only raises a global request here; the rest itself is left to
                            // whatever reads PERFORMRESTIN.
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            // Element 8 is the shopkeeper added at (90, 87) in LoadLogic.
            NPCBase temp = NPCList.ElementAt(8);

            // Clearing isTalking right away turns the NPC's talk into a single trigger, so the
            // prompt is not rebuilt on the next frame.
            if (temp.isTalking)
            {
                Deciding = true;
                temp.isTalking = false;
                canMove = false;
                buysell = new Menu.TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");
            }

            // Runs in the same frame the prompt is created, so buysell.Update is first called
            // immediately. canMove is forced false on each frame until a choice is made.
            if (Deciding)
            {
                canMove = false;
                // Update returns true once the prompt is done. SelectedOption then holds the
                // choice: 0 for BUY, 1 for SELL, any other value falls through and gives movement
                // back.
                if (buysell.Update(content))
                {
                    Deciding = false;
                    if (buysell.SelectedOption == 0)
                    {
                        // Buy
                        Items = new Dictionary<string, int>();
                        // Dictionary.Add throws on a duplicate key. Every SealName returned by
                        // AllItems must be distinct from the others and from these six fixed
                        // names.
                        Items.Add("MEGASALVE", 0);
                        Items.Add("GIGASALVE", 0);
                        Items.Add("MEGPOTION", 0);
                        Items.Add("GIGPOTION", 0);
                        Items.Add("REVIVE", 0);
                        Items.Add("REVIVE+", 0);
                        foreach (var item in EquipItems.EquipItemBase.AllItems())
                        {
                            Items.Add(item.SealName, 0);
                        }

                        Abilities = new Dictionary<string, int>();
                        Abilities.Add("LIGHTBRACE", 0);
                        Abilities.Add("DEVOUR", 0);
                        Abilities.Add("LIGHTBLADE", 0);
                        Abilities.Add("NIGHTBLADE", 0);
                        Abilities.Add("BOOST", 0);

                        // Opens in BUY mode with the fixed stock. inShop is set in the same frame,
                        // so the shop block below updates it at once.
                        shop = new Menu.ShopMenu(content, player, Items, Abilities, "BUY");
                        inShop = true;

                    }
                    else if (buysell.SelectedOption == 1)
                    {
                        // Sell
                        shop = new Menu.ShopMenu(content, player, player.GetBag(), player.GetMoveBag(), "SELL");

                        inShop = true;

                    }
                    else
                        canMove = true;

                }
            }

            // canMove is forced false on each frame the shop is open, and it is returned only when
            // shop.Update reports the menu has closed.
            if (inShop)
            {
                canMove = false;
                if (shop.Update(content))
                {
                    inShop = false;
                    canMove = true;
                }
            }            

            // A board responds only while its mission is neither complete nor already started. The
            // four blocks below follow the same pattern, one per mission number.
            if (!GameLogic.GetValue("MissionComplete14"))
            {
                if (!GameLogic.GetValue("MissionStart14"))
                {
                    if (Mission1.StartBattle)
                    {
                        // The first frame a board's StartBattle is seen, the YES/NO prompt is
                        // built. Later frames, with MissionAccept now set, pass input to that
                        // prompt until it returns true.
                        if (!MissionAccept)
                        {
                            MissionAccept = true;
                            canMove = false;
                            buysell = new Menu.TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                // Option 0 is YES, and every other value is handled as a refusal.
                                if (buysell.SelectedOption == 0)
                                {
                                    // When a different mission is already current (non-zero),
                                    // SetMissionNotStart is called while CURRENTMISSION still
                                    // holds the old number. Only after that is the number replaced
                                    // and SetMissionStart called for the new one, so this order
                                    // must be kept.
                                    if (GlobalData.CURRENTMISSION != 0)
                                        GlobalData.SetMissionNotStart();

                                    GlobalData.CURRENTMISSION = 14;
                                    GlobalData.SetMissionStart();

                                    // StartBattle must be cleared. Otherwise the next frame would
                                    // find it still true with MissionAccept false and open the
                                    // prompt again.
                                    Mission1.StartBattle = false;
                                    Mission1.inputCounter = 0;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                                else if (buysell.SelectedOption == 0)
                                {
                                    Mission1.inputCounter = 0;
                                    Mission1.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                                else
                                {
                                    // On refusal, the board is reset the same way but no mission
                                    // state changes, so talking to the board again asks again.
                                    Mission1.inputCounter = 0;
                                    Mission1.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                            }
                        }
                    }
                }
            }

            // Same flow as the board above, for mission 15 on Mission2.
            if (!GameLogic.GetValue("MissionComplete15"))
            {
                if (!GameLogic.GetValue("MissionStart15"))
                {
                    if (Mission2.StartBattle)
                    {
                        if (!MissionAccept)
                        {
                            MissionAccept = true;
                            canMove = false;
                            buysell = new Menu.TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    // Ends the previous current mission before mission 15 becomes
                                    // current, in the same order as for mission 14.
                                    if (GlobalData.CURRENTMISSION != 0)
                                        GlobalData.SetMissionNotStart();

                                    GlobalData.CURRENTMISSION = 15;
                                    GlobalData.SetMissionStart();

                                    Mission2.inputCounter = 0;
                                    Mission2.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                                else if (buysell.SelectedOption == 0)
                                {
                                    Mission2.inputCounter = 0;
                                    Mission2.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                                else
                                {
                                    Mission2.inputCounter = 0;
                                    Mission2.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                            }
                        }
                    }
                }
            }


            // Same flow, for mission 16 on Mission3.
            if (!GameLogic.GetValue("MissionComplete16"))
            {
                if (!GameLogic.GetValue("MissionStart16"))
                {
                    if (Mission3.StartBattle)
                    {
                        if (!MissionAccept)
                        {
                            MissionAccept = true;
                            canMove = false;
                            buysell = new Menu.TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    // Ends the previous current mission before mission 16 becomes
                                    // current.
                                    if (GlobalData.CURRENTMISSION != 0)
                                        GlobalData.SetMissionNotStart();

                                    GlobalData.CURRENTMISSION = 16;
                                    GlobalData.SetMissionStart();

                                    Mission3.inputCounter = 0;
                                    Mission3.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                                else if (buysell.SelectedOption == 0)
                                {
                                    Mission3.inputCounter = 0;
                                    Mission3.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                                else
                                {
                                    Mission3.inputCounter = 0;
                                    Mission3.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                            }
                        }
                    }
                }
            }

            // Same flow, for mission 17 on Mission4.
            if (!GameLogic.GetValue("MissionComplete17"))
            {
                if (!GameLogic.GetValue("MissionStart17"))
                {
                    if (Mission4.StartBattle)
                    {
                        if (!MissionAccept)
                        {
                            MissionAccept = true;
                            canMove = false;
                            buysell = new Menu.TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    // Ends the previous current mission before mission 17 becomes
                                    // current.
                                    if (GlobalData.CURRENTMISSION != 0)
                                        GlobalData.SetMissionNotStart();

                                    GlobalData.CURRENTMISSION = 17;
                                    GlobalData.SetMissionStart();

                                    Mission4.inputCounter = 0;
                                    Mission4.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                                else if (buysell.SelectedOption == 0)
                                {
                                    Mission4.inputCounter = 0;
                                    Mission4.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                                else
                                {
                                    Mission4.inputCounter = 0;
                                    Mission4.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                            }
                        }
                    }
                }
            }

            // Called after this map's handlers, so the base logic sees the canMove value they have
            // just set.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        /// <summary>
        /// Draws this map's own menus, then calls the base drawing.
        /// </summary>
        public override void DrawLogic(SpriteBatch spriteBatch)
        {
            // The shop is drawn only while inShop is set. The shop field keeps its last menu after
            // closing, but it is not drawn once the flag is cleared.
            if (inShop)
                shop.Draw(spriteBatch);

            // The one prompt object is drawn for both the shop question and a mission question,
            // because both are held in buysell.
            if (Deciding || MissionAccept)
                buysell.Draw(spriteBatch);

            base.DrawLogic(spriteBatch);
        }
    }
}
