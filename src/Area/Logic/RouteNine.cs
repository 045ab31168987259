/*
 * Sets up the Route 9 area. LoadLogic fills the inherited NPC, item and enemy lists and then hands
 * off to the base class. UpdateLogic watches for the optional mission boss to be beaten. GameLogic
 * flags read at load time decide whether the pickups and the boss appear, so the area's contents
 * reflect progress as of that load. The boss's BattleNPC is kept in MissionCreature1, which is the
 * only state LoadLogic leaves for UpdateLogic to act on.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using RPG.Player;
using Editor.SpriteClasses.MapArea;
using RPG.Items;
using RPG.Area.NPC;

namespace RPG.Area.Logic
{
    class RouteNine : LogicBase
    {
        public RouteNine()
        {
        }

        /// <summary>
        /// Set only when the mission boss is spawned during LoadLogic. Otherwise it stays null and
        /// UpdateLogic skips the mission check entirely.
        /// </summary>
        public BattleNPC MissionCreature1 { get; set; }

        public override void LoadLogic(ContentManager theContentManager)
        {
            this.DisplayName = "ROUTE 9";

            //Hunters
            NPCHunter h1 = new NPCHunter(new Vector2(25, 86), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            // Each hunter is wrapped in a BattleNPC together with its content paths and its own
            // key, BattleR9-1 through BattleR9-9. All nine share the same sprite path; only the
            // position, the name passed to NPCHunter and the trailing number vary.
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R9\H1\H-1", @"BATTLENPC\R9\H1\H-2", @"R9\H1\H-p", h1, "BattleR9-1", true, 1));

            NPCHunter h2 = new NPCHunter(new Vector2(34, 77), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R9\H2\H-1", @"BATTLENPC\R9\H2\H-2", @"R9\H2\H-p", h2, "BattleR9-2", true, 2));

            NPCHunter h3 = new NPCHunter(new Vector2(43, 55), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R9\H3\H-1", @"BATTLENPC\R9\H3\H-2", @"R9\H3\H-p", h3, "BattleR9-3", true, 3));

            NPCHunter h4 = new NPCHunter(new Vector2(37, 35), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R9\H4\H-1", @"BATTLENPC\R9\H4\H-2", @"R9\H4\H-p", h4, "BattleR9-4", true, 3));

            NPCHunter h5 = new NPCHunter(new Vector2(45, 40), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R9\H5\H-1", @"BATTLENPC\R9\H5\H-2", @"R9\H5\H-p", h5, "BattleR9-5", true, 2));

            NPCHunter h6 = new NPCHunter(new Vector2(36, 27), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter4");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R9\H6\H-1", @"BATTLENPC\R9\H6\H-2", @"R9\H6\H-p", h6, "BattleR9-6", true, 2));

            NPCHunter h7 = new NPCHunter(new Vector2(52, 91), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter4");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R9\H7\H-1", @"BATTLENPC\R9\H7\H-2", @"R9\H7\H-p", h7, "BattleR9-7", true, 2));

            NPCHunter h8 = new NPCHunter(new Vector2(68, 81), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R9\H8\H-1", @"BATTLENPC\R9\H8\H-2", @"R9\H8\H-p", h8, "BattleR9-8", true, 3));

            NPCHunter h9 = new NPCHunter(new Vector2(74, 88), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R9\H9\H-1", @"BATTLENPC\R9\H9\H-2", @"R9\H9\H-p", h9, "BattleR9-9", true, 3));

            // A pickup is created only while its flag is unset. The same key is stored in the
            // ItemObject, so the item and its flag stay paired. Once the flag is set, the item is
            // left out on every later load.
            if (!GameLogic.GetValue("R9item1"))
            {
                PickUpItem item = new PickUpItem(new Vector2(19, 76), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "MP+");
                ItemList.Add(item);
                PickupItemList.Add(new ItemObject("R9item1", item));
            }
            if (!GameLogic.GetValue("R9item2"))
            {
                PickUpItem item1 = new PickUpItem(new Vector2(18, 55), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "WATERSPIKE");
                ItemList.Add(item1);
                PickupItemList.Add(new ItemObject("R9item2", item1));
            }
            if (!GameLogic.GetValue("R9item3"))
            {
                PickUpItem item2 = new PickUpItem(new Vector2(20, 29), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "GIGASALVE");
                ItemList.Add(item2);
                PickupItemList.Add(new ItemObject("R9item3", item2));
            }

            //Boss Battle
            if (GameLogic.GetValue("MissionStart10") && !GameLogic.GetValue("MissionComplete10"))
            {
                // The boss is built only while mission 10 has started but is not yet complete. Its
                // BattleNPC carries the key MissionComplete10, which is the same flag UpdateLogic
                // polls to take the boss off the map.
                StaticNPC r9Boss = new StaticNPC(new Vector2(20, 54), theContentManager, @"ROUTE1\NPC3", "Boss", NPCTYPE.STATIC);
                BattleNpcList.Add(MissionCreature1 = new BattleNPC(@"BATTLENPC\Mission\H10\H-1", @"BATTLENPC\Mission\H10\H-2", @"Mission\H10\H-p", r9Boss, "MissionComplete10", false, 1));
                // The type is set again on the wrapped npc after the BattleNPC is built, leaving
                // it STATIC whatever the BattleNPC constructor did.
                MissionCreature1.npc.TYPE = NPCTYPE.STATIC;
            }

            AddBirds(theContentManager);
            SoundFile = 33;
            hasBattle = true;
            // EnemyNum sizes EnemyArray, so it has to match the names assigned below. Here that is
            // 11 slots, indices 0 to 10, and all of them are filled.
            EnemyNum = 11;

            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "EARTH WYRM";
            EnemyArray[1] = "NATURE WYRM";
            EnemyArray[2] = "FALCO";
            EnemyArray[3] = "IMP";
            EnemyArray[4] = "NECROMANCER";
            EnemyArray[5] = "LIGHT MAGE";
            EnemyArray[6] = "GOBLIN WARRIOR";
            EnemyArray[7] = "GOBLIN RIDER";
            EnemyArray[8] = "MINATAURL";
            EnemyArray[9] = "TENTICLE3";
            EnemyArray[10] = "FUNG";

            MinLevel = 20;
            MaxLevel = 25;

            // Called four times with identical arguments. Each call receives the shared
            // Map.MapTiles by reference.
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);

            // The base LoadLogic runs last, after every list and the enemy settings above are in
            // place.
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
        }

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            // Null when the boss was not spawned at load, which skips the whole check.
            if (MissionCreature1 != null)
            {
                if (GameLogic.GetValue("MissionComplete10"))
                {
                    // The collision cell is cleared at the boss's current tile before Coord is
                    // moved, because the index is taken from the old Coord; reversing the order
                    // would leave the old tile blocked. The npc is then parked at (99, 99) and its
                    // sprite is drawn at (1000, 2000).
                    Collisions[(int)MissionCreature1.npc.Coord.X, (int)MissionCreature1.npc.Coord.Y] = 0;
                    MissionCreature1.npc.Coord = new Vector2(99, 99);
                    MissionCreature1.npc.currentSprite.Position = new Vector2(1000, 2000);

                    // This branch runs on every update once the flag is set, not only on the first
                    // one.
                    GlobalData.SetMissionFinished();
                }
            }

            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }


}
