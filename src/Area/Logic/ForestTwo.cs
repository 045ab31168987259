/*
 * Sets up and runs the "SACRED FOREST" area: LoadLogic builds this visit's enemy list, soldier and
 * general battle groups, a mission group and a guardian creature, choosing each from saved
 * GameLogic flags, and UpdateLogic reacts to those flags every frame. Defeated groups are not
 * removed from their lists; each frame they are hidden by clearing their collision tile and moving
 * them to off-map coordinates. The static `once` flag is re-armed on every load and gates one-time
 * work in UpdateLogic, such as swapping the generals' text and building the creature encounter.
 * The creature fight is a special battle: UpdateLogic sets the battle flags, then checks the
 * outcome on a later frame and either awards a creature or re-arms the fight.
 */
using System;
using Rival = RPG.Player.Rival;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using RPG.Player;
using RPG.Area.NPC;
using Microsoft.Xna.Framework.Graphics;
using RPG.Sound;
using RPG.Abilities;
using RPG.PlayerUnits;
using Editor.SpriteClasses.MapArea;
using Editor;
using System.IO;

namespace RPG.Area.Logic
{
    class ForestTwo : LogicBase
    {
        public ForestTwo()
        {

        }
        /// <summary>
        /// Static, so every instance shares it; LoadLogic sets it back to true, and whichever
        /// one-time block in UpdateLogic runs first after a load clears it.
        /// </summary>
        static bool once = true;
        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            // The area's display name, with the sound selection stored on the base.
            DisplayName = "SACRED FOREST";
            SoundFile = 16;

            //BattleNPCs

            hasBattle = true;

            // EnemyArray is sized from EnemyNum, so the count and the four names below must change
            // together.
            EnemyNum = 4;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "NATURE WYRM";
            EnemyArray[1] = "EARTH WYRM";
            EnemyArray[2] = "BEE";
            EnemyArray[3] = "MINATAURD";

            // Level bounds 21 to 26 stored on the base alongside the enemy names.
            MinLevel = 21;
            MaxLevel = 26;

