/*
 * Builds and runs one town map: LoadLogic fills NPCList and the pickup lists from saved story
 * flags read through GameLogic.GetValue. Each frame UpdateLogic then drives a resting spot, a
 * buy/sell shop, a one-time rival battle with its follow-up scene, the elder's flag changes and
 * four mission signs, before handing over to base.UpdateLogic. The shop prompt and the mission
 * prompts share the buysell dialog, and DrawLogic draws it while either Deciding or MissionAccept
 * is true. Flags set during play only change which NPCs and dialogue exist the next time LoadLogic
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using RPG.Items;
using RPG.Area.NPC;
using RPG.Sound;
using RPG.Menu;
using RPG.Abilities;
using RPG.Player;
using RPG.PlayerUnits;

namespace RPG.Area.Logic
{
    /// <summary>
    /// Holds per-visit state for the town. Most of it is rebuilt in LoadLogic, so values are not
    /// kept from one load to the next.
    /// </summary>
    class TownEight : LogicBase
    {
        public TownEight()
        {

        }

        /// <summary>
        /// True while the buy/sell prompt is open. Each frame UpdateLogic keeps canMove false and
        /// updates buysell until the player picks an option.
        /// </summary>
        public bool Deciding { get; set; }
        /// <summary>
        /// Shared two-option dialog. The shop uses it for BUY/SELL and the mission signs use it for
        /// YES/NO, so a new one is created each time either prompt opens.
        /// </summary>
        public TwoOptions buysell { get; set; }

        /// <summary>
        /// Buy catalogue of item names handed to ShopMenu. It is rebuilt each time BUY is chosen.
        /// </summary>
        public Dictionary<String, int> Items { get; set; }
        /// <summary>
        /// Buy catalogue of ability names handed to ShopMenu alongside Items.
        /// </summary>
        public Dictionary<String, int> Abilities { get; set; }

        public ShopMenu shop { get; set; }
        /// <summary>
        /// True while the shop menu owns input. It stays true until shop.Update returns true.
        /// </summary>
        public bool inShop { get; set; }

        /// <summary>
        /// Rival NPC that starts the special battle. It is only created when the RivalBattleT8 flag
        /// is unset, so it can be null.
        /// </summary>
        public RPG.Area.NPC.Rival rival { get; set; }

        /// <summary>
        /// Elder NPC whose dialogue file is chosen in LoadLogic from the story flags. UpdateLogic
        /// reads its StartBattle to advance those flags.
        /// </summary>
        public NPCBase Elder { get; set; }

        /// <summary>
        /// Step counter for the rival scene. It is -1 after load, 0 once the battle is started, 1
        /// after the post-battle line is set, and 2 once the rival has been told to walk away.
        /// </summary>
        public int DoOnce { get; set; }

        /// <summary>
        /// Mission signs for missions 10 to 13. Each shows a completion text instead once its
        /// MissionComplete flag is set.
        /// </summary>
        public StaticNPC Mission1 { get; set; }
        public StaticNPC Mission2 { get; set; }
        public StaticNPC Mission3 { get; set; }
        public StaticNPC Mission4 { get; set; }

        /// <summary>
        /// True while a mission YES/NO dialog is open. The four mission blocks share it, so the
        /// first sign pressed owns the dialog until it is answered.
        /// </summary>
        public bool MissionAccept { get; set; }


        /// <summary>
        /// Static, so the count carries across instances of this class. It gates the rest prompt:
        /// after a rest is triggered it is reset to 0, and it must climb past 50 movable frames
        /// before another rest can start.
        /// </summary>
        static int inputcounter = 0;

        /// <summary>
        /// Creates every NPC and pickup for this visit from the current flags and prepares the
        /// rival party. It sets DoOnce to -1 before calling base.LoadLogic.
        /// </summary>
        public override void LoadLogic(ContentManager theContentManager)
        {
            this.DisplayName = "ESTERDELL";

            // Extra rival instance placed at (99, 99), the same coordinate UpdateLogic uses to
            // move the rival away after its scene.
            NPCList.Add(new RPG.Area.NPC.Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));
            NPCList.Add(new StaticNPC(new Vector2(25, 12), theContentManager, "START\\SHOPSIGN", "Sign", NPCTYPE.STATIC));
            // NPC index 2 in this list is the shopkeeper: UpdateLogic reads NPCList.ElementAt(2),
            // so inserting or reordering the Add calls above this one changes which NPC opens the
            // shop.
            NPCList.Add(new NPCWoman(new Vector2(13, 74), theContentManager, NPCTYPE.DEFAULT, "START\\SHOPSIGN", "Woman1"));
            NPCList.Add(new Man8(new Vector2(47, 75), theContentManager, NPCTYPE.DEFAULT, "TOWN8\\NPC2"));
            NPCList.Add(new Man2(new Vector2(49, 86), theContentManager, NPCTYPE.DEFAULT, "TOWN8\\NPC3"));

            // Chooses the elder's text from the story flags. With GoToT8Elder unset the elder uses
            // ELDER1. With it set but GoToT8 unset, ELDER2. With both set but
            // Forest2ElderPermission and GotForest2Entity not both set, ELDER3. With all of these
            // set, LFACCESS if Completed15Missions is set, otherwise ELDER4.
            if (!(GameLogic.GetValue("GoToT8Elder")))
            {
                Elder = new StaticNPC(new Vector2(50, 86), theContentManager, "TOWN8\\ELDER1", "monk1", NPCTYPE.STATIC);
            }
            else
            {
                if (!(GameLogic.GetValue("GoToT8")))
                {
                    Elder = new StaticNPC(new Vector2(50, 86), theContentManager, "TOWN8\\ELDER2", "monk1", NPCTYPE.STATIC);
                }
                else
                {
                    if (!(GameLogic.GetValue("Forest2ElderPermission") && GameLogic.GetValue("GotForest2Entity")))
                    {
                        Elder = new StaticNPC(new Vector2(50, 86), theContentManager, "TOWN8\\ELDER3", "monk1", NPCTYPE.STATIC);
                    }
                    else
                    {
                        if (GameLogic.GetValue("Completed15Missions"))
                        {
                            Elder = new StaticNPC(new Vector2(50, 86), theContentManager, "TOWN12\\LFACCESS", "monk1", NPCTYPE.STATIC);
                        }
                        else
                        {
                            Elder = new StaticNPC(new Vector2(50, 86), theContentManager, "TOWN8\\ELDER4", "monk1", NPCTYPE.STATIC);
                        }
                    }
                }
            }

            NPCList.Add(Elder);

            // This blocking NPC exists only in the window after GoToT8Elder is set and before
            // GoToT8 is set.
            if ((GameLogic.GetValue("GoToT8Elder")) && !(GameLogic.GetValue("GoToT8")))
            {
                NPCList.Add(new Man2(new Vector2(32, 43), theContentManager, NPCTYPE.DEFAULT, "TOWN8\\BLOCKT8"));
            }

            NPCList.Add(new Man1(new Vector2(69, 76), theContentManager, NPCTYPE.DEFAULT, "TOWN8\\NPC5"));

            NPCList.Add(new NPCWoman(new Vector2(64, 75), theContentManager, NPCTYPE.MOVING, "TOWN8\\NPC6", "Woman5"));
            NPCList.Add(new NPCWoman(new Vector2(67, 77), theContentManager, NPCTYPE.DEFAULT, "TOWN8\\NPC7", "Woman6"));
            NPCList.Add(new Man1(new Vector2(11, 86), theContentManager, NPCTYPE.DEFAULT, "TOWN8\\NPC8"));

            NPCList.Add(new Man12(new Vector2(26, 87), theContentManager, NPCTYPE.DEFAULT, "TOWN8\\NPC9"));
            NPCList.Add(new NPCWoman(new Vector2(32, 23), theContentManager, NPCTYPE.MOVING, "TOWN8\\NPC10", "Woman8"));
            NPCList.Add(new NPCWoman(new Vector2(33, 18), theContentManager, NPCTYPE.DEFAULT, "TOWN8\\NPC11", "Woman2"));
            NPCList.Add(new Man2(new Vector2(28, 13), theContentManager, NPCTYPE.MOVING, "TOWN8\\NPC12"));
            NPCList.Add(new Man11(new Vector2(40, 13), theContentManager, NPCTYPE.DEFAULT, "TOWN8\\NPC13"));
            NPCList.Add(new Man3(new Vector2(48, 23), theContentManager, NPCTYPE.MOVING, "TOWN8\\NPC14"));
            NPCList.Add(new Man5(new Vector2(31, 39), theContentManager, NPCTYPE.MOVING, "TOWN8\\NPC15"));
            NPCList.Add(new Man4(new Vector2(22, 38), theContentManager, NPCTYPE.MOVING, "TOWN8\\NPC16"));
            NPCList.Add(new StaticNPC(new Vector2(35, 12), theContentManager, "START\\RESTSIGN", "Sign", NPCTYPE.STATIC));

            // Each sign is stored in its field as it is added, so UpdateLogic can check that
            // sign's StartBattle.
            if (GameLogic.GetValue("MissionComplete10"))
                NPCList.Add(Mission1 = new StaticNPC(new Vector2(47, 85), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            else
                NPCList.Add(Mission1 = new StaticNPC(new Vector2(47, 85), theContentManager, "MISSION\\MISSION10", "mission", NPCTYPE.STATIC));

            if (GameLogic.GetValue("MissionComplete11"))
                NPCList.Add(Mission2 = new StaticNPC(new Vector2(48, 85), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            else
                NPCList.Add(Mission2 = new StaticNPC(new Vector2(48, 85), theContentManager, "MISSION\\MISSION11", "mission", NPCTYPE.STATIC));

            if (GameLogic.GetValue("MissionComplete12"))
                NPCList.Add(Mission3 = new StaticNPC(new Vector2(51, 85), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            else
                NPCList.Add(Mission3 = new StaticNPC(new Vector2(51, 85), theContentManager, "MISSION\\MISSION12", "mission", NPCTYPE.STATIC));

            if (GameLogic.GetValue("MissionComplete13"))
                NPCList.Add(Mission4 = new StaticNPC(new Vector2(52, 85), theContentManager, "MISSION\\MISSIONCOMPLETE", "mission", NPCTYPE.STATIC));
            else
                NPCList.Add(Mission4 = new StaticNPC(new Vector2(52, 85), theContentManager, "MISSION\\MISSION13", "mission", NPCTYPE.STATIC));

            // Mission rewards appear only after the matching mission is complete and only while
            // their pickup flag is unset. PickupItemList pairs each item with the flag name tested
            // here, so the same name must appear in both places.
            if (GameLogic.GetValue("MissionComplete10") && (!GameLogic.GetValue("T8MissionItem1")))
            {
                PickUpItem item = new PickUpItem(new Vector2(47, 86), theContentManager, "PickUp", ItemBase.ItemType.SEAL, "STATUSSEAL");
                this.ItemList.Add(item);
                this.PickupItemList.Add(new ItemObject("T8MissionItem1", item));
            }

            if (GameLogic.GetValue("MissionComplete11") && (!GameLogic.GetValue("T8MissionItem2")))
            {
                PickUpItem item = new PickUpItem(new Vector2(48, 86), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "EARTHSTRIKE");
                this.ItemList.Add(item);
                this.PickupItemList.Add(new ItemObject("T8MissionItem2", item));
            }

            if (GameLogic.GetValue("MissionComplete12") && (!GameLogic.GetValue("T8MissionItem3")))
            {
                PickUpItem item = new PickUpItem(new Vector2(51, 86), theContentManager, "PickUp", ItemBase.ItemType.GOLD, "4000 GOLD");
                this.ItemList.Add(item);
                this.PickupItemList.Add(new ItemObject("T8MissionItem3", item));
            }

            if (GameLogic.GetValue("MissionComplete13") && (!GameLogic.GetValue("T8MissionItem4")))
            {
                PickUpItem item = new PickUpItem(new Vector2(52, 86), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "BOLTSTRIKE");
                this.ItemList.Add(item);
                this.PickupItemList.Add(new ItemObject("T8MissionItem4", item));
            }

            // Field pickups follow the same pattern without a mission condition: each is placed
            // only while its T8item flag is unset.
            if (!GameLogic.GetValue("T8item1"))
            {
                PickUpItem item = new PickUpItem(new Vector2(50, 18), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "MEGASALVE");
                this.ItemList.Add(item);
                this.PickupItemList.Add(new ItemObject("T8item1", item));
            }

            if (!GameLogic.GetValue("T8item2"))
            {
                PickUpItem item = new PickUpItem(new Vector2(11, 20), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "DEFENCE+");
                this.ItemList.Add(item);
                this.PickupItemList.Add(new ItemObject("T8item2", item));
            }

            if (!GameLogic.GetValue("T8item3"))
            {
                PickUpItem item = new PickUpItem(new Vector2(14, 35), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "LEVEL+");
                this.ItemList.Add(item);
                this.PickupItemList.Add(new ItemObject("T8item3", item));
            }

            if (!GameLogic.GetValue("T8item4"))
            {
                PickUpItem item = new PickUpItem(new Vector2(50, 35), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "FULL HEAL");
                this.ItemList.Add(item);
                this.PickupItemList.Add(new ItemObject("T8item4", item));
            }


            // Rival setup runs only until the RivalBattleT8 flag is set. The party is levelled and
            // given fixed move sets here, so the battle snapshot taken in UpdateLogic reflects
            // these values.
            if (!GameLogic.GetValue("RivalBattleT8"))
            {
                // The null and count checks guard only this levelling step. The rival NPC below is
                // added whenever the flag is unset.
                if (RPG.Player.Rival.Party != null)
                    if (RPG.Player.Rival.Party.Count() > 0)
                    {
                        // The first unit grows to level 26, the second to 27 and the third to 28.
                        // Each then gets four moves, written into slots 0 to 3.
                        RPG.Player.Rival.Party[0].GrowToLevel(26, true);
                        RPG.Player.Rival.Party[0].MoveSet[0] = new Whirlwind(theContentManager);
                        RPG.Player.Rival.Party[0].MoveSet[1] = new Bombard(theContentManager);
                        RPG.Player.Rival.Party[0].MoveSet[2] = new FireBlade(theContentManager);
                        RPG.Player.Rival.Party[0].MoveSet[3] = new Restore(theContentManager);

                        RPG.Player.Rival.Party[1].GrowToLevel(27, true);
                        RPG.Player.Rival.Party[2].GrowToLevel(28, true);

                        // The second unit's moves depend on its Name: BISON, then LION, with any
                        // other name getting the Bubble set.
                        if (RPG.Player.Rival.Party[1].Name == "BISON")
                        {
                            RPG.Player.Rival.Party[1].MoveSet[0] = new Thorns(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[1] = new Thorns(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[2] = new Brace(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[3] = new Slash(theContentManager);
                        }
                        else if (RPG.Player.Rival.Party[1].Name == "LION")
                        {
                            RPG.Player.Rival.Party[1].MoveSet[0] = new Slash(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[1] = new FireBlade(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[2] = new FireCleave(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[3] = new FireCleave(theContentManager);
                        }
                        else
                        {
                            RPG.Player.Rival.Party[1].MoveSet[0] = new Bubble(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[1] = new Bubble(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[2] = new Meditate(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[3] = new Restore(theContentManager);
                        }

                        // The third unit is handled the same way: TITAN, then TALON, with any
                        // other name getting the Lightning set.
                        if (RPG.Player.Rival.Party[2].Name == "TITAN")
                        {
                            RPG.Player.Rival.Party[2].MoveSet[0] = new Stalagmite(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[1] = new Stalagmite(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[2] = new Brace(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[3] = new Restore(theContentManager);
                        }
                        else if (RPG.Player.Rival.Party[2].Name == "TALON")
                        {
                            RPG.Player.Rival.Party[2].MoveSet[0] = new WingStrike(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[1] = new Tornado(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[2] = new Whirlwind(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[3] = new Agility(theContentManager);
                        }
                        else
                        {
                            RPG.Player.Rival.Party[2].MoveSet[0] = new Lightning(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[1] = new Voltage(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[2] = new Lightning(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[3] = new Meditate(theContentManager);
                        }

                    }

                // The rival that actually triggers the battle. Its StartBattle is polled in
                // UpdateLogic.
                rival = new RPG.Area.NPC.Rival(new Vector2(15, 30), theContentManager, NPCTYPE.DEFAULT, "TOWN8\\RIVALBATTLE");
                NPCList.Add(rival);
            }

            // Resets the rival scene so the post-battle steps in UpdateLogic do not run until a
            // new battle has started.
            DoOnce = -1;

            AddBirds(theContentManager);

            // Sound and battle settings for this map, applied before the base class finishes
            // loading.
            this.SoundFile = 54;

            hasBattle = false;

            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {

        }

        /// <summary>
        /// Runs once per frame. Order matters: the rest check, the shop prompt and menu, the rival
        /// battle and its follow-up, the elder flags and the mission prompts all run first, and
        /// they may clear canMove before base.UpdateLogic runs last.
        /// </summary>
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            if (canMove)
            {
                // Counts only frames where the player can move, so time spent in menus does not
                // shorten the wait.
                inputcounter++;
                if (inputcounter > 50)
                {
                    if (player.Direction == 1)
                    {
                        // Resting needs all of these at once: more than 50 counted frames,
                        // Direction 1, the exact tile (27, 74), and OK pressed. Resetting the
                        // counter stops one held press from firing again on the following frames.
                        if (player.Coord == new Vector2(27, 74))
                        {
                            if (RPG.Input.UserInput.OK())
                            {
                                RPG.Area.GlobalData.PERFORMRESTIN = true;
                                inputcounter = 0;
                            }
                        }
                    }
                }
            }

            // Index 2 is the woman at (13, 74), given the Add order in LoadLogic. Her talk is
            // turned into the shop prompt, and isTalking is cleared so the prompt opens only once
            // per conversation.
            NPCBase npc = NPCList.ElementAt(2);
            if (npc.isTalking)
            {
                this.Deciding = true;
                npc.isTalking = false;
                canMove = false;

                buysell = new TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");
            }

            // While deciding, movement stays blocked. buysell.Update returning true means an
            // option was chosen: 0 is BUY, 1 is SELL, and any other value just closes the prompt
            // and gives movement back.
            if (Deciding)
            {
                canMove = false;
                if (buysell.Update(content))
                {
                    Deciding = false;
                    if (buysell.SelectedOption == 0)
                    {
                        // Builds fresh buy catalogues on each BUY so that nothing left over from
                        // an earlier visit to the menu carries into this one.
                        Items = new Dictionary<string, int>();

                        this.Items.Add("SALVE", 0);
                        this.Items.Add("MEGASALVE", 0);
                        this.Items.Add("POTION", 0);
                        this.Items.Add("MEGPOTION", 0);
                        this.Items.Add("REVIVE", 0);
                        this.Items.Add("REVIVE+", 0);
                        this.Items.Add("HP+", 0);
                        this.Items.Add("MP+", 0);
                        this.Items.Add("ATTACK+", 0);
                        this.Items.Add("DEFENCE+", 0);
                        this.Items.Add("MAGICATT+", 0);
                        this.Items.Add("MAGICDEF+", 0);
                        this.Items.Add("SPEED+", 0);
                        this.Items.Add("LEVEL+", 0);

                        this.Abilities = new Dictionary<string, int>();

                        this.Abilities.Add("RESTORE", 0);
                        this.Abilities.Add("LIGHTBRACE", 0);
                        this.Abilities.Add("AGILITY", 0);
                        this.Abilities.Add("ROAR", 0);
                        this.Abilities.Add("BRACE", 0);
                        this.Abilities.Add("DISPEL", 0);
                        this.Abilities.Add("MEDITATE", 0);
                        this.Abilities.Add("MEGA HEX", 0);
                        this.Abilities.Add("REGEN", 0);

                        shop = new ShopMenu(content, player, Items, Abilities, "BUY");

                        inShop = true;
                    }
                    else if (buysell.SelectedOption == 1)
                    {
                        // SELL shows the player's own bag and move bag instead of a fixed
                        // catalogue.
                        shop = new ShopMenu(content, player, player.GetBag(), player.GetMoveBag(), "SELL");
                        inShop = true;
                    }
                    else
                    {
                        canMove = true;
                    }

                }
            }

            // The shop keeps canMove false until shop.Update returns true, which ends shopping and
            // gives movement back.
            if (inShop)
            {
                canMove = false;
                if (shop.Update(content))
                {
                    inShop = false;
                    canMove = true;
                }
            }

            if (!GameLogic.GetValue("RivalBattleT8"))
            {
                if (rival != null)
                {
                    if (rival.StartBattle)
                    {
                        // Takes a snapshot of the rival party for the special battle: one name,
                        // one level and four move names per unit. For example, three units give
                        // three entries in each array, and each move list holds that unit's
                        // MoveSet[0] to MoveSet[3].
                        SpecialNum = RPG.Player.Rival.Party.Count();

                        specialMoves = new List<string>[SpecialNum];
                        specialUnit = new string[SpecialNum];
                        speciallevel = new int[SpecialNum];

                        for (int i = 0; i < SpecialNum; i++)
                        {
                            specialMoves[i] = new List<string>();

                            specialUnit[i] = RPG.Player.Rival.Party.ElementAt(i).Name;
                            speciallevel[i] = RPG.Player.Rival.Party.ElementAt(i).Level;

                            for (int u = 0; u < 4; u++)
                            {
                                specialMoves[i].Add(RPG.Player.Rival.Party.ElementAt(i).MoveSet[u].AbilityName);
                            }
                        }

                        // The flag is set as the battle starts. This stops the battle from
                        // triggering again and keeps the rival out on the next LoadLogic.
                        GameLogic.SetValue("RivalBattleT8");

                        GlobalData.BATTLED = "RivalBattleT8";
                        GlobalData.SPECIALBATTLE = true;
                        GlobalData.ENCHEBATTLE = true;
                        StartBattle = true;
                        FadeOut = true;

                        SoundManager.PlaySound(4);
                        isSpecial = true;

                        // Marks the battle as started. The post-battle scene below waits for
                        // DoOnce to be 0.
                        DoOnce = 0;
                    }
                }
            }

            // Runs once, on the first frame after the battle when neither BATTLING nor StartBattle
            // is true. It changes the rival's text to the post-battle line and starts the
            // conversation. DoOnce then becomes 1.
            if ((!GlobalData.BATTLING) && (DoOnce == 0) && !StartBattle)
            {
                DoOnce = 1;
                rival.SETTEXT("TOWN8\\RIVALBATTLE1");
                rival.SetTalking();
            }

            if (rival != null)
            {
                // After the post-battle talk ends, the text box is moved off screen and the rival
                // walks to (12, 23). DoOnce moves to 2 so the walk is ordered once.
                if (!rival.isTalking)
                {
                    if (this.DoOnce == 1)
                    {
                        rival.TextBox.Position = new Vector2(1000, 2000);
                        rival.WalkTo(new Vector2(12, 23), 1.7f, false);
                        ++this.DoOnce;
                    }
                }

                // When the walk is done, the rival's collision tile is cleared so the player can
                // pass. The rival is then moved to (99, 99) with its sprite off screen, leaving
                // the object in place but out of reach.
                if (rival.MoveComplete)
                {
                    Collisions[(int)rival.Coord.X, (int)rival.Coord.Y] = 0;
                    rival.Coord = new Vector2(99, 99);
                    rival.currentSprite.Position = new Vector2(1000, 2000);
                }
            }

            // Talking to the elder sets GoToT8Elder. The elder's dialogue only changes on the next
            // LoadLogic, because Elder is built there.
            if (!GameLogic.GetValue("GoToT8Elder"))
            {
                if (Elder.StartBattle)
                {
                    GameLogic.SetValue("GoToT8Elder");
                }
            }

            // Once GoToT8 is set, talking to the elder grants Forest2ElderPermission if it is not
            // already held.
            if (GameLogic.GetValue("GoToT8"))
            {
                if (!(GameLogic.GetValue("Forest2ElderPermission")))
                {
                    if (Elder.StartBattle)
                    {
                        GameLogic.SetValue("Forest2ElderPermission");
                    }
                }
            }

            // Mission signs work only after GoToT8 is set. Each sign opens a prompt only while its
            // mission is neither complete nor started.
            if (GameLogic.GetValue("GoToT8"))
            {
                if (!(GameLogic.GetValue("MissionComplete10")))
                {
                    if (!(GameLogic.GetValue("MissionStart10")))
                    {
                        // The first frame with StartBattle true opens the YES/NO dialog and sets
                        // MissionAccept. Later frames take the else branch and update that dialog
                        // until it is answered.
                        if (Mission1.StartBattle)
                        {
                            if (!MissionAccept)
                            {
                                this.MissionAccept = true;
                                canMove = false;
                                buysell = new TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                            }
                            else
                            {
                                if (buysell.Update(content))
                                {
                                    if (buysell.SelectedOption == 0)
                                    {
                                        // Only one mission is current at a time. A nonzero
                                        // CURRENTMISSION is marked not started before
                                        // CURRENTMISSION is set to 10 and the start is recorded.
                                        if (GlobalData.CURRENTMISSION != 0)
                                        {
                                            GlobalData.SetMissionNotStart();
                                        }

                                        GlobalData.CURRENTMISSION = 10;
                                        GlobalData.SetMissionStart();

                                        // Both answers clear StartBattle, inputCounter and
                                        // MissionAccept and give movement back. Without this the
                                        // same sign press would reopen the dialog on the next
                                        // frame.
                                        Mission1.StartBattle = false;
                                        Mission1.inputCounter = 0;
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

                // Mission 11 sign, with the same prompt flow as mission 10 but with its own flags
                // and CURRENTMISSION 11.
                if (!(GameLogic.GetValue("MissionComplete11")))
                {
                    if (!(GameLogic.GetValue("MissionStart11")))
                    {
                        if (Mission2.StartBattle)
                        {
                            if (!MissionAccept)
                            {
                                this.MissionAccept = true;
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

                                        GlobalData.CURRENTMISSION = 11;
                                        GlobalData.SetMissionStart();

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

                // Mission 12 sign, with the same flow and CURRENTMISSION 12.
                if (!(GameLogic.GetValue("MissionComplete12")))
                {
                    if (!(GameLogic.GetValue("MissionStart12")))
                    {
                        if (Mission3.StartBattle)
                        {
                            if (!MissionAccept)
                            {
                                this.MissionAccept = true;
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

                                        GlobalData.CURRENTMISSION = 12;
                                        GlobalData.SetMissionStart();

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

                // Mission 13 sign, with the same flow and CURRENTMISSION 13.
                if (!(GameLogic.GetValue("MissionComplete13")))
                {
                    if (!(GameLogic.GetValue("MissionStart13")))
                    {
                        if (Mission4.StartBattle)
                        {
                            if (!MissionAccept)
                            {
                                this.MissionAccept = true;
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

                                        GlobalData.CURRENTMISSION = 13;
                                        GlobalData.SetMissionStart();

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
            }

            // Called after all of the town logic above, so the base class sees any canMove,
            // StartBattle, FadeOut and isSpecial changes made in this frame.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);

        }

        /// <summary>
        /// Draws the town's own overlays before the base class drawing.
        /// </summary>
        public override void DrawLogic(SpriteBatch spriteBatch)
        {
            // shop is only drawn while inShop is true, because it is only assigned when a shop
            // opens.
            if (inShop)
            {
                this.shop.Draw(spriteBatch);
            }

            // One buysell dialog serves both the shop choice and the mission prompts, so it is
            // drawn when either is open.
            if (Deciding || MissionAccept)
            {
                this.buysell.Draw(spriteBatch);
            }

            base.DrawLogic(spriteBatch);
        }
    }
}
