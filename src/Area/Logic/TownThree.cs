/*
 * Builds and runs the Fair Cliff area: its NPCs, a pickup item, a shop with buy and sell menus, a
 * rest spot and a one-time rival battle. LoadLogic reads GameLogic flags to decide what to place.
 * UpdateLogic runs each frame and moves through two flows. The shop goes from the keeper's talk to
 * a BUY/SELL choice and then to a ShopMenu. The rival goes from battle to dialogue to walking
 * away, tracked in DoOnce as in TownTen. DrawLogic draws whichever shop menu is open. The shop
 * keeper is found by its position in NPCList, so the order of the adds in LoadLogic matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Area.NPC;
using RPG.Input;
using RPG.Items;
using RPG.Menu;

namespace RPG.Area.Logic
{
    /// <summary>
    /// Area logic for Fair Cliff. The base class owns the NPC, item and special-battle state used
    /// here.
    /// </summary>
    class TownThree :LogicBase
    {
        #region Constructor
        public TownThree()
        { }
        #endregion

        #region Public Properties

        /// <summary>
        /// True while the BUY/SELL prompt is open. Each frame, UpdateLogic and DrawLogic then use
        /// buysell.
        /// </summary>
        public bool Deciding { get;set; }

        /// <summary>
        /// The BUY/SELL prompt, recreated each time the keeper is spoken to.
        /// </summary>
        public TwoOptions buysell { get; set; }

        /// <summary>
        /// The buy list of item names. Every quantity is 0.
        /// </summary>
        public Dictionary<string, int> Items { get; set; }

        /// <summary>
        /// The buy list of ability names. Every quantity is 0.
        /// </summary>
        public Dictionary<string, int> Abilities { get; set; }

        public ShopMenu shop { get; set; }

        /// <summary>
        /// True while the ShopMenu is open. Movement stays locked until shop.Update reports it has
        /// closed.
        /// </summary>
        public bool inShop { get; set; }


        public Rival rival { get; set; }

        /// <summary>
        /// Rival sequence state: -1 idle, 0 battle started, 1 post-battle talk, 2 walking away.
        /// </summary>
        public int DoOnce { get; set; }

        #endregion

        #region MonoGame/XNA methods

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "FAIR CLIFF";

            // This is index 0 of NPCList. Together with the next seven adds, it places the
            // shop-sign Man1 at index 7, which UpdateLogic reads as the shop keeper.
            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));

            NPCList.Add(new NPCWoman(new Vector2(14, 76), theContentManager, NPCTYPE.DEFAULT, "TOWN3\\NPC1", "Woman1"));
            NPCList.Add(new Man4(new Vector2(16, 78), theContentManager, NPCTYPE.DEFAULT, "TOWN3\\NPC2"));
            NPCList.Add(new Man5(new Vector2(36, 79), theContentManager, NPCTYPE.DEFAULT, "TOWN3\\NPC3"));
            NPCList.Add(new NPCWoman(new Vector2(40, 77), theContentManager, NPCTYPE.DEFAULT, "TOWN3\\NPC4", "Woman6"));
            NPCList.Add(new Man6(new Vector2(88, 90), theContentManager, NPCTYPE.DEFAULT, "TOWN3\\NPC5"));
            NPCList.Add(new Man7(new Vector2(78, 90), theContentManager, NPCTYPE.DEFAULT, "TOWN3\\NPC6"));
            NPCList.Add(new Man1(new Vector2(60, 79), theContentManager, NPCTYPE.DEFAULT, "START\\SHOPSIGN"));            
            NPCList.Add(new Man11(new Vector2(50, 45), theContentManager, NPCTYPE.DEFAULT, "TOWN3\\NPC8"));
            NPCList.Add(new Man12(new Vector2(58, 25), theContentManager, NPCTYPE.DEFAULT, "TOWN3\\NPC9"));
            NPCList.Add(new NPCWoman(new Vector2(68, 14), theContentManager, NPCTYPE.MOVING, "TOWN3\\NPC10", "Woman3"));
            NPCList.Add(new NPCWoman(new Vector2(58, 14), theContentManager, NPCTYPE.MOVING, "TOWN3\\NPC11", "Woman2"));
            NPCList.Add(new Man5(new Vector2(60, 17), theContentManager, NPCTYPE.MOVING, "TOWN3\\NPC12"));
            NPCList.Add(new NPCWoman(new Vector2(71, 41), theContentManager, NPCTYPE.MOVING, "TOWN3\\NPC13", "Woman7"));
            //Sign
            NPCList.Add(new StaticNPC(new Vector2(52, 47), theContentManager, "START\\RESTSIGN", "Sign", NPCTYPE.STATIC));

            #region Item pick up

            // The RESTORE move pickup is placed only until its flag is set. Pairing it with the
            // "T3item1" key in PickupItemList links the item to that flag.
            if (GameLogic.GetValue("T3item1") == false)
            {
                PickUpItem T3item1 = new PickUpItem(new Vector2(79, 48), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "RESTORE");
                ItemList.Add(T3item1);
                PickupItemList.Add(new ItemObject("T3item1", T3item1));
            }

            #endregion Item pick up


            // Marks the town as visited on the first load. Later loads leave the flag unchanged.
            if (GameLogic.GetValue("BeenToTown3") == false)
            {
                GameLogic.SetValue("BeenToTown3");
            }

            if(GameLogic.GetValue("RivalBattleT3") == false)
            {
                // As in TownTen, this checks only for a non-empty party. Members 0 and 1 are both
                // indexed here.
                if (Player.Rival.Party != null && Player.Rival.Party.Count() > 0)
                {

                    // Only move slots 2 and 3 of the lead member are replaced. Slots 0 and 1 keep
                    // whatever they already held.
                    Player.Rival.Party[0].GrowToLevel(21, true);
                    Player.Rival.Party[0].MoveSet[2] = new Abilities.Bombard(theContentManager);
                    Player.Rival.Party[0].MoveSet[3] = new Abilities.Slash(theContentManager);

                    Player.Rival.Party[1].GrowToLevel(22, true);

                    // Member 1 is levelled to 22 and gets a move set chosen by name. Any name
                    // other than BISON or LION falls to the else branch.
                    if (Player.Rival.Party[1].Name == "BISON")
                    {
                        Player.Rival.Party[1].MoveSet[0] = new Abilities.Thorns(theContentManager);
                        Player.Rival.Party[1].MoveSet[1] = new Abilities.Hex(theContentManager);
                        Player.Rival.Party[1].MoveSet[2] = new Abilities.Brace(theContentManager);
                        Player.Rival.Party[1].MoveSet[3] = new Abilities.Restore(theContentManager);
                    }
                    else if (Player.Rival.Party[1].Name == "LION")
                    {
                        Player.Rival.Party[1].MoveSet[0] = new Abilities.FireLash(theContentManager);
                        Player.Rival.Party[1].MoveSet[1] = new Abilities.Hex(theContentManager);
                        Player.Rival.Party[1].MoveSet[2] = new Abilities.Intimidate(theContentManager);
                        Player.Rival.Party[1].MoveSet[3] = new Abilities.FireCleave(theContentManager);
                    }
                    else
                    {
                        Player.Rival.Party[1].MoveSet[0] = new Abilities.Bubble(theContentManager);
                        Player.Rival.Party[1].MoveSet[1] = new Abilities.Bubble(theContentManager);
                        Player.Rival.Party[1].MoveSet[2] = new Abilities.Meditate(theContentManager);
                        Player.Rival.Party[1].MoveSet[3] = new Abilities.Regen(theContentManager);
                    }
                }

                // The rival is placed whenever the flag is unset, even when the party block above
                // was skipped.
                rival = new Rival(new Vector2(77, 40), theContentManager, NPCTYPE.DEFAULT, "TOWN3\\RIVALBATTLE");
                NPCList.Add(rival);

            }


            // Turns the last NPC added. That is the rival when it was created above, and otherwise
            // the rest sign.
            NPCList.Last().Direction = 0;


            // The state is reset on every load. The background sound is set to 25 and the area has
            // no battle flag.
            DoOnce = -1;
            SoundFile = 25;
            hasBattle = false;
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
        }

        /// <summary>
        /// A static counter shared across instances. It advances only while the player can move and
        /// is reset only after a rest.
        /// </summary>
        private static int inputcounter = 0;

        public override void UpdateLogic(Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            if (canMove)
            {
                inputcounter++;
                if (inputcounter > 50)
                {
                    // The rest spot is at (78, 78) with the player facing direction 1. OK there
                    // requests a rest once more than 50 movable frames have passed.
                    if (player.Direction == 1 && player.Coord == new Vector2(78, 78))
                    {
                        if (UserInput.OK())
                        {
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            #region Get Shop Items
            // Index 7 is the shop-sign Man1, so inserting or removing an earlier NPC in LoadLogic
            // changes who opens the shop.
            NPCBase storeMan = NPCList.ElementAt<NPCBase>(7);
            if (storeMan.isTalking)
            {
                Deciding = true;
                // Clearing the keeper's talking state makes this block open the prompt once per
                // conversation instead of every frame.
                storeMan.isTalking = false;
                canMove = false;
                buysell = new TwoOptions(content, "BUY", "SELL", "NEED ANYTHING?");
            }

            if (Deciding == true)
            {
                canMove = false;
                // The choice is handled on the frame Update returns true.
                if(buysell.Update(content))
                {
                    Deciding = false;
                    // Option 0 builds fresh buy lists on each visit. The keys are the names the
                    // ShopMenu is given, and every quantity is 0.
                    if (buysell.SelectedOption == 0)
                    {
                        Items = new Dictionary<string, int>();
                        Items.Add("SALVE", 0);
                        Items.Add("POTION", 0);
                        Items.Add("MEGASALVE", 0);
                        Items.Add("MEGPOTION", 0);
                        Items.Add("REVIVE", 0);

                        Abilities = new Dictionary<string, int>();
                        Abilities.Add("BUBBLE", 0);
                        Abilities.Add("THORNS", 0);
                        Abilities.Add("LIGHTNING", 0);
                        Abilities.Add("TORNADO", 0);
                        Abilities.Add("FIRECLEAVE", 0);
                        Abilities.Add("SLASH", 0);
                        Abilities.Add("BOMBARD", 0);
                        Abilities.Add("HEX", 0);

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

            // This can run on the same frame a choice opened the shop, so the first shop.Update
            // happens right away.
            if (inShop == true)
            {
                canMove = false;
                if (shop.Update(content))
                {
                    inShop = false;
                    canMove = true;
                }
            }
            #endregion

            // The rival trigger works the same way as in TownTen's UpdateLogic. It snapshots the
            // party into the special-battle fields, sets RivalBattleT3 so it fires once, and
            // starts the battle.
            if (GameLogic.GetValue("RivalBattleT3") == false && rival != null)
            {
                if (rival.StartBattle)
                {
                    SpecialNum = Player.Rival.Party.Count();
                    specialMoves = new List<string>[SpecialNum];
                    specialUnit = new string[SpecialNum];
                    speciallevel = new int[SpecialNum];

                    // Four move names are read per member, so every member needs four filled
                    // MoveSet slots.
                    for (int i = 0; i < SpecialNum; i++)
                    {
                        specialMoves[i] = new List<string>();
                        specialUnit[i] = Player.Rival.Party.ElementAt(i).Name;
                        speciallevel[i] = Player.Rival.Party.ElementAt(i).Level;

                        for (int j = 0; j < 4; j++)
                        {
                            specialMoves[i].Add(Player.Rival.Party.ElementAt(i).MoveSet[j].AbilityName);
                        }
                    }

                    GameLogic.SetValue("RivalBattleT3");
                    GlobalData.BATTLED = "RivalBattleT3";
                    GlobalData.SPECIALBATTLE = true;
                    GlobalData.ENCHEBATTLE = true;
                    StartBattle = true;
                    FadeOut = true;

                    Sound.SoundManager.PlaySound(4);
                    isSpecial = true;

                    DoOnce = 0;
                }
            }

            // This runs only after the caller has cleared StartBattle and no battle is active.
            // DoOnce 0 is set only when rival is non-null.
            if (GlobalData.BATTLING == false && DoOnce == 0 && StartBattle == false)
            {
                DoOnce = 1;
                rival.SETTEXT("TOWN3\\RIVALBATTLE1");
                rival.SetTalking();
            }

            if (rival != null)
            {
                if (rival.isTalking == false && DoOnce == 1)
                {
                    rival.TextBox.Position = new Vector2(1000, 2000);
                    // After the post-battle dialogue the rival walks to (69, 40). DoOnce moves to
                    // 2 so the walk is started only once.
                    rival.WalkTo(new Vector2(69, 40), 1.7f, false);
                    DoOnce++;
                }

                // Once the walk ends, the rival's collision tile is cleared and it is parked at
                // (99, 99). This repeats on every frame where MoveComplete is true.
                if (rival.MoveComplete)
                {
                    Collisions[(int)rival.Coord.X, (int)rival.Coord.Y] = 0;
                    rival.Coord = new Vector2(99, 99);
                    rival.currentSprite.Position = new Vector2(1000, 2000);
                }
            }

            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        /// <summary>
        /// Draws the shop menu and then the BUY/SELL prompt when each is open, before the base
        /// drawing runs.
        /// </summary>
        public override void DrawLogic(SpriteBatch spriteBatch)
        {
            if (inShop == true)
            {
                shop.Draw(spriteBatch);
            }
            if (Deciding == true)
            {
                buysell.Draw(spriteBatch);
            }
            base.DrawLogic(spriteBatch);
        }


        #endregion
    }
}