            // Once "GoToT8" is set, none of the soldier or general groups are built, and
            // UpdateLogic skips its matching branch too.
            if (!GameLogic.GetValue("GoToT8"))
            {
                // Each group is built only while its defeat flag is unset; every member gets the
                // same flag string, which UpdateLogic later uses to hide the whole group.
                if (!GameLogic.GetValue("Forest2Soldier1"))
                {
                    // The last argument is the sprite name; UpdateLogic finds this group again by
                    // looking for "Soldier2" in the sprite file, so each group needs a sprite name
                    // the other groups' names do not contain.
                    NPCSoldier theMonster1 = new NPCSoldier(new Vector2(38, 15), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier2");
                    NPCSoldier theMonster2 = new NPCSoldier(new Vector2(39, 15), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier2");
                    NPCSoldier theMonster3 = new NPCSoldier(new Vector2(40, 15), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier2");

                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F2\\H1\\H-1", "BATTLENPC\\F2\\H1\\H-2", "F2\\H1\\H-p", theMonster1, "Forest2Soldier1", false, 1));
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F2\\H1\\H-1", "BATTLENPC\\F2\\H1\\H-2", "F2\\H1\\H-p", theMonster2, "Forest2Soldier1", false, 1));
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F2\\H1\\H-1", "BATTLENPC\\F2\\H1\\H-2", "F2\\H1\\H-p", theMonster3, "Forest2Soldier1", false, 1));
                }
                if (!GameLogic.GetValue("Forest2Soldier2"))
                {
                    NPCSoldier theMonster1 = new NPCSoldier(new Vector2(73, 15), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier3");
                    NPCSoldier theMonster2 = new NPCSoldier(new Vector2(74, 15), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier3");

                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F2\\H2\\H-1", "BATTLENPC\\F2\\H2\\H-2", "F2\\H2\\H-p", theMonster1, "Forest2Soldier2", false, 1));
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F2\\H2\\H-1", "BATTLENPC\\F2\\H2\\H-2", "F2\\H2\\H-p", theMonster2, "Forest2Soldier2", false, 1));
                }
                if (!GameLogic.GetValue("Forest2Soldier3"))
                {
                    // This group is later matched by "Soldier1", the only soldier name containing
                    // that text.
                    NPCSoldier theMonster1 = new NPCSoldier(new Vector2(74, 45), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier1");
                    NPCSoldier theMonster2 = new NPCSoldier(new Vector2(74, 44), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier1");
                    NPCSoldier theMonster3 = new NPCSoldier(new Vector2(73, 45), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier1");

                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F2\\H3\\H-1", "BATTLENPC\\F2\\H3\\H-2", "F2\\H3\\H-p", theMonster1, "Forest2Soldier3", false, 1));
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F2\\H3\\H-1", "BATTLENPC\\F2\\H3\\H-2", "F2\\H3\\H-p", theMonster2, "Forest2Soldier3", false, 1));
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F2\\H3\\H-1", "BATTLENPC\\F2\\H3\\H-2", "F2\\H3\\H-p", theMonster3, "Forest2Soldier3", false, 1));
                }
                if (!GameLogic.GetValue("Forest2Soldier4"))
                {
                    NPCSoldier theMonster1 = new NPCSoldier(new Vector2(88, 52), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier4");
                    NPCSoldier theMonster2 = new NPCSoldier(new Vector2(89, 52), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier4");

                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F2\\H4\\H-1", "BATTLENPC\\F2\\H3\\H-2", "F2\\H4\\H-p", theMonster1, "Forest2Soldier4", false, 1));
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F2\\H4\\H-1", "BATTLENPC\\F2\\H3\\H-2", "F2\\H4\\H-p", theMonster2, "Forest2Soldier4", false, 1));


                    // Beside the fourth soldier group, four stationary soldiers at x 43–44 face
                    // left (Direction 0 with the first left frame), toward the two men at x 42 who
                    // face right; UpdateLogic hides these once "Forest2Soldier4" is set.
                    NPCList.Add(new NPCSoldier(new Vector2(43, 53), theContentManager, NPCTYPE.STATIONARY, "F2\\BATTLE1", "Soldier4"));
                    NPCList.Last().Direction = 0;
                    NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                    NPCList.Add(new NPCSoldier(new Vector2(43, 54), theContentManager, NPCTYPE.STATIONARY, "F2\\BATTLE1", "Soldier4"));
                    NPCList.Last().Direction = 0;
                    NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                    NPCList.Add(new NPCSoldier(new Vector2(44, 53), theContentManager, NPCTYPE.STATIONARY, "F2\\BATTLE1", "Soldier4"));
                    NPCList.Last().Direction = 0;
                    NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                    NPCList.Add(new NPCSoldier(new Vector2(44, 54), theContentManager, NPCTYPE.STATIONARY, "F2\\BATTLE1", "Soldier4"));
                    NPCList.Last().Direction = 0;
                    NPCList.Last().currentSprite.File = NPCList.Last().left[0];

                    NPCList.Add(new Man3(new Vector2(42, 53), theContentManager, NPCTYPE.STATIONARY, "F2\\BATTLE1F"));
                    NPCList.Last().Direction = 1;
                    NPCList.Last().currentSprite.File = NPCList.Last().right[0];

                    NPCList.Add(new Man2(new Vector2(42, 54), theContentManager, NPCTYPE.STATIONARY, "F2\\BATTLE1F"));
                    NPCList.Last().Direction = 1;
                    NPCList.Last().currentSprite.File = NPCList.Last().right[0];
                }
                // Two generals share the "Forest2General" flag; GenB and GenB1 are kept as
                // properties so UpdateLogic can swap their text and watch for either one starting
                // a battle.
                if (!GameLogic.GetValue("Forest2General"))
                {
                    StaticNPC genMonster2 = new StaticNPC(new Vector2(62, 75), theContentManager, "ROUTE7\\GEN", "general4", NPCTYPE.STATIC);

                    GenB = new BattleNPC("BATTLENPC\\F2\\GEN\\H-1", "BATTLENPC\\F2\\GEN\\H-2", "F2\\GEN\\H-p", genMonster2, "Forest2General", false, 1);

                    StaticNPC genMonster1 = new StaticNPC(new Vector2(63, 75), theContentManager, "ROUTE7\\GEN", "general6", NPCTYPE.STATIC);

                    GenB1 = new BattleNPC("BATTLENPC\\F2\\GEN\\H-1", "BATTLENPC\\F2\\GEN\\H-2", "F2\\GEN\\H-p", genMonster1, "Forest2General", false, 1);
                    // Both generals are set to STATIC after construction, in addition to the type
                    // passed to the StaticNPC constructor.
                    GenB1.npc.TYPE = NPCTYPE.STATIC;

                    GenB.npc.TYPE = NPCTYPE.STATIC;
                    BattleNpcList.Add(GenB1);
                    BattleNpcList.Add(GenB);
                }
            }

            // The mission group exists only while mission 13 is started but not finished;
            // MissionCreature stays null otherwise, which is what UpdateLogic checks before hiding
            // it.
            if (GameLogic.GetValue("MissionStart13") && !GameLogic.GetValue("MissionComplete13"))
            {
                StaticNPC genMonster1 = new StaticNPC(new Vector2(71, 39), theContentManager, "ROUTE1\\NPC3", "Goblin2", NPCTYPE.STATIC);
                StaticNPC genMonster2 = new StaticNPC(new Vector2(72, 39), theContentManager, "ROUTE1\\NPC3", "Goblin2", NPCTYPE.STATIC);
                StaticNPC genMonster3 = new StaticNPC(new Vector2(73, 39), theContentManager, "ROUTE1\\NPC3", "Goblin2", NPCTYPE.STATIC);
                StaticNPC genMonster4 = new StaticNPC(new Vector2(74, 39), theContentManager, "ROUTE1\\NPC3", "Goblin2", NPCTYPE.STATIC);

                // The array is filled in the order 1, 2, 3, 0, so index 0 holds the fourth goblin
                // at x 74; every slot is filled before the loop below reads all four.
                MissionCreature = new BattleNPC[4];
                BattleNpcList.Add(MissionCreature[1] = new BattleNPC("BATTLENPC\\Mission\\H13\\H-1", "BATTLENPC\\Mission\\H13\\H-2", "Mission\\H13\\H-p", genMonster1, "MissionComplete13", false, 1));
                BattleNpcList.Add(MissionCreature[2] = new BattleNPC("BATTLENPC\\Mission\\H13\\H-1", "BATTLENPC\\Mission\\H13\\H-2", "Mission\\H13\\H-p", genMonster2, "MissionComplete13", false, 1));
                BattleNpcList.Add(MissionCreature[3] = new BattleNPC("BATTLENPC\\Mission\\H13\\H-1", "BATTLENPC\\Mission\\H13\\H-2", "Mission\\H13\\H-p", genMonster3, "MissionComplete13", false, 1));
                BattleNpcList.Add(MissionCreature[0] = new BattleNPC("BATTLENPC\\Mission\\H13\\H-1", "BATTLENPC\\Mission\\H13\\H-2", "Mission\\H13\\H-p", genMonster4, "MissionComplete13", false, 1));

                // Every mission creature is forced to STATIC, as done for the generals.
                for (int j = 0; j < 4; j++)
                {
                    MissionCreature[j].npc.TYPE = NPCTYPE.STATIC;
                }
            }

            //static NPCs

            if (GameLogic.GetValue("Forest2ElderPermission") && !GameLogic.GetValue("Forest2Entity"))
            {
                // The creature shown depends on which creature the player already has:
                // "HasSerpent" shows the bison, "HasBison" the fire lion, "HasLion" the sea
                // serpent; these checks run in order, so when more than one flag is set the last
                // one wins.
                if (GameLogic.GetValue("HasSerpent"))
                {
                    ent1 = new StaticNPC(new Vector2(60, 87), theContentManager, "FOREST\\ENTITY", "bison1", NPCTYPE.STATIC);
                }
                if (GameLogic.GetValue("HasBison"))
                {
                    ent1 = new StaticNPC(new Vector2(60, 87), theContentManager, "FOREST\\ENTITY", "firelion", NPCTYPE.STATIC);
                }
                if (GameLogic.GetValue("HasLion"))
                {
                    ent1 = new StaticNPC(new Vector2(60, 87), theContentManager, "FOREST\\ENTITY", "seaserpent", NPCTYPE.STATIC);
                }
                // Drawn at half scale and added to NPCList, so it is drawn and updated with the
                // other NPCs.
                ent1.currentSprite.Scale = 0.5f;
                NPCList.Add(ent1);
            }
            // Re-arms the one-time work in UpdateLogic for this visit.
            once = true;

            // Two calls with the same bush tile and different final arguments.
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 14);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);

            // Runs after all lists are filled, so the base sees this area's NPCs and battle
            // groups.
            base.LoadLogic(theContentManager);
        }


        /// <summary>
        /// The two generals, set only when LoadLogic builds them; null otherwise, which UpdateLogic
        /// checks.
        /// </summary>
        public BattleNPC GenB { get; set; }
        public BattleNPC GenB1 { get; set; }
        /// <summary>
        /// The guardian creature; set only when LoadLogic sees the permission flag without
        /// "Forest2Entity" and one of the three ownership flags.
        /// </summary>
        public StaticNPC ent1 { get; set; }
        public System.Random rand { get; set; }
        public int rivalEnt { get; set; }
        public int Entity { get; set; }
        /// <summary>
        /// Unit name chosen for the creature in UpdateLogic; compared after the battle to decide
        /// which unit to award.
        /// </summary>
        public string EntityName { get; set; }
        public BattleNPC[] MissionCreature {get;set;}

        public override void unLoadLogic()
        {
           
        }

        /// <summary>
        /// Runs every frame; the ref flags let this area start a battle, fade out or mark it
        /// special, and base.UpdateLogic is called last with the same values.
        /// </summary>
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            // After "GoToT8" the soldier and general handling is skipped; the creature and mission
            // handling below still runs.
            if (GameLogic.GetValue("GoToT8"))
            {

            }
            else
            {
                // Runs on every frame after the flag is set: members are found by sprite name,
                // their collision tile is cleared, then they are moved to tile (99, 99) and screen
                // position (1000, 2000) so they cannot be reached or seen.
                if (GameLogic.GetValue("Forest2Soldier1"))
                {
                    // Any exception from the query or the collision write is swallowed, so the
                    // remaining updates in this frame still run.
                    try
                    {
                        IEnumerable<BattleNPC> p = BattleNpcList.Where(n => n.npc.currentSprite.File.Contains("Soldier2")).Select(n => n);
                        foreach (BattleNPC f in p)
                        {
                            // The collision cell must be cleared before Coord changes, since
                            // afterwards only the new coordinate is known.
                            Collisions[(int)f.npc.Coord.X, (int)f.npc.Coord.Y] = 0;
                            f.npc.Coord = new Vector2(99, 99);
                            f.npc.currentSprite.Position = new Vector2(1000, 2000);
                        }
                    }
                    catch
                    {

                    }
                }
                if (GameLogic.GetValue("Forest2Soldier2"))
                {
                    try
                    {
                        IEnumerable<BattleNPC> p = BattleNpcList.Where(n => n.npc.currentSprite.File.Contains("Soldier3")).Select(n => n);
                        foreach (BattleNPC f in p)
                        {
                            Collisions[(int)f.npc.Coord.X, (int)f.npc.Coord.Y] = 0;
                            f.npc.Coord = new Vector2(99, 99);
                            f.npc.currentSprite.Position = new Vector2(1000, 2000);
                        }
                    }
                    catch
                    {

                    }
                }
                if (GameLogic.GetValue("Forest2Soldier3"))
                {
                    try
                    {
                        IEnumerable<BattleNPC> p = BattleNpcList.Where(n => n.npc.currentSprite.File.Contains("Soldier1")).Select(n => n);
                        foreach (BattleNPC f in p)
                        {
                            Collisions[(int)f.npc.Coord.X, (int)f.npc.Coord.Y] = 0;
                            f.npc.Coord = new Vector2(99, 99);
                            f.npc.currentSprite.Position = new Vector2(1000, 2000);
                        }
                    }
                    catch
                    {

                    }
                }
                // Besides the fourth soldier group, every NPCList entry whose exact runtime type
                // is not OverworldEnemy is hidden; subclasses of OverworldEnemy are hidden too
                // because the comparison is by exact type.
                if (GameLogic.GetValue("Forest2Soldier4"))
                {
                    try
                    {
                        IEnumerable<BattleNPC> p = BattleNpcList.Where(n => n.npc.currentSprite.File.Contains("Soldier4")).Select(n => n);
                        foreach (BattleNPC f in p)
                        {
                            Collisions[(int)f.npc.Coord.X, (int)f.npc.Coord.Y] = 0;
                            f.npc.Coord = new Vector2(99, 99);
                            f.npc.currentSprite.Position = new Vector2(1000, 2000);
                        }

                        foreach (NPCBase o in NPCList)
                        {
                            if (o.GetType() != typeof(OverworldEnemy))
                            {
                                Collisions[(int)o.Coord.X, (int)o.Coord.Y] = 0;
                                o.Coord = new Vector2(99, 99);
                                o.currentSprite.Position = new Vector2(1000, 2000);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (GameLogic.GetValue("Forest2General"))
                {
                    // One time per load, both generals switch to their second text file; GenB1 is
                    // built together with GenB, so checking GenB alone covers both.
                    if (once && GenB != null)
                    {
                        GenB.npc.SETTEXT(GenB.TextFile2);
                        GenB1.npc.SETTEXT(GenB1.TextFile2);

                        once = false;
                    }

                    if (GenB != null)
                    {
                        // Either general starting a battle records area "F2" and the player's tile
                        // in GlobalData, requests a fade-out and sets "GoToT8", which disables
                        // this branch from then on.
                        if (GenB.npc.StartBattle || GenB1.npc.StartBattle)
                        {
                            GlobalData.PERFORMFADEOUT = true;
                            GlobalData.AreaName = "F2";
                            GlobalData.xPos = (int)player.Coord.X;
                            GlobalData.yPos = (int)player.Coord.Y;
                            GameLogic.SetValue("GoToT8");
                        }
                    }
                }
            }
            // Same condition LoadLogic used to create ent1, so ent1 exists whenever one of the
            // three ownership flags was set at load.
            if (GameLogic.GetValue("Forest2ElderPermission") && !GameLogic.GetValue("Forest2Entity"))
            {
                // The same static flag gates the general text swap above; the first block that
                // runs after a load clears it.
                if (once)
                {
                    // Only units2, the rival's unit names, is read below.
                    List<string> units = new List<string>();
                    List<string> units2 = new List<string>();
                    foreach (Unit u in player.Party.ToList())
                    {
                        units.Add(u.Name);
                    }
                    foreach (Unit u in Rival.Party.ToList())
                    {
                        units2.Add(u.Name);
                    }

                    // The creature offered matches the one shown at load: "HasBison" gives the
                    // LION, "HasSerpent" the BISON, "HasLion" the SERPENT, each with four special
                    // moves; checks run in order, so a later true flag overwrites an earlier
                    // choice.
                    if (GameLogic.GetValue("HasBison"))
                    {
                        EntityName = "LION";
                        SpecialNum = 1;
                        specialMoves = new List<string>[1];
                        specialMoves[0] = new List<string>();
                        specialMoves[0].Add("FIRELASH");
                        specialMoves[0].Add("FIRECLEAVE");
                        specialMoves[0].Add("FIREBLADE");
                        specialMoves[0].Add("ROAR");
                        // The special battle uses one unit, named by EntityName, with move list
                        // index 0.
                        specialUnit = new string[1];                        
                        specialUnit[0] = EntityName;
                    }
                    if (GameLogic.GetValue("HasSerpent"))
                    {
                        EntityName = "BISON";
                        SpecialNum = 1;
                        specialMoves = new List<string>[1];
                        specialMoves[0] = new List<string>();
                        specialMoves[0].Add("THORNS");
                        specialMoves[0].Add("LEAFSTORM");
                        specialMoves[0].Add("ENTANGLE");
                        specialMoves[0].Add("BRACE");
                        specialUnit = new string[1];                        
                        specialUnit[0] = EntityName;
                    }
                    if (GameLogic.GetValue("HasLion"))
                    {
                        EntityName = "SERPENT";
                        SpecialNum = 1;
                        specialMoves = new List<string>[1];
                        specialMoves[0] = new List<string>();
                        specialMoves[0].Add("BUBBLE");
                        specialMoves[0].Add("WATERSPIKE");
                        specialMoves[0].Add("MEDITATE");
                        specialMoves[0].Add("ICE DROP");
                        specialUnit = new string[1];
                        specialUnit[0] = EntityName;
                    }
                    // With fewer than four rival units, the rival gets the creature that counters
                    // its own: a BISON brings a Lion, a SERPENT a Bison, a LION a Serpent.
                    if(Rival.Party.Count < 4)
                    {
                        if (units2.Contains("BISON"))
                        {
                            Lion n1 = new Lion(content, 1, 0, -1, -1);
                            n1.MoveSet[0] = new Tackle(content);
                            n1.MoveSet[1] = new Roar(content);
                            n1.MoveSet[2] = new FireCleave(content);
                            n1.MoveSet[3] = new FireBlade(content);
                            Rival.Party.Add(n1);
                        }
                        if (units2.Contains("SERPENT"))
                        {
                            Bison n1 = new Bison(content, 1, 0, -1, -1);
                            n1.MoveSet[0] = new Tackle(content);
                            n1.MoveSet[1] = new LeafStrike(content);
                            n1.MoveSet[2] = new Entangle(content);
                            n1.MoveSet[3] = new Brace(content);
                            Rival.Party.Add(n1);
                        }
                        if (units2.Contains("LION"))
                        {
                            Serpent n1 = new Serpent(content, 1, 0, -1, -1);
                            n1.MoveSet[0] = new Claw(content);
                            n1.MoveSet[1] = new Meditate(content);
                            n1.MoveSet[2] = new WaterStrike(content);
                            n1.MoveSet[3] = new IceDrop(content);
                            Rival.Party.Add(n1);
                        }
                        // Levels whichever unit is now last in the rival's party to 26; when
                        // nothing was added above, that is the rival's existing last unit.
                        Rival.Party.Last().GrowToLevel(26, true);
                    }
                    once = false;
                }
                
            }

            // Checked each frame while the creature is still unclaimed; ent1.StartBattle reports
            // the player starting the encounter.
            if (GameLogic.GetValue("Forest2ElderPermission") && !GameLogic.GetValue("Forest2Entity"))
            {
                rand = new Random();
                rivalEnt = rand.Next(3);

                if (ent1.StartBattle)
                {
                    // "Forest2Entity" is set at the moment the battle starts; the result block
                    // below waits for a frame where StartBattle is false, so it does not run in
                    // this same frame.
                    GameLogic.SetValue("Forest2Entity");
                    StartBattle = true;
                    FadeOut = true;
                    RPG.Sound.SoundManager.PlaySound(1);
                    isSpecial = true;
                    GlobalData.SPECIALBATTLE = true;
                    // The special battle has one enemy slot, at level 29.
                    speciallevel = new int[1];
                    speciallevel[0] = 29;
                    // The creature's tile is cleared now, so the tile is walkable once the battle
                    // starts.
                    Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
                    Entity = 0;
                    GlobalData.BATTLED = "Forest2Entity";
                    GlobalData.ENCHEBATTLE = true;
                }
            }

            // Runs after the battle, while the reward is unclaimed: a victory adds the chosen
            // creature and sets "GotForest2Entity" so this block stops; a loss unsets
            // "Forest2Entity" so the encounter can be started again.
            if (GameLogic.GetValue("Forest2Entity") && !GameLogic.GetValue("GotForest2Entity") && !StartBattle)
            {
                if (ent1 != null)
                {
                    GlobalData.BattleEnded();
                    if (GlobalData.BATTLEVICTORY)
                    {
                        // Removes every NPC in the list, the creature included.
                        NPCList.Clear();
                        GameLogic.SetValue("GotForest2Entity");
                        
                        // The unit is grown to 29 before its moves are set, so the fixed four-move
                        // set below replaces whatever GrowToLevel left, and it joins the party
                        // with 0 HP.
                        if (EntityName == "LION")
                        {
                            Lion n = new Lion(content, 1, 0, -1, -1);
                            n.GrowToLevel(29, true);
                            n.MoveSet[0] = new Claw(content);
                            n.MoveSet[1] = new Roar(content);
                            n.MoveSet[2] = new FireLash(content);
                            n.MoveSet[3] = new FireBlade(content);
                            n.CurrentHP = 0;
                            player.Party.Add(n);
                        }
                        if (EntityName == "BISON")
                        {
                            Bison n = new Bison(content, 1, 0, -1, -1);
                            n.GrowToLevel(29, true);
                            n.MoveSet[0] = new Tackle(content);
                            n.MoveSet[1] = new LeafStrike(content);
                            n.MoveSet[2] = new Thorns(content);
                            n.MoveSet[3] = new Brace(content);
                            n.CurrentHP = 0;
                            player.Party.Add(n);
                        }
                        if (EntityName == "SERPENT")
                        {
                            Serpent n = new Serpent(content, 1, 0, -1, -1);
                            n.GrowToLevel(29, true);
                            n.MoveSet[0] = new Tackle(content);
                            n.MoveSet[1] = new Meditate(content);
                            n.MoveSet[2] = new WaterStrike(content);
                            n.MoveSet[3] = new Bubble(content);
                            n.CurrentHP = 0;
                            player.Party.Add(n);
                        }
                        Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
                    }
                    else
                    {
                        // Unsetting the flag re-enables the encounter checks above; "once" stays
                        // false, so the creature setup is not redone on a later frame.
                        GameLogic.UnSetValue("Forest2Entity");
                        
                    }
                }
            }

            // MissionCreature is non-null only when LoadLogic built the mission group during this
            // load.
            if (MissionCreature != null)
            {
                // When mission 13 is done, each goblin is hidden the same way as the soldiers, and
                // SetMissionFinished is called on every frame the flag stays set.
                if (GameLogic.GetValue("MissionComplete13"))
                {
                    foreach (BattleNPC n in MissionCreature.ToList())
                    {
                        Collisions[(int)n.npc.Coord.X, (int)n.npc.Coord.Y] = 0;
                        n.npc.Coord = new Vector2(99, 99);
                        n.npc.currentSprite.Position = new Vector2(1000, 2000);
                    }
                    GlobalData.SetMissionFinished();
                }
            }

            // Passes the same ref values on, including any StartBattle, FadeOut or isSpecial
            // changes made above.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }
}
