/*
 * Sets up the Route 5 area: its NPCs, trainer-style battle NPCs, pickup items, mission battles and
 * wild-enemy list are created when the area loads. Which NPCs and items appear depends on flags
 * read from GameLogic, so the same area can load differently as the game goes on. The class shares
 * the inherited lists (NPCList, BattleNpcList, ItemList, PickupItemList) with LogicBase and fills
 * them before calling the base LoadLogic. Each frame, UpdateLogic checks whether a mission battle
 * has been won and moves the defeated NPC off the map before handing control to the base update.
 */
using RPG.Player;
using Rival = RPG.Area.NPC.Rival;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.NPC;
using RPG.Items;

namespace RPG.Area.Logic
{
    class RouteFive : LogicBase
    {
        public RouteFive()
            : base()
        {     
        }

         /// <summary>
         /// Builds the area contents in a fixed order, with flag-dependent blocks skipped when
         /// their flags say the content is gone or not yet due, and calls the base LoadLogic only
         /// at the end.
         /// </summary>
         public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "ROUTE 5";
            // The Rival is placed at (99, 99), the same coordinate UpdateLogic moves finished
            // mission NPCs to.
            NPCList.Add(new Rival(new Vector2(99,99), theContentManager, NPCTYPE.DEFAULT, @"START\HPMP"));

