/*
 * Sets up one overworld area and runs its mission checks. LoadLogic fills the inherited NPC,
 * battle-NPC, pickup and random-enemy lists, and uses flags read from GameLogic to decide which
 * pickups, roadblock NPCs and mission groups appear, then hands off to the base class. UpdateLogic
 * checks whether the active mission (14, 16 or 17) has its completion flag set. If it has, it
 * frees the collision cells of that mission's creatures, moves them off the map and ends the
 * mission through GlobalData. MissionCreature is the state the two methods share: LoadLogic fills
 * it and UpdateLogic reads it.
 */
#region USING STATEMENTS
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using RPG.Area.NPC;
using RPG.Area;
using Microsoft.Xna.Framework.Content;
using RPG.Items;
using RPG;
using Editor.SpriteClasses.MapArea;
using RPG.Player;
#endregion

namespace RPG.Area.Logic
{
    /// <summary>
    /// Area logic built on LoadLogic, UpdateLogic and unLoadLogic overrides, with MissionCreature
    /// carrying the current mission's battle NPCs between them.
    /// </summary>
    class RouteEleven : LogicBase
    {
        public RouteEleven()
        {
        }

        /// <summary>
        /// Builds every object the area needs before calling the base loader. Flag checks run here,
        /// so a flag changed later takes effect only on the next load.
        /// </summary>
        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "ROUTE 11";

