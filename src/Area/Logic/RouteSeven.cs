/*
 * Sets up Route 7. LoadLogic places ten hunters, one flag-gated pickup, a general guarded by four
 * soldiers until DefeatedR7General is set, and an optional mission boss, then builds the encounter
 * table and calls the base class. UpdateLogic reacts to two flags. Once the general is beaten, it
 * clears the soldiers from the map, and if a battle with the general starts, it records the area
 * and player position and requests a fade-out. Once mission 23 is complete, it removes the boss.
 * GenB and LFMission carry the load-time spawns over to UpdateLogic and stay null when their NPC
 * was not spawned.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using RPG.Player;
using Editor.SpriteClasses.MapArea;
using RPG.Items;
using RPG.Input;
using System.IO;
using Editor.SpriteClasses;
using RPG.Area.NPC;

namespace RPG.Area.Logic
{
    class RouteSeven : LogicBase
    {
        public RouteSeven()
        {
        }

        /// <summary>
        /// Gen is the general's map NPC. It reaches the area only through GenB in BattleNpcList,
        /// never through NPCList.
        /// </summary>
        public StaticNPC Gen { get; set; }
        public BattleNPC GenB { get; set; }

        /// <summary>
        /// Holds the mission 23 boss, or null when it was not spawned at load.
        /// </summary>
        public BattleNPC LFMission { get; set; }

        public override void LoadLogic(ContentManager theContentManager)
        {
            this.DisplayName = "ROUTE 7";

            NPCHunter h1 = new NPCHunter(new Vector2(26, 47), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3","Hunter1");
            // Ten hunters, each wrapped in a BattleNPC with its own key, BattleR7-1 through
            // BattleR7-10. They share one sprite path and differ in position, name and the
            // trailing number.
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R7\H1\H-1", @"BATTLENPC\R7\H1\H-2", @"R7\H1\H-p", h1, "BattleR7-1", true, 2));

            NPCHunter h2 = new NPCHunter(new Vector2(44, 55), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R7\H2\H-1", @"BATTLENPC\R7\H2\H-2", @"R7\H2\H-p", h2, "BattleR7-2", true, 3));

            NPCHunter h3 = new NPCHunter(new Vector2(66, 40), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R7\H3\H-1", @"BATTLENPC\R7\H3\H-2", @"R7\H3\H-p", h3, "BattleR7-3", true, 3));

            NPCHunter h4 = new NPCHunter(new Vector2(63, 18), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R7\H4\H-1", @"BATTLENPC\R7\H4\H-2", @"R7\H4\H-p", h4, "BattleR7-4", true, 3));

            NPCHunter h5 = new NPCHunter(new Vector2(53, 18), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R7\H5\H-1", @"BATTLENPC\R7\H5\H-2", @"R7\H5\H-p", h5, "BattleR7-5", true, 2));

            NPCHunter h6 = new NPCHunter(new Vector2(32, 32), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter4");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R7\H6\H-1", @"BATTLENPC\R7\H6\H-2", @"R7\H6\H-p", h6, "BattleR7-6", true, 2));

            NPCHunter h7 = new NPCHunter(new Vector2(39, 78), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter4");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R7\H7\H-1", @"BATTLENPC\R7\H7\H-2", @"R7\H7\H-p", h7, "BattleR7-7", true, 3));

            NPCHunter h8 = new NPCHunter(new Vector2(42, 78), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R7\H8\H-1", @"BATTLENPC\R7\H8\H-2", @"R7\H8\H-p", h8, "BattleR7-8", true, 2));

            NPCHunter h9 = new NPCHunter(new Vector2(62, 84), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R7\H9\H-1", @"BATTLENPC\R7\H9\H-2", @"R7\H9\H-p", h9, "BattleR7-9", true, 3));

            NPCHunter h10 = new NPCHunter(new Vector2(50, 83), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R7\H10\H-1", @"BATTLENPC\R7\H10\H-2", @"R7\H10\H-p", h10, "BattleR7-10", true, 1));

            if (!GameLogic.GetValue("R7item1"))
            {
                PickUpItem item = new PickUpItem(new Vector2(27, 7), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "DARKCLOUD");
                ItemList.Add(item);
                PickupItemList.Add(new ItemObject("R7item1", item));
            }

            // The soldiers and the general are created only while DefeatedR7General is unset. The
            // soldiers stand on row 32 at x 58, 60 and 61 and at (58, 33), around the general at
            // (59, 32).
            if (!GameLogic.GetValue("DefeatedR7General"))
            {
                NPCList.Add(new NPCSoldier(new Vector2(58, 32), theContentManager, NPCTYPE.DEFAULT, @"ROUTE7\NPC1", "Soldier1"));
                NPCList.Add(new NPCSoldier(new Vector2(60, 32), theContentManager, NPCTYPE.DEFAULT, @"ROUTE7\NPC1", "Soldier1"));
                NPCList.Add(new NPCSoldier(new Vector2(61, 32), theContentManager, NPCTYPE.DEFAULT, @"ROUTE7\NPC1", "Soldier1"));
                NPCList.Add(new NPCSoldier(new Vector2(58, 33), theContentManager, NPCTYPE.DEFAULT, @"ROUTE7\NPC1", "Soldier1"));

                Gen = new StaticNPC(new Vector2(59, 32), theContentManager, @"ROUTE7\GEN", "general5", NPCTYPE.STATIC);
                // GenB's key is DefeatedR7General, the same flag that gates this block and the
                // branch in UpdateLogic.
                GenB = new BattleNPC(@"BATTLENPC\R7\GEN\H-1", @"BATTLENPC\R7\GEN\H-2", @"R7\GEN\H-p", Gen, "DefeatedR7General", false, 1);
                GenB.npc.TYPE = NPCTYPE.STATIC;
                BattleNpcList.Add(GenB);
            }

            AddBirds(theContentManager);

            // The mission boss is spawned only after MissionStart23 is set and before
            // MissionComplete23 is set. Its key is the flag UpdateLogic polls.
            if (GameLogic.GetValue("MissionStart23") && !GameLogic.GetValue("MissionComplete23"))
            {
                StaticNPC r7Boss = new StaticNPC(new Vector2(50, 69), theContentManager, @"ROUTE1\NPC3", "Demon", NPCTYPE.STATIC);
                BattleNpcList.Add(LFMission = new BattleNPC(@"BATTLENPC\Mission\H23\H-1", @"BATTLENPC\Mission\H23\H-2", @"Mission\H23\H-p", r7Boss, "MissionComplete23", false, 1));
                LFMission.npc.TYPE = NPCTYPE.STATIC;
            }

            SoundFile = 28;
            hasBattle = true;
            // Ten slots are allocated, but index 4 is never assigned below, so it stays null.
            EnemyNum = 10;

            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "GOBLIN SCOUT";
            EnemyArray[1] = "GOBLIN MAGE";
            EnemyArray[2] = "GOBLIN WARRIOR";
            EnemyArray[3] = "NECROMANCER";
            EnemyArray[5] = "GRUNT";
            EnemyArray[6] = "GHOUL";
            EnemyArray[7] = "GOBLIN SOLDIER";
            EnemyArray[8] = "BAT";
            EnemyArray[9] = "BUTTERFLY";
            // Dropping the null entries shrinks the array from 10 names to 9. EnemyNum is then
            // reset to that length so the two agree.
            EnemyArray = EnemyArray.Where(e => e != null).ToArray();
            EnemyNum = EnemyArray.Length;

            MinLevel = 7;
            MaxLevel = 11;

            // Three calls that differ only in their final argument: 11, 12 and 10.
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 11);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 12);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);


            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
        }

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {

            // Runs on every update once the general's flag is set. This includes loads where the
            // flag was already set, in which case the soldiers were never created and GenB is
            // null.
            if (GameLogic.GetValue("DefeatedR7General"))
            {
                // Any exception inside this block is caught and discarded, so the mission check
                // and the base update still run.
                try
                {
                    // Soldiers are picked out by the text "Soldier" in their sprite's File name,
                    // not by their type. Where is lazy, so the filter runs as the loop enumerates
                    // it.
                    var newlist = NPCList.Where(n => n.currentSprite.File.Contains("Soldier"));
                    foreach (var item in newlist)
                    {
                        // The collision cell is cleared before Coord changes, because the index is
                        // taken from the soldier's old tile.
                        Collisions[(int)item.Coord.X, (int)item.Coord.Y] = 0;
                        item.Coord = new Vector2(99, 99);
                        item.currentSprite.Position = new Vector2(1000, 2000);

                    }

                    if (GenB != null)
                    {
                        // Reached only when GenB was spawned at load and the flag has been set
                        // since then. A started battle with the general stores R7 and the player's
                        // tile in GlobalData and asks for a fade-out.
                        if (GenB.npc.StartBattle)
                        {
                            GlobalData.PERFORMFADEOUT = true;
                            GlobalData.AreaName = "R7";
                            GlobalData.xPos = (int)player.Coord.X;
                            GlobalData.yPos = (int)player.Coord.Y;
                        }
                    }
                }
                catch { }
            }

            if (LFMission != null)
            {
                if (GameLogic.GetValue("MissionComplete23"))
                {
                    // Same removal order as the other routes: the old tile is cleared first, then
                    // the npc is parked at (99, 99) and its sprite at (1000, 2000).
                    Collisions[(int)LFMission.npc.Coord.X, (int)LFMission.npc.Coord.Y] = 0;
                    LFMission.npc.Coord = new Vector2(99, 99);
                    LFMission.npc.currentSprite.Position = new Vector2(1000, 2000);

                    GlobalData.SetMissionFinished();
                }
            }

            // The base update runs after both area-specific checks.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }


}
