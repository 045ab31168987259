/*
 * Sets up Route 1. LoadLogic adds fixed townsfolk, a sign, one hunter, flag-gated pickups and an
 * optional mission boss, then sets the encounter table before calling the base class. UpdateLogic
 * adds two per-frame behaviours: a rest trigger at one tile, which the OK input fires after a
 * cooldown, and removal of the mission boss once its completion flag is set. The cooldown counter
 * is static, so every RouteOne instance shares it.
 */
using Microsoft.Xna.Framework.Content;
using Rival = RPG.Area.NPC.Rival;
using Microsoft.Xna.Framework;
using RPG.Player;
using Editor.SpriteClasses.MapArea;
using RPG.Items;
using RPG.Input;
using RPG.Area.NPC;

namespace RPG.Area.Logic
{
    class RouteOne : LogicBase
    {
        public RouteOne()
        {
        }

        #region Battlenpcs
        /// <summary>
        /// Holds the mission 22 boss. It stays null when the boss is not spawned, which disables
        /// the check in UpdateLogic.
        /// </summary>
        public BattleNPC LFMission { get; set; }
        #endregion

        public override void LoadLogic(ContentManager theContentManager)
        {
            this.DisplayName = "ROUTE 1";

            // The Rival is placed at (99, 99), the same coordinate that defeated NPCs are moved to
            // in UpdateLogic.
            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, @"START\HPMP"));
            NPCList.Add(new Man7(new Vector2(72, 35), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC1"));
            NPCList.Add(new Man8(new Vector2(18, 85), theContentManager, NPCTYPE.DEFAULT, @"ROUTE1\NPC2"));
            NPCList.Add(new Man9(new Vector2(76, 35), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3"));
            NPCList.Add(new StaticNPC(new Vector2(75, 74), theContentManager, @"START\HELPSIGN", "Sign", NPCTYPE.STATIC));

            NPCHunter h1 = new NPCHunter(new Vector2(76, 45), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R1\TEST1", @"BATTLENPC\R1\TEST2", @"R1\TESTPARTYDATA", h1, "BattleB1", false, 1));
 

            // Pickups follow the same pattern as the other routes: each is added only while its
            // flag is unset, and the key is stored with it in the ItemObject.
            if (!GameLogic.GetValue("R1item1"))
            {
                PickUpItem item = new PickUpItem(new Vector2(89, 27), theContentManager, "PickUp", ItemBase.ItemType.GOLD, "5000 GOLD");
                ItemList.Add(item);
                PickupItemList.Add(new ItemObject("R1item1", item));
            }
            if (!GameLogic.GetValue("R1item2"))
            {
                PickUpItem item1 = new PickUpItem(new Vector2(64, 22), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "SALVE");
                ItemList.Add(item1);
                PickupItemList.Add(new ItemObject("R1item2", item1));
            }

            // Spawned only after MissionStart22 is set and before MissionComplete22 is set. The
            // BattleNPC key MissionComplete22 is the flag UpdateLogic polls.
            if (GameLogic.GetValue("MissionStart22") && !GameLogic.GetValue("MissionComplete22"))
            {
                StaticNPC r1Boss = new StaticNPC(new Vector2(87, 34), theContentManager, @"ROUTE1\NPC3", "Boss", NPCTYPE.STATIC);
                BattleNpcList.Add(LFMission = new BattleNPC(@"BATTLENPC\Mission\H22\H-1", @"BATTLENPC\Mission\H22\H-2", @"Mission\H22\H-p", r1Boss, "MissionComplete22", false, 1));
                LFMission.npc.TYPE = NPCTYPE.STATIC;
            }

            AddBirds(theContentManager);
            SoundFile = 37;
            hasBattle = true;
            // Five names fill indices 0 to 4 of the array sized by EnemyNum.
            EnemyNum = 5;

            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "GOBLIN SCOUT";
            EnemyArray[1] = "GOBLIN MAGE";
            EnemyArray[2] = "BAT";
            EnemyArray[3] = "BUTTERFLY";
            EnemyArray[4] = "SNAKE";

            MinLevel = 1;
            MaxLevel = 4;

            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 12);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 12);


            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
        }

        /// <summary>
        /// Counts UpdateLogic calls since the last rest. Because it is static, it keeps counting
        /// across instances and across loads of this area.
        /// </summary>
        private static int inputcounter = 0;

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            inputcounter++;

            // OK input is ignored for the first 100 updates, and again after each rest, since the
            // counter is reset to 0 there. For example, a rest on call 150 blocks another rest
            // until call 251, when the counter reaches 101.
            if (inputcounter > 100)
            {
                // Requires both Direction 1 and the exact tile (21, 85), compared as a Vector2.
                if (player.Direction == 1 && player.Coord == new Vector2(21, 85))
                {

                    if (UserInput.OK())
                    {
                        // Raises the GlobalData flag and restarts the cooldown.
                        GlobalData.PERFORMRESTIN = true;
                        inputcounter = 0;
                    }
                }
            }

            if (LFMission != null)
            {
                if (GameLogic.GetValue("MissionComplete22"))
                {
                    // Same removal order as the other routes: the old tile's collision is cleared
                    // before Coord is moved, since the index comes from the old Coord.
                    Collisions[(int)LFMission.npc.Coord.X, (int)LFMission.npc.Coord.Y] = 0;
                    LFMission.npc.Coord = new Vector2(99, 99);
                    LFMission.npc.currentSprite.Position = new Vector2(1000, 2000);

                    GlobalData.SetMissionFinished();
                }
            }

            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }


}
