/*
 * Builds and runs the North Port town area. LoadLogic fills the NPC, battle-NPC and pickup-item
 * lists from saved GameLogic flags. UpdateLogic then handles the inn rest, the shop, the
 * occupation events and four mission boards on each frame, and hands off to the base class last.
 * The flag T4NotOccupied splits the town into two casts: townsfolk with a shopkeeper, or soldiers
 * with a blockade and two generals. Beating both generals sets that flag and starts a fade-out.
 * The single TwoOptions field buysell serves both the shop prompt and every mission prompt, and
 * DrawLogic draws it while Deciding or MissionAccept is set.
 */
using System;
using Rival = RPG.Area.NPC.Rival;
using RPG.Player;
using RPG.Area.NPC;
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using RPG.EquipItems;
using RPG.Items;
using RPG.Menu;
using RPG.Input;
using System.Linq;

namespace RPG.Area.Logic
{
    /// <summary>
    /// Town logic built on LogicBase, which supplies NPCList, BattleNpcList, ItemList,
    /// PickupItemList, DisplayName and the base load, update and draw passes that each override
    /// here calls last.
    /// </summary>
    class TownFour : LogicBase
    {


       

        /// <summary>
        /// True from the frame the shopkeeper is spoken to until the BUY/SELL prompt returns a
        /// choice. While it is true, UpdateLogic holds canMove at false and DrawLogic draws
        /// buysell.
        /// </summary>
        public bool Deciding { get; set; }
        /// <summary>
        /// Shared two-choice prompt. UpdateLogic replaces it for the shop question and for each
        /// mission question, so opening one of those dialogs discards whichever prompt object was
        /// there before. SelectedOption 0 is the first label, BUY or YES.
        /// </summary>
        public TwoOptions buysell { get; set; }

        /// <summary>
        /// Buy stock, rebuilt from scratch each time BUY is picked. The keys are the names handed
        /// to ShopMenu and every value is 0; Abilities is built the same way.
        /// </summary>
        public Dictionary<string,int> Items { get; set; }
        public Dictionary<string,int> Abilities { get; set; }
        /// <summary>
        /// Created on each BUY or SELL choice. inShop stays true, and movement stays blocked, until
        /// its Update returns true.
        /// </summary>
        public ShopMenu shop { get; set; }
        public bool inShop { get; set; }

        /// <summary>
        /// Battle wrappers for the two generals. They are assigned only when the town is occupied
        /// and at least one general is still undefeated, so UpdateLogic checks GenB for null before
        /// touching either one.
        /// </summary>
        public BattleNPC GenB { get; set; }
        public BattleNPC GenB1 { get; set; }

        /// <summary>
        /// Mission boards 6 to 9, in that order. LoadLogic assigns all four on every path, which
        /// lets UpdateLogic read their StartBattle without null checks.
        /// </summary>
        public StaticNPC Mission1 { get; set; }
        public StaticNPC Mission2 { get; set; }
        public StaticNPC Mission3 { get; set; }
        public StaticNPC Mission4 { get; set; }

        /// <summary>
        /// Set while a mission YES/NO prompt is open. One field serves all four boards, so while it
        /// is true, any board whose StartBattle is also set skips creating its own prompt and polls
        /// the shared buysell.
        /// </summary>
        public bool MissionAccept { get; set; }

        /// <summary>
        /// Latch for GenB. It is set on a frame when that general is talking, so the fade can fire
        /// on a later frame once isTalking has dropped back to false. doFadeOut1 does the same for
        /// GenB1.
        /// </summary>
        private bool doFadeOut;
        private bool doFadeOut1;

        public TownFour(): base()
        {
        }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "NORTH PORT";

