/*
 * Sets up the Route 4 area, following the same pattern as the other route logic classes. On load
 * it builds twelve hunter battle NPCs, two flag-guarded pickups, up to two mission battles and the
 * wild-enemy names and level range, then calls the base LoadLogic. Each frame, UpdateLogic checks
 * the mission-complete flags and moves a defeated mission NPC off the collision grid and out of
 * view before calling the base update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.NPC;
using RPG.Items;

namespace RPG.Area.Logic
{
    class RouteFour : LogicBase
    {
        public RouteFour()
            : base()
        {
        }

        /// <summary>
        /// Fills the inherited lists and fields, with flag checks deciding which items and mission
        /// creatures exist, and calls the base LoadLogic after everything is filled.
        /// </summary>
        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "ROUTE 4";

            #region Battle NPC
            // The twelve hunters share the ROUTE1\NPC3 path and are reached only through the
            // BattleNPC entries in BattleNpcList, never through NPCList.
            NPCHunter battleHunter1 = new NPCHunter(new Vector2(36, 49), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            NPCHunter battleHunter2 = new NPCHunter(new Vector2(55, 42), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            NPCHunter battleHunter3 = new NPCHunter(new Vector2(70, 42), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            NPCHunter battleHunter4 = new NPCHunter(new Vector2(63, 69), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            NPCHunter battleHunter5 = new NPCHunter(new Vector2(69, 68), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");
            NPCHunter battleHunter6 = new NPCHunter(new Vector2(47, 12), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter4");
            NPCHunter battleHunter7 = new NPCHunter(new Vector2(45, 14), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter4");
            NPCHunter battleHunter8 = new NPCHunter(new Vector2(69, 44), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            NPCHunter battleHunter9 = new NPCHunter(new Vector2(69, 53), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            NPCHunter battleHunter10 = new NPCHunter(new Vector2(69, 65), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            NPCHunter battleHunter11 = new NPCHunter(new Vector2(60, 59), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            NPCHunter battleHunter12 = new NPCHunter(new Vector2(60, 48), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");

            // Each entry's path folder and flag key follow the hunter's number (H1 with BattleR4-1
            // up to H12 with BattleR4-12), so a new hunter needs a new folder and a new key.
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H1\H-1", @"BATTLENPC\R4\H1\H-2", @"R4\H1\H-p", battleHunter1, "BattleR4-1", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H2\H-1", @"BATTLENPC\R4\H2\H-2", @"R4\H2\H-p", battleHunter2, "BattleR4-2", true, 1));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H3\H-1", @"BATTLENPC\R4\H3\H-2", @"R4\H3\H-p", battleHunter3, "BattleR4-3", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H4\H-1", @"BATTLENPC\R4\H4\H-2", @"R4\H4\H-p", battleHunter4, "BattleR4-4", true, 3));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H5\H-1", @"BATTLENPC\R4\H5\H-2", @"R4\H5\H-p", battleHunter5, "BattleR4-5", true, 1));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H6\H-1", @"BATTLENPC\R4\H6\H-2", @"R4\H6\H-p", battleHunter6, "BattleR4-6", true, 3));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H7\H-1", @"BATTLENPC\R4\H7\H-2", @"R4\H7\H-p", battleHunter7, "BattleR4-7", true, 3));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H8\H-1", @"BATTLENPC\R4\H8\H-2", @"R4\H8\H-p", battleHunter8, "BattleR4-8", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H9\H-1", @"BATTLENPC\R4\H9\H-2", @"R4\H9\H-p", battleHunter9, "BattleR4-9", true, 1));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H10\H-1", @"BATTLENPC\R4\H10\H-2", @"R4\H10\H-p", battleHunter10, "BattleR4-10", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H11\H-1", @"BATTLENPC\R4\H11\H-2", @"R4\H11\H-p", battleHunter11, "BattleR4-11", true, 3));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R4\H12\H-1", @"BATTLENPC\R4\H12\H-2", @"R4\H12\H-p", battleHunter12, "BattleR4-12", true, 1));
            #endregion

            // The two pickups use different item types, SEAL and MOVE, and each is built only
            // while its R4item flag is still false, with the key stored alongside it in
            // PickupItemList.
            if (GameLogic.GetValue("R4item1") == false)
            {
                PickUpItem Item;
                Item = new PickUpItem(new Vector2(22, 38), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.SEAL, "RANGERSEAL");
                ItemList.Add(Item);
                PickupItemList.Add(new ItemObject("R4item1", Item));
            }
            if (GameLogic.GetValue("R4item2") == false)
            {
                PickUpItem Item2;
                Item2 = new PickUpItem(new Vector2(20, 78), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.MOVE, "THORNS");
                ItemList.Add(Item2);
                PickupItemList.Add(new ItemObject("R4item2", Item2));
            }
            
            //Mission Battles            
            if (GameLogic.GetValue("MissionStart6") && !GameLogic.GetValue("MissionComplete6"))
            {
                // Mission 6's creature exists only between "MissionStart6" becoming true and
                // "MissionComplete6" becoming true.
                StaticNPC missionH6 = new StaticNPC(new Vector2(72, 11), theContentManager, @"ROUTE1\NPC3", "Fiend", NPCTYPE.STATIC);
                MissionCreature1 = new BattleNPC(@"BATTLENPC\Mission\H6\H-1", @"BATTLENPC\Mission\H6\H-2", @"Mission\H6\H-p", missionH6, "MissionComplete6", false, 1);
                BattleNpcList.Add(MissionCreature1);
                MissionCreature1.npc.TYPE = NPCTYPE.STATIC;
            }
            if (GameLogic.GetValue("MissionStart9") && !GameLogic.GetValue("MissionComplete9"))
            {
                // Unlike the mission-6 creature, this hunter is created with NPCTYPE.DEFAULT and
                // its TYPE is not changed afterwards.
                var missionH9 = new NPCHunter(new Vector2(22, 37), theContentManager, NPCTYPE.DEFAULT, @"ROUTE1\NPC3", "Hunter1");

                // The flag key "MissionComplete9" is the same one UpdateLogic checks to remove
                // this hunter.
                MissionCreature2 = new BattleNPC(@"BATTLENPC\Mission\H9\H-1", @"BATTLENPC\Mission\H9\H-2", @"Mission\H9\H-p", missionH9, "MissionComplete9", false, 1);
                BattleNpcList.Add(MissionCreature2);
            }

            AddBirds(theContentManager);

            SoundFile = 47;
            hasBattle = true;

            // EnemyNum must match the number of names assigned below; here eight names fill
            // indexes 0 to 7.
            EnemyNum = 8;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "BAT";
            EnemyArray[1] = "FALCO";
            EnemyArray[2] = "GOBLIN SCOUT";
            EnemyArray[3] = "GOBLIN SPY";
            EnemyArray[4] = "BIG EYE";
            EnemyArray[5] = "BEETLE";
            EnemyArray[6] = "GATOR";
            EnemyArray[7] = "BEE";
            MinLevel = 15;
            MaxLevel = 20;

            // Two identical AddEnemies calls, as in RouteFive, each passing the shared map tiles
            // by ref.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 15);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 15);

            // The base LoadLogic runs after all route content is in place.
            base.LoadLogic(theContentManager);
        }

        /// <summary>
        /// Empty override; this area releases nothing itself.
        /// </summary>
        public override void unLoadLogic()
        {
        }

        /// <summary>
        /// The null checks skip missions whose creature was not built at load time, which is why
        /// the mission properties can be left unset.
        /// </summary>
        public override void UpdateLogic(Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            if (MissionCreature1 != null)
            {
                if (GameLogic.GetValue("MissionComplete6"))
                {
                    // The grid cell is freed before Coord is changed, so the cell at the
                    // creature's old position is the one cleared.
                    Collisions[(int)MissionCreature1.npc.Coord.X, (int)MissionCreature1.npc.Coord.Y] = 0;
                    MissionCreature1.npc.Coord = new Vector2(99, 99);
                    MissionCreature1.npc.currentSprite.Position = new Vector2(1000, 2000);
                    GlobalData.SetMissionFinished();
                }

            }
            if (MissionCreature2 != null)
            {
                if (GameLogic.GetValue("MissionComplete9"))
                {
                    Collisions[(int)MissionCreature2.npc.Coord.X, (int)MissionCreature2.npc.Coord.Y] = 0;
                    MissionCreature2.npc.Coord = new Vector2(99, 99);
                    MissionCreature2.npc.currentSprite.Position = new Vector2(1000, 2000);
                    GlobalData.SetMissionFinished();
                }

            }
            // The base update runs after the mission checks and receives the same ref arguments
            // unchanged.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
        /// <summary>
        /// Both properties stay null unless LoadLogic found their missions active: MissionCreature1
        /// for mission 6, MissionCreature2 for mission 9.
        /// </summary>
        public BattleNPC MissionCreature1
        {
            get;
            set;
        }
        public BattleNPC MissionCreature2
        {
            get;
            set;
        }

    }
}
