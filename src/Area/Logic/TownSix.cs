/*
 * Sets up the ESTERBOURNE area and runs its logic each frame. LoadLogic places townsfolk, a rest
 * sign, pigs and birds. It also uses saved GameLogic flags to choose the mission giver's dialogue,
 * the text on two mission signs and any unclaimed mission rewards. UpdateLogic offers a rest from
 * tile (22,79) and opens a BUY/SELL prompt and ShopMenu when the NPC at list index 7 is talked to.
 * It also turns a trigger on either mission sign into a YES/NO prompt that can start mission 4 or
 * 5. The shop and mission prompts share the buysell property, and Deciding, MissionAccept and
 * inShop tell UpdateLogic and DrawLogic which dialog is live.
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

namespace RPG.Area.Logic
{
    class TownSix : LogicBase
    {
        /// <summary>
        /// Static, so all TownSix instances share it, separate from other towns' counters. It
        /// counts frames of free movement and must pass 50 before a rest input at (22,79) is
        /// accepted, then resets to 0.
        /// </summary>
        private static int inputcounter = 0;
        public TownSix() { }

        /// <summary>
        /// True while the shop's BUY/SELL prompt is waiting for a choice.
        /// </summary>
        public bool Deciding { get; set; }
        /// <summary>
        /// Holds whichever two-option prompt is live, either the shop's BUY/SELL or a mission's
        /// YES/NO, so creating one replaces the other.
        /// </summary>
        public TwoOptions buysell { get; set; }
        public Dictionary<string, int> Items { get; set; }
        public ShopMenu shop { get; set; }
        public Dictionary<string, int> Abilities { get; set; }
        public bool inShop { get; set; }
        /// <summary>
        /// Assigned in LoadLogic to the mission 4 sign, and Mission2 to the mission 5 sign, so
        /// UpdateLogic can read their StartBattle trigger and reset it.
        /// </summary>
        public StaticNPC Mission1 { get; set; }
        public StaticNPC Mission2 { get; set; }
        /// <summary>
        /// True while a mission YES/NO prompt is up; one flag serves both signs.
        /// </summary>
        public bool MissionAccept { get; set; }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "ESTERBOURNE";
            // Index 0. UpdateLogic fetches the shopkeeper as index 7, so the first eight entries
            // must keep this order.
            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));

            //In the Town
            NPCList.Add(new NPCWoman(new Vector2(8, 79), theContentManager, NPCTYPE.DEFAULT, "TOWN6\\NPC1", "Woman8"));
            NPCList.Add(new Man2(new Vector2(34, 79), theContentManager, NPCTYPE.DEFAULT, "TOWN6\\NPC2"));
            NPCList.Add(new Man2(new Vector2(36, 80), theContentManager, NPCTYPE.DEFAULT, "TOWN6\\NPC3"));
            NPCList.Add(new NPCWoman(new Vector2(48, 79), theContentManager, NPCTYPE.DEFAULT, "TOWN6\\NPC4", "Woman8"));
            NPCList.Add(new Man2(new Vector2(90, 79), theContentManager, NPCTYPE.DEFAULT, "TOWN6\\NPC5"));
            NPCList.Add(new Man3(new Vector2(59, 81), theContentManager, NPCTYPE.DEFAULT, "TOWN6\\NPC6"));
            // Index 7, the shopkeeper; talking to it opens the BUY/SELL prompt.
            NPCList.Add(new Man3(new Vector2(75, 79), theContentManager, NPCTYPE.DEFAULT, "START\\SHOPSIGN"));
            NPCList.Add(new Man2(new Vector2(47, 46), theContentManager, NPCTYPE.DEFAULT, "TOWN6\\NPC9"));
            NPCList.Add(new NPCWoman(new Vector2(57, 46), theContentManager, NPCTYPE.MOVING, "TOWN6\\NPC10", "Woman8"));
            NPCList.Add(new NPCWoman(new Vector2(38, 27), theContentManager, NPCTYPE.DEFAULT, "TOWN6\\NPC11", "Woman9"));

            //The 15 missions
            if (!GameLogic.GetValue("MissionComplete4") && !GameLogic.GetValue("MissionComplete5"))
                NPCList.Add(new Man2(new Vector2(43, 19), theContentManager, NPCTYPE.MOVING, "TOWN6\\NPC12"));
            else
            {
                //have they completed all 15?
                if(GameLogic.GetValue("Completed15Missions"))
                NPCList.Add(new Man2(new Vector2(43, 19), theContentManager, NPCTYPE.MOVING, "TOWN12\\LFACCESS"));
                else
                    NPCList.Add(new Man2(new Vector2(43, 19), theContentManager, NPCTYPE.MOVING, "TOWN6\\NPC16"));
            }

            //The missions items
            if (GameLogic.GetValue("MissionComplete4") && !GameLogic.GetValue("T6MissionItem1")) //mission 4
            {
                // The mission 4 reward is 2000 gold at (20,79). It is placed only after the
                // mission is complete and while T6MissionItem1 is unset; the ItemObject pairs that
                // flag name with this pickup.
                PickUpItem pickupitem = new PickUpItem(new Vector2(20, 79), theContentManager, "PickUp", ItemBase.ItemType.GOLD, "2000 GOLD");
                ItemList.Add(pickupitem);
                PickupItemList.Add(new ItemObject("T6MissionItem1", pickupitem));
            }

            // The mission 5 reward, the WATERSPIKE move, sits one tile to the right at (21,79) and
            // follows the same rule with T6MissionItem2.
            if (GameLogic.GetValue("MissionComplete5") && !GameLogic.GetValue("T6MissionItem2")) //mission 5
            {
                //add the move
                PickUpItem pickupitem = new PickUpItem(new Vector2(20 + 1, 79), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "WATERSPIKE");
                ItemList.Add(pickupitem);
                PickupItemList.Add(new ItemObject("T6MissionItem2", pickupitem));
            }

            NPCList.Add(new Man3(new Vector2(64, 40), theContentManager, NPCTYPE.MOVING, "TOWN6\\NPC13"));
            NPCList.Add(new Man2(new Vector2(58, 47), theContentManager, NPCTYPE.MOVING, "TOWN6\\NPC14"));

            // These two NPCs appear only while Forest3Entity is unset: a woman at (77,79) with
            // NPC8 and a man at (66,30) with NPC15.
            if (!GameLogic.GetValue("Forest3Entity"))
            {
                NPCList.Add(new NPCWoman(new Vector2(35 + 42, 79), theContentManager, NPCTYPE.DEFAULT, "TOWN6\\NPC8", "Woman9"));
                NPCList.Add(new Man2(new Vector2(35 + 31, 30), theContentManager, NPCTYPE.DEFAULT, "TOWN6\\NPC15"));
            }
            NPCList.Add(new StaticNPC(new Vector2(44, 18), theContentManager, "START\\RESTSIGN", "Sign", NPCTYPE.STATIC));

            // Each mission sign sits one tile above its reward tile, at (20,78) and (21,78). It
            // shows MISSIONCOMPLETE once its mission is done, or that mission's own text
            // otherwise.
            if (GameLogic.GetValue("MissionComplete4"))
                NPCList.Add(Mission1 = new StaticNPC(new Vector2(20, 78), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            else
                NPCList.Add(Mission1 = new StaticNPC(new Vector2(20, 78), theContentManager, "MISSION\\MISSION4", "mission", NPCTYPE.STATIC));
            if (GameLogic.GetValue("MissionComplete5"))
                NPCList.Add(Mission2 = new StaticNPC(new Vector2(21, 78), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            else
                NPCList.Add(Mission2 = new StaticNPC(new Vector2(21, 78), theContentManager, "MISSION\\MISSION5", "mission", NPCTYPE.STATIC));

            NPCList.Add(new Pig(new Vector2(35 + 17, 49), theContentManager, NPCTYPE.MOVING, "START\\PIG"));
            NPCList.Add(new Pig(new Vector2(35 + 20, 50), theContentManager, NPCTYPE.MOVING, "START\\PIG"));
        
            AddBirds(theContentManager);
       
            SoundFile = 32;
            hasBattle = false;
            // Called after every NPC, pickup and setting above is in place.
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {

        }

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            // To start a rest, the player must be free to move and past the 50-frame delay, face
            // direction 1 on tile (22,79) and press OK. This sets GlobalData.PERFORMRESTIN.
            if (canMove)
            {
                inputcounter++;
                if (inputcounter > 50)
                {
                    if (player.Direction == 1 && player.Coord == new Vector2(22, 79))
                    {
                        if (UserInput.OK())
                        {
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            // The NPC at index 7 is polled every frame. Clearing isTalking consumes the talk so
            // the prompt opens once.
            NPCBase cNPC = NPCList.ElementAt(7);
            if (cNPC.isTalking)
            {
                Deciding = true;
                cNPC.isTalking = false;
                canMove = false;
                buysell = new TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");
            }

            if (Deciding)
            {
                canMove = false;
                if (buysell.Update(content))
                {
                    Deciding = false;
                    if (buysell.SelectedOption == 0)
                    {
                        // Here the BUY stock is five consumables and five moves, all at count 0,
                        // rebuilt on each visit.
                        Items = new Dictionary<string, int>();
                        Items.Add("SALVE", 0);
                        Items.Add("MEGASALVE", 0);
                        Items.Add("POTION", 0);
                        Items.Add("MEGPOTION", 0);
                        Items.Add("REVIVE", 0);

                        Abilities = new Dictionary<string, int>();
                        Abilities.Add("ENTANGLE", 0);
                        Abilities.Add("FIRELASH", 0);
                        Abilities.Add("ICE DROP", 0);
                        Abilities.Add("WHIRLWIND", 0);
                        Abilities.Add("FISSURE", 0);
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

            // A newly opened shop gets its first Update in the same frame; when Update returns
            // true the shop closes and movement returns.
            if (inShop)
            {
                canMove = false;
                if (shop.Update(content))
                {
                    inShop = false;
                    canMove = true;
                }
            }


            // The mission 4 sign is ignored once its mission is complete or started. Otherwise its
            // StartBattle trigger builds a YES/NO prompt on one frame, and later frames update
            // that prompt until a choice is made.
            if (!GameLogic.GetValue("MissionComplete4"))
            {
                if (!GameLogic.GetValue("MissionStart4"))
                {
                    if (Mission1.StartBattle)
                    {
                        // The first triggered frame only builds the prompt and sets MissionAccept;
                        // the else branch drives the prompt from the next frame on.
                        if (!MissionAccept)
                        {
                            MissionAccept = true;
                            canMove = false;
                            //chose accept or deny mission
                            buysell = new TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    // SetMissionNotStart is called while CURRENTMISSION still
                                    // holds the earlier mission, for example 5. Only then is it
                                    // set to 4 and SetMissionStart called.
                                    if (GlobalData.CURRENTMISSION != 0) //if it isn't 0 and a new one is asked for then turn off the old one
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    GlobalData.CURRENTMISSION = 4;
                                    GlobalData.SetMissionStart();
                                    //init the mission
                                    Mission1.StartBattle = false;
                                    Mission1.inputCounter = 0;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                                else if (buysell.SelectedOption == 1)
                                {
                                    // Declining leaves the mission unstarted. Clearing StartBattle
                                    // stops the outer check from reopening the prompt on the next
                                    // frame.
                                    Mission1.inputCounter = 0;
                                    Mission1.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                }
                                else
                                {
                                    // Any other selection is treated like NO.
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

            // Mission 5 follows the same steps as mission 4, using Mission2, MissionStart5 and
            // mission number 5.
            if (!GameLogic.GetValue("MissionComplete5"))
            {
                if (!GameLogic.GetValue("MissionStart5"))
                {
                    if (Mission2.StartBattle)
                    {
                        // Uses the same MissionAccept flag and buysell prompt as the mission 4
                        // block above.
                        if (!MissionAccept)
                        {
                            MissionAccept = true;
                            canMove = false;
                            //chose accept or deny mission
                            buysell = new TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    if (GlobalData.CURRENTMISSION != 0) //if it isn't 0 and a new one is asked for then turn off the old one
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    // Set only after any earlier mission has been stopped by
                                    // SetMissionNotStart.
                                    GlobalData.CURRENTMISSION = 5;
                                    GlobalData.SetMissionStart(); //init the mission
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
                                    // Every selection other than option 0 reaches this branch,
                                    // which clears the trigger without starting the mission.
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


            //NPC collusions
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        public override void DrawLogic(SpriteBatch spriteBatch)
        {
            if (inShop)
            {
                shop.Draw(spriteBatch);
            }
            // buysell is drawn for either the shop prompt or a mission prompt, because both are
            // kept in that one property.
            if (Deciding || MissionAccept)
            {
                buysell.Draw(spriteBatch);
            }

            base.DrawLogic(spriteBatch);
        }

    }
}
