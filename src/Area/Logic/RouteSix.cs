/*
 * Sets up the "ROUTE 6" area: LoadLogic creates six moving hunters, each wrapped in a BattleNPC.
 * It adds pickup items only when their saved flags are unset, and spawns a mission creature only
 * while mission 3 is started but not complete. It then fills in the random-encounter settings
 * before calling base.LoadLogic. UpdateLogic watches the mission-complete flag, moves the creature
 * out of play and marks the mission finished before delegating to the base class. MissionCreature
 * links the two methods and stays null unless the mission branch ran at load.
 */
namespace RPG.Area.Logic
{
    class RouteSix : LogicBase
    {
        public RouteSix()
        {

        }

        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            DisplayName = "ROUTE 6";
            // All six hunters share the "ROUTE1\\NPC3" sprite. Each one is passed, in order, into
            // the matching BattleNPC below.
            RPG.Area.NPC.NPCHunter one = new Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(30, 30), theContentManager, RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            RPG.Area.NPC.NPCHunter two = new Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(31, 30), theContentManager, RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            RPG.Area.NPC.NPCHunter three = new Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(61, 42), theContentManager, RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            RPG.Area.NPC.NPCHunter four = new Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(62, 46), theContentManager, RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            RPG.Area.NPC.NPCHunter five = new Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(71, 11), theContentManager, RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter3");
            RPG.Area.NPC.NPCHunter six  = new Area.NPC.NPCHunter(new Microsoft.Xna.Framework.Vector2(59, 8), theContentManager, RPG.Area.NPC.NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");
            // The fifth argument names a GameLogic key; for the mission creature it is
            // "MissionComplete3", the same flag UpdateLogic reads.
            base.BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\R6\\H1\\H-1", "BATTLENPC\\R6\\H1\\H-2", "R6\\H1\\H-p", one, "BattleR6-1", true,2));
            BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\R6\\H2\\H-1", "BATTLENPC\\R6\\H2\\H-2", "R6\\H2\\H-p", two, "BattleR6-2", true,3));
            BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\R6\\H3\\H-1", "BATTLENPC\\R6\\H3\\H-2", "R6\\H3\\H-p", three, "BattleR6-3", true,3));
            BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\R6\\H4\\H-1", "BATTLENPC\\R6\\H4\\H-2", "R6\\H4\\H-p", four, "BattleR6-4", true,3));
            BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\R6\\H5\\H-1", "BATTLENPC\\R6\\H5\\H-2", "R6\\H5\\H-p", five, "BattleR6-5", true,3));
            BattleNpcList.Add(new RPG.Area.NPC.BattleNPC("BATTLENPC\\R6\\H6\\H-1", "BATTLENPC\\R6\\H6\\H-2", "R6\\H6\\H-p", six, "BattleR6-6", true,2));
            // The item is added to both ItemList and PickupItemList, paired with its flag key.
            // Once "R6item1" is set, later loads skip creating it.
            if (!GameLogic.GetValue("R6item1"))
            {
                RPG.Items.PickUpItem item = new Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(27, 7), theContentManager, "PickUp", Items.ItemBase.ItemType.ITEM, "LEVEL+");
                ItemList.Add(item);
                this.PickupItemList.Add(new RPG.Items.ItemObject("R6item1", item));
            }
            if (!GameLogic.GetValue("R6item2"))
            {
                Items.PickUpItem item2 = new Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(63, 52), theContentManager, "PickUp", Items.ItemBase.ItemType.MOVE, "TORNADO");
                ItemList.Add(item2);
                this.PickupItemList.Add(new RPG.Items.ItemObject("R6item2", item2));
            }
            // Both conditions must hold, so the creature appears neither before mission 3 starts
            // nor after it is completed.
            if (GameLogic.GetValue("MissionStart3") && !GameLogic.GetValue("MissionComplete3"))
            {
                RPG.Area.NPC.StaticNPC missioncreature1 = new Area.NPC.StaticNPC(new Microsoft.Xna.Framework.Vector2(33, 7), theContentManager, "ROUTE1\\NPC3", "Necromancer", Area.NPC.NPCTYPE.STATIC);
                BattleNpcList.Add(MissionCreature = new Area.NPC.BattleNPC("BATTLENPC\\Mission\\H3\\H-1", "BATTLENPC\\Mission\\H3\\H-2", "Mission\\H3\\H-p", missioncreature1, "MissionComplete3", false,1));
                this.MissionCreature.npc.TYPE = RPG.Area.NPC.NPCTYPE.STATIC;
            }
            SoundFile = 39;
            this.hasBattle = true;
            // EnemyNum sizes EnemyArray, and eight names fill indices 0 to 7. Raising the count
            // without adding names leaves null entries, and lowering it makes the later
            // assignments throw.
            EnemyNum = 8;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "DINO";
            EnemyArray[1] = "UNDEAD";
            EnemyArray[2] = "FUNG";
            EnemyArray[3] = "UNDEADCRAB";
            EnemyArray[4] = "TENTICLE1";
            EnemyArray[5] = "TENTICLE2";
            EnemyArray[6] = "TENTICLE5";
            EnemyArray[7] = "TENTICLE4";
            MinLevel = 4; MaxLevel = 8;
            // The two AddEnemies calls pass the shared map tiles by ref with different sprite
            // paths and counts.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/shroom", theContentManager, 13);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/skel", theContentManager, 12);
            // The base call runs last, after every list and encounter setting here has been filled
            // in.
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
            
        }
        public override void UpdateLogic(RPG.Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            // MissionCreature is only assigned in LoadLogic's mission branch, so it is null
            // whenever that branch was skipped.
            if (MissionCreature != null)
            {
                if (GameLogic.GetValue("MissionComplete3"))
                {
                    // The collision cell at the creature's current Coord is cleared before Coord
                    // is overwritten; reversing the order would clear the cell at (99, 99)
                    // instead. Because MissionCreature is never reset here, this block repeats on
                    // every call while the flag stays set.
                    Collisions[(int)MissionCreature.npc.Coord.X, (int)MissionCreature.npc.Coord.Y] = 0;
                    MissionCreature.npc.Coord = new Microsoft.Xna.Framework.Vector2(99, 99);
                    MissionCreature.npc.currentSprite.Position = new Microsoft.Xna.Framework.Vector2(1000, 2000);
                    GlobalData.SetMissionFinished();
                }
            }
                base.UpdateLogic(player, ref  Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
            
        }
        /// <summary>
        /// Set from LoadLogic and read by UpdateLogic. It holds the BattleNPC whose npc is moved
        /// out of play once mission 3 completes.
        /// </summary>
        public RPG.Area.NPC.BattleNPC MissionCreature { get; set; }
    }
}
