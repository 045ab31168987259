/*
 * Runs the Valedge Town area. LoadLogic builds the NPC list in a fixed order and uses game flags
 * to choose dialogue and extras: mission boards, a gold reward, bee mission targets, a gate NPC,
 * and a rival whose party is strengthened before a one-time fight. Each frame, UpdateLogic drives
 * several small state machines: the rest spot, a buy/sell shop reached through the NPC at index 6,
 * the rival battle and its walk-off, mission acceptance, and bee cleanup. The shop and the mission
 * boards share one TwoOptions prompt. DrawLogic overlays whichever prompt or shop is open.
 */
using System;
using System.Collections.Generic;
using RPG.Area.NPC;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using RPG.Items;
using RPG.Player;
using Editor.SpriteClasses;
using MapArea = Editor.SpriteClasses.MapArea;
using RPG.Menu;
using RPG.PlayerUnits;
using RPG.Abilities;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;
using RPG.Input;
using RPG.Sound;

namespace RPG.Area.Logic
{
    class TownFive : LogicBase
    {
        public TownFive()
        {
        }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "VALEDGE TOWN";

            // This is index 0 of NPCList, a rival parked at (99, 99). UpdateLogic relies on the
            // order of these additions to find the storekeeper at index 6.
            this.NPCList.Add(new RPG.Area.NPC.Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));

            // Index 1.
            this.NPCList.Add(new StaticNPC(new Vector2(36, 54), theContentManager, "START\\SHOPSIGN", "Sign", NPCTYPE.STATIC));

            this.NPCList.Add(new NPCWoman(new Vector2(17, 80), theContentManager, NPCTYPE.DEFAULT, "TOWN5\\NPC1", "Woman9"));


            // Once missions 1 to 3 are all complete, the gold pickup appears until T5MissionsItem
            // is set, and the monk's text at (12, 80) depends on Completed15Missions. Each of the
            // three branches adds exactly one monk at index 3, which keeps the later NPC indexes
            // fixed.
            if (GameLogic.GetValue("MissionComplete1") && GameLogic.GetValue("MissionComplete2") && GameLogic.GetValue("MissionComplete3"))
            {
                if (!GameLogic.GetValue("T5MissionsItem"))
                {
                    PickUpItem temp = new PickUpItem(new Vector2(9, 80), theContentManager, "PickUp", ItemBase.ItemType.GOLD, "5000 GOLD");
                    this.ItemList.Add(temp);
                    this.PickupItemList.Add(new ItemObject("T5MissionsItem", temp));
                }

                if (GameLogic.GetValue("Completed15Missions"))
                {
                    this.NPCList.Add(new StaticNPC(new Vector2(12, 80), theContentManager, "TOWN12\\LFACCESS", "monk1", NPCTYPE.STATIC));
                }
                else
                {
                    this.NPCList.Add(new StaticNPC(new Vector2(12, 80), theContentManager, "TOWN5\\NPC16", "monk1", NPCTYPE.STATIC));
                }
            }
            else
            {
                this.NPCList.Add(new StaticNPC(new Vector2(12, 80), theContentManager, "TOWN5\\NPC2", "monk1", NPCTYPE.STATIC));
            }

            this.NPCList.Add(new Man10(new Vector2(34, 81), theContentManager, NPCTYPE.DEFAULT, "TOWN5\\NPC3"));

            this.NPCList.Add(new Man8(new Vector2(54, 81), theContentManager, NPCTYPE.DEFAULT, "TOWN5\\NPC4"));

            // This Man1 is index 6, the storekeeper that UpdateLogic fetches with ElementAt(6).
            // The count runs: rival, sign, woman, monk, Man10, Man8, Man1. Adding or removing any
            // NPC above this line shifts that index.
            this.NPCList.Add(new Man1(new Vector2(69, 80), theContentManager, NPCTYPE.DEFAULT, "START\\SHOPSIGN"));

            this.NPCList.Add(new NPCWoman(new Vector2(67, 83), theContentManager, NPCTYPE.DEFAULT, "TOWN5\\NPC6", "Woman2"));

            this.NPCList.Add(new NPCWoman(new Vector2(88, 82), theContentManager, NPCTYPE.DEFAULT, "TOWN5\\NPC7", "Woman5"));

            this.NPCList.Add(new Man1(new Vector2(28, 92), theContentManager, NPCTYPE.DEFAULT, "TOWN5\\NPC5"));

            this.NPCList.Add(new Man12(new Vector2(40, 92), theContentManager, NPCTYPE.DEFAULT, "TOWN5\\NPC9"));

