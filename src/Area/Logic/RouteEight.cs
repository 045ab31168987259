/*
 * Sets up Route 8. It creates seven hunter battle NPCs, and three blockers that are only left out
 * once Completed15Missions, Island2Entity and Forest2Entity are all set. It also adds an optional
 * group of four mission opponents, birds, and a random-encounter table of twelve creatures at
 * levels 19 to 24, placed over four AddEnemies rounds. UpdateLogic only watches mission 12: once
 * MissionComplete12 is set, it clears and moves the four mission NPCs, reports the mission
 * finished, and then defers to LogicBase.
 */
using System.Linq;
using RPG.Area.NPC;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

using Editor.SpriteClasses;
using Editor.SpriteClasses.MapArea;

using RPG.Input;
using RPG.Player;
using Microsoft.Xna.Framework.Input;
using RPG.Items;

namespace RPG.Area.Logic
{
    class RouteEight : LogicBase
    {
        #region FIELDS


        #endregion

        #region PROPERTIES

        /// <summary>
        /// Stays null unless mission 12 was active at load; UpdateLogic relies on that null to skip
        /// the mission check.
        /// </summary>
        public BattleNPC[] MissionCreature { get; set; }

        #endregion

        #region CONSTRUCTORS

        public RouteEight()
        {

        }

        #endregion

        #region METHODS

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "ROUTE 8";

