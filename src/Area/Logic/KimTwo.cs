/*
 * Sets up the area shown as THE WILDS when its logic loads: birds, four one-time pickups, five
 * hunters each wrapped as a battle NPC, and a random-encounter table with a level range spread
 * over bush tiles. Everything goes into lists and fields inherited from LogicBase, and
 * base.LoadLogic is called only after they are all filled. Save flags read through GameLogic
 * decide which pickups still appear.
 */
namespace RPG.Area.Logic
{
    class KimTwo : LogicBase
    {
        public KimTwo()
        {

        }



        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {

            DisplayName = "THE WILDS";


            AddBirds(theContentManager);


           

            // Each pickup is skipped when its save flag is already true, so once a key's flag is
            // true that item is no longer created. The same key string is stored in the
            // ItemObject, which ties the item to that flag. All four give the same LEVEL+ item on
            // neighbouring tiles (23, 48), (22, 49), (23, 49) and (24, 49).
            if (!GameLogic.GetValue("K2item1"))
            {
                RPG.Items.ItemBase i1 = new RPG.Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(23, 48), theContentManager,
                    "PickUp", RPG.Items.ItemBase.ItemType.ITEM, "LEVEL+");
                ItemList.Add(i1);
                RPG.Items.ItemObject io = new RPG.Items.ItemObject("K2item1", i1);
                PickupItemList.Add(io);
            }

            if (!GameLogic.GetValue("K2item2"))
            {
                RPG.Items.ItemBase i2 = new RPG.Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(22, 49), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.ITEM, "LEVEL+");
                ItemList.Add(i2);
                RPG.Items.ItemObject io = new RPG.Items.ItemObject("K2item2", i2);
                PickupItemList.Add(io);
            }
            if (!GameLogic.GetValue("K2item3"))
            {
                RPG.Items.ItemBase i3 = new RPG.Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(23, 49), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.ITEM, "LEVEL+");
                ItemList.Add(i3);
                RPG.Items.ItemObject io = new RPG.Items.ItemObject("K2item3", i3);
                PickupItemList.Add(io);
            }
            if (!GameLogic.GetValue("K2item4"))
            {
                RPG.Items.ItemBase i4 = new RPG.Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(24, 49), theContentManager,
                    "PickUp", RPG.Items.ItemBase.ItemType.ITEM, "LEVEL+");
                ItemList.Add(i4);
                RPG.Items.ItemObject io = new RPG.Items.ItemObject("K2item4", i4);
                PickupItemList.Add(io);
            }


            // The hunters are not added to NPCList here; each one reaches the area only through
            // the BattleNPC built around it below.
            RPG.Area.NPC.NPCHunter hunter1 = new RPG.Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(42, 80), theContentManager,
                RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            RPG.Area.NPC.NPCHunter hunter2 = new RPG.Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(72, 64), theContentManager,
                RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            RPG.Area.NPC.NPCHunter hunter3 = new RPG.Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(62, 45), theContentManager,
                RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            RPG.Area.NPC.NPCHunter hunter4 = new RPG.Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(73, 28), theContentManager,
                RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            RPG.Area.NPC.NPCHunter hunter5 = new RPG.Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(72, 17), theContentManager,
                RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster");
            
            // Each battle entry pairs one hunter with its own asset folder, H1 to H5, and a
            // distinct BattleK2-n key. The fifth entry passes 2 as its last argument where the
            // first four pass 3.
            BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\K2\\H1\\H-1",
                "BATTLENPC\\K2\\H1\\H-2", "K2\\H1\\H-p", hunter1, "BattleK2-1", true, 3));
            BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\K2\\H2\\H-1",
                "BATTLENPC\\K2\\H2\\H-2", "K2\\H2\\H-p", hunter2, "BattleK2-2", true, 3));
            BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\K2\\H3\\H-1",
                "BATTLENPC\\K2\\H3\\H-2", "K2\\H3\\H-p", hunter3, "BattleK2-3", true, 3));
            BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\K2\\H4\\H-1",
                "BATTLENPC\\K2\\H4\\H-2", "K2\\H4\\H-p", hunter4, "BattleK2-4", true, 3));
            BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\K2\\H5\\H-1",
                "BATTLENPC\\K2\\H5\\H-2", "K2\\H5\\H-p", hunter5, "BattleK2-5", true, 2));

            SoundFile = 33;
            hasBattle = true;

            // EnemyArray is sized from EnemyNum, and indices 0 to 7 fill all eight slots. Adding a
            // name means raising EnemyNum as well, or the extra index assignment throws
            // IndexOutOfRangeException.
            EnemyNum = 8;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "DARK WYRM";
            EnemyArray[1] = "LIGHT WYRM";
            EnemyArray[2] = "GOLEM";
            EnemyArray[3] = "MEGASTONE";
            EnemyArray[4] = "SATYR";
            EnemyArray[5] = "SOLDIER";
            EnemyArray[6] = "IMP";
            EnemyArray[7] = "DINO";

            MinLevel = 33;
            MaxLevel = 37;
            // AddEnemies runs three times on the same shared map tiles with the bush asset,
            // passing 12, 12 and 6. These calls come after EnemyArray, MinLevel and MaxLevel are
            // set.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 12);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 12);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 6);

            // This is called last, after every list and field above has been set.
            base.LoadLogic(theContentManager);
        }

       

        
    }
}
