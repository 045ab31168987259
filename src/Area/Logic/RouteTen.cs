/*
 * Builds the Route 10 area from saved story flags and watches for two mission battles ending
 * there. LoadLogic reads GameLogic flags to decide which of these to place: hunter battles, a lone
 * blocking figure, a large crowd of soldiers and civilians, pickup items and mission opponents. It
 * then picks a sound file, fills the random encounter table and level range, seeds encounters on
 * bush tiles, and hands over to the base loader. UpdateLogic checks on each call whether a mission
 * flag has turned true, then frees the collision cell under each beaten mission opponent and moves
 * it off the map. The four BattleNPC properties carry those opponents from LoadLogic to
 * UpdateLogic.
 */
using System.Linq;

using Microsoft.Xna.Framework.Content;
using RPG.Area.NPC;
using RPG.Items;
using RPG.Player;
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;

namespace RPG.Area.Logic
{
    /// <summary>
    /// Area logic for Route 10, built on LogicBase by overriding its load, unload and update hooks
    /// and filling the NPC, battle, item and encounter data the base class holds.
    /// </summary>
    class RouteTen : LogicBase
    {
        public RouteTen()
            : base()
        {

        }

        /// <summary>
        /// Everything here is chosen by flags, so the area looks different on each visit as the
        /// story moves on. base.LoadLogic is called only after every list, the sound file and the
        /// encounter settings have been filled.
        /// </summary>
        public override void LoadLogic(ContentManager theContentManager)
        {
            base.DisplayName = "ROUTE 10";
            // The seven roaming hunters and their battles appear only while GoToT8 is set. Each
            // hunter is built first and then wrapped in a BattleNPC, which holds it as its npc.
            if (GameLogic.GetValue("GoToT8"))
            {
                NPCHunter h1 = new NPCHunter(new Vector2(37, 18), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
                NPCHunter h2 = new NPCHunter(new Vector2(56, 16), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
                NPCHunter h3 = new NPCHunter(new Vector2(71, 27), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
                NPCHunter h4 = new NPCHunter(new Vector2(68, 43), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
                NPCHunter h5 = new NPCHunter(new Vector2(67, 54), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter3");
                NPCHunter h6 = new NPCHunter(new Vector2(55, 60), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");
                NPCHunter h7 = new NPCHunter(new Vector2(52, 83), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");

                // The fifth argument is a flag name string. The mission battles further down pass
                // the same "MissionComplete.." names that UpdateLogic reads back through
                // GameLogic.GetValue.
                BattleNpcList.Add(new BattleNPC("BATTLENPC\\R10\\H1\\H-1", "BATTLENPC\\R10\\H1\\H-2", @"R10\H1\H-p", h1, "BattleR10-1", true, 2));
                BattleNpcList.Add(new BattleNPC("BATTLENPC\\R10\\H2\\H-1", "BATTLENPC\\R10\\H2\\H-2", @"R10\H2\H-p", h2, "BattleR10-2", true, 3));
                BattleNpcList.Add(new BattleNPC("BATTLENPC\\R10\\H3\\H-1", "BATTLENPC\\R10\\H3\\H-2", @"R10\H3\H-p", h3, "BattleR10-3", true, 1));
                BattleNpcList.Add(new BattleNPC("BATTLENPC\\R10\\H4\\H-1", "BATTLENPC\\R10\\H4\\H-2", @"R10\H4\H-p", h4, "BattleR10-4", true, 2));
                BattleNpcList.Add(new BattleNPC("BATTLENPC\\R10\\H5\\H-1", "BATTLENPC\\R10\\H5\\H-2", @"R10\H5\H-p", h5, "BattleR10-5", true, 2));
                BattleNpcList.Add(new BattleNPC("BATTLENPC\\R10\\H6\\H-1", "BATTLENPC\\R10\\H6\\H-2", @"R10\H6\H-p", h6, "BattleR10-6", true, 1));
                BattleNpcList.Add(new BattleNPC("BATTLENPC\\R10\\H7\\H-1", "BATTLENPC\\R10\\H7\\H-2", @"R10\H7\H-p", h7, "BattleR10-7", true, 3));
            }

            // This single Man3 at (78,46) stays until GoToT8Elder is set. Traced over the three
            // flag states: with neither flag set, only this figure shows. With GoToT8Elder alone,
            // only the crowd below shows. With GoToT8 set, the hunters show, plus this figure if
            // GoToT8Elder is still unset.
            if (!GameLogic.GetValue("GoToT8Elder"))
            {
                NPCList.Add(new Man3(new Vector2(78, 46), theContentManager, NPCTYPE.DEFAULT, "LF\\R10FBLOCK"));
            }

            // 37 is the default track. It is assigned before the crowd branch so that the branch
            // can replace it with 26. Moving this line below the branch would undo that override.
            base.SoundFile = 37;

            // The crowd is placed only in the window after GoToT8Elder is set and before GoToT8 is
            // set. Every member is STATIONARY and is given a fixed facing.
            if (GameLogic.GetValue("GoToT8Elder") && !GameLogic.GetValue("GoToT8"))
            {
                // The NPCs are placed in small facing groups. Here a soldier at (30,25) faces
                // right and the Man2 at (31,25) faces left, so the two look at each other across
                // neighbouring tiles.
                NPCList.Add(new NPCSoldier(new Vector2(30, 25), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier1"));
                // NPCList.Last() is the NPC added on the line above, so each Add must be followed
                // straight away by its own facing lines. Throughout this block the Direction
                // values match the sprite arrays: 0 with left, 1 with right, 2 with back and 3
                // with front. The first frame of that array becomes the drawn sprite so that the
                // NPC shows facing that way from the start.
                NPCList.Last().Direction = 1;
                NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                NPCList.Add(new Man2(new Vector2(31, 25), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 0;
                NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                // Soldiers on row 19 face front (3) while the civilians just below them on row 20
                // face back (2), so each pair meets face to face.
                NPCList.Add(new NPCSoldier(new Vector2(37, 19), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier2"));
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

                NPCList.Add(new NPCSoldier(new Vector2(38, 19), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier3"));
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

                NPCList.Add(new Man2(new Vector2(37, 20), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 2;
                NPCList.Last().currentSprite.File = NPCList.Last().back[0];

                NPCList.Add(new Man3(new Vector2(38, 20), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 2;
                NPCList.Last().currentSprite.File = NPCList.Last().back[0];

                // Each soldier here faces front (3) with a civilian facing back (2) on the tile
                // directly below it, at (68,26) and (70,23).
                NPCList.Add(new NPCSoldier(new Vector2(68, 25), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier3"));
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

                NPCList.Add(new NPCWoman(new Vector2(68, 26), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F", "Woman8"));
                NPCList.Last().Direction = 2;
                NPCList.Last().currentSprite.File = NPCList.Last().back[0];

                NPCList.Add(new NPCSoldier(new Vector2(70, 22), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier1"));
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

                NPCList.Add(new Man3(new Vector2(70, 23), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 2;
                NPCList.Last().currentSprite.File = NPCList.Last().back[0];

                // Four soldiers stand in a column at x 73, rows 39 to 42, all facing left. The
                // four civilians at x 72 on the same rows face right, toward them.
                NPCList.Add(new NPCSoldier(new Vector2(73, 39), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier4"));
                NPCList.Last().Direction = 0;
                NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                NPCList.Add(new NPCSoldier(new Vector2(73, 40), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier3"));
                NPCList.Last().Direction = 0;
                NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                NPCList.Add(new NPCSoldier(new Vector2(73, 41), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier4"));
                NPCList.Last().Direction = 0;
                NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                NPCList.Add(new NPCSoldier(new Vector2(73, 42), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier3"));
                NPCList.Last().Direction = 0;
                NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                NPCList.Add(new Man2(new Vector2(72, 39), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 1;
                NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                NPCList.Add(new Man3(new Vector2(72, 40), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 1;
                NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                NPCList.Add(new Man3(new Vector2(72, 41), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 1;
                NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                NPCList.Add(new Man2(new Vector2(72, 42), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 1;
                NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                // Three soldiers at x 50 face left toward three civilians at x 49 on rows 47 to
                // 49, who face right.
                NPCList.Add(new NPCSoldier(new Vector2(50, 47), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier1"));
                NPCList.Last().Direction = 0;
                NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                NPCList.Add(new NPCSoldier(new Vector2(50, 48), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier2"));
                NPCList.Last().Direction = 0;
                NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                NPCList.Add(new NPCSoldier(new Vector2(50, 49), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier4"));
                NPCList.Last().Direction = 0;
                NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                NPCList.Add(new NPCWoman(new Vector2(49, 47), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F", "Woman8"));
                NPCList.Last().Direction = 1;
                NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                NPCList.Add(new Man3(new Vector2(49, 48), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 1;
                NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                NPCList.Add(new NPCWoman(new Vector2(49, 49), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F", "Woman9"));
                NPCList.Last().Direction = 1;
                NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                // Three soldiers on row 40 at x 60 to 62 face back. The five civilians on row 39,
                // at x 59 to 63, face front, so the civilian row is one tile wider on each side.
                NPCList.Add(new NPCSoldier(new Vector2(60, 40), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier4"));
                NPCList.Last().Direction = 2;
                NPCList.Last().currentSprite.File = NPCList.Last().back[0];

                NPCList.Add(new NPCSoldier(new Vector2(61, 40), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier4"));
                NPCList.Last().Direction = 2;
                NPCList.Last().currentSprite.File = NPCList.Last().back[0];

                NPCList.Add(new NPCSoldier(new Vector2(62, 40), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1", "Soldier4"));
                NPCList.Last().Direction = 2;
                NPCList.Last().currentSprite.File = NPCList.Last().back[0];

                NPCList.Add(new Man2(new Vector2(59, 39), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

                NPCList.Add(new Man3(new Vector2(60, 39), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

                NPCList.Add(new Man3(new Vector2(61, 39), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F"));
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

                NPCList.Add(new NPCWoman(new Vector2(62, 39), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F", "Woman9"));
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

                NPCList.Add(new NPCWoman(new Vector2(63, 39), theContentManager, NPCTYPE.STATIONARY, "ROUTE10\\BATTLE1F", "Woman9"));
                NPCList.Last().Direction = 3;
                NPCList.Last().currentSprite.File = NPCList.Last().front[0];

                // Replaces the default track set before this branch, only while the crowd is
                // present.
                base.SoundFile = 26;
            }

            // Birds are added in every flag state, unlike the NPCs above.
            AddBirds(theContentManager);

            // Each pickup is placed only while its flag is unset. The same key string is stored in
            // the ItemObject beside the item, so the key checked here and the key attached to the
            // item must stay identical for the item to stay gone later. Items of both the MOVE and
            // ITEM types are placed.
            if (!GameLogic.GetValue("R10item1"))
            {
                PickUpItem i1 = new PickUpItem(new Vector2(83, 27), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "LIGHTNING");
                ItemList.Add(i1);
                PickupItemList.Add(new ItemObject("R10item1", i1));
            }
            if (!GameLogic.GetValue("R10item2"))
            {
                PickUpItem i2 = new PickUpItem(new Vector2(66, 68), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "FULL HEAL");
                ItemList.Add(i2);
                PickupItemList.Add(new ItemObject("R10item2", i2));
            }
            if (!GameLogic.GetValue("R10item3"))
            {
                PickUpItem i3 = new PickUpItem(new Vector2(82, 85), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "LIGHTBRACE");
                ItemList.Add(i3);
                PickupItemList.Add(new ItemObject("R10item3", i3));
            }

            // Mission 11 is active once MissionStart11 is set and until MissionComplete11 is set.
            // All three soldiers stand in an L shape and share the completion flag
            // "MissionComplete11".
            if (GameLogic.GetValue("MissionStart11") && !GameLogic.GetValue("MissionComplete11"))
            {
                NPCSoldier NPC3_1 = new NPCSoldier(new Vector2(40, 60), theContentManager, NPCTYPE.DEFAULT, "ROUTE5\\SOLDIER1", "Soldier1");

                NPCSoldier NPC3_2 = new NPCSoldier(new Vector2(41, 60), theContentManager, NPCTYPE.DEFAULT, "ROUTE5\\SOLDIER1", "Soldier2");
                NPCSoldier NPC3_3 = new NPCSoldier(new Vector2(40, 61), theContentManager, NPCTYPE.DEFAULT, "ROUTE5\\SOLDIER1", "Soldier4");

                // Each assignment inside Add both stores the BattleNPC in a property for
                // UpdateLogic and puts it in the battle list. All three properties are set
                // together in this branch, and nowhere else in this class.
                BattleNpcList.Add(MissionCreature2 = new BattleNPC(@"BATTLENPC\Mission\H11\H-1", @"BATTLENPC\Mission\H11\H-2", @"Mission\H11\H-p", NPC3_1, "MissionComplete11", false, 1));
                BattleNpcList.Add(MissionCreature3 = new BattleNPC(@"BATTLENPC\Mission\H11\H-1", @"BATTLENPC\Mission\H11\H-2", @"Mission\H11\H-p", NPC3_2, "MissionComplete11", false, 1));
                BattleNpcList.Add(MissionCreature4 = new BattleNPC(@"BATTLENPC\Mission\H11\H-1", @"BATTLENPC\Mission\H11\H-2", @"Mission\H11\H-p", NPC3_3, "MissionComplete11", false, 1));
            }

            // Mission 24 uses a single StaticNPC, stored in LFMission so that UpdateLogic can
            // remove it once "MissionComplete24" is set.
            if (GameLogic.GetValue("MissionStart24") && !GameLogic.GetValue("MissionComplete24"))
            {
                StaticNPC NPC6 = new StaticNPC(new Vector2(81, 25), theContentManager, @"ROUTE1\NPC3", "Boss1", NPCTYPE.STATIC);
                BattleNpcList.Add(LFMission = new BattleNPC(@"BATTLENPC\Mission\H24\H-1", @"BATTLENPC\Mission\H24\H-2", @"Mission\H24\H-p", NPC6, "MissionComplete24", false, 1));
                LFMission.npc.TYPE = NPCTYPE.STATIC;
            }

            base.hasBattle = true;

            // EnemyNum sizes the array, so indices 0 to 9 must all be filled below. Changing the
            // count means changing both this value and the list of assignments.
            base.EnemyNum = 10;
            base.EnemyArray = new string[base.EnemyNum];

            base.EnemyArray[0] = "TENTICLE3";
            base.EnemyArray[1] = "TENTICLE4";
            base.EnemyArray[2] = "TENTICLE5";
            base.EnemyArray[3] = "DINO";
            base.EnemyArray[4] = "LIGHT WYRM";
            base.EnemyArray[5] = "FIEND";
            base.EnemyArray[6] = "FALCO";
            base.EnemyArray[7] = "TENTICLE2";
            base.EnemyArray[8] = "SPARROW";
            base.EnemyArray[9] = "BEE";

            // Random encounters in this area draw on the range 20 to 26, together with the ten
            // enemy names above.
            base.MinLevel = 20;
            base.MaxLevel = 26;


            // AddEnemies is called three times in a row with the same arguments. Map.MapTiles is
            // passed by reference on each call, so each call works on the tile grid as the
            // previous call left it.
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager,15);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 15);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 15);
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {

        }

        /// <summary>
        /// The mission checks run before base.UpdateLogic, so the collision grid is already updated
        /// when the base class uses it in this same call.
        /// </summary>
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            // A null check on MissionCreature2 alone covers all three, because LoadLogic assigns
            // the three properties in one branch. When mission 11 is not active, all three stay
            // null and this block is skipped.
            if (MissionCreature2 != null)
            {
                // The collision cell is cleared at the NPC's current Coord before Coord changes.
                // Doing these steps in the other order would clear cell (99,99) instead and leave
                // the old tile blocked. For example, a soldier at (41,60) frees Collisions[41,60],
                // then moves to (99,99), and its sprite goes to (1000,2000), away from the visible
                // map.
                if (GameLogic.GetValue("MissionComplete11"))
                {
                    Collisions[(int)MissionCreature2.npc.Coord.X, (int)MissionCreature2.npc.Coord.Y] = 0;
                    MissionCreature2.npc.Coord = new Vector2(99, 99);
                    MissionCreature2.npc.currentSprite.Position = new Vector2(1000, 2000);

                    Collisions[(int)MissionCreature3.npc.Coord.X, (int)MissionCreature3.npc.Coord.Y] = 0;
                    MissionCreature3.npc.Coord = new Vector2(99, 99);
                    MissionCreature3.npc.currentSprite.Position = new Vector2(1000, 2000);

                    Collisions[(int)MissionCreature4.npc.Coord.X, (int)MissionCreature4.npc.Coord.Y] = 0;
                    MissionCreature4.npc.Coord = new Vector2(99, 99);
                    MissionCreature4.npc.currentSprite.Position = new Vector2(1000, 2000);

                    // SetMissionFinished is called after all three opponents have been moved.
                    GlobalData.SetMissionFinished();
                }
            }

            // The same removal pattern as above, for the single mission 24 opponent. The check is
            // independent, so both missions can finish in the same area.
            if (LFMission != null)
            {
                if (GameLogic.GetValue("MissionComplete24"))
                {
                    Collisions[(int)LFMission.npc.Coord.X, (int)LFMission.npc.Coord.Y] = 0;
                    LFMission.npc.Coord = new Vector2(99, 99);
                    LFMission.npc.currentSprite.Position = new Vector2(1000, 2000);

                    GlobalData.SetMissionFinished();
                }
            }
            
            // The base update gets the same references, so any change made above to Collisions is
            // passed along to it.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        /// <summary>
        /// These hold the three mission 11 opponents, assigned in LoadLogic. UpdateLogic uses them
        /// to find the tiles to clear and the NPCs to move.
        /// </summary>
        public BattleNPC MissionCreature2 { get; set; }
        public BattleNPC MissionCreature3 { get; set; }
        public BattleNPC MissionCreature4 { get; set; }
        /// <summary>
        /// This holds the mission 24 opponent. It stays null unless the mission 24 branch in
        /// LoadLogic ran.
        /// </summary>
        public BattleNPC LFMission { get; set; }
    }
}