            //New NPCS
            NPCList.Add(new NPCWoman(new Vector2(13, 19), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\NPC1", "Woman6"));

            // These hunters are not added to NPCList directly; they enter the area only through
            // the BattleNPC entries below, which hold each one as their npc.
            NPCHunter battleHunter1 = new NPCHunter(new Vector2(51, 48), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            NPCHunter battleHunter2 = new NPCHunter(new Vector2(50, 53), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            NPCHunter battleHunter3 = new NPCHunter(new Vector2(58, 26), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter2");
            NPCHunter battleHunter4 = new NPCHunter(new Vector2(68, 26), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter1");
            NPCHunter battleHunter5 = new NPCHunter(new Vector2(67, 15), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");
            NPCHunter battleHunter6 = new NPCHunter(new Vector2(51, 14), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter4");
            NPCHunter battleHunter7 = new NPCHunter(new Vector2(63, 62), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter4");
            NPCHunter battleHunter8 = new NPCHunter(new Vector2(80, 82), theContentManager, NPCTYPE.MOVING, @"ROUTE1\NPC3", "Hunter3");

            //Battle NPC 1-8
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R5\H1\H-1", @"BATTLENPC\R5\H1\H-2", @"R5\H1\H-p", battleHunter1, "BattleR5-1",true, 3));
            // Each entry takes two BATTLENPC dialogue paths, a third path, the hunter it wraps and
            // its own flag key (BattleR5-1 to BattleR5-8), so every hunter has a separate key.
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R5\H2\H-1", @"BATTLENPC\R5\H2\H-2", @"R5\H2\H-p", battleHunter2, "BattleR5-2", true, 3));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R5\H3\H-1", @"BATTLENPC\R5\H3\H-2", @"R5\H3\H-p", battleHunter3, "BattleR5-3", true, 3));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R5\H4\H-1", @"BATTLENPC\R5\H4\H-2", @"R5\H4\H-p", battleHunter4, "BattleR5-4", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R5\H5\H-1", @"BATTLENPC\R5\H5\H-2", @"R5\H5\H-p", battleHunter5, "BattleR5-5", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R5\H6\H-1", @"BATTLENPC\R5\H6\H-2", @"R5\H6\H-p", battleHunter6, "BattleR5-6", true, 3));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R5\H7\H-1", @"BATTLENPC\R5\H7\H-2", @"R5\H7\H-p", battleHunter7, "BattleR5-7", true, 2));
            BattleNpcList.Add(new BattleNPC(@"BATTLENPC\R5\H8\H-1", @"BATTLENPC\R5\H8\H-2", @"R5\H8\H-p", battleHunter8, "BattleR5-8", true, 2));
            
            // The seven soldiers are created only while the "T4NotOccupied" flag is false; once
            // that flag is true they are not built on the next load of this area.
            if (GameLogic.GetValue("T4NotOccupied") == false)
            {
                NPCList.Add(new NPCSoldier(new Vector2(48, 53), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\SOLDIER1", "Soldier1"));
                NPCList.Add(new NPCSoldier(new Vector2(48, 50), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\SOLDIER2", "Soldier2"));
                NPCList.Add(new NPCSoldier(new Vector2(48, 49), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\SOLDIER3", "Soldier1"));
                NPCList.Add(new NPCSoldier(new Vector2(47, 47), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\SOLDIER4", "Soldier2"));
                NPCList.Add(new NPCSoldier(new Vector2(47, 52), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\SOLDIER5", "Soldier1"));
                NPCList.Add(new NPCSoldier(new Vector2(47, 51), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\SOLDIER6", "Soldier2"));
                NPCList.Add(new NPCSoldier(new Vector2(47, 48), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\SOLDIER7", "Soldier1"));
            }


            //Pickup Items
            if (GameLogic.GetValue("R5item1") == false)
            {
                // Each pickup is created only if its flag (R5item1 to R5item4) is still false, and
                // the same key string is stored with the item in PickupItemList next to the
                // ItemList entry.
                PickUpItem Item1;
                Item1 = new PickUpItem(new Vector2(13, 90), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.ITEM, "ATTACK+");
                ItemList.Add(Item1);
                PickupItemList.Add(new ItemObject("R5item1", Item1));
            }
            if (GameLogic.GetValue("R5item2") == false)
            {
                PickUpItem Item2 = new PickUpItem(new Vector2(14, 90), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.ITEM, "DEFENCE+");
                ItemList.Add(Item2);
                PickupItemList.Add(new ItemObject("R5item2", Item2));
            }
            if (GameLogic.GetValue("R5item3") == false)
            {
                PickUpItem Item3 = new PickUpItem(new Vector2(13, 91), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.ITEM, "MAGICATT+");
                ItemList.Add(Item3);
                PickupItemList.Add(new ItemObject("R5item3", Item3));
            }
            if (GameLogic.GetValue("R5item4") == false)
            {
                PickUpItem Item4 = new PickUpItem(new Vector2(14, 91), theContentManager, "PickUp", RPG.Items.ItemBase.ItemType.ITEM, "MAGICDEF+");
                ItemList.Add(Item4);
                PickupItemList.Add(new ItemObject("R5item4", Item4));
            }

            SoundFile = 34;
            hasBattle = true;

            //Mission Battles            
            if (GameLogic.GetValue("MissionStart4") && !GameLogic.GetValue("MissionComplete4"))
            {
                // Mission 4's creature appears only while "MissionStart4" is true and
                // "MissionComplete4" is false, so it is never built before the mission starts or
                // after it is won.
                StaticNPC missionH4 = new StaticNPC(new Vector2(25, 53), theContentManager, @"ROUTE1\NPC3", "Demon", NPCTYPE.STATIC);
                MissionCreature1 = new BattleNPC(@"BATTLENPC\Mission\H4\H-1", @"BATTLENPC\Mission\H4\H-2", @"Mission\H4\H-p", missionH4, "MissionComplete4", false, 1);
                BattleNpcList.Add(MissionCreature1);
                // TYPE is set through the BattleNPC's npc reference, the same StaticNPC object
                // created above.
                MissionCreature1.npc.TYPE = NPCTYPE.STATIC;
            }
            if (GameLogic.GetValue("MissionStart5") && !GameLogic.GetValue("MissionComplete5"))
            {
                // All three soldiers for mission 5 use the SOLDIER1 dialogue path and differ only
                // in position and their last string argument.
                NPCSoldier missionH5 = new NPCSoldier(new Vector2(11, 90), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\SOLDIER1", "Soldier1");
                NPCSoldier missionH52 = new NPCSoldier(new Vector2(12, 90), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\SOLDIER1", "Soldier2");
                NPCSoldier missionH53 = new NPCSoldier(new Vector2(12, 91), theContentManager, NPCTYPE.DEFAULT, @"ROUTE5\SOLDIER1", "Soldier4");

                // The three mission-5 entries share the key "MissionComplete5", so when that one
                // flag becomes true UpdateLogic removes all three together.
                MissionCreature2 = new BattleNPC(@"BATTLENPC\Mission\H5\H-1", @"BATTLENPC\Mission\H5\H-2", @"Mission\H5\H-p", missionH5, "MissionComplete5", false, 1);
                BattleNpcList.Add(MissionCreature2);
                MissionCreature3 = new BattleNPC(@"BATTLENPC\Mission\H5\H-1", @"BATTLENPC\Mission\H5\H-2", @"Mission\H5\H-p", missionH52, "MissionComplete5", false, 1);
                BattleNpcList.Add(MissionCreature3);
                MissionCreature4 = new BattleNPC(@"BATTLENPC\Mission\H5\H-1", @"BATTLENPC\Mission\H5\H-2", @"Mission\H5\H-p", missionH53, "MissionComplete5", false, 1);
                BattleNpcList.Add(MissionCreature4);
            }

            AddBirds(theContentManager);

            // EnemyNum sizes EnemyArray, so adding or removing a name means changing EnemyNum and
            // the indexes together; a name written past index 6 would throw
            // IndexOutOfRangeException.
            EnemyNum = 7;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "GRUNT";
            EnemyArray[1] = "BLUE MAGE";
            EnemyArray[2] = "IMP";
            EnemyArray[3] = "STONE";
            EnemyArray[4] = "BAT";
            EnemyArray[5] = "FALCO";
            EnemyArray[6] = "GHOUL";
            // MinLevel 8 and MaxLevel 13 are set next to the enemy names for this route; RouteFour
            // sets 15 and 20.
            MinLevel = 8;
            MaxLevel = 13;

            // AddEnemies is called twice with identical arguments, passing the shared map tiles by
            // ref, the bush texture and 15.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 15);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 15);

            // The base LoadLogic runs last, after every list and field above has been filled.
            base.LoadLogic(theContentManager);
        }

         /// <summary>
         /// Nothing is released here; the override is empty.
         /// </summary>
         public override void unLoadLogic()
         {
         }
         /// <summary>
         /// The MissionCreature properties are non-null only when LoadLogic built them, so each
         /// null check skips missions that were not active when the area loaded.
         /// </summary>
         public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
         {
             if (MissionCreature1 != null)
             {
                 if (GameLogic.GetValue("MissionComplete4"))
                 {
                     // The collision cell is cleared at the NPC's current coordinate before Coord
                     // changes; clearing after the move would clear (99, 99) and leave the old
                     // tile blocked. The float coordinates are cast to int to index the grid.
                     Collisions[(int)MissionCreature1.npc.Coord.X, (int)MissionCreature1.npc.Coord.Y] = 0;
                     MissionCreature1.npc.Coord = new Vector2(99, 99);
                     // The sprite is moved to (1000, 2000) so it is drawn away from the area,
                     // separately from the tile coordinate.
                     MissionCreature1.npc.currentSprite.Position = new Vector2(1000, 2000);
                     GlobalData.SetMissionFinished();
                 }

             }
             if (MissionCreature2 != null)
             {
                 if (GameLogic.GetValue("MissionComplete5"))
                 {
                     Collisions[(int)MissionCreature2.npc.Coord.X, (int)MissionCreature2.npc.Coord.Y] = 0;
                     MissionCreature2.npc.Coord = new Vector2(99, 99);
                     MissionCreature2.npc.currentSprite.Position = new Vector2(1000, 2000);
                     GlobalData.SetMissionFinished();
                 }
             }
             if (MissionCreature3 != null)
             {
                 // MissionCreature3 and MissionCreature4 check the same "MissionComplete5" flag as
                 // MissionCreature2; for example, winning the one mission-5 battle clears all
                 // three soldiers' cells in the same frame.
                 if (GameLogic.GetValue("MissionComplete5"))
                 {
                     Collisions[(int)MissionCreature3.npc.Coord.X, (int)MissionCreature3.npc.Coord.Y] = 0;
                     MissionCreature3.npc.Coord = new Vector2(99, 99);
                     MissionCreature3.npc.currentSprite.Position = new Vector2(1000, 2000);
                     GlobalData.SetMissionFinished();
                 }
             }
             if (MissionCreature4 != null)
             {
                 if (GameLogic.GetValue("MissionComplete5"))
                 {
                     Collisions[(int)MissionCreature4.npc.Coord.X, (int)MissionCreature4.npc.Coord.Y] = 0;
                     MissionCreature4.npc.Coord = new Vector2(99, 99);
                     MissionCreature4.npc.currentSprite.Position = new Vector2(1000, 2000);
                     GlobalData.SetMissionFinished();
                 }
             }

             // The base update runs after the mission checks, and this method passes its ref
             // arguments straight through.
             base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
         }

        /// <summary>
        /// Set by LoadLogic only when mission 4 is active, otherwise left null.
        /// </summary>
        public BattleNPC MissionCreature1
        {
            get;
            set;
        }
        /// <summary>
        /// MissionCreature2 to MissionCreature4 hold the three mission-5 soldiers and are set only
        /// when that mission is active.
        /// </summary>
        public BattleNPC MissionCreature2
        {
            get;
            set;
        }
        public BattleNPC MissionCreature3
        {
            get;
            set;
        }
        public BattleNPC MissionCreature4
        {
            get;
            set;
        } 

    }
}