            // Ten moving hunters share the sprite sheet "ROUTE1\NPC3" and differ by the last
            // argument. Their Vector2 values are grid cells, because UpdateLogic uses an NPC's
            // Coord directly as indices into Collisions.
            NPCHunter h1 = new NPCHunter(new Vector2(74, 20), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            NPCHunter h2 = new NPCHunter(new Vector2(76, 22), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            NPCHunter h3 = new NPCHunter(new Vector2(57, 32), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            NPCHunter h4 = new NPCHunter(new Vector2(59, 34), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            NPCHunter h5 = new NPCHunter(new Vector2(48, 45), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");
            NPCHunter h6 = new NPCHunter(new Vector2(79, 49), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter4");
            NPCHunter h7 = new NPCHunter(new Vector2(53, 57), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter4");
            NPCHunter h8 = new NPCHunter(new Vector2(53, 61), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");
            NPCHunter h9 = new NPCHunter(new Vector2(74, 75), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");
            NPCHunter h10 = new NPCHunter(new Vector2(72, 78), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");

            // Each hunter is wrapped in a BattleNPC with its own content paths and its own
            // "BattleR11-n" key, unlike the mission NPCs below, which share one key per mission.
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R11\H1\H-1", @"BATTLENPC\R11\H1\H-2", @"R11\H1\H-p", h1, "BattleR11-1", true, 3));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R11\H2\H-1", @"BATTLENPC\R11\H2\H-2", @"R11\H2\H-p", h2, "BattleR11-2", true, 1));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R11\H3\H-1", @"BATTLENPC\R11\H3\H-2", @"R11\H3\H-p", h3, "BattleR11-3", true, 1));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R11\H4\H-1", @"BATTLENPC\R11\H4\H-2", @"R11\H4\H-p", h4, "BattleR11-4", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R11\H5\H-1", @"BATTLENPC\R11\H5\H-2", @"R11\H5\H-p", h5, "BattleR11-5", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R11\H6\H-1", @"BATTLENPC\R11\H6\H-2", @"R11\H6\H-p", h6, "BattleR11-6", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R11\H7\H-1", @"BATTLENPC\R11\H7\H-2", @"R11\H7\H-p", h7, "BattleR11-7", true, 1));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R11\H8\H-1", @"BATTLENPC\R11\H8\H-2", @"R11\H8\H-p", h8, "BattleR11-8", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R11\H9\H-1", @"BATTLENPC\R11\H9\H-2", @"R11\H9\H-p", h9, "BattleR11-9", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R11\H10\H-1", @"BATTLENPC\R11\H10\H-2", @"R11\H9\H-p", h10, "BattleR11-10", true, 2));

            // A pickup is created only while its flag is false. The same key string goes into
            // PickupItemList with the item, tying that pickup to the flag checked here.
            if (GameLogic.GetValue("R11item1") == false)
            {
                PickUpItem item = (new PickUpItem(new Vector2(40, 67), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "MAGICATT+"));
                ItemList.Add(item);
                PickupItemList.Add(new ItemObject("R11item1", item));
            }

            if (GameLogic.GetValue("R11item2") == false)
            {
                PickUpItem item = (new PickUpItem(new Vector2(89, 58), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "FULL HEAL"));
                ItemList.Add(item);
                PickupItemList.Add(new ItemObject("R11item2", item));
            }

            if (GameLogic.GetValue("R11item3") == false)
            {
                // Unlike the other two pickups, this one is created with ItemType.MOVE rather than
                // ItemType.ITEM.
                PickUpItem item = (new PickUpItem(new Vector2(89, 15), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "DEVOUR"));
                ItemList.Add(item);
                PickupItemList.Add(new ItemObject("R11item3", item));
            }


            // While GoToT8 is false, three NPCs stand in cells (54,66), (55,66) and (56,66),
            // filling one contiguous row.
            if (GameLogic.GetValue("GoToT8") == false)
            {
                NPCList.Add(new NPCWoman(new Vector2(54, 66), theContentManager,
                                                       NPCTYPE.DEFAULT, @"LF\R10BLOCK", "Woman8"));
                NPCList.Add(new NPCWoman(new Vector2(56, 66), theContentManager,
                                                       NPCTYPE.DEFAULT, @"LF\R10BLOCK", "Woman9"));
                // Man3 takes no name argument, unlike the two NPCWoman instances beside it.
                NPCList.Add(new Man3(new Vector2(55, 66), theContentManager,
                                          NPCTYPE.DEFAULT, @"LF\R10BLOCK"));            
            }

            // The group appears only between the start and the completion of mission 14, so it is
            // absent both before the mission begins and after it is won.
            if (GameLogic.GetValue("MissionStart14") == true && GameLogic.GetValue("MissionComplete14") == false)
            {
                StaticNPC m1 = new StaticNPC(new Vector2(88, 48), theContentManager,
                                          @"ROUTE1\NPC3", "Blue", NPCTYPE.STATIC);
                StaticNPC m2 = new StaticNPC(new Vector2(89, 48), theContentManager,
                                          @"ROUTE1\NPC3", "Blue", NPCTYPE.STATIC);
                StaticNPC m3 = new StaticNPC(new Vector2(89, 49), theContentManager,
                                          @"ROUTE1\NPC3", "Blue", NPCTYPE.STATIC);

                // The three creatures are stored in slots 1, 2 and 0 in that order, so m3 ends up
                // at index 0.
                MissionCreature = new BattleNPC[3];

                // All three share the key "MissionComplete14", which is the flag UpdateLogic tests
                // to remove the whole group.
                BattleNpcList.Add(MissionCreature[1] = new BattleNPC(@"BATTLENPC\Mission\H14\H-1", @"BATTLENPC\Mission\H14\H-2", @"Mission\H14\H-p", m1, "MissionComplete14", false, 1));
                BattleNpcList.Add(MissionCreature[2] = new BattleNPC(@"BATTLENPC\Mission\H14\H-1", @"BATTLENPC\Mission\H14\H-2", @"Mission\H14\H-p", m2, "MissionComplete14", false, 1));
                BattleNpcList.Add(MissionCreature[0] = new BattleNPC(@"BATTLENPC\Mission\H14\H-1", @"BATTLENPC\Mission\H14\H-2", @"Mission\H14\H-p", m3, "MissionComplete14", false, 1));

                // After construction, each wrapped NPC's TYPE is set to STATIC through the
                // BattleNPC's npc reference.
                for (int i = 0; i < 3; i++)
                    MissionCreature[i].npc.TYPE = NPCTYPE.STATIC;
            }


            // Mission 16 uses a single undead creature, built under the same
            // start-but-not-complete condition as mission 14.
            if (GameLogic.GetValue("MissionStart16") == true && GameLogic.GetValue("MissionComplete16") == false)
            {
                StaticNPC m1 = new StaticNPC(new Vector2(40, 45), theContentManager,
                                          @"ROUTE1\NPC3", "Undead", NPCTYPE.STATIC);
                // Assigning a new array here replaces any array set by the mission 14 block, so
                // UpdateLogic sees only the last array built.
                MissionCreature = new BattleNPC[1];
                BattleNpcList.Add(MissionCreature[0] = new BattleNPC(@"BATTLENPC\Mission\H16\H-1", @"BATTLENPC\Mission\H16\H-2", @"Mission\H16\H-p", m1, "MissionComplete16", false, 1));
                // The loop runs exactly once and sets index 0 to STATIC, matching the other
                // mission blocks.
                for (int i = 0; i < 1; i++)
                    MissionCreature[i].npc.TYPE = NPCTYPE.STATIC; 
            }

            // Four soldiers fill a 2-by-2 square of cells from (44,67) to (45,68).
            if (GameLogic.GetValue("MissionStart17") == true && GameLogic.GetValue("MissionComplete17") == false)
            {
                NPCSoldier s1 = new NPCSoldier(new Vector2(44, 67), theContentManager,
                                          NPCTYPE.DEFAULT, @"ROUTE1\NPC3", "Soldier3");

                NPCSoldier s2 = new NPCSoldier(new Vector2(45, 67), theContentManager,
                                          NPCTYPE.DEFAULT, @"ROUTE1\NPC3", "Soldier4");
                NPCSoldier s3 = new NPCSoldier(new Vector2(44, 68), theContentManager,
                                          NPCTYPE.DEFAULT, @"ROUTE1\NPC3", "Soldier4");

                NPCSoldier s4 = new NPCSoldier(new Vector2(45, 68), theContentManager,
                                          NPCTYPE.DEFAULT, @"ROUTE1\NPC3", "Soldier3");
                
                // The array holds four slots, filled in the order 1, 2, 3, 0. No loop follows to
                // reset TYPE, so these NPCs keep NPCTYPE.DEFAULT.
                MissionCreature = new BattleNPC[4];
                BattleNpcList.Add(MissionCreature[1] = new BattleNPC(@"BATTLENPC\Mission\H17\H-1", @"BATTLENPC\Mission\H17\H-2", @"Mission\H17\H-p", s1, "MissionComplete17", false, 1));
                BattleNpcList.Add(MissionCreature[2] = new BattleNPC(@"BATTLENPC\Mission\H17\H-1", @"BATTLENPC\Mission\H17\H-2", @"Mission\H17\H-p", s2, "MissionComplete17", false, 1));
                BattleNpcList.Add(MissionCreature[3] = new BattleNPC(@"BATTLENPC\Mission\H17\H-1", @"BATTLENPC\Mission\H17\H-2", @"Mission\H17\H-p", s3, "MissionComplete17", false, 1));
                BattleNpcList.Add(MissionCreature[0] = new BattleNPC(@"BATTLENPC\Mission\H17\H-1", @"BATTLENPC\Mission\H17\H-2", @"Mission\H17\H-p", s4, "MissionComplete17", false, 1));
            }

            AddBirds(theContentManager);

            SoundFile = 33;

            hasBattle = true;

            // EnemyNum sets the array size, so it has to match the number of names assigned below.
            // Here that is ten, indices 0 to 9.
            EnemyNum = 10; 
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "TENTICLE3";
            EnemyArray[1] = "TENTICLE4";
            EnemyArray[2] = "BEE";
            EnemyArray[3] = "BIG EYE";
            EnemyArray[4] = "GOBLIN WARRIOR";
            EnemyArray[5] = "GOBLIN DEFENDER";
            EnemyArray[6] = "GOBLIN SOLDIER";
            EnemyArray[7] = "GOBLIN SPY";
            EnemyArray[8] = "UNDEAD";
            EnemyArray[9] = "DINO";

            // MinLevel and MaxLevel bound this area's enemies at 22 to 28.
            MinLevel = 22;
            MaxLevel = 28;

            // The same call with the same arguments runs three times in a row, and each call is
            // made separately.
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 15);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 15);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 15);
            
            // The base loader runs last, so it sees the lists and settings already filled in
            // above.
            base.LoadLogic(theContentManager);
        }

        /// <summary>
        /// Nothing is released here, so the lists filled in LoadLogic are left as they are.
        /// </summary>
        public override void unLoadLogic()
        {
           
        }

        /// <summary>
        /// Runs the mission checks and then the base update. Collisions is passed by reference, so
        /// clearing a cell here changes the grid the caller uses.
        /// </summary>
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions,
            ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle,
            ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
           
            
            //check for mission complete
            if (MissionCreature != null)
            {
                // Only the mission currently held in GlobalData.CURRENTMISSION is checked. A group
                // whose mission is not current stays in place even if its flag is set.
                if (GlobalData.CURRENTMISSION == 14)
                {
                    if (GameLogic.GetValue("MissionComplete14") == true)
                    {
                        // ToList() makes a separate list to iterate over, so the loop does not run
                        // over the array itself.
                        foreach (BattleNPC bt in MissionCreature.ToList())
                        {
                            // The cell has to be cleared before Coord is overwritten. Otherwise
                            // the old cell would still block movement, and (99,99) would be
                            // cleared instead. A Coord of (74.6, 20) would clear cell (74, 20),
                            // because the cast drops the fraction.
                            Collisions[(int)bt.npc.Coord.X, (int)bt.npc.Coord.Y] = 0;
                            // Coord is moved to grid cell (99,99) and the sprite to pixel position
                            // (1000,2000), taking the creature out of its former cell and placing
                            // its sprite at that far-off position.
                            bt.npc.Coord = new Vector2(99, 99);
                            bt.npc.currentSprite.Position = new Vector2(1000, 2000);
                        }
                        // The mission is ended only after every creature in the array has been
                        // moved.
                        GlobalData.SetMissionFinished();
                    }
                }
            }
           
            

            //check for mission complete
            if (MissionCreature != null)
            {
                if (GlobalData.CURRENTMISSION == 16)
                {
                    if (GameLogic.GetValue("MissionComplete16") == true)
                    {
                        // Same removal as for mission 14, applied to the single creature from the
                        // mission 16 block.
                        foreach (BattleNPC bt in MissionCreature.ToList())
                        {
                            Collisions[(int)bt.npc.Coord.X, (int)bt.npc.Coord.Y] = 0;
                            bt.npc.Coord = new Vector2(99, 99);
                            bt.npc.currentSprite.Position = new Vector2(1000, 2000);
                        }
                        GlobalData.SetMissionFinished();
                    }
                }
            }


            //check for mission complete
            if (MissionCreature != null)
            {
                if (GlobalData.CURRENTMISSION == 17)
                {
                    if (GameLogic.GetValue("MissionComplete17") == true)
                    {
                        // Same removal, applied to the four soldiers from the mission 17 block.
                        foreach (BattleNPC bt in MissionCreature.ToList())
                        {
                            Collisions[(int)bt.npc.Coord.X, (int)bt.npc.Coord.Y] = 0;
                            bt.npc.Coord = new Vector2(99, 99);
                            bt.npc.currentSprite.Position = new Vector2(1000, 2000);
                        }
                        GlobalData.SetMissionFinished();
                    }
                }
            }

            

            // The base update runs after the mission checks, so it already sees the cleared
            // collision cells in this same call.
            base.UpdateLogic(player, ref Collisions, ref tiles,
                ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        /// <summary>
        /// Stays null until a mission block in LoadLogic assigns it. The null checks in UpdateLogic
        /// skip all mission handling in that case.
        /// </summary>
        public BattleNPC[] MissionCreature { get; set; }
    }
}
