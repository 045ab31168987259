/*
 * Builds the Route 2 area. LoadLogic adds two townsfolk until the player has been to town 3,
 * fifteen roaming hunter battles and up to three pickups whose save flags are unset. It also adds
 * the battle NPCs for missions 2 and 20 when each is started but not complete, then adds birds,
 * sets the encounter table and calls the base. UpdateLogic checks on every call whether mission 2
 * or 20 is complete; if so, it frees that NPC's collision cell, moves it away and marks the
 * mission finished, then runs the base update. The MissionCreature and LFMission properties carry
 * the mission NPCs from load to update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Menu;
using RPG.Area.NPC;

namespace RPG.Area.Logic
{
    class RouteTwo : RPG.Area.Logic.LogicBase
    {
        /// <summary>
        /// Construction does nothing; all area state is set up in LoadLogic.
        /// </summary>
        public RouteTwo()
        {
         }
        public override void LoadLogic(ContentManager theContentManager)
        {
            // Label for this area, set before base.LoadLogic runs at the end.
            DisplayName = "ROUTE 2";
            /*NPCÌÇÝÝ*/

            if (!GameLogic.GetValue("BeenToTown3"))
            {
                // The two townsfolk stand on adjacent tiles (33,43) and (33,44). They are added
                // only while "BeenToTown3" is false, so they are absent on any load after that
                // flag is set.
                NPCList.Add(new NPC.Man2(new Vector2(33, 43), theContentManager, NPCTYPE.DEFAULT, "TOWN2\\BLOCK1"));
                NPCList.Add(new NPC.Man3(new Vector2(33, 44), theContentManager, NPCTYPE.DEFAULT, "TOWN2\\BLOCK1"));   
            }


            //iÓ»wcnWXg
            NPC.NPCHunter Hunter1 = new NPC.NPCHunter(new Vector2(39, 56), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            // Hunters are not added to a list on their own; each reaches the area only through the
            // BattleNPC that wraps it below.
            NPC.NPCHunter Hunter2 = new NPC.NPCHunter(new Vector2(42, 43), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            NPC.NPCHunter Hunter3 = new NPC.NPCHunter(new Vector2(18, 33), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            NPC.NPCHunter Hunter4 = new NPC.NPCHunter(new Vector2(46, 32), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            NPC.NPCHunter Hunter5 = new NPC.NPCHunter(new Vector2(48, 27), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter3");
            NPC.NPCHunter Hunter6 = new NPC.NPCHunter(new Vector2(66, 17), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");
            NPC.NPCHunter Hunter7 = new NPC.NPCHunter(new Vector2(89, 35), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");
            NPC.NPCHunter Hunter8 = new NPC.NPCHunter(new Vector2(63, 77), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter3");
            NPC.NPCHunter Hunter9 = new NPC.NPCHunter(new Vector2(48, 73), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            NPC.NPCHunter Hunter10 = new NPC.NPCHunter(new Vector2(58, 69), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            NPC.NPCHunter Hunter11 = new NPC.NPCHunter(new Vector2(63, 71), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            NPC.NPCHunter Hunter12 = new NPC.NPCHunter(new Vector2(57, 65), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            NPC.NPCHunter Hunter13 = new NPC.NPCHunter(new Vector2(59, 43), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            NPC.NPCHunter Hunter14 = new NPC.NPCHunter(new Vector2(71, 44), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter3");
            NPC.NPCHunter Hunter15 = new NPC.NPCHunter(new Vector2(68, 32), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");

            // Each hunter n is paired with the flag BattleR2-n and the paths under H n. For
            // example, Hunter10 at (58,69) gets BattleR2-10 and the H10 paths, so adding a hunter
            // means a new index in all four strings.
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H1\\H-1", "BATTLENPC\\R2\\H1\\H-2", "R2\\H1\\H-p", Hunter1, "BattleR2-1", true, 2));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H2\\H-1", "BATTLENPC\\R2\\H2\\H-2", "R2\\H2\\H-p", Hunter2, "BattleR2-2", true, 3));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H3\\H-1", "BATTLENPC\\R2\\H3\\H-2", "R2\\H3\\H-p", Hunter3, "BattleR2-3", true, 1));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H4\\H-1", "BATTLENPC\\R2\\H4\\H-2", "R2\\H4\\H-p", Hunter4, "BattleR2-4", true, 2));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H5\\H-1", "BATTLENPC\\R2\\H5\\H-2", "R2\\H5\\H-p", Hunter5, "BattleR2-5", true, 1));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H6\\H-1", "BATTLENPC\\R2\\H6\\H-2", "R2\\H6\\H-p", Hunter6, "BattleR2-6", true, 3));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H7\\H-1", "BATTLENPC\\R2\\H7\\H-2", "R2\\H7\\H-p", Hunter7, "BattleR2-7", true, 2));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H8\\H-1", "BATTLENPC\\R2\\H8\\H-2", "R2\\H8\\H-p", Hunter8, "BattleR2-8", true, 2));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H9\\H-1", "BATTLENPC\\R2\\H9\\H-2", "R2\\H9\\H-p", Hunter9, "BattleR2-9", true, 1));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H10\\H-1", "BATTLENPC\\R2\\H10\\H-2", "R2\\H10\\H-p", Hunter10, "BattleR2-10", true, 2));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H11\\H-1", "BATTLENPC\\R2\\H11\\H-2", "R2\\H11\\H-p", Hunter11, "BattleR2-11", true, 3));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H12\\H-1", "BATTLENPC\\R2\\H12\\H-2", "R2\\H12\\H-p", Hunter12, "BattleR2-12", true, 1));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H13\\H-1", "BATTLENPC\\R2\\H13\\H-2", "R2\\H13\\H-p", Hunter13, "BattleR2-13", true, 2));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H14\\H-1", "BATTLENPC\\R2\\H14\\H-2", "R2\\H14\\H-p", Hunter14, "BattleR2-14", true, 1));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R2\\H15\\H-1", "BATTLENPC\\R2\\H15\\H-2", "R2\\H15\\H-p", Hunter15, "BattleR2-15", true, 3));
            
            
            
            /*ACe[ÌÇÝÝ*/
            if (!GameLogic.GetValue("R2item1"))
            {
                // Each pickup exists only while its save flag is false, and the same key is stored
                // in its ItemObject. Once "R2item3" is true, the ATTACK+ at (13,28) is no longer
                // created.
                Items.PickUpItem item = new Items.PickUpItem(new Vector2(59, 79), theContentManager, "PickUp", Items.ItemBase.ItemType.ITEM, "SALVE");
                // The item goes into both ItemList and PickupItemList.
                ItemList.Add(item);
                PickupItemList.Add(new Items.ItemObject("R2item1", item));
            }
            if (!GameLogic.GetValue("R2item2"))
            {
                Items.PickUpItem item = new Items.PickUpItem(new Vector2(49, 11), theContentManager, "PickUp", Items.ItemBase.ItemType.ITEM, "POTION");
                ItemList.Add(item);
                PickupItemList.Add(new Items.ItemObject("R2item2", item));
            }
            if (!GameLogic.GetValue("R2item3"))
            {
                Items.PickUpItem item = new Items.PickUpItem(new Vector2(13, 28), theContentManager, "PickUp", Items.ItemBase.ItemType.ITEM, "ATTACK+");
                ItemList.Add(item);
                PickupItemList.Add(new Items.ItemObject("R2item3", item));
            }

            /*~bVðú¯*/
            if (GameLogic.GetValue("MissionStart2") && !GameLogic.GetValue("MissionComplete2"))
            {
                // The mission 2 NPC stands at (20,62). It is wrapped as a battle NPC whose flag
                // name, MissionComplete2, is the one UpdateLogic reads to clear it.
                NPC.StaticNPC data = new NPC.StaticNPC(new Vector2(20, 62), theContentManager, "ROUTE1\\NPC3", "Minataur", NPCTYPE.STATIC);
                MissionCreature = new NPC.BattleNPC("BATTLENPC\\Mission\\H2\\H-1", "BATTLENPC\\Mission\\H2\\H-2", "Mission\\H2\\H-p", data, "MissionComplete2", false, 1);
                BattleNpcList.Add(MissionCreature);
                // After wrapping, the type is set to STATIC again through the BattleNPC.
                MissionCreature.npc.TYPE = NPCTYPE.STATIC;
            }
            if (GameLogic.GetValue("MissionStart20") && !GameLogic.GetValue("MissionComplete20"))
            {
                // The mission 20 NPC stands at (63,67) and is stored in LFMission so UpdateLogic
                // can clear it once MissionComplete20 is set.
                NPC.StaticNPC data = new NPC.StaticNPC(new Vector2(63, 67), theContentManager, "ROUTE1\\NPC3", "Fiend", NPCTYPE.STATIC);
                LFMission = new NPC.BattleNPC("BATTLENPC\\Mission\\H20\\H-1", "BATTLENPC\\Mission\\H20\\H-2", "Mission\\H20\\H-p", data, "MissionComplete20", false, 1);
                BattleNpcList.Add(LFMission);
                LFMission.npc.TYPE = NPCTYPE.STATIC;
            }


            // Runs after the NPC, hunter, item and mission lists are filled and before the enemy
            // settings.
            AddBirds(theContentManager);


            /*エネミーの初期化*/
            SoundFile = 38;
            hasBattle = true;

            // EnemyNum sizes EnemyArray, and the ten assignments fill indices 0 to 9, so the count
            // and the entries must change together.
            EnemyNum = 10;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "GOBLIN SCOUT";
            EnemyArray[1] = "GOBLIN MAGE";
            EnemyArray[2] = "GOBLIN SOLDIER";
            EnemyArray[3] = "GOBLIN DEFENDER";
            EnemyArray[4] = "GOBLIN RIDER";
            EnemyArray[5] = "BEE";
            EnemyArray[6] = "BUTTERFLY";
            EnemyArray[7] = "BIG EYE";
            EnemyArray[8] = "SNAKE";
            EnemyArray[9] = "BEETLE";

            // Level range for this area's encounters; Route 2 uses 2 to 5.
            MinLevel = 2;
            MaxLevel = 5;

            // AddEnemies is called twice with the same asset and count, and each call gets the map
            // tile grid by reference.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 15);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 15);


            /*最後の初期化*/
            base.LoadLogic(theContentManager);
        }
        /// <summary>
        /// Nothing is released here.
        /// </summary>
        public override void unLoadLogic()
        {

        }
        /// <summary>
        /// Both mission checks come before base.UpdateLogic, so the base gets the collision grid
        /// with any freed cells.
        /// </summary>
        public override void UpdateLogic(Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
               
            //~bVÌIêè
            if (MissionCreature != null)
            {
                // The flag is read on every call and MissionCreature stays set, so while the flag
                // is true these steps and SetMissionFinished repeat on each update. From the
                // second pass the cell written is (99,99), so the grid must reach index 99 in both
                // dimensions.
                if (GameLogic.GetValue("MissionComplete2"))
                {
                    // The cell is read from the current coordinate, so it must be cleared before
                    // Coord is replaced on the next line.
                    Collisions[(int)MissionCreature.npc.Coord.X, (int)MissionCreature.npc.Coord.Y] = 0;
                    // Coord moves to (99,99) and the sprite to (1000,2000), away from the tile the
                    // NPC held.
                    MissionCreature.npc.Coord = new Vector2(99, 99);
                    MissionCreature.npc.currentSprite.Position = new Vector2(1000, 2000);
                    GlobalData.SetMissionFinished();
                }
            }
            //åLunÌIêè
            if (LFMission != null)
            {
                // The mission 20 NPC is cleared with the same steps, in the same order for the
                // same reason.
                if (GameLogic.GetValue("MissionComplete20"))
                {
                    Collisions[(int)LFMission.npc.Coord.X, (int)LFMission.npc.Coord.Y] = 0;
                    LFMission.npc.Coord = new Vector2(99, 99);
                    LFMission.npc.currentSprite.Position = new Vector2(1000, 2000);
                    GlobalData.SetMissionFinished();
                }
            }
       
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial,content);
        }
        /// <summary>
        /// Null unless mission 2 was started and not complete at load.
        /// </summary>
        public NPC.BattleNPC MissionCreature { get; set; }//~bV³ñÉQ¤é`Emð@£×èÈ
        /// <summary>
        /// Null unless mission 20 was started and not complete at load.
        /// </summary>
        public NPC.BattleNPC LFMission { get; set; }
    }
}