            this.NPCList.Add(new NPCWoman(new Vector2(29, 57), theContentManager, NPCTYPE.MOVING, "TOWN5\\NPC10", "Woman2"));

            this.NPCList.Add(new NPCWoman(new Vector2(41, 54), theContentManager, NPCTYPE.DEFAULT, "TOWN5\\NPC11", "Woman5"));

            this.NPCList.Add(new Man5(new Vector2(34, 50), theContentManager, NPCTYPE.MOVING, "TOWN5\\NPC12"));

            // Completing missions 20 through 24 sets CanEnterForest4. While that flag is unset,
            // the Man11 at (44, 25) is added.
            if (GameLogic.GetValue("MissionComplete20") &&
					GameLogic.GetValue("MissionComplete21") &&
					GameLogic.GetValue("MissionComplete22") &&
					GameLogic.GetValue("MissionComplete23") &&
					GameLogic.GetValue("MissionComplete24"))
            {
                GameLogic.SetValue("CanEnterForest4");
            }

            if (!GameLogic.GetValue("CanEnterForest4"))
            {
                this.NPCList.Add(new Man11(new Vector2(44, 25), theContentManager, NPCTYPE.DEFAULT, "TOWN5\\NPC13"));
            }

            this.NPCList.Add(new Man9(new Vector2(55, 57), theContentManager, NPCTYPE.MOVING, "TOWN5\\NPC14"));

            this.NPCList.Add(new Man5(new Vector2(39, 46), theContentManager, NPCTYPE.MOVING, "TOWN5\\NPC15"));

            this.NPCList.Add(new StaticNPC(new Vector2(51, 60), theContentManager, "START\\RESTSIGN", "Sign", NPCTYPE.STATIC));





            // Bee targets exist only while mission 1 is started but not complete. Four static bees
            // stand on tiles (35,14), (36,14), (37,14) and (37,15). Each is wrapped in a BattleNPC
            // with the same battle resources and the MissionComplete1 key.
            if (GameLogic.GetValue("MissionStart1") && !GameLogic.GetValue("MissionComplete1"))
            {
                StaticNPC _bee1 = new StaticNPC(new Vector2(35, 14), theContentManager, "ROUTE1\\NPC3", "Bee", NPCTYPE.STATIC);
                StaticNPC _bee2 = new StaticNPC(new Vector2(36, 14), theContentManager, "ROUTE1\\NPC3", "Bee", NPCTYPE.STATIC);
                StaticNPC _bee3 = new StaticNPC(new Vector2(37, 14), theContentManager, "ROUTE1\\NPC3", "Bee", NPCTYPE.STATIC);
                StaticNPC _bee4 = new StaticNPC(new Vector2(37, 15), theContentManager, "ROUTE1\\NPC3", "Bee", NPCTYPE.STATIC);

                // MissionCreature is assigned only in this branch. The cleanup in UpdateLogic runs
                // only when it is non-null.
                MissionCreature = new BattleNPC[4];
                this.BattleNpcList.Add(MissionCreature[0] = new BattleNPC("BATTLENPC\\Mission\\H1\\H-1", "BATTLENPC\\Mission\\H1\\H-2", "Mission\\H1\\H-p", _bee1, "MissionComplete1", false, 1));
                this.BattleNpcList.Add(MissionCreature[1] = new BattleNPC("BATTLENPC\\Mission\\H1\\H-1", "BATTLENPC\\Mission\\H1\\H-2", "Mission\\H1\\H-p", _bee2, "MissionComplete1", false, 1));
                this.BattleNpcList.Add(MissionCreature[2] = new BattleNPC("BATTLENPC\\Mission\\H1\\H-1", "BATTLENPC\\Mission\\H1\\H-2", "Mission\\H1\\H-p", _bee3, "MissionComplete1", false, 1));
                this.BattleNpcList.Add(MissionCreature[3] = new BattleNPC("BATTLENPC\\Mission\\H1\\H-1", "BATTLENPC\\Mission\\H1\\H-2", "Mission\\H1\\H-p", _bee4, "MissionComplete1", false, 1));

                // Each wrapped NPC's TYPE is set to STATIC after its BattleNPC has been built.
                for (int i = 0; i < 4; i++)
                {
                    MissionCreature[i].npc.TYPE = NPCTYPE.STATIC;
                }
            }

