/*
 * Runs the AELVIEW start area. LoadLogic reads story flags from GameLogic to choose which NPCs,
 * dialog keys, blockers and scripted move events to place. UpdateLogic then advances those scripts
 * every frame, in this order: resting at the bed, the elder and map handoff, the two move events,
 * the buy/sell prompt and shop screen, and the first rival battle with its aftermath, before
 * handing off to LogicBase. Most steps set flags, so the next LoadLogic builds a different layout.
 * ELDER and shopNPC, created in LoadLogic, are read unconditionally in UpdateLogic, so LoadLogic
 * must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPG.Area.NPC;
using RPG.Input;
using RPG.Sound;
using Editor.SpriteClasses;
using Editor.SpriteClasses.MapArea;
using RPG.Player;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using RPG.Menu;

namespace RPG.Area.Logic
{
    class MenuLogic : LogicBase
    {
        #region FIELDS

        /// <summary>
        /// Set true by each LoadLogic and cleared when the opening move event is started, so
        /// SetTalking on that event is called once per load.
        /// </summary>
        public bool startGame;
        /// <summary>
        /// Counts frames spent with the player's Y above 70 during the opening. Movement is locked
        /// while it is below 50, and the event starts once it exceeds 50.
        /// </summary>
        private int startTimer;

        /// <summary>
        /// Static, so the count is shared by every MenuLogic and survives reloads. It counts
        /// UpdateLogic calls and is reset to 0 when a rest starts, so another rest needs more than
        /// 100 further frames.
        /// </summary>
        private static int inputcounter = 0;

        //NPCs to be unique
        Items.ObtainedItem MAP;
        /// <summary>
        /// Its dialog key is chosen in LoadLogic from TalkElder, ObtainedEntity and
        /// Completed15Missions. UpdateLogic may switch it to START\ELDER2 once the map is
        /// collected.
        /// </summary>
        StaticNPC ELDER;
        /// <summary>
        /// Only created when GotEntity is set and RivalBattle1 is not; otherwise it stays null,
        /// which is why every rival step in UpdateLogic checks for null.
        /// </summary>
        NPCBase rival;

        StaticNPC shopNPC;

        /// <summary>
        /// Rebuilt each time BUY or SELL is picked and driven only while inShop is true.
        /// </summary>
        ShopMenu shop;
        bool inShop = false;

        /// <summary>
        /// A new prompt is made each time the shop NPC is talked to. Deciding is true while that
        /// prompt is on screen.
        /// </summary>
        TwoOptions buysell;
        bool Deciding = false;

        /// <summary>
        /// Stock for the buy screen, rebuilt with zero values on every BUY choice before being
        /// passed to ShopMenu.
        /// </summary>
        Dictionary<string, int> Items;
        Dictionary<string, int> Abilities;

        /// <summary>
        /// Step counter for the rival aftermath: 0 means the after-battle dialog has not started, 1
        /// means it is running, and 2 means the walk-away has been issued.
        /// </summary>
        int doonce = 0;
        
        #endregion

        #region CONSTRUCTORS

        public MenuLogic()
        {

        }

        #endregion

        #region METHODS

        /// <summary>
        /// Each NPC's dialog key and position depend on flags read here, so a flag set during
        /// UpdateLogic only changes the layout at the next load.
        /// </summary>
        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "AELVIEW";

            //Add currently hidden NPCs
            NPCList.Add(new RPG.Area.NPC.Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));


            // Elder dialog chain: with TalkElder unset it is ELDER1 plus the MAP pickup item; with
            // TalkElder set but ObtainedEntity unset it is ELDER2; otherwise it is ELDER3 until
            // Completed15Missions, then TOWN12\LFACCESS.
            if (!GameLogic.GetValue("TalkElder"))
            {
                ELDER = new StaticNPC(new Vector2(20, 91), theContentManager, "START\\ELDER1", "monk1", NPCTYPE.STATIC);
                // MAP exists only in this branch. UpdateLogic reads it only while GetMap is unset.
                MAP = new Items.ObtainedItem(new Vector2(0, 0), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.KEY, "MAP");
                ItemList.Add(MAP);
            }
            else if (GameLogic.GetValue("TalkElder") && !GameLogic.GetValue("ObtainedEntity"))
            {
                ELDER = new StaticNPC(new Vector2(20, 91), theContentManager, "START\\ELDER2", "monk1", NPCTYPE.STATIC);
            }
            else
            {
                if (!GameLogic.GetValue("Completed15Missions"))
                {
                    ELDER = new StaticNPC(new Vector2(20, 91), theContentManager, "START\\ELDER3", "monk1", NPCTYPE.STATIC);
                }
                else
                {
                    ELDER = new StaticNPC(new Vector2(20, 91), theContentManager, "TOWN12\\LFACCESS", "monk1", NPCTYPE.STATIC);
                }
            }

            NPCList.Add(ELDER);

            NPCList.Add(new StaticNPC(new Vector2(31, 14), theContentManager, "START\\SIGN", "Sign", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Vector2(43, 20), theContentManager, "START\\SHOPSIGN", "Sign", NPCTYPE.STATIC));

            NPCList.Add(new StaticNPC(new Vector2(24, 93), theContentManager, "START\\MONK2", "monk2", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Vector2(15, 93), theContentManager, "START\\MONK2", "monk2", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Vector2(37, 91), theContentManager, "START\\MONK4", "monk2", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Vector2(66, 90), theContentManager, "START\\MONK5", "monk2", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Vector2(71, 75), theContentManager, "START\\WOMAN1", "woman1", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Vector2(75, 75), theContentManager, "START\\WOMAN2", "woman2", NPCTYPE.STATIC));

            // The opening event is added only until UpdateLogic sets Opening after it finishes.
            if (!GameLogic.GetValue("Opening"))
            {
                // The event takes its left/right/front/back sprites and starting frame from
                // NPCList.First(), so the NPC added first to the list decides how the event looks.
                MoveEventNPC theEvent = new MoveEventNPC(new Vector2(15, 71), theContentManager, NPCList.First().left, NPCList.First().right, NPCList.First().front, NPCList.First().back, NPCList.First().right[0], new Vector2(14, 75), "START\\TESTEVENT", 2.0f);
                theEvent.AnimSpeed = 8;
                NPCList.Add(theEvent);
            }

            //Add blockers:
            if (!GameLogic.GetValue("TalkElder"))
            {
                // Each blocker changes position and dialog once its flag (TalkElder here,
                // ObtainedEntity below) is set.
                NPCList.Add(new Man1(new Vector2(67, 30), theContentManager, NPCTYPE.DEFAULT, "START\\MANBLOCK"));
            }
            else
            {
                NPCList.Add(new Man1(new Vector2(66, 29), theContentManager, NPCTYPE.DEFAULT, "START\\MANBLOCK1"));
            }

            if (!GameLogic.GetValue("ObtainedEntity"))
            {
                NPCList.Add(new Man1(new Vector2(41, 10), theContentManager, NPCTYPE.DEFAULT, "START\\MANBLOCK2"));
            }
            else
            {
                NPCList.Add(new Man1(new Vector2(42, 11), theContentManager, NPCTYPE.DEFAULT, "START\\MANBLOCK3"));
            }

            // The second scripted event applies only after the opening is done and before either
            // RivalTalkedTemple or GotEntity is set.
            if (!GameLogic.GetValue("RivalTalkedTemple") && GameLogic.GetValue("Opening") && !GameLogic.GetValue("GotEntity"))
            {
                MoveEventNPC theEvent2 = new MoveEventNPC(new Vector2(19, 92), theContentManager, NPCList.First().left, NPCList.First().right, NPCList.First().front, NPCList.First().back, NPCList.First().right[0], new Vector2(19, 97), "START\\TESTEVENT2", 2.2f);
                theEvent2.AnimSpeed = 8;
                NPCList.Add(theEvent2);
            }

            if (!GameLogic.GetValue("RivalBattle1") && GameLogic.GetValue("GotEntity"))
            {
                rival = new RPG.Area.NPC.Rival(new Vector2(26, 27), theContentManager, NPCTYPE.DEFAULT, "START\\RIVALBATTLE");
                NPCList.Add(rival);
            }

            // Faces whichever NPC was added last: the rival if it was created, else the second
            // event if present, else the ObtainedEntity blocker.
            NPCList.Last().Direction = 0;

            //Add mission board:
            NPCList.Add(new StaticNPC(new Vector2(17, 89), theContentManager, "MISSION\\CONTROLS", "mission", NPCTYPE.STATIC));

            NPCList.Add(new Chicken(new Vector2(19, 16), theContentManager, NPCTYPE.MOVING, "START\\CHICKEN"));
            NPCList.Add(new Chicken(new Vector2(19, 19), theContentManager, NPCTYPE.MOVING, "START\\CHICKEN"));

            AddBirds(theContentManager);

            //Add shop NPC:
            shopNPC = new StaticNPC(new Vector2(41, 72), theContentManager, "START\\MONK3", "monk2", NPCTYPE.STATIC);
            NPCList.Add(shopNPC);

            // Re-arms the opening start and its frame count on every load.
            startGame = true;
            startTimer = 0;

            SoundFile = 24;

            // The base class runs last, after NPCList and ItemList are filled.
            base.LoadLogic(theContentManager);
        }
        public override void unLoadLogic()
        {

        }
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove,
            ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            //Get rest:
            inputcounter++;

            // Resting needs more than 100 frames since the last rest, the player on tile (18, 71)
            // with Direction 1, and an OK press. It only raises GlobalData.PERFORMRESTIN.
            if (inputcounter > 100)
            {
                //ontop of bed in house
                if (player.Direction == 1 && player.Coord == new Vector2(18, 71))
                {
                    if (UserInput.OK())
                    {
                        GlobalData.PERFORMRESTIN = true;
                        inputcounter = 0;
                    }
                }
            }

            // TalkElder is set on every frame the elder is talking. The first MOVEEVENT NPC found,
            // if any, is switched to the START\TESTEVENT3 text.
            if (ELDER.isTalking)
            {
                GameLogic.SetValue("TalkElder");

                MoveEventNPC theEvent2 = (MoveEventNPC)NPCList.Where(n => n.TYPE == NPCTYPE.MOVEEVENT).FirstOrDefault();

                if (theEvent2 != null)
                {
                    theEvent2.SETTEXT("START\\TESTEVENT3");
                }

            }

            // Map handoff: once the elder has spoken and stopped talking, the MAP item is told to
            // go to the bag. When the key bag holds MAP, the item is removed, GetMap is set and
            // the elder moves to ELDER2 with its input counter reset.
            if (!GameLogic.GetValue("GetMap"))
            {
                //Stop elder's talking
                if (GameLogic.GetValue("TalkElder") && !GameLogic.GetValue("GetMap") && !ELDER.isTalking && !MAP.isTalking)
                {
                    MAP.addToBag = true;
                }

                //If you have the MAP key then remove it and put the elder onto dialog 2:
                if (player.GetKeyBag().ContainsKey("MAP") && !MAP.isTalking)
                {
                    try
                    {
                        ItemList.Remove(MAP);
                        GameLogic.SetValue("GetMap");
                        ELDER.inputCounter = 0;
                        ELDER.SETTEXT("START\\ELDER2");
                    }
                    catch
                    {

                    }
                }
            }

            //Remove move event if all forward:
            if (!GameLogic.GetValue("Opening"))
            {
                // Opening event state machine: talking sets TRIGGER; when the talk ends before
                // removal, PerformMove takes control of the move. When the move has stopped and
                // RemoveNPC is set, the NPC is dropped and Opening is recorded.
                MoveEventNPC theEvent = (MoveEventNPC)NPCList.Where(n => n.TYPE == NPCTYPE.MOVEEVENT).FirstOrDefault();

                if (theEvent != null)
                {
                    if (theEvent.isTalking)
                    {
                        theEvent.TRIGGER = true;
                    }
                    //Lose control of main character
                    if (theEvent.TRIGGER && !theEvent.isTalking && !theEvent.RemoveNPC)
                    {
                        theEvent.PerformMove = true;
                    }

                    if (!theEvent.PerformMove && theEvent.RemoveNPC)
                    {
                        theEvent.TRIGGER = false;
                        NPCList.Remove(theEvent);
                        GameLogic.SetValue("Opening");
                    }

                    //Start the move event!
                    if (player.Coord.Y > 70 && startGame && startTimer > 50)
                    {
                        theEvent.SetTalking();
                        startGame = false;
                    }

                    if (player.Coord.Y > 70)
                    {
                        startTimer++;

                        // Locks movement for the first 49 frames after entering the Y > 70 zone
                        // (timer 1 to 49).
                        if (startTimer < 50)
                        {
                            canMove = false;
                        }
                    }
                }
            }

            //Remove move event if all forward 2:
            if (!GameLogic.GetValue("RivalTalkedTemple") && GameLogic.GetValue("TalkElder") && !GameLogic.GetValue("GotEntity"))
            {
                // The same trigger, move and remove sequence for the second event, recording
                // RivalTalkedTemple instead. Nothing here starts this event's talk.
                MoveEventNPC theEvent = (MoveEventNPC)NPCList.Where(n => n.TYPE == NPCTYPE.MOVEEVENT).FirstOrDefault();

                if (theEvent != null)
                {
                    if (theEvent.isTalking)
                    {
                        theEvent.TRIGGER = true;
                    }
                    //Lose control of main character
                    if (theEvent.TRIGGER && !theEvent.isTalking && !theEvent.RemoveNPC)
                    {
                        theEvent.PerformMove = true;
                    }

                    if (!theEvent.PerformMove && theEvent.RemoveNPC)
                    {
                        theEvent.TRIGGER = false;
                        NPCList.Remove(theEvent);
                        GameLogic.SetValue("RivalTalkedTemple");
                    }

                }
            }

            //Shops
            if (shopNPC.isTalking)
            {
                //Set options:
                Deciding = true;
                // Clearing isTalking ensures the prompt is created once per conversation rather
                // than every frame.
                shopNPC.isTalking = false;
                canMove = false;
                buysell = new TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");
            }

            if (Deciding)
            {
                canMove = false;

                // Update returns true once a choice is made: option 0 opens the buy screen, 1
                // opens the sell screen built from the player's own bags, and any other value
                // returns movement.
                if (buysell.Update(content))
                {
                    Deciding = false;
                    if (buysell.SelectedOption == 0)
                    {
                        //Create buy screen
                        Items = new Dictionary<string, int>();
                        Items.Add("SALVE", 0);
                        Items.Add("POTION", 0);

                        Abilities = new Dictionary<string, int>();
                        Abilities.Add("AGILITY", 0);
                        Abilities.Add("BRACE", 0);
                        Abilities.Add("ENTANGLE", 0);
                        Abilities.Add("NEEDLE", 0);
                        Abilities.Add("FIRELASH", 0);
                        Abilities.Add("GLARE", 0);
                        Abilities.Add("ICE DROP", 0);
                        Abilities.Add("INTIMIDATE", 0);
                        Abilities.Add("RESTORE", 0);
                        Abilities.Add("ROAR", 0);
                        Abilities.Add("SUBDUE", 0);

                        // The buy screen always offers the same two items and eleven abilities.
                        shop = new ShopMenu(content, player, Items, Abilities, "BUY");
                        inShop = true;
                    }
                    else if (buysell.SelectedOption == 1)
                    {
                        //Create sell screen
                        shop = new ShopMenu(content, player, player.GetBag(), player.GetMoveBag(), "SELL");
                        inShop = true;
                    }
                    else
                    {
                        //Finish
                        canMove = true;
                    }

                    
                }
            }

            if (inShop)
            {
                canMove = false;

                // Movement stays locked until ShopMenu.Update reports the screen closed.
                if (shop.Update(content))
                {
                    inShop = false;
                    canMove = true;
                }
            }

            //Rival 1 battle:
            if (!GameLogic.GetValue("RivalBattle1") && GameLogic.GetValue("GotEntity") && rival != null)
            {
                // Copies RPG.Player.Rival.Party into the special battle arrays. For example, a
                // party of two gives SpecialNum 2, two names, two levels and two lists, each
                // holding that member's first four MoveSet ability names. Each member therefore
                // needs at least four MoveSet entries.
                if (rival.StartBattle)
                {
                    //Rival pre set team:
                    SpecialNum = RPG.Player.Rival.Party.Count();
                    specialMoves = new List<string>[SpecialNum];
                    specialUnit = new string[SpecialNum];
                    speciallevel = new int[SpecialNum];

                    for (int i = 0; i < SpecialNum; i++)
                    {
                        specialMoves[i] = new List<string>();
                        specialUnit[i] = RPG.Player.Rival.Party.ElementAt(i).Name;
                        speciallevel[i] = RPG.Player.Rival.Party.ElementAt(i).Level;

                        for (int j = 0; j < 4; j++)
                        {
                            specialMoves[i].Add(RPG.Player.Rival.Party.ElementAt(i).MoveSet[j].AbilityName);
                        }
                    }

                    // RivalBattle1 is set before the battle begins, and the ref flags StartBattle,
                    // FadeOut and isSpecial tell the caller to start a special battle.
                    GameLogic.SetValue("RivalBattle1");
                    GlobalData.BATTLED = "RivalBattle1";
                    GlobalData.SPECIALBATTLE = true;
                    GlobalData.ENCHEBATTLE = true;
                    StartBattle = true;
                    FadeOut = true;
                    SoundManager.PlaySound(4);
                    isSpecial = true;

                    rival.StartBattle = false;

                    // Re-arms the aftermath sequence for this battle.
                    doonce = 0;
                }
            }

            //Rival 1 battle module
            if (GameLogic.GetValue("RivalBattle1") && GameLogic.GetValue("GotEntity") && !player.HasVisited("ROUTEONE") && !StartBattle)
            {
                // After the battle and before ROUTEONE is visited: if neither BATTLING nor
                // BATTLEVICTORY is set, RivalBattle1 is unset so the battle can be triggered
                // again. Otherwise the after-battle dialog starts once.
                if (!GlobalData.BATTLING && !GlobalData.BATTLEVICTORY && rival != null)
                {
                    GameLogic.UnSetValue("RivalBattle1");
                }
                else
                {
                    if (doonce == 0 && rival != null)
                    {
                        rival.SETTEXT("START\\RIVALAFTERBATTLE");
                        doonce++;
                        rival.SetTalking();
                    }
                }
            }

            if (rival != null)
            {
                // When the after-battle dialog ends, the text box is moved to a fixed far position
                // and the rival walks to (22, 20). doonce then becomes 2, so this happens once.
                if (!rival.isTalking && doonce == 1)
                {
                    rival.TextBox.Position = new Vector2(1000, 2000);
                    rival.WalkTo(new Vector2(22, 20), 1.7f, false);
                    doonce++;
                }

                // Runs on every frame after the walk completes. It clears the collision cell under
                // the rival before moving it to fixed coordinates, so the tile it stood on becomes
                // walkable.
                if (rival.MoveComplete)
                {
                    Collisions[(int)rival.Coord.X, (int)rival.Coord.Y] = 0;
                    rival.Coord = new Vector2(99, 99);
                    rival.currentSprite.Position = new Vector2(1000, 2000);
                }
            }

            // Passes the possibly updated canMove, StartBattle, FadeOut and isSpecial values on to
            // the base class.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        public override void DrawLogic(SpriteBatch spriteBatch)
        {
            // The area is drawn first so the shop screen and the buy/sell prompt appear on top of
            // it.
            base.DrawLogic(spriteBatch);

            if (inShop)
            {
                shop.Draw(spriteBatch);
            }

            if (Deciding)
            {
                buysell.Draw(spriteBatch);
            }
        }

        #endregion
    }
}