            // Rival placed at (99,99), the same coordinate UpdateLogic uses to park defeated
            // blockade soldiers.
            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT,"START\\HPMP"));

            //sign
            NPCList.Add(new StaticNPC(new Vector2(67, 61), theContentManager, "START\\SHOPSIGN", "Sign", NPCTYPE.STATIC));


            // Free town: townsfolk only. Counting from an empty list, the two NPCs above and the
            // adds here put the NPCWoman at (43,7) at index 5, and UpdateLogic opens the shop from
            // that index. Adding, removing or reordering any earlier NPC changes which NPC opens
            // the shop.
            if (GameLogic.GetValue("T4NotOccupied"))
            {

                NPCList.Add(new Man2(new Vector2(13, 37), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\NPC1"));

                NPCList.Add(new Man3(new Vector2(20, 22), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\NPC2"));

                // The monk stands on (18,20), the same tile the occupied branch gives to the first
                // general. Once Completed15Missions is set, the monk's dialogue resource changes.
                if (GameLogic.GetValue("Completed15Missions"))
                {
                    NPCList.Add(new StaticNPC(new Vector2(18, 20), theContentManager, "TOWN12\\LFACCESS", "monk1", NPCTYPE.STATIC));
                }
                else
                {
                    NPCList.Add(new StaticNPC(new Vector2(18, 20), theContentManager, "TOWN4\\NPC3", "monk1", NPCTYPE.STATIC));
                }

                NPCList.Add(new NPCWoman(new Vector2(43, 7), theContentManager, NPCTYPE.DEFAULT, "START\\SHOPSIGN", "Woman3"));

                NPCList.Add(new Man5(new Vector2(26, 7), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\NPC5"));

                NPCList.Add(new Man4(new Vector2(10, 7), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\NPC6"));

                NPCList.Add(new Man10(new Vector2(78, 68), theContentManager, NPCTYPE.MOVING, "TOWN4\\NPC7"));

                    // Completing missions 20 to 24 is turned into T4ElderPermission here, at load
                    // time, so the Woman4 choice below sees it on the same load. The shop stock
                    // also reads this flag later. This code only ever sets the flag and never
                    // clears it.
                    if (GameLogic.GetValue("MissionComplete20") &&
                        GameLogic.GetValue("MissionComplete21") && 
                        GameLogic.GetValue("MissionComplete22") &&
                        GameLogic.GetValue("MissionComplete23") &&
                        GameLogic.GetValue("MissionComplete24"))
                    {
                        GameLogic.SetValue("T4ElderPermission");
                    }

                // Woman4 stands at (69,46) with NPC8 dialogue until permission is granted, then at
                // (74,46) with NPC4 dialogue.
                if (!GameLogic.GetValue("T4ElderPermission"))
                {
                   
                    NPCList.Add(new NPCWoman(new Vector2(69, 46), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\NPC8", "Woman4"));
                }
                else
                {
                    
                    NPCList.Add(new NPCWoman(new Vector2(74, 46), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\NPC4", "Woman4"));
                   
                }

                NPCList.Add(new Man9(new Vector2(68, 66), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\NPC9"));

                NPCList.Add(new NPCWoman(new Vector2(54, 69), theContentManager, NPCTYPE.MOVING, "TOWN4\\NPC10", "Woman8"));

                NPCList.Add(new NPCWoman(new Vector2(51, 63), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\NPC11","Woman9"));

                NPCList.Add(new Man2(new Vector2(72, 81), theContentManager, NPCTYPE.MOVING, "TOWN4\\NPC12"));
            }
            else
            {
                
                // Occupied town: soldiers take over tiles the townsfolk use in the other branch,
                // for example (78,68), (69,46), (68,66) and (74,46). The shop NPCWoman is absent
                // from this branch.
                NPCList.Add(new NPCSoldier(new Vector2(78, 68), theContentManager, NPCTYPE.MOVING, "TOWN4\\SOLDIER1","Soldier1"));

                NPCList.Add(new NPCSoldier(new Vector2(69, 46), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\SOLDIER2", "Soldier2"));

                NPCList.Add(new NPCSoldier(new Vector2(68, 66), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\SOLDIER3", "Soldier1"));

                NPCList.Add(new NPCSoldier(new Vector2(54, 69), theContentManager, NPCTYPE.MOVING, "TOWN4\\SOLDIER4", "Soldier2"));

                NPCList.Add(new NPCSoldier(new Vector2(51, 63), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\SOLDIER5", "Soldier2"));

                NPCList.Add(new NPCSoldier(new Vector2(72, 81), theContentManager, NPCTYPE.MOVING, "TOWN4\\SOLDIER6", "Soldier1"));

                NPCList.Add(new NPCSoldier(new Vector2(78, 66), theContentManager, NPCTYPE.MOVING, "TOWN4\\SOLDIER7", "Soldier1"));

                NPCList.Add(new NPCSoldier(new Vector2(74, 46), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\SOLDIER8", "Soldier2"));

                NPCList.Add(new NPCSoldier(new Vector2(70, 66), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\SOLDIER9", "Soldier1"));

                NPCList.Add(new NPCSoldier(new Vector2(61, 61), theContentManager, NPCTYPE.MOVING, "TOWN4\\SOLDIER10", "Soldier2"));

                NPCList.Add(new NPCSoldier(new Vector2(67, 81), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\SOLDIER11", "Soldier2"));

                NPCList.Add(new NPCSoldier(new Vector2(78, 77), theContentManager, NPCTYPE.MOVING, "TOWN4\\SOLDIER12", "Soldier1"));

                NPCList.Add(new NPCSoldier(new Vector2(64, 62), theContentManager, NPCTYPE.STATIONARY, "TOWN4\\SOLDIER13", "Soldier1"));
                // A stationary soldier gets Direction 3 together with the first front frame, so
                // the sprite is already facing front on the first frame it is drawn, before any
                // movement update.
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

                NPCList.Add(new NPCSoldier(new Vector2(72, 74), theContentManager, NPCTYPE.STATIONARY, "TOWN4\\SOLDIER13", "Soldier1"));
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

            
                // Two blockade soldiers at (84,69) and (85,69) exist only as BattleNPCs. Both are
                // keyed to DefeatedTempleBlockade, and UpdateLogic clears both once that flag is
                // set. It finds them by "Soldier3" in their sprite file, so any other battle NPC
                // with that text in its sprite file would be cleared as well.
                if (!GameLogic.GetValue("DefeatedTempleBlockade"))
                {
                    

                    NPCBase sol1 = new NPCSoldier(new Vector2(84, 69), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\SOLDIER13", "Soldier3");
                    NPCBase sol2 = new NPCSoldier(new Vector2(85, 69), theContentManager, NPCTYPE.DEFAULT, "TOWN4\\SOLDIER14", "Soldier3");

                    // Both soldiers get identical battle resources and the same flag name, so this
                    // pair is only ever handled as a pair.
                    this.BattleNpcList.Add(new BattleNPC("BATTLENPC\\T4\\SOL\\H-1",
                                              "BATTLENPC\\T4\\SOL\\H-2",
                                              "T4\\SOL\\H-p",
                                              sol1, "DefeatedTempleBlockade", false, 1));

                    this.BattleNpcList.Add(new BattleNPC("BATTLENPC\\T4\\SOL\\H-1",
                                              "BATTLENPC\\T4\\SOL\\H-2",
                                              "T4\\SOL\\H-p",
                                              sol2, "DefeatedTempleBlockade", false, 1));
                }


                // Guards and generals stay until both general flags are set; beating only one
                // general keeps the whole group. The guards in column 17 face right and those in
                // column 20 use the left frame, flanking the generals at (18,20) and (19,20).
                if (!GameLogic.GetValue("DefeatedGeneralT41") || !GameLogic.GetValue("DefeatedGeneralT42"))
                {

                    NPCList.Add(new NPCSoldier(new Vector2(17, 20), theContentManager, NPCTYPE.STATIONARY, "TOWN4\\SOLDIER13", "Soldier1"));
                    NPCList.Last().Direction = 1;
                    NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                    NPCList.Add(new NPCSoldier(new Vector2(17, 21), theContentManager, NPCTYPE.STATIONARY, "TOWN4\\SOLDIER13", "Soldier2"));
                    NPCList.Last().Direction = 1;
                    NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                    NPCList.Add(new NPCSoldier(new Vector2(17, 22), theContentManager, NPCTYPE.STATIONARY, "TOWN4\\SOLDIER13", "Soldier2"));
                    NPCList.Last().Direction = 1;
                    NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                    NPCList.Add(new NPCSoldier(new Vector2(17, 23), theContentManager, NPCTYPE.STATIONARY, "TOWN4\\SOLDIER13", "Soldier1"));
                    NPCList.Last().Direction = 1;
                    NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                    NPCList.Add(new NPCSoldier(new Vector2(20, 20), theContentManager, NPCTYPE.STATIONARY, "TOWN4\\SOLDIER13", "Soldier1"));
                    NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                    NPCList.Add(new NPCSoldier(new Vector2(20, 21), theContentManager, NPCTYPE.STATIONARY, "TOWN4\\SOLDIER13", "Soldier2"));
                    NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                    NPCList.Add(new NPCSoldier(new Vector2(20, 22), theContentManager, NPCTYPE.STATIONARY, "TOWN4\\SOLDIER13", "Soldier1"));
                    NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                    NPCList.Add(new NPCSoldier(new Vector2(20, 23), theContentManager, NPCTYPE.STATIONARY, "TOWN4\\SOLDIER13", "Soldier2"));
                    NPCList.Last().currentSprite.File = NPCList.Last().left[0];



                    NPCBase s = new StaticNPC(new Vector2(18, 20), theContentManager, "TOWN4\\SOLDIER13", "general1", NPCTYPE.STATIC);
                    NPCBase s1 = new StaticNPC(new Vector2(19, 20), theContentManager, "TOWN4\\SOLDIER14", "general2", NPCTYPE.STATIC);

                    // Each general is keyed to its own flag. GenB and GenB1 keep the references so
                    // UpdateLogic can watch their talk after the battles.
                    GenB = new BattleNPC("BATTLENPC\\T4\\GEN1\\H-1",
                                               "BATTLENPC\\T4\\GEN1\\H-2",
                                               "T4\\GEN1\\H-p",
                                               s, "DefeatedGeneralT41", false, 1);

                    GenB1 = new BattleNPC("BATTLENPC\\T4\\GEN2\\H-1",
                                              "BATTLENPC\\T4\\GEN2\\H-2",
                                              "T4\\GEN2\\H-p",
                                              s1, "DefeatedGeneralT42", false, 1);

                    this.BattleNpcList.Add(GenB);

                    this.BattleNpcList.Last().npc.TYPE = NPCTYPE.STATIC;

                    this.BattleNpcList.Add(GenB1);

                    this.BattleNpcList.Last().npc.TYPE = NPCTYPE.STATIC;
                }
            }

            NPCList.Add(new StaticNPC(new Vector2(65, 73), theContentManager, "START\\RESTSIGN", "Sign", NPCTYPE.STATIC));

            // Each board switches to MISSIONCOMPLETE dialogue once its flag is set. The four
            // boards keep the same tiles either way: (15,18), (16,18), (21,18) and (22,18).
            if (GameLogic.GetValue("MissionComplete6"))
            {
                NPCList.Add(Mission1 = new StaticNPC(new Vector2(15, 18), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            }
            else
            {
                NPCList.Add(Mission1 = new StaticNPC(new Vector2(15, 18), theContentManager, "MISSION\\MISSION6", "mission", NPCTYPE.STATIC));
            }

            if (GameLogic.GetValue("MissionComplete7"))
            {
                NPCList.Add(Mission2 = new StaticNPC(new Vector2(16, 18), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            }
            else
            {
                NPCList.Add(Mission2 = new StaticNPC(new Vector2(16, 18), theContentManager, "MISSION\\MISSION7", "mission", NPCTYPE.STATIC));
            }

            if (GameLogic.GetValue("MissionComplete8"))
            {
                NPCList.Add(Mission3 = new StaticNPC(new Vector2(21, 18), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            }
            else
            {
                NPCList.Add(Mission3 = new StaticNPC(new Vector2(21, 18), theContentManager, "MISSION\\MISSION8", "mission", NPCTYPE.STATIC));
            }

            if (GameLogic.GetValue("MissionComplete9"))
            {
                NPCList.Add(Mission4 = new StaticNPC(new Vector2(22, 18), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            }
            else
            {
                NPCList.Add(Mission4 = new StaticNPC(new Vector2(22, 18), theContentManager, "MISSION\\MISSION9", "mission", NPCTYPE.STATIC));
            }
            
            // A reward sits one tile south of its board. It appears only after the mission is
            // complete and only until its T4MissionItem flag is set. ItemObject ties each pickup
            // to that flag name. Missions 6 and 8 give 4000 gold; missions 7 and 9 give a move.
            if (GameLogic.GetValue("MissionComplete6"))
            {
                if (!GameLogic.GetValue("T4MissionItem1"))
                {
                    PickUpItem i = new PickUpItem(new Vector2(15, 19), theContentManager, "PickUp", ItemBase.ItemType.GOLD, "4000 GOLD");
                    this.ItemList.Add(i);
                    this.PickupItemList.Add(new ItemObject("T4MissionItem1", i));
                }
                
            }

            if (GameLogic.GetValue("MissionComplete7"))
            {
                if(!GameLogic.GetValue("T4MissionItem2"))
                {
                    PickUpItem i = new PickUpItem(new Vector2(16, 19), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "WINGSTRIKE");
                    this.ItemList.Add(i);
                    this.PickupItemList.Add(new ItemObject("T4MissionItem2", i));
                }
            }
            if (GameLogic.GetValue("MissionComplete8"))
            {
                if (!GameLogic.GetValue("T4MissionItem3"))
                {
                    PickUpItem i = new PickUpItem(new Vector2(21, 19), theContentManager, "PickUp", ItemBase.ItemType.GOLD, "4000 GOLD");
                    this.ItemList.Add(i);
                    this.PickupItemList.Add(new ItemObject("T4MissionItem3", i));
                }
            }
            if (GameLogic.GetValue("MissionComplete9"))
            {
                if (!GameLogic.GetValue("T4MissionItem4"))
                {
                    PickUpItem i = new PickUpItem(new Vector2(22, 19), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "LEAFSTORM");
                    this.ItemList.Add(i);
                    this.PickupItemList.Add(new ItemObject("T4MissionItem4", i));
                }
            }

            NPCList.Add(new StaticNPC(new Vector2(67, 41), theContentManager, "TOWN7\\NPC12", "BoatSail", NPCTYPE.STATIC));


            NPCList.Add(new Cow(new Vector2(43, 78), theContentManager, NPCTYPE.MOVING, "START\\COW"));

            NPCList.Add(new Cow(new Vector2(48, 80), theContentManager, NPCTYPE.MOVING, "START\\COW"));

            NPCList.Add(new Cow(new Vector2(44, 80), theContentManager, NPCTYPE.MOVING, "START\\COW"));

            NPCList.Add(new Cow(new Vector2(45, 63), theContentManager, NPCTYPE.MOVING, "START\\COW"));

            NPCList.Add(new Cow(new Vector2(42, 67), theContentManager, NPCTYPE.MOVING, "START\\COW"));

            NPCList.Add(new Cow(new Vector2(41, 70), theContentManager, NPCTYPE.MOVING, "START\\COW"));

            AddBirds(theContentManager);

            SoundFile = 36;

            hasBattle = false;

            // The base load runs after every NPC, battle NPC and pickup item above is already in
            // its list.
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
            
        }

        /// <summary>
        /// Static, so the count is shared by every TownFour instance and survives leaving and
        /// re-entering the area. It grows on each frame where canMove is true and resets only when
        /// a rest starts.
        /// </summary>
        static int inputcounter = 0;
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
           

            if (canMove)
            {
                inputcounter += 1;

                // Requires more than 50 movable frames since the last rest. For example, after a
                // reset the 51st frame brings the counter to 51 and rest is possible again, so
                // repeated OK presses cannot start a second rest within 50 frames.
                if (inputcounter > 50)
                {
                    //restore at inn
                    if (player.Direction == 1) //left
                    {
                        // Exact Vector2 equality: the player must stand on tile (12,7) and face
                        // direction 1 when OK is read.
                        if (player.Coord == new Vector2(12, 7))
                        {
                            if (UserInput.OK())
                            {
                                GlobalData.PERFORMRESTIN = true;
                                inputcounter = 0;
                            }
                        }
                    }
                }

            }


            if (GameLogic.GetValue("T4NotOccupied"))
            {

                // Index 5 is the shop NPCWoman from LoadLogic's free-town branch, given that the
                // list was empty when LoadLogic began. The lookup depends on the add order there
                // and not on her position or name.
                NPCBase king = NPCList.ElementAt<NPCBase>(5);

                // Talking to her opens the BUY/SELL prompt. isTalking is cleared so this block
                // runs only once per conversation, and movement stops until a choice is made.
                if (king.isTalking)
                {
                    Deciding = true;
                    king.isTalking = false;
                    canMove = false;

                    buysell = new TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");

                }

                if (Deciding)
                {
                    canMove = false;

                    // Update returns true once an option is chosen. Until then, this branch
                    // repeats on each frame with canMove held at false.
                    if (buysell.Update(content))
                    {
                        Deciding = false;

                        if (buysell.SelectedOption == 0)
                        {
                            // The stock depends on T4ElderPermission as it stands at the moment
                            // BUY is chosen. The basic list is offered until the elder's
                            // permission flag is set.
                            if (!GameLogic.GetValue("T4ElderPermission"))
                            {
                                this.Items = new Dictionary<string, int>();

                                this.Items.Add("SALVE", 0);
                                this.Items.Add("MEGASALVE", 0);
                                this.Items.Add("POTION", 0);
                                this.Items.Add("MEGPOTION", 0);
                                this.Items.Add("REVIVE", 0);

                                this.Abilities = new Dictionary<string, int>();

                                this.Abilities.Add("AGILITY", 0);
                                this.Abilities.Add("BRACE", 0);
                                this.Abilities.Add("GLARE", 0);
                                this.Abilities.Add("RESTORE", 0);
                                this.Abilities.Add("ROAR", 0);
                                this.Abilities.Add("SLASH", 0);
                                this.Abilities.Add("SUBDUE", 0);
                                this.Abilities.Add("MEDITATE", 0);
                                this.Abilities.Add("DISPEL", 0);
                                this.Abilities.Add("REGEN", 0);


                            }
                            else
                            {
                                this.Items = new Dictionary<string, int>();

                                this.Items.Add("GIGASALVE", 0);
                                this.Items.Add("GIGPOTION", 0);
                                this.Items.Add("FULL HEAL", 0);
                                this.Items.Add("REVIVE", 0);
                                this.Items.Add("REVIVE+", 0);

                                // Every equip item's SealName is added as well. Dictionary.Add
                                // throws on a repeated key, so each SealName must differ from
                                // every other SealName and from the five item names above.
                                foreach (EquipItemBase item in EquipItemBase.AllItems())
                                {
                                    this.Items.Add(item.SealName, 0);
                                }

                                this.Abilities = new Dictionary<string, int>();

                                this.Abilities.Add("LIGHTBRACE", 0);
                                this.Abilities.Add("DEVOUR", 0);
                                this.Abilities.Add("INCINERATE", 0);
                                this.Abilities.Add("RESTORE", 0);
                                this.Abilities.Add("EARTHSTRIKE", 0);
                                this.Abilities.Add("BOLTSTRIKE", 0);
                                this.Abilities.Add("LEAFSTORM", 0);
                                this.Abilities.Add("JETSTREAM", 0);
                                this.Abilities.Add("LIGHTPULSE", 0);
                                this.Abilities.Add("LIGHTSTRIKE", 0);
                                this.Abilities.Add("DARKSTRIKE", 0);
                                this.Abilities.Add("DARKCLOUD", 0);
                                this.Abilities.Add("MEGA HEX", 0);
                                this.Abilities.Add("REGEN", 0);
                                this.Abilities.Add("BOOST", 0);
                            }

                            // A fresh pair of dictionaries reaches a fresh ShopMenu on each BUY.
                            // The shop starts being updated on this same frame through the inShop
                            // block below.
                            shop = new ShopMenu(content, player, this.Items, this.Abilities, "BUY");
                            inShop = true;

                        }
                        else if (buysell.SelectedOption == 1)
                        {
                            // SELL lists the player's own bag and move bag instead of the town
                            // stock.
                            shop = new ShopMenu(content, player, player.GetBag(), player.GetMoveBag(), "SELL");
                            inShop = true;
                        }
                        else
                        {
                            // Any choice other than 0 or 1 just restores movement without opening
                            // a shop.
                            canMove = true;
                        }

                    }
                }

                // Reached on the same frame the shop opens, so ShopMenu.Update gets its first call
                // right away. Movement returns only when the shop reports that it has closed.
                if (inShop)
                {
                    canMove = false;

                    if (shop.Update(content))
                    {
                        inShop = false;
                        canMove = true;
                    }
                }


            }


            if (!GameLogic.GetValue("T4NotOccupied"))
            {

                if (GameLogic.GetValue("DefeatedTempleBlockade"))
                {
                    try
                    {
                        // Picks the battle NPCs whose sprite file contains Soldier3, meaning the
                        // two blockade soldiers. Each soldier's collision cell is cleared before
                        // it moves, which makes its tile walkable. Its coordinate then goes to
                        // (99,99) and its sprite far off screen. This pass runs on every frame
                        // while the flag is set. The empty catch discards any exception, so a
                        // throw leaves the remaining soldiers unmoved for that frame.
                        IEnumerable<BattleNPC> sols = BattleNpcList.Where<BattleNPC>(n => n.npc.currentSprite.File.Contains("Soldier3"));

                        foreach (BattleNPC sol in sols)
                        {
                            Collisions[(int)sol.npc.Coord.X, (int)sol.npc.Coord.Y] = 0;
                            sol.npc.Coord = new Vector2(99, 99);
                            sol.npc.currentSprite.Position = new Vector2(1000, 2000);
                        }
                    }
                    catch { }
                }

                // Runs only after both generals are beaten. GenB is null if both flags were
                // already set when LoadLogic ran, because neither wrapper was created then.
                if (GameLogic.GetValue("DefeatedGeneralT41") && GameLogic.GetValue("DefeatedGeneralT42"))
                {
                    if (GenB != null)
                    {
                        // Each general is watched on its own, and the fade starts on the first
                        // frame after that general's talk ends. It sets PERFORMFADEOUT, names T4
                        // as the area, stores the player's tile and sets T4NotOccupied. The latch
                        // stays set, so these assignments repeat on each later frame.
                        if (GenB.npc.isTalking)
                        {
                            doFadeOut = true;
                        }

                        if (!GenB.npc.isTalking && doFadeOut)
                        {
                            GlobalData.PERFORMFADEOUT = true;
                            GlobalData.AreaName = "T4";
                            GlobalData.xPos = (int)player.Coord.X;
                            GlobalData.yPos = (int)player.Coord.Y;
                            GameLogic.SetValue("T4NotOccupied");
                        }

                        if (GenB1.npc.isTalking)
                        {
                            doFadeOut1 = true;
                        }

                        if (!GenB1.npc.isTalking && doFadeOut1)
                        {
                            GlobalData.PERFORMFADEOUT = true;
                            GlobalData.AreaName = "T4";
                            GlobalData.xPos = (int)player.Coord.X;
                            GlobalData.yPos = (int)player.Coord.Y;
                            GameLogic.SetValue("T4NotOccupied");
                        }

                    }
                }

            }

            // Prompt for board 6, offered only while its mission is neither complete nor started.
            // Once MissionStart6 is set, the board is ignored here.
            if (!GameLogic.GetValue("MissionComplete6"))
            {
                if (!GameLogic.GetValue("MissionStart6"))
                {
                    // The board's StartBattle is the trigger. The first frame opens the YES/NO
                    // prompt and blocks movement; later frames poll the prompt until it returns a
                    // choice.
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
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    // Another active mission is ended first. For example,
                                    // accepting 6 while CURRENTMISSION is 7 calls
                                    // SetMissionNotStart, then switches to 6 and calls
                                    // SetMissionStart. The call is skipped when CURRENTMISSION is
                                    // 0.
                                    if (GlobalData.CURRENTMISSION != 0)
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    GlobalData.CURRENTMISSION = 6;
                                    GlobalData.SetMissionStart();

                                    // Clearing StartBattle and the board's inputCounter, and then
                                    // MissionAccept, closes the prompt. Every choice resets these
                                    // same three fields and restores movement.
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

            // Board 7 follows the same flow, with the mission number set to 7 and the Mission2
            // fields reset.
            if (!GameLogic.GetValue("MissionComplete7"))
            {
                if (!GameLogic.GetValue("MissionStart7"))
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
                            // The prompt object is the shared buysell, so a shop prompt or another
                            // board's prompt created after this one replaces it.
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    if (GlobalData.CURRENTMISSION != 0)
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    GlobalData.CURRENTMISSION = 7;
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

            // Board 8 follows the same flow, with the mission number set to 8 and the Mission3
            // fields reset.
            if (!GameLogic.GetValue("MissionComplete8"))
            {
                if (!GameLogic.GetValue("MissionStart8"))
                {
                    if (Mission3.StartBattle)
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
                                    GlobalData.CURRENTMISSION = 8;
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

            // Board 9 follows the same flow, with the mission number set to 9 and the Mission4
            // fields reset.
            if (!GameLogic.GetValue("MissionComplete9"))
            {
                if (!GameLogic.GetValue("MissionStart9"))
                {
                    if (Mission4.StartBattle)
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
                                    GlobalData.CURRENTMISSION = 9;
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
            
            // The base update runs last, after this frame's changes to canMove and to the
            // collision grid.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        public override void DrawLogic(SpriteBatch spriteBatch)
        {
            // The shop is drawn only while it is open. shop is not null then, because it is
            // created on the same frame inShop becomes true.
            if (inShop)
            {
                shop.Draw(spriteBatch);
            }

          
            // buysell is not null here, because Deciding and MissionAccept are each set on the
            // same frame their prompt is created.
            if (Deciding || MissionAccept)
            {
                buysell.Draw(spriteBatch);
            }
            base.DrawLogic(spriteBatch);
        }
    }
}
