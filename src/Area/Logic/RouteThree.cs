/*
 * Builds the Route 3 area. LoadLogic fills the inherited lists with six roaming hunter battles and
 * up to four pickups whose save flags are still unset. It also adds the battle NPCs for missions 7
 * and 21 when each is started but not complete, then sets the encounter table and calls the base.
 * UpdateLogic runs on each update and checks the two mission-complete flags; once one is set, it
 * frees the collision cells of that mission's NPCs, moves them away and marks the mission finished
 * before the base update runs. The two mission properties carry the NPCs from the load step to the
 * update step.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Menu;
using RPG.Area.NPC;

namespace RPG.Area.Logic
{
    //ÉÔÌèÉ¤ÅÙecªEé`Rmf©EÊì­ÈÈÁCÆCXÌà|pðSMé

    /// <summary>
    /// @起雄定ç`ÞmÜrê÷é©çAæð~ßi|½êfeBóÅbgíoéæâ¤É·éK{É³¹é
    /// </summary>
    class RouteThree : RPG.Area.Logic.LogicBase
    {
        /// <summary>
        /// Construction does nothing; all area state is set up in LoadLogic.
        /// </summary>
        public RouteThree()
        {
         }
        public override void LoadLogic(ContentManager theContentManager)
        {
            // Label for this area, set before base.LoadLogic runs at the end.
            DisplayName = "ROUTE 3";


            /*NPCÌÇÝÝ*/

            //iÓ»wcnWXg
            NPC.NPCHunter Hunter1 = new NPC.NPCHunter(new Vector2(18, 78), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            // Hunters are not added to a list on their own; each reaches the area only through the
            // BattleNPC that wraps it below.
            NPC.NPCHunter Hunter2 = new NPC.NPCHunter(new Vector2(47, 79), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            NPC.NPCHunter Hunter3 = new NPC.NPCHunter(new Vector2(38, 77), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            NPC.NPCHunter Hunter4 = new NPC.NPCHunter(new Vector2(40, 48), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            NPC.NPCHunter Hunter5 = new NPC.NPCHunter(new Vector2(56, 39), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter3");
            NPC.NPCHunter Hunter6 = new NPC.NPCHunter(new Vector2(72, 47), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");

            // Each hunter n is paired with the flag BattleR3-n and the paths under H n. For
            // example, the hunter at (18,78) gets BattleR3-1 and the H1 paths, so adding a hunter
            // means a new index in all four strings.
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R3\\H1\\H-1", "BATTLENPC\\R3\\H1\\H-2", "R3\\H1\\H-p", Hunter1, "BattleR3-1", true, 2));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R3\\H2\\H-1", "BATTLENPC\\R3\\H2\\H-2", "R3\\H2\\H-p", Hunter2, "BattleR3-2", true, 3));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R3\\H3\\H-1", "BATTLENPC\\R3\\H3\\H-2", "R3\\H3\\H-p", Hunter3, "BattleR3-3", true, 2));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R3\\H4\\H-1", "BATTLENPC\\R3\\H4\\H-2", "R3\\H4\\H-p", Hunter4, "BattleR3-4", true, 3));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R3\\H5\\H-1", "BATTLENPC\\R3\\H5\\H-2", "R3\\H5\\H-p", Hunter5, "BattleR3-5", true, 3));
            BattleNpcList.Add(new NPC.BattleNPC("BATTLENPC\\R3\\H6\\H-1", "BATTLENPC\\R3\\H6\\H-2", "R3\\H6\\H-p", Hunter6, "BattleR3-6", true, 2));


            /*ACe[ÌÇÝÝ*/
            if (!GameLogic.GetValue("R3item1"))
            {
                // Each pickup is created only while its save flag is false, and the same key is
                // stored in its ItemObject. Once "R3item1" is true, the MEGASALVE at (55,27) is
                // not created on later loads.
                Items.PickUpItem item = new Items.PickUpItem(new Vector2(55, 27), theContentManager, "PickUp", Items.ItemBase.ItemType.ITEM, "MEGASALVE");
                ItemList.Add(item);
                PickupItemList.Add(new Items.ItemObject("R3item1", item));
            }
            if (!GameLogic.GetValue("R3item2"))
            {
                Items.PickUpItem item = new Items.PickUpItem(new Vector2(67, 27), theContentManager, "PickUp", Items.ItemBase.ItemType.SEAL, "MAGESEAL");
                ItemList.Add(item);
                PickupItemList.Add(new Items.ItemObject("R3item2", item));
            }
            if (!GameLogic.GetValue("R3item3"))
            {
                Items.PickUpItem item = new Items.PickUpItem(new Vector2(39, 77), theContentManager, "PickUp", Items.ItemBase.ItemType.MOVE, "STALAGMITE");
                ItemList.Add(item);
                PickupItemList.Add(new Items.ItemObject("R3item3", item));
            }
            if (!GameLogic.GetValue("R3item4"))
            {
                Items.PickUpItem item = new Items.PickUpItem(new Vector2(49, 45), theContentManager, "PickUp", Items.ItemBase.ItemType.ITEM, "HP+");
                ItemList.Add(item);
                PickupItemList.Add(new Items.ItemObject("R3item4", item));
            }


            /*~bVðú¯*/
            //QAe[WÉ@wÈmÑÝâæè`PÈÍA^CªÏíçÈ¢±ÆÉãÅ­¾³Ài×é`EbNÆÚÌp^[ðÇÝÞ
            //»àNª¼É¤êÈ¢ÆA²Ì¤êÈ¢`EbNªÇÝÞÅAî{IÉ0
            if (GameLogic.GetValue("MissionStart7") && !GameLogic.GetValue("MissionComplete7"))
            {
                // The six mission NPCs fill a three-by-two block of tiles, x 44 to 46 on rows 47
                // and 48, all with the "Bee" value.
                NPC.StaticNPC data1 = new NPC.StaticNPC(new Vector2(44, 47), theContentManager, "ROUTE1\\NPC3", "Bee", NPCTYPE.STATIC);
                NPC.StaticNPC data2 = new NPC.StaticNPC(new Vector2(45, 47), theContentManager, "ROUTE1\\NPC3", "Bee", NPCTYPE.STATIC);
                NPC.StaticNPC data3 = new NPC.StaticNPC(new Vector2(46, 47), theContentManager, "ROUTE1\\NPC3", "Bee", NPCTYPE.STATIC);
                NPC.StaticNPC data4 = new NPC.StaticNPC(new Vector2(44, 48), theContentManager, "ROUTE1\\NPC3", "Bee", NPCTYPE.STATIC);
                NPC.StaticNPC data5 = new NPC.StaticNPC(new Vector2(45, 48), theContentManager, "ROUTE1\\NPC3", "Bee", NPCTYPE.STATIC);
                NPC.StaticNPC data6 = new NPC.StaticNPC(new Vector2(46, 48), theContentManager, "ROUTE1\\NPC3", "Bee", NPCTYPE.STATIC);
                // Indices 0 to 5 match data1 to data6. Each battle NPC also goes into
                // BattleNpcList, and all six share the flag MissionComplete7 that UpdateLogic
                // checks to clear them together.
                MissionCreature = new NPC.BattleNPC[6];
                MissionCreature[0] = new NPC.BattleNPC("BATTLENPC\\Mission\\H7\\H-1", "BATTLENPC\\Mission\\H7\\H-2", "Mission\\H7\\H-p", data1, "MissionComplete7", false, 1);
                BattleNpcList.Add(MissionCreature[0]);
                MissionCreature[1] = new NPC.BattleNPC("BATTLENPC\\Mission\\H7\\H-1", "BATTLENPC\\Mission\\H7\\H-2", "Mission\\H7\\H-p", data2, "MissionComplete7", false, 1);
                BattleNpcList.Add(MissionCreature[1]);
                MissionCreature[2] = new NPC.BattleNPC("BATTLENPC\\Mission\\H7\\H-1", "BATTLENPC\\Mission\\H7\\H-2", "Mission\\H7\\H-p", data3, "MissionComplete7", false, 1);
                BattleNpcList.Add(MissionCreature[2]);
                MissionCreature[3] = new NPC.BattleNPC("BATTLENPC\\Mission\\H7\\H-1", "BATTLENPC\\Mission\\H7\\H-2", "Mission\\H7\\H-p", data4, "MissionComplete7", false, 1);
                BattleNpcList.Add(MissionCreature[3]);
                MissionCreature[4] = new NPC.BattleNPC("BATTLENPC\\Mission\\H7\\H-1", "BATTLENPC\\Mission\\H7\\H-2", "Mission\\H7\\H-p", data5, "MissionComplete7", false, 1);
                BattleNpcList.Add(MissionCreature[4]);
                MissionCreature[5] = new NPC.BattleNPC("BATTLENPC\\Mission\\H7\\H-1", "BATTLENPC\\Mission\\H7\\H-2", "Mission\\H7\\H-p", data6, "MissionComplete7", false, 1);
                BattleNpcList.Add(MissionCreature[5]);

                // After wrapping, each one's npc type is set to STATIC again through the
                // BattleNPC.
                for (int i = 0; i < MissionCreature.Length; i++)
                    MissionCreature[i].npc.TYPE = NPCTYPE.STATIC;
            }

            if (GameLogic.GetValue("MissionStart21") && !GameLogic.GetValue("MissionComplete21"))
            {
                // The mission 21 NPC stands alone at (17,44) and is kept in LFMission so
                // UpdateLogic can clear it once MissionComplete21 is set.
                NPC.StaticNPC data = new NPC.StaticNPC(new Vector2(17, 44), theContentManager, "ROUTE1\\NPC3", "Boss2", NPCTYPE.STATIC);
                LFMission = new NPC.BattleNPC("BATTLENPC\\Mission\\H21\\H-1", "BATTLENPC\\Mission\\H21\\H-2", "Mission\\H21\\H-p", data, "MissionComplete21", false, 1);
                BattleNpcList.Add(LFMission);
                LFMission.npc.TYPE = NPCTYPE.STATIC;
            }

            /*エネミーの初期化*/
            SoundFile = 46;
            hasBattle = true;

            // EnemyNum sizes EnemyArray, and the seven assignments fill indices 0 to 6, so the
            // count and the entries must change together.
            EnemyNum = 7;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "FUNG";
            EnemyArray[1] = "GHOST";
            EnemyArray[2] = "UNDEADCRAB";
            EnemyArray[3] = "EARTH WYRM";
            EnemyArray[4] = "FIRE WYRM";
            EnemyArray[5] = "GATOR";
            EnemyArray[6] = "PTEROSAUR";

            // Level range for this area's encounters; Route 3 uses 16 to 20.
            MinLevel = 16;
            MaxLevel = 20;

            // Both calls pass the static map tile grid by reference, each with its own overworld
            // asset and count.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/shroom", theContentManager, 14);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/skel", theContentManager, 12);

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
        /// Both mission checks come before base.UpdateLogic, so the collision grid the base
        /// receives already has any freed cells.
        /// </summary>
        public override void UpdateLogic(Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            //~bVÌIêè
            if (MissionCreature != null)
            {
                // The flag is read on every call and MissionCreature is never reset, so while the
                // flag is true these steps and SetMissionFinished repeat on each update. After the
                // first pass each Coord is (99,99), so the grid must reach index 99 in both
                // dimensions.
                if (GameLogic.GetValue("MissionComplete7"))
                {
                    // ToList iterates a copy of the array; the array itself is not changed inside
                    // the loop.
                    foreach (var item in MissionCreature.ToList())
                    {
                        // Frees the cell the NPC stood on, read from its coordinate, so this must
                        // come before Coord is overwritten; swapped, it would clear cell (99,99)
                        // instead.
                        Collisions[(int)item.npc.Coord.X, (int)item.npc.Coord.Y] = 0;
                        // Coord moves to (99,99) and the sprite to (1000,2000), away from the tile
                        // the NPC held.
                        item.npc.Coord = new Vector2(99, 99);
                        item.npc.currentSprite.Position = new Vector2(1000, 2000);
                    }
                    GlobalData.SetMissionFinished();
                }
            }
            //åLunÌIêè
            if (LFMission != null)
            {
                if (GameLogic.GetValue("MissionComplete21"))
                {
                    // The single mission 21 NPC is cleared in the same order for the same reason:
                    // the cell is read from the coordinate before it is replaced.
                    Collisions[(int)LFMission.npc.Coord.X, (int)LFMission.npc.Coord.Y] = 0;
                    LFMission.npc.Coord = new Vector2(99, 99);
                    LFMission.npc.currentSprite.Position = new Vector2(1000, 2000);
                    GlobalData.SetMissionFinished();
                }
            }


            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        /// <summary>
        /// Null unless mission 7 was started and not complete when the area loaded; otherwise it
        /// holds the six battle NPCs, which are cleared together.
        /// </summary>
        public NPC.BattleNPC[] MissionCreature { get; set; }//~bV³ñÉQ¤é`Emð@£×èÈ
        /// <summary>
        /// Null unless mission 21 was started and not complete at load.
        /// </summary>
        public NPC.BattleNPC LFMission { get; set; }
    }
}
