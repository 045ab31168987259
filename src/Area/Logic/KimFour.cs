/*
 * Configures the area shown as "THE WILDS". LoadLogic builds eight moving hunter opponents, up to
 * four pickups, an optional trio of generals and the random-encounter table, then hands off to the
 * base loader. Which pickups and generals appear depends on persistent flags read through
 * GameLogic.GetValue, keyed by strings such as "K4item1" and "K4General". UpdateLogic runs on each
 * update. Once the "K4General" flag is set, it switches the generals to their second text file,
 * and when any of them signals StartBattle it records a fade-out, the area name and the player's
 * tile in GlobalData before deferring to the base update.
 */
using RPG.Area.NPC;
using RPG.Player;
using Microsoft.Xna.Framework;
using RPG.Items;

namespace RPG.Area.Logic
{
    class KimFour : LogicBase
    {
        public KimFour()
        {
        }

        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            base.DisplayName = "THE WILDS";
            this.AddBirds(theContentManager);

            // The eight hunters share the same NPC folder, name and MOVING type and differ only in
            // their fixed map positions.
            NPCHunter npc1, npc2, npc3, npc4, npc5, npc6, npc7, npc8;

            npc1 = new NPCHunter(new Vector2(62f, 47f), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            npc2 = new NPCHunter(new Vector2(59f, 39f), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            npc3 = new NPCHunter(new Vector2(33f, 26f), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            npc4 = new NPCHunter(new Vector2(25f, 21f), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            npc5 = new NPCHunter(new Vector2(14f, 31f), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            npc6 = new NPCHunter(new Vector2(16f, 46f), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            npc7 = new NPCHunter(new Vector2(46f, 65f), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            npc8 = new NPCHunter(new Vector2(46f, 76f), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");

            // Each hunter is wrapped with its own text and picture paths under BATTLENPC\\K4\\Hn
            // and a distinct key BattleK4-n. The true and 3 arguments are the same for all eight,
            // whereas the generals below pass false and 1.
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\K4\\H1\\H-1", "BATTLENPC\\K4\\H1\\H-2", "K4\\H1\\H-p", npc1, "BattleK4-1", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\K4\\H2\\H-1", "BATTLENPC\\K4\\H2\\H-2", "K4\\H2\\H-p", npc2, "BattleK4-2", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\K4\\H3\\H-1", "BATTLENPC\\K4\\H3\\H-2", "K4\\H3\\H-p", npc3, "BattleK4-3", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\K4\\H4\\H-1", "BATTLENPC\\K4\\H4\\H-2", "K4\\H4\\H-p", npc4, "BattleK4-4", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\K4\\H5\\H-1", "BATTLENPC\\K4\\H5\\H-2", "K4\\H5\\H-p", npc5, "BattleK4-5", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\K4\\H6\\H-1", "BATTLENPC\\K4\\H6\\H-2", "K4\\H6\\H-p", npc6, "BattleK4-6", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\K4\\H7\\H-1", "BATTLENPC\\K4\\H7\\H-2", "K4\\H7\\H-p", npc7, "BattleK4-7", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\K4\\H8\\H-1", "BATTLENPC\\K4\\H8\\H-2", "K4\\H8\\H-p", npc8, "BattleK4-8", true, 3));

            // A pickup is built only while its flag is unset, and the same key goes into its
            // ItemObject, pairing the item with that flag. Each item is added to both ItemList and
            // PickupItemList.
            if (!GameLogic.GetValue("K4item1"))
            {
                PickUpItem item = new PickUpItem(new Vector2(59, 28), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "LEVEL+");
                ItemList.Add(item);
                PickupItemList.Add(new ItemObject("K4item1", item));
            }
            if (!GameLogic.GetValue("K4item2"))
            {
                // GOLD pickups carry their amount as a string, "10000" here and "20000" for
                // K4item4, while ITEM pickups carry the name "LEVEL+".
                PickUpItem item = new PickUpItem(new Vector2(16, 79), theContentManager, "PickUp", ItemBase.ItemType.GOLD, "10000");
                ItemList.Add(item);
                PickupItemList.Add(new ItemObject("K4item2", item));
            }
            if (!GameLogic.GetValue("K4item3"))
            {
                PickUpItem item = new PickUpItem(new Vector2(71, 73), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "LEVEL+");
                ItemList.Add(item);
                PickupItemList.Add(new ItemObject("K4item3", item));
            }
            if (!GameLogic.GetValue("K4item4"))
            {
                PickUpItem item = new PickUpItem(new Vector2(67, 57), theContentManager, "PickUp", ItemBase.ItemType.GOLD, "20000");
                ItemList.Add(item);
                PickupItemList.Add(new ItemObject("K4item4", item));
            }

            // The three generals stand side by side at x 74, 75 and 76 on row 35 and differ only
            // in sprite name. They share one text set and the K4General key, so one flag governs
            // all of them. They are created only while that flag is unset, so otherwise GenB,
            // GenB1 and GenB2 stay null.
            if (!GameLogic.GetValue("K4General"))
            {
                StaticNPC npc = new StaticNPC(new Vector2(74, 35), theContentManager, "ROUTE7\\GEN", "general1", NPCTYPE.STATIC);
                GenB = new BattleNPC("BATTLENPC\\K4\\GEN\\H-1", "BATTLENPC\\K4\\GEN\\H-2", "K4\\GEN\\H-p", npc, "K4General", false, 1);

                StaticNPC genNpc1 = new StaticNPC(new Vector2(75, 35), theContentManager, "ROUTE7\\GEN", "general5", NPCTYPE.STATIC);
                GenB1 = new BattleNPC("BATTLENPC\\K4\\GEN\\H-1", "BATTLENPC\\K4\\GEN\\H-2", "K4\\GEN\\H-p", genNpc1, "K4General", false, 1);

                StaticNPC genNpc2 = new StaticNPC(new Vector2(76, 35), theContentManager, "ROUTE7\\GEN", "general6", NPCTYPE.STATIC);
                GenB2 = new BattleNPC("BATTLENPC\\K4\\GEN\\H-1", "BATTLENPC\\K4\\GEN\\H-2", "K4\\GEN\\H-p", genNpc2, "K4General", false, 1);

                GenB1.npc.TYPE = NPCTYPE.STATIC;
        GenB.npc.TYPE = NPCTYPE.STATIC;
        GenB2.npc.TYPE = NPCTYPE.STATIC;

                BattleNpcList.Add(GenB2);
                BattleNpcList.Add(GenB1);
                BattleNpcList.Add(GenB);
            }

            SoundFile = 33;

            hasBattle = true;
            // EnemyNum sizes EnemyArray, so it must match the 17 names written at indexes 0 to 16.
            // A larger value leaves null slots, and a smaller one makes the later writes throw
            // IndexOutOfRangeException.
            EnemyNum = 17;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "FIEND";
            EnemyArray[1] = "GOBLIN GENERAL";
            EnemyArray[2] = "FIRE WYRM";
            EnemyArray[3] = "MINAGEN";
            EnemyArray[4] = "GOLEM";
            EnemyArray[5] = "NATURE WYRM";
            EnemyArray[6] = "SOLDIER";
            EnemyArray[7] = "SPARROW";
            EnemyArray[8] = "FALCO";
            EnemyArray[9] = "EBURGLAR";
            EnemyArray[10] = "EMAGE";
            EnemyArray[11] = "ENINJA";
            EnemyArray[12] = "EORACLE";
            EnemyArray[13] = "EWARDEN";
            EnemyArray[14] = "EWARRIOR";
            EnemyArray[15] = "EWITCH";
            EnemyArray[16] = "ESOLDIER";

            MinLevel = 33;
            MaxLevel = 38;

            // Four calls with identical arguments: the shared MapTiles field passed by ref, the
            // "Overworld/bush" asset and 10.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);

            // The base loader runs last, after every list and encounter field above has been
            // filled.
            base.LoadLogic(theContentManager);
        }

        public BattleNPC GenB
        {
            get;
            set;
        }
        public BattleNPC GenB1
        {
            get;
            set;
        }
        public BattleNPC GenB2
        {
            get;
            set;
        }

        /// <summary>
        /// Because this field is static, it is shared by every KimFour instance. After the first
        /// text swap sets it false, no later instance repeats the swap in the same run, since
        /// nothing here sets it back to true.
        /// </summary>
        private static bool once = true;

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            // GenB is non-null only if the generals were created at load, meaning the flag was
            // unset then and has since become set. If the flag was already set at load, this block
            // does nothing.
            if (GameLogic.GetValue("K4General"))
            {
                if (GenB != null)
                {
                    if (once)
                    {
                        GenB.npc.SETTEXT(GenB.TextFile2);
                        GenB1.npc.SETTEXT(GenB1.TextFile2);
                        GenB2.npc.SETTEXT(GenB2.TextFile2);
                        once = false;
                    }

                    // Any one of the three generals starting a battle triggers the hand-off. The
                    // player's coordinates are truncated toward zero by the int cast, so a Coord
                    // of (74.6, 36.2) is stored as 74 and 36.
                    if (GenB.npc.StartBattle || GenB1.npc.StartBattle || GenB2.npc.StartBattle)
                    {
                        GlobalData.PERFORMFADEOUT = true;
                        GlobalData.AreaName = "K4";
                        GlobalData.xPos = (int)player.Coord.X;
                        GlobalData.yPos = (int)player.Coord.Y;
                    }
                }
            }

            // The base update runs on every call, whether or not the general block above fired.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
       }
    }
}
