/*
 * Sets up the "THE WILDS" area at load only. It adds birds, six battle NPCs, a nine-name random
 * encounter table with levels 33 to 38, and four bush-enemy passes, leaving updating and drawing
 * to the base class.
 */
using RPG.Area.NPC;
 
namespace RPG.Area.Logic
{
    class KimThree : LogicBase
    {     
        public KimThree() { }
        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            DisplayName = "THE WILDS";

            AddBirds(theContentManager);

            // Each battle NPC pairs an NPCHunter at a map tile with its own "BattleK3-n" key;
            // shards 5 and 6 pass 2 as the last value where the first four pass 3.
            BattleNPC shard1 = new BattleNPC("BATTLENPC\\K3\\H1\\H-1", "BATTLENPC\\K3\\H1\\H-2", "K3\\H1\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(37, 62), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK3-1", true, 3);
            BattleNPC shard2 = new BattleNPC("BATTLENPC\\K3\\H2\\H-1", "BATTLENPC\\K3\\H2\\H-2", "K3\\H2\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(27, 63), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK3-2", true, 3);
            BattleNPC shard3 = new BattleNPC("BATTLENPC\\K3\\H3\\H-1", "BATTLENPC\\K3\\H3\\H-2", "K3\\H3\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(18, 50), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK3-3", true, 3);
            BattleNPC shard4 = new BattleNPC("BATTLENPC\\K3\\H4\\H-1", "BATTLENPC\\K3\\H4\\H-2", "K3\\H4\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(26, 41), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK3-4", true, 3);
            BattleNPC shard5 = new BattleNPC("BATTLENPC\\K3\\H5\\H-1", "BATTLENPC\\K3\\H5\\H-2", "K3\\H5\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(26, 24), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK3-5", true, 2);
            BattleNPC shard6 = new BattleNPC("BATTLENPC\\K3\\H6\\H-1", "BATTLENPC\\K3\\H6\\H-2", "K3\\H6\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(56, 19), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK3-6", true, 2);

            // Added in shard order, one to six.
            BattleNpcList.Add(shard1);
            BattleNpcList.Add(shard2);
            BattleNpcList.Add(shard3);
            BattleNpcList.Add(shard4);
            BattleNpcList.Add(shard5);
            BattleNpcList.Add(shard6);

            //battle stuff
            SoundFile = 34;
            hasBattle = true;
            // The array is sized from EnemyNum, so the nine names fill indices 0 to 8; the count
            // and the list must change together.
            EnemyNum = 9;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "SPARROW";
            EnemyArray[1] = "IMP";
            EnemyArray[2] = "EARTH WYRM";
            EnemyArray[3] = "MINAGEN";
            EnemyArray[4] = "MINATAURD";
            EnemyArray[5] = "MINATAURL";
            EnemyArray[6] = "SOLDIER";
            EnemyArray[7] = "UNDEAD";
            EnemyArray[8] = "PTEROSAUR";
            // Level bounds 33 to 38 are set alongside the encounter table.
            MinLevel = 33;
            MaxLevel = 38;

            // Four identical passes, each given the map tile array by reference.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);

            // Base load runs after all lists and settings are in place.
            base.LoadLogic(theContentManager);
        }
    }
}