            //Battle NPCs:
            NPCHunter theHunter1 = new NPCHunter(new Vector2(30, 59), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            NPCHunter theHunter2 = new NPCHunter(new Vector2(80, 44), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            NPCHunter theHunter3 = new NPCHunter(new Vector2(74, 65), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter2");
            NPCHunter theHunter4 = new NPCHunter(new Vector2(44, 68), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter1");
            NPCHunter theHunter5 = new NPCHunter(new Vector2(50, 70), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter3");
            NPCHunter theHunter6 = new NPCHunter(new Vector2(27, 65), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");
            NPCHunter theHunter7 = new NPCHunter(new Vector2(63, 42), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "Hunter4");


            // Each hunter is wrapped with its own dialog keys and a name string BattleR8-1 to
            // BattleR8-7. The mission NPCs below pass MissionComplete12 in the same position,
            // which is the flag UpdateLogic watches.
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\R8\\H1\\H-1", "BATTLENPC\\R8\\H1\\H-2", "R8\\H1\\H-p", theHunter1, "BattleR8-1", true, 2));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\R8\\H2\\H-1", "BATTLENPC\\R8\\H2\\H-2", "R8\\H2\\H-p", theHunter2, "BattleR8-2", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\R8\\H3\\H-1", "BATTLENPC\\R8\\H3\\H-2", "R8\\H3\\H-p", theHunter3, "BattleR8-3", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\R8\\H4\\H-1", "BATTLENPC\\R8\\H4\\H-2", "R8\\H4\\H-p", theHunter4, "BattleR8-4", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\R8\\H5\\H-1", "BATTLENPC\\R8\\H5\\H-2", "R8\\H5\\H-p", theHunter5, "BattleR8-5", true, 3));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\R8\\H6\\H-1", "BATTLENPC\\R8\\H6\\H-2", "R8\\H6\\H-p", theHunter6, "BattleR8-6", true, 1));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\R8\\H7\\H-1", "BATTLENPC\\R8\\H7\\H-2", "R8\\H7\\H-p", theHunter7, "BattleR8-7", true, 2));

            //Docile NPCs block the way until the requirements are met
            if (GameLogic.GetValue("Completed15Missions") && GameLogic.GetValue("Island2Entity") && GameLogic.GetValue("Forest2Entity"))
            {

            }
            else
            {
                NPCList.Add(new Man3(new Vector2(58, 63), theContentManager, NPCTYPE.DEFAULT, "LF\\BLOCK"));
                NPCList.Add(new Man3(new Vector2(54, 71), theContentManager, NPCTYPE.DEFAULT, "LF\\BLOCK"));
                NPCList.Add(new Man3(new Vector2(54, 72), theContentManager, NPCTYPE.DEFAULT, "LF\\BLOCK"));
            }

            //Mission battle NPCs:
            if (GameLogic.GetValue("MissionStart12") && !GameLogic.GetValue("MissionComplete12"))
            {
                StaticNPC theHunterM1 = new StaticNPC(new Vector2(68, 54), theContentManager, "ROUTE1\\NPC3", "Fung", NPCTYPE.STATIC);
                StaticNPC theHunterM2 = new StaticNPC(new Vector2(69, 54), theContentManager, "ROUTE1\\NPC3", "Fung", NPCTYPE.STATIC);
                StaticNPC theHunterM3 = new StaticNPC(new Vector2(69, 55), theContentManager, "ROUTE1\\NPC3", "Fung", NPCTYPE.STATIC);
                StaticNPC theHunterM4 = new StaticNPC(new Vector2(69, 56), theContentManager, "ROUTE1\\NPC3", "Fung", NPCTYPE.STATIC);
                MissionCreature = new BattleNPC[4];
                // The array is filled as indices 1, 2, 3 and then 0. All four slots are assigned
                // before the loop below reads them.
                BattleNpcList.Add(MissionCreature[1] = new BattleNPC("BATTLENPC\\Mission\\H12\\H-1", "BATTLENPC\\Mission\\H12\\H-2", "Mission\\H12\\H-p", theHunterM1, "MissionComplete12", false, 1));
                BattleNpcList.Add(MissionCreature[2] = new BattleNPC("BATTLENPC\\Mission\\H12\\H-1", "BATTLENPC\\Mission\\H12\\H-2", "Mission\\H12\\H-p", theHunterM2, "MissionComplete12", false, 1));
                BattleNpcList.Add(MissionCreature[3] = new BattleNPC("BATTLENPC\\Mission\\H12\\H-1", "BATTLENPC\\Mission\\H12\\H-2", "Mission\\H12\\H-p", theHunterM3, "MissionComplete12", false, 1));
                BattleNpcList.Add(MissionCreature[0] = new BattleNPC("BATTLENPC\\Mission\\H12\\H-1", "BATTLENPC\\Mission\\H12\\H-2", "Mission\\H12\\H-p", theHunterM4, "MissionComplete12", false, 1));

                // Forces each mission opponent's wrapped NPC to STATIC after the BattleNPC has
                // been built.
                for (int i = 0; i < 4; i++)
                {
                    MissionCreature[i].npc.TYPE = NPCTYPE.STATIC;
                }
            }

            AddBirds(theContentManager);

            SoundFile = 37;
            hasBattle = true;

            // EnemyNum sizes EnemyArray, so it must match the twelve names assigned below.
            EnemyNum = 12;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "MEGASTONE";
            EnemyArray[1] = "STONE";
            EnemyArray[2] = "BEE";
            EnemyArray[3] = "GOLEM";
            EnemyArray[4] = "SNAKE";
            EnemyArray[5] = "BUTTERFLY";
            EnemyArray[6] = "SPARROW";
            EnemyArray[7] = "EARTH WYRM";
            EnemyArray[8] = "PTEROSAUR";
            EnemyArray[9] = "EBURGLAR";
            EnemyArray[10] = "EMAGE";
            EnemyArray[11] = "ENINJA";
            MinLevel = 19;
            MaxLevel = 24;

            // Four separate AddEnemies calls, each with the same bush tile and a count of 10.
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);


            base.LoadLogic(theContentManager);
        }
        public override void unLoadLogic()
        {

        }
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove,
          ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            //Mission on or off
            if (MissionCreature != null)
            {
                // Because MissionCreature is never reset to null here, this block, including
                // SetMissionFinished, runs on every frame once the flag is set.
                if (GameLogic.GetValue("MissionComplete12"))
                {
                    // For each mission NPC, clears the collision cell under it, then moves its
                    // coordinate and sprite to fixed positions so the tile can be walked.
                    foreach (var theNPC in MissionCreature.ToList())
                    {
                        Collisions[(int)theNPC.npc.Coord.X, (int)theNPC.npc.Coord.Y] = 0;
                        theNPC.npc.Coord = new Vector2(99, 99);
                        theNPC.npc.currentSprite.Position = new Vector2(1000, 2000);
                    }

                    GlobalData.SetMissionFinished();
                }
            }

            // The base update always runs, whether or not a mission is active.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
        #endregion
    }
}