            // The boards at (9,79), (10,79) and (11,79) show their mission text until that mission
            // is complete. Every branch assigns Mission1, Mission2 or Mission3, so UpdateLogic
            // reads them without a null check.
            if (GameLogic.GetValue("MissionComplete1"))
            {
                this.NPCList.Add(Mission1 = new StaticNPC(new Vector2(9, 79), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            }
            else
            {
                this.NPCList.Add(Mission1 = new StaticNPC(new Vector2(9, 79), theContentManager, "MISSION\\MISSION1", "mission", NPCTYPE.STATIC));
            }

            if (GameLogic.GetValue("MissionComplete2"))
            {
                this.NPCList.Add(Mission2 = new StaticNPC(new Vector2(10, 79), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            }
            else
            {
                this.NPCList.Add(Mission2 = new StaticNPC(new Vector2(10, 79), theContentManager, "MISSION\\MISSION2", "mission", NPCTYPE.STATIC));
            }

            if (GameLogic.GetValue("MissionComplete3"))
            {
                this.NPCList.Add(Mission3 = new StaticNPC(new Vector2(11, 79), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            }
            else
            {
                this.NPCList.Add(Mission3 = new StaticNPC(new Vector2(11, 79), theContentManager, "MISSION\\MISSION3", "mission", NPCTYPE.STATIC));
            }


            // The MEGASALVE pickup is added only while T5item1 is unset.
            if (!GameLogic.GetValue("T5item1"))
            {
                PickUpItem temp = new PickUpItem(new Vector2(20, 14), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "MEGASALVE");
                this.ItemList.Add(temp);
                this.PickupItemList.Add(new ItemObject("T5item1", temp));
            }

            // Before the one-time rival fight, the rival's first member grows to level 10 with
            // Whirlwind in move slot 3. The second member grows to level 11 with Restore in slot
            // 3, and its slot 0 move depends on its name: Roar for BISON, Agility for LION,
            // Meditate otherwise.
            if (!GameLogic.GetValue("RivalBattleT5"))
            {
                if (RPG.Player.Rival.Party != null && RPG.Player.Rival.Party.Count() > 0)
                {
                    //set stronger moves for Rivals first and second party members
                    RPG.Player.Rival.Party[0].GrowToLevel(10, true);
                    RPG.Player.Rival.Party[0].MoveSet[3] = new Whirlwind(theContentManager);

                    RPG.Player.Rival.Party[1].GrowToLevel(11, true);
                    RPG.Player.Rival.Party[1].MoveSet[3] = new Restore(theContentManager);
                    if (RPG.Player.Rival.Party[1].Name == "BISON")
                    {
                        RPG.Player.Rival.Party[1].MoveSet[0] = new Roar(theContentManager);
                    }
                    else if (RPG.Player.Rival.Party[1].Name == "LION")
                    {
                        RPG.Player.Rival.Party[1].MoveSet[0] = new Agility(theContentManager);
                    }
                    else
                    {
                        RPG.Player.Rival.Party[1].MoveSet[0] = new Meditate(theContentManager);
                    }
                }

                // The rival is kept in the rival property so UpdateLogic can watch for its battle
                // start. This assignment happens only while RivalBattleT5 is unset.
                this.NPCList.Add(rival = new RPG.Area.NPC.Rival(new Vector2(32, 43), theContentManager, NPCTYPE.DEFAULT, "TOWN5\\RIVALBATTLE"));
            }
            // DoOnce -1 is the idle state of the post-battle sequence. UpdateLogic sets it to 0
            // when the rival battle starts, then steps it to 1 and 2.
            DoOnce = -1;

            
            this.NPCList.Add(new Cow(new Vector2(43, 52), theContentManager, NPCTYPE.MOVING, "START\\COW"));

            AddBirds(theContentManager);


            this.SoundFile = 40;

            // SoundFile and hasBattle are set before base.LoadLogic runs.
            hasBattle = false;
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
        }

        /// <summary>
        /// This counter is static, so every TownFive instance shares it and it keeps its value
        /// between loads. Only a rest request resets it.
        /// </summary>
        static int inputcounter = 0;
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            if (canMove)
            {
                inputcounter++;
                if (inputcounter > 50)
                {
                    // The rest spot is tile (41, 92), facing direction 1. OK works after more than
                    // 50 movable updates since the last reset.
                    if (player.Direction == 1 && player.Coord == new Vector2(41, 92))
                    {
                        if (UserInput.OK())
                        {
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            // The storekeeper is fetched by position (index 6, see LoadLogic). Clearing isTalking
            // at once turns the talk into the buy/sell prompt, so the prompt opens once per talk.
            NPCBase storekeeper = NPCList.ElementAt(6);
            if (storekeeper.isTalking)
            {
                Deciding = true;
                storekeeper.isTalking = false;
                canMove = false;
                buysell = new TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");
            }

            // While deciding, movement is locked every frame, and buysell.Update returns true once
            // a choice is made. Option 0 opens a buy menu with fixed catalogs. Option 1 opens a
            // sell menu over the player's bag and move bag. Any other result just frees the
            // player.
            if (Deciding)
            {
                canMove = false;
                if (buysell.Update(content))
                {
                    Deciding = false;
                    if (buysell.SelectedOption == 0)
                    {
                        // The catalogs are rebuilt each time BUY is chosen, and every entry maps
                        // to 0.
                        Items = new Dictionary<string, int>();
                        Items.Add("SALVE", 0);
                        Items.Add("POTION", 0);
                        Abilities = new Dictionary<string, int>();
                        Abilities.Add("ENTANGLE", 0);
                        Abilities.Add("FIRELASH", 0);
                        Abilities.Add("ICE DROP", 0);
                        Abilities.Add("WHIRLWIND", 0);
                        Abilities.Add("FISSURE", 0);
                        Abilities.Add("HEX", 0);
                        Abilities.Add("REGEN", 0);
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

            // The shop stays open, with movement locked, until shop.Update reports it is done;
            // then movement is restored.
            if (inShop)
            {
                canMove = false;
                if (shop.Update(content))
                {
                    inShop = false;
                    canMove = true;
                }
            }


            // When the rival fight starts, the rival's current party is copied into the special
            // battle arrays, one entry per member: its name, its level, and the names of move
            // slots 0 to 3. For a party of two, SpecialNum is 2 and specialMoves holds two lists
            // of four names each. Setting RivalBattleT5 keeps this block from running again.
            if (!GameLogic.GetValue("RivalBattleT5") && rival != null && rival.StartBattle)
            {
                SpecialNum = RPG.Player.Rival.Party.Count<Unit>();
                specialMoves = new List<string>[SpecialNum];
                specialUnit = new string[SpecialNum];
                speciallevel = new int[SpecialNum];
                for (int i = 0; i < SpecialNum; i++)
                {
                    specialMoves[i] = new List<string>();
                    specialUnit[i] = RPG.Player.Rival.Party.ElementAt(i).Name;
                    speciallevel[i] = RPG.Player.Rival.Party.ElementAt(i).Level;
                    // Exactly four move slots are read per member.
                    for (int j = 0; j < 4; j++)
                    {
                        specialMoves[i].Add(RPG.Player.Rival.Party.ElementAt(i).MoveSet[j].AbilityName);
                    }
                }

                GameLogic.SetValue("RivalBattleT5");
                // The global flags and the ref outputs StartBattle, FadeOut and isSpecial hand the
                // battle over to the caller. DoOnce 0 arms the post-battle sequence.
                GlobalData.BATTLED = "RivalBattleT5";
                GlobalData.SPECIALBATTLE = true;
                GlobalData.ENCHEBATTLE = true;
                StartBattle = true;
                FadeOut = true;
                SoundManager.PlaySound(4);
                isSpecial = true;
                DoOnce = 0;
            }

            // In the frame the fight starts, StartBattle is still true, so this waits until
            // GlobalData.BATTLING is false and StartBattle has been cleared. It then gives the
            // rival its after-battle line once.
            if (!GlobalData.BATTLING && DoOnce == 0 && !StartBattle)
            {
                DoOnce = 1;
                rival.SETTEXT("TOWN5\\RIVALBATTLE1");
                rival.SetTalking();
            }

            if (rival != null)
            {
                // Once that line has been read (DoOnce 1), the text box is moved off-screen and
                // the rival walks to (31, 50) at speed 1.7. DoOnce 2 ends the sequence.
                if (!rival.isTalking && DoOnce == 1)
                {
                    rival.TextBox.Position = new Vector2(1000, 2000);
                    rival.WalkTo(new Vector2(31, 50), 1.7f);
                    DoOnce++;
                }

                // After the walk, the rival's collision tile is cleared and it is parked at (99,
                // 99) with its sprite off-screen. This runs on every update while MoveComplete
                // stays true.
                if (rival.MoveComplete)
                {
                    Collisions[(int)rival.Coord.X, (int)rival.Coord.Y] = 0;
                    rival.Coord = new Vector2(99, 99);
                    rival.currentSprite.Position = new Vector2(1000, 2000);
                }
            }

            // Mission 1 acceptance reacts only while the mission is neither complete nor started
            // and its board has StartBattle set. The first such frame opens a YES/NO prompt and
            // sets MissionAccept; later frames update the prompt until a choice is made.
            if (!GameLogic.GetValue("MissionComplete1"))
            {
                if (!GameLogic.GetValue("MissionStart1"))
                {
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
                                // On acceptance, any mission already in progress (CURRENTMISSION
                                // not 0) is cancelled with SetMissionNotStart. Mission 1 then
                                // becomes current and is started.
                                if (buysell.SelectedOption == 0) //Start the mission
                                {
                                    if (GlobalData.CURRENTMISSION != 0)
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    GlobalData.CURRENTMISSION = 1;
                                    GlobalData.SetMissionStart();

                                    // Every outcome resets the board's StartBattle and
                                    // inputCounter and clears MissionAccept, so the board must be
                                    // used again to reopen the prompt.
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


            // Mission 2 follows the same flow with CURRENTMISSION 2. It shares MissionAccept and
            // buysell with the other boards and the shop.
            if (!GameLogic.GetValue("MissionComplete2"))
            {
                if (!GameLogic.GetValue("MissionStart2"))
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
                                // CURRENTMISSION becomes 2 only after any current mission has been
                                // cancelled.
                                if (buysell.SelectedOption == 0) //Start the mission
                                {
                                    if (GlobalData.CURRENTMISSION != 0)
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    GlobalData.CURRENTMISSION = 2;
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

            // Mission 3 follows the same flow with CURRENTMISSION 3. It shares MissionAccept and
            // buysell with the other boards and the shop.
            if (!GameLogic.GetValue("MissionComplete3"))
            {
                if (!GameLogic.GetValue("MissionStart3"))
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
                                if (buysell.SelectedOption == 0) //Start the mission
                                {
                                    if (GlobalData.CURRENTMISSION != 0)
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    // CURRENTMISSION becomes 3 only after any current mission has
                                    // been cancelled.
                                    GlobalData.CURRENTMISSION = 3;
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



            // Once mission 1 is complete, each bee's tile in Collisions is cleared and the bee is
            // parked at (99, 99) with its sprite off-screen, then SetMissionFinished is called.
            // This repeats on every update while MissionCreature is set and the flag is true.
            if (MissionCreature != null)
            {
                if (GameLogic.GetValue("MissionComplete1"))
                {
                    foreach (BattleNPC b in MissionCreature.ToList<BattleNPC>())
                    {
                        Collisions[(int)b.npc.Coord.X, (int)b.npc.Coord.Y] = 0;
                        b.npc.Coord = new Vector2(99, 99);
                        b.npc.currentSprite.Position = new Vector2(1000, 2000);
                    }
                    GlobalData.SetMissionFinished();
                }
            }

            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        /// <summary>
        /// The shop and the shared prompt are drawn before base.DrawLogic. buysell is shown both
        /// for the buy/sell choice and for mission acceptance.
        /// </summary>
        public override void DrawLogic(SpriteBatch spriteBatch)
        {
            if (inShop)
            {
                shop.Draw(spriteBatch);
            }
            if (Deciding || MissionAccept)
            {
                buysell.Draw(spriteBatch);
            }

            base.DrawLogic(spriteBatch);
        }

        /// <summary>
        /// True while the buy/sell prompt waits for a choice.
        /// </summary>
        public bool Deciding { get; set; }
        /// <summary>
        /// This single prompt serves both the shop and the three mission boards. Which one it is
        /// serving depends on whether Deciding or MissionAccept is set.
        /// </summary>
        public TwoOptions buysell { get; set; }

        /// <summary>
        /// Buy-menu catalogs, rebuilt whenever BUY is chosen.
        /// </summary>
        public Dictionary<string, int> Items { get; set; }
        public Dictionary<string, int> Abilities { get; set; }
        public ShopMenu shop { get; set; }
        public bool inShop { get; set; }
        /// <summary>
        /// Assigned in LoadLogic only while RivalBattleT5 is unset; UpdateLogic checks it for null
        /// before use.
        /// </summary>
        public RPG.Area.NPC.Rival rival { get; set; }
        /// <summary>
        /// Tracks the post-battle sequence: -1 idle, 0 battle started, 1 after-battle line shown, 2
        /// walking away.
        /// </summary>
        public int DoOnce { get; set; }



        /// <summary>
        /// Mission boards, always assigned in LoadLogic. Their StartBattle flag signals that the
        /// player has used the board.
        /// </summary>
        public StaticNPC Mission1 { get; set; }
        public StaticNPC Mission2 { get; set; }
        public StaticNPC Mission3 { get; set; }

        //Mission 1 start NPC's
        public BattleNPC[] MissionCreature { get; set; }
        /// <summary>
        /// True while a mission prompt is open. All three boards share it.
        /// </summary>
        public bool MissionAccept { get; set; }
    }
}
