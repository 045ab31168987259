/*
 * Sets up the goblin forest: seven hunter trainers, three pickups, and goblin encounters at levels
 * 17 to 22. It also places a group of four goblins that exists only while mission 8 is started and
 * not yet complete. Pickups are paired with their flag names in PickupItemList rather than tracked
 * here. UpdateLogic watches MissionComplete8. Once it is set, it moves the mission goblins off the
 * map and reports the mission finished through GlobalData. MissionCreature stays null when the
 * mission group was not spawned, and that null is what skips the update work.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Area.NPC;
using RPG.Items;
using RPG.PlayerUnits;
using RPG.Player;
using System.Linq;

namespace RPG.Area.Logic
{
    class ForestThree : LogicBase
    {
        public ForestThree()
        {
            
        }
        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "GOBLIN FOREST";
            NPCHunter hunter1 = new NPCHunter(new Vector2(30, 59), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            NPCHunter hunter2 = new NPCHunter(new Vector2(75, 44), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            NPCHunter hunter3 = new NPCHunter(new Vector2(74, 65), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            NPCHunter hunter4 = new NPCHunter(new Vector2(44, 68), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            NPCHunter hunter5 = new NPCHunter(new Vector2(50, 70), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter3");
            NPCHunter hunter6 = new NPCHunter(new Vector2(57, 68), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");
            NPCHunter hunter7 = new NPCHunter(new Vector2(65, 74), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");

            // Each hunter gets its own BattleF3-N flag name and its own set of paths; several
            // hunters share a sprite name and differ only in position.
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\F3\\H1\\H-1", "BATTLENPC\\F3\\H1\\H-2", "F3\\H1\\H-p", hunter1, "BattleF3-1", true, 2));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\F3\\H2\\H-1", "BATTLENPC\\F3\\H2\\H-2", "F3\\H2\\H-p", hunter2, "BattleF3-2", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\F3\\H3\\H-1", "BATTLENPC\\F3\\H3\\H-2", "F3\\H3\\H-p", hunter3, "BattleF3-3", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\F3\\H4\\H-1", "BATTLENPC\\F3\\H4\\H-2", "F3\\H4\\H-p", hunter4, "BattleF3-4", true, 1));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\F3\\H5\\H-1", "BATTLENPC\\F3\\H5\\H-2", "F3\\H5\\H-p", hunter5, "BattleF3-5", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\F3\\H6\\H-1", "BATTLENPC\\F3\\H6\\H-2", "F3\\H6\\H-p", hunter6, "BattleF3-6", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\F3\\H7\\H-1", "BATTLENPC\\F3\\H7\\H-2", "F3\\H7\\H-p", hunter7, "BattleF3-7", true, 3));

            //Mission 8
            if (GameLogic.GetValue("MissionStart8") && !GameLogic.GetValue("MissionComplete8"))
            {
                StaticNPC g1 = new StaticNPC(new Vector2(41,42), theContentManager, "ROUTE1\\NPC3", "Goblin1", NPCTYPE.STATIC);
                StaticNPC g2 = new StaticNPC(new Vector2(41, 43), theContentManager, "ROUTE1\\NPC3", "Goblin2", NPCTYPE.STATIC);
                StaticNPC g3 = new StaticNPC(new Vector2(40, 42), theContentManager, "ROUTE1\\NPC3", "Goblin2", NPCTYPE.STATIC);
                StaticNPC g4 = new StaticNPC(new Vector2(42, 43), theContentManager, "ROUTE1\\NPC3", "Goblin3", NPCTYPE.STATIC);

                // Slots are filled out of order (g4 goes to index 0), but all four are set before
                // the loop below reads them. All four share the MissionComplete8 flag name and
                // pass false where the hunters pass true.
                MissionCreature = new BattleNPC[4];
                BattleNpcList.Add(MissionCreature[1] = new BattleNPC("BATTLENPC\\Mission\\H8\\H-1", "BATTLENPC\\Mission\\H8\\H-2", "Mission\\H8\\H-p", g1, "MissionComplete8", false, 1));
                BattleNpcList.Add(MissionCreature[2] = new BattleNPC("BATTLENPC\\Mission\\H8\\H-1", "BATTLENPC\\Mission\\H8\\H-2", "Mission\\H8\\H-p", g2, "MissionComplete8", false, 1));
                BattleNpcList.Add(MissionCreature[3] = new BattleNPC("BATTLENPC\\Mission\\H8\\H-1", "BATTLENPC\\Mission\\H8\\H-2", "Mission\\H8\\H-p", g3, "MissionComplete8", false, 1));
                BattleNpcList.Add(MissionCreature[0] = new BattleNPC("BATTLENPC\\Mission\\H8\\H-1", "BATTLENPC\\Mission\\H8\\H-2", "Mission\\H8\\H-p", g4, "MissionComplete8", false, 1));
                // Sets TYPE on the npc held by each BattleNPC after it is constructed.
                for (int i = 0; i < 4; i++)
                {
                    MissionCreature[i].npc.TYPE = NPCTYPE.STATIC;
                }
            }



            // Each pickup is registered with its flag name in PickupItemList; this class never
            // sets these flags itself.
            if (!GameLogic.GetValue("F3item1"))
            {
                PickUpItem i1 = new PickUpItem(new Vector2(48, 24), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "MP+");
                ItemList.Add(i1);
                PickupItemList.Add(new ItemObject("F3item1", i1));
            }
            if (!GameLogic.GetValue("F3item2"))
            {
                PickUpItem i2 = new PickUpItem(new Vector2(82, 21), theContentManager, "PickUp", ItemBase.ItemType.SEAL, "KNIGHTSEAL");
                ItemList.Add(i2);
                PickupItemList.Add(new ItemObject("F3item2", i2));
            }
            if (!GameLogic.GetValue("F3item3"))
            {
                PickUpItem i3 = new PickUpItem(new Vector2(41, 64), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "HEX");
                ItemList.Add(i3);
                PickupItemList.Add(new ItemObject("F3item3", i3));
            }
            SoundFile = 29;
            hasBattle = true;
            // EnemyNum sizes EnemyArray, so the count and the three names must change together.
            EnemyNum = 3;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "GOBLIN SCOUT";
            EnemyArray[1] = "GOBLIN MAGE";
            EnemyArray[2] = "GOBLIN SPY";
            MinLevel = 17;
            MaxLevel = 22;
            // Two AddEnemies calls: the goblin sprite with 20 and the bush sprite with 10.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/gob", theContentManager, 20);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            


            base.LoadLogic(theContentManager);

        }
        /// <summary>
        /// Null unless mission 8 was active when LoadLogic ran; otherwise it holds the four goblin
        /// BattleNPCs.
        /// </summary>
        public BattleNPC[] MissionCreature
        {
            set;
            get;
        }
        public override void unLoadLogic()
        {
            
        }
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            if (MissionCreature != null)
            {
                // Repeats on every update while the flag is set, calling SetMissionFinished each
                // time.
                if (GameLogic.GetValue("MissionComplete8"))
                {
                    foreach (BattleNPC b in MissionCreature.ToList())
                    {
                        // The collision cell is zeroed at the goblin's current coordinate before
                        // the coordinate is moved. Doing it after the move would leave the old
                        // cell blocked.
                        Collisions[(int)b.npc.Coord.X, (int)b.npc.Coord.Y] = 0;
                        // The goblin is hidden by moving its tile coordinate and sprite position
                        // far away, not by removing it from BattleNpcList.
                        b.npc.Coord = new Vector2(99f, 99f);
                        b.npc.currentSprite.Position = new Vector2(1000, 2000);
                    }
                    GlobalData.SetMissionFinished();
                }
            }
            // Base update runs after the mission check, with the same ref flags.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }
}
