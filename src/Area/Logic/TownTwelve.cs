/*
 * Runs the Southern Isle town area: LoadLogic fills the inherited NPC and item lists, choosing
 * some dialogue and reward pickups from saved game flags, and UpdateLogic then runs each frame.
 * UpdateLogic handles, in order, a rest trigger, a buy/sell prompt opened by talking to the
 * shopkeeper, the shop menu itself, and yes/no prompts for two missions, and only then defers to
 * LogicBase. The prompts and the shop block movement by setting the ref canMove flag to false, and
 * restore it when they close. DrawLogic draws whichever menu or prompt is active before the base
 * drawing.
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
    /// <summary>
    /// Finds the shopkeeper by position in NPCList, so the order of the Add calls in LoadLogic
    /// matters to UpdateLogic.
    /// </summary>
    class TownTwelve : LogicBase
    {
        /// <summary>
        /// Static, so every TownTwelve instance shares one count of movable frames since the rest
        /// prompt last fired.
        /// </summary>
        private static int inputcounter = 0;

        /// <summary>
        /// True while the buy/sell prompt in buysell waits for a choice.
        /// </summary>
        public bool Deciding { get; set; }

        /// <summary>
        /// Holds either the buy/sell prompt or a mission yes/no prompt, whichever was created last;
        /// DrawLogic draws it while Deciding or MissionAccept is set.
        /// </summary>
        public TwoOptions buysell { get; set; }

        /// <summary>
        /// Rebuilt with the shop's stock each time BUY is chosen.
        /// </summary>
        public Dictionary<string, int> Items { get; set; }

        public Dictionary<string, int> Abilities { get; set; }
 
        public ShopMenu shop { get; set; }

        /// <summary>
        /// True while the shop menu is open; the menu is updated and drawn only while this is set.
        /// </summary>
        public bool inShop { get; set; }

        /// <summary>
        /// Kept as a property as well as in NPCList so UpdateLogic can read its StartBattle flag
        /// directly.
        /// </summary>
        public StaticNPC Mission1 { get; set; }

        public StaticNPC Mission2 { get; set; }

        /// <summary>
        /// Set on the first frame a mission NPC's StartBattle is seen, so the prompt is created
        /// once and then updated on later frames.
        /// </summary>
        public bool MissionAccept { get; set; }

        public TownTwelve()
            : base()
        {
        }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "SOUTHERN ISLE";

            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));

            NPCList.Add(new StaticNPC(new Vector2(57, 27), theContentManager, "START\\SHOPSIGN", "Sign", NPCTYPE.STATIC));

            // Both branches add one NPC at (6, 79), so later list indices are the same whichever
            // dialogue is picked.
            if (GameLogic.GetValue("Completed15Missions"))
            {
                NPCList.Add(new StaticNPC(new Vector2(6, 79), theContentManager, "TOWN12\\LFACCESS", "monk1", NPCTYPE.STATIC));
            }
            else
            {
                NPCList.Add(new StaticNPC(new Vector2(6, 79), theContentManager, "TOWN12\\NPC1", "monk1", NPCTYPE.STATIC));
            }

            NPCList.Add(new StaticNPC(new Vector2(9, 80), theContentManager, "TOWN12\\NPC2", "monk1", NPCTYPE.STATIC));
            NPCList.Add(new Man6(new Vector2(22, 81), theContentManager, NPCTYPE.DEFAULT, "TOWN12\\NPC3"));
            // Index 5 in NPCList (Rival 0, Sign 1, monk 2, monk 3, Man6 4), which UpdateLogic
            // reads as the shopkeeper; adding or removing an earlier NPC changes which one opens
            // the shop.
            NPCList.Add(new NPCWoman(new Vector2(11, 92), theContentManager, NPCTYPE.DEFAULT, "START\\SHOPSIGN", "Woman3"));

            NPCList.Add(new Man5(new Vector2(8, 94), theContentManager, NPCTYPE.DEFAULT, "TOWN12\\NPC5"));
            NPCList.Add(new Man4(new Vector2(28, 93), theContentManager, NPCTYPE.DEFAULT, "TOWN12\\NPC6"));
            NPCList.Add(new Man1(new Vector2(30, 93), theContentManager, NPCTYPE.DEFAULT, "TOWN12\\NPC4"));
            NPCList.Add(new NPCWoman(new Vector2(43, 94), theContentManager, NPCTYPE.DEFAULT, "TOWN12\\NPC8", "Woman4"));
            NPCList.Add(new Man7(new Vector2(46, 93), theContentManager, NPCTYPE.DEFAULT, "TOWN12\\NPC9"));
            NPCList.Add(new NPCWoman(new Vector2(60, 93), theContentManager, NPCTYPE.DEFAULT, "TOWN12\\NPC10", "Woman6"));
            NPCList.Add(new NPCWoman(new Vector2(43, 22), theContentManager, NPCTYPE.DEFAULT, "TOWN12\\NPC11", "Woman5"));
            NPCList.Add(new Man8(new Vector2(51, 25), theContentManager, NPCTYPE.MOVING, "TOWN12\\NPC12"));
            NPCList.Add(new Man9(new Vector2(48, 44), theContentManager, NPCTYPE.MOVING, "TOWN12\\NPC13"));
            NPCList.Add(new Man10(new Vector2(53, 47), theContentManager, NPCTYPE.MOVING, "TOWN12\\NPC14"));
            NPCList.Add(new Man8(new Vector2(37, 37), theContentManager, NPCTYPE.MOVING, "TOWN12\\NPC15"));
            NPCList.Add(new OldMan(new Vector2(44, 52), theContentManager, "TOWN12\\NPC16", NPCTYPE.STATIC));
            NPCList.Add(new Man10(new Vector2(18, 29), theContentManager, NPCTYPE.DEFAULT, "TOWN12\\NPC17"));

            NPCList.Add(new StaticNPC(new Vector2(45, 52), theContentManager, "START\\RESTSIGN", "Sign", NPCTYPE.STATIC));

            // Once MissionComplete18 is set the same spot shows the completion dialogue; in both
            // cases Mission1 refers to the NPC added here.
            if (GameLogic.GetValue("MissionComplete18"))
            {
                Mission1 = new StaticNPC(new Vector2(8, 77), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC);
                NPCList.Add(Mission1);
            }
            else
            {
                Mission1 = new StaticNPC(new Vector2(8, 77), theContentManager, "MISSION\\MISSION18", "mission", NPCTYPE.STATIC);
                NPCList.Add(Mission1);
            }

            if (GameLogic.GetValue("MissionComplete19"))
            {
                Mission2 = new StaticNPC(new Vector2(9, 77), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC);
                NPCList.Add(Mission2);
            }
            else
            {
                Mission2 = new StaticNPC(new Vector2(9, 77), theContentManager, "MISSION\\MISSION19", "mission", NPCTYPE.STATIC);
                NPCList.Add(Mission2);
            }

            // The reward appears only after the mission is complete and until its own pickup flag
            // is set; ItemObject pairs that flag name with the item in PickupItemList.
            if (GameLogic.GetValue("MissionComplete18") && !GameLogic.GetValue("T12MissionItem1"))
            {
                PickUpItem I = new PickUpItem(new Vector2(8,78), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "LIGHTPULSE");
                ItemList.Add(I);

                PickupItemList.Add(new ItemObject("T12MissionItem1", I));
            }

            if (GameLogic.GetValue("MissionComplete19") && !GameLogic.GetValue("T12MissionItem2"))
            {
                PickUpItem I = new PickUpItem(new Vector2(9, 78), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "DARKSTRIKE");
                ItemList.Add(I);

                PickupItemList.Add(new ItemObject("T12MissionItem2", I));
            }

            NPCList.Add(new StaticNPC(new Vector2(16, 20), theContentManager, "TOWN7\\NPC12", "BoatSail", NPCTYPE.STATIC));

            NPCList.Add(new Chicken(new Vector2(43, 48), theContentManager, NPCTYPE.MOVING, "START\\CHICKEN"));
            NPCList.Add(new Cow(new Vector2(49, 31), theContentManager, NPCTYPE.MOVING, "START\\COW"));

            AddBirds(theContentManager);

            SoundFile = 32;

            hasBattle = false;

            // Called last, after all NPCs and items are in the lists.
            base.LoadLogic(theContentManager);
        }



        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {

            // Counts only frames in which the player can move, so time spent in menus or prompts
            // does not count toward the delay.
            if (canMove)
            {
                inputcounter = inputcounter + 1;

                // After a reset the counter must pass 50, so the rest prompt can fire again no
                // sooner than the 51st movable frame.
                if (inputcounter > 50)
                {
                    // Requires both Direction equal to 1 and the exact tile (62, 92); OK pressed
                    // anywhere else does nothing here.
                    if ((player.Direction == 1) && (player.Coord == new Vector2(62, 92)))
                    {
                        if (UserInput.OK())
                        {
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            NPCBase villager = NPCList.ElementAt(5);

            // Clearing isTalking right away means the prompt is created once per conversation, not
            // on every frame.
            if (villager.isTalking)
            {
                Deciding = true;
                villager.isTalking = false;

                canMove = false;
                buysell = new TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");
            }

            if (Deciding)
            {
                // Repeated every frame so movement stays off even if later code or the base class
                // turns it back on.
                canMove = false;

                // Update returns true once a choice is made; 0 opens the BUY shop, 1 the SELL
                // shop, and any other value just gives movement back.
                if (buysell.Update(content))
                {
                    Deciding = false;

                    if (buysell.SelectedOption == 0)
                    {
                        // New dictionaries are built each time BUY is chosen, so the shop always
                        // starts from this fixed list with 0 for each entry.
                        Items = new Dictionary<string, int>();

                        Items.Add("MEGASALVE", 0);
                        Items.Add("GIGASALVE", 0);
                        Items.Add("MEGPOTION", 0);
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

                        Abilities = new Dictionary<string, int>();

                        Abilities.Add("STALAGMITE", 0);
                        Abilities.Add("FIREBLADE", 0);
                        Abilities.Add("VOLTAGE", 0);
                        Abilities.Add("LEAFSTORM", 0);
                        Abilities.Add("WATERSPIKE", 0);

                        shop = new ShopMenu(content, player, Items, Abilities, "BUY");
                        inShop = true;
                    }
                    else if (buysell.SelectedOption == 1)
                    {
                        // Selling shows the player's own bag and move bag instead of a shop list.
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
                // The shop can be created and updated in the same frame; movement comes back only
                // when shop.Update returns true.
                canMove = false;

                if (shop.Update(content))
                {
                    inShop = false;
                    canMove = true;
                }
            }

            // Neither mission can be offered until I2General is set.
            if (GameLogic.GetValue("I2General"))
            {
                if (!GameLogic.GetValue("MissionComplete18"))
                {
                    if (!GameLogic.GetValue("MissionStart18"))
                    {
                        // A prompt is offered only while mission 18 is neither complete nor
                        // started and Mission1 has raised StartBattle.
                        if (Mission1.StartBattle)
                        {
                            if (!MissionAccept)
                            {
                                MissionAccept = true;
                                canMove = false;

                                buysell = new TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                            }
                            else
                            {
                                // Runs on each later frame until the player answers.
                                if (buysell.Update(content))
                                {
                                    if (buysell.SelectedOption == 0)
                                    {
                                        // When another mission is current, SetMissionNotStart runs
                                        // while CURRENTMISSION still holds that number, before it
                                        // is replaced by 18.
                                        if (GlobalData.CURRENTMISSION != 0)
                                        {
                                            GlobalData.SetMissionNotStart();
                                        }
                                        GlobalData.CURRENTMISSION = 18;
                                        GlobalData.SetMissionStart();

                                        // Clearing StartBattle and inputCounter stops this block
                                        // from opening the prompt again on the next frame.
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
                                        // A refusal resets the same state as acceptance but starts
                                        // nothing, so talking to the NPC again offers the mission
                                        // again.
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

                // Same flow for mission 19 through Mission2, using the same MissionAccept flag and
                // buysell field as the mission 18 block.
                if (!GameLogic.GetValue("MissionComplete19"))
                {
                    if (!GameLogic.GetValue("MissionStart19"))
                    {
                        if (Mission2.StartBattle)
                        {
                            if (!MissionAccept)
                            {
                                MissionAccept = true;
                                canMove = false;

                                buysell = new TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                            }
                            else
                            {
                                if (buysell.Update(content))
                                {
                                    if (buysell.SelectedOption == 0)
                                    {
                                        if (GlobalData.CURRENTMISSION != 0)
                                        {
                                            GlobalData.SetMissionNotStart();
                                        }
                                        // Example: if mission 18 is current, SetMissionNotStart
                                        // runs first, then CURRENTMISSION becomes 19 and
                                        // SetMissionStart runs.
                                        GlobalData.CURRENTMISSION = 19;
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
            }

            // Runs after all local handling, so the base receives canMove as the shop and prompt
            // code left it.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        public override void DrawLogic(SpriteBatch spriteBatch)
        {
            if (inShop)
            {
                shop.Draw(spriteBatch);
            }

            // One buysell field serves both the shop prompt and the mission prompts, so it is
            // drawn when either flag is set.
            if (Deciding || MissionAccept)
            {
                buysell.Draw(spriteBatch);
            }
            base.DrawLogic(spriteBatch);
        }

    }
}
