/*
 * Runs a forest map area whose people and events depend on saved game flags. LoadLogic places
 * extra NPCs only when "RivalBattleT3" is set: the rival and guards, a general, soldier groups not
 * yet beaten, and three entities to choose from. It then sets up random goblin encounters and
 * calls the base loader. UpdateLogic hides beaten soldier groups and sets fade-out data when the
 * general's battle starts. It also starts a special battle when an entity is picked, and
 * afterwards either grants units to the player and the rival or reopens the choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.NPC;
using RPG.Player;
using RPG.Sound;
using RPG.PlayerUnits;
using Editor.SpriteClasses.MapArea;

namespace RPG.Area.Logic
{
    class ForestThreeTwo : LogicBase
    {
        /// <summary>
        /// Replaced with a new instance on every update while "Forest3Entity" is unset; only read
        /// after the entity battle, to pick the rival's unit.
        /// </summary>
        Random rand;
        /// <summary>
        /// Which entity the player picked: 0 for ent1, 1 for ent2, 2 for ent3. Set when that
        /// entity's battle starts and read after the battle to choose the unit that joins the
        /// party.
        /// </summary>
        int Entity = 0;
        /// <summary>
        /// Result of rand.Next(3): 0 gives the rival an EarthUnit, 1 a WindUnit, and any other
        /// value a LightningUnit.
        /// </summary>
        int rivalEnt = 0;

        /// <summary>
        /// Nothing is set up here; all placement happens in LoadLogic.
        /// </summary>
        public ForestThreeTwo() { }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "GOBLIN FOREST";
            #region GOBSTUFF
            // Everything in this region is skipped until "RivalBattleT3" is set, so before that
            // the map has only random encounters.
            if (GameLogic.GetValue("RivalBattleT3"))
            {
                // The rival and its two guards stand in column 66, rows 30 to 32. Each stationary
                // figure gets a Direction and a matching first frame from its back or front set,
                // so it is drawn facing that way from the start.
                if (!GameLogic.GetValue("Forest3General"))
                {
                    NPCList.Add(new RPG.Area.NPC.Rival(new Vector2(66, 32), theContentManager, NPCTYPE.STATIONARY, "F32\\RIVAL"));
                    NPCList.Last().Direction = 2;
                    NPCList.Last().currentSprite.File = NPCList.Last().back[0];
                    NPCList.Add(new NPCSoldier(new Vector2(66, 31), theContentManager, NPCTYPE.STATIONARY, "ROUTE7\\NPC1", "Soldier4"));
                    NPCList.Last().Direction = 3;
                    NPCList.Last().currentSprite.File = NPCList.Last().front[0];
                    NPCList.Add(new NPCSoldier(new Vector2(66, 30), theContentManager, NPCTYPE.STATIONARY, "ROUTE7\\NPC1", "Soldier4"));
                    NPCList.Last().Direction = 3;
                    NPCList.Last().currentSprite.File = NPCList.Last().front[0];
                    NPCList.Add(new NPCSoldier(new Vector2(18, 42), theContentManager, NPCTYPE.DEFAULT, "ROUTE7\\NPC1", "Soldier4"));
                    NPCList.Add(new NPCSoldier(new Vector2(18, 43), theContentManager, NPCTYPE.DEFAULT, "ROUTE7\\NPC1", "Soldier4"));
                    NPCList.Add(new NPCSoldier(new Vector2(18, 44), theContentManager, NPCTYPE.DEFAULT, "ROUTE7\\NPC1", "Soldier4"));
                    NPCList.Add(new NPCSoldier(new Vector2(18, 45), theContentManager, NPCTYPE.DEFAULT, "ROUTE7\\NPC1", "Soldier4"));
                    // The general is a StaticNPC wrapped in a BattleNPC keyed to "Forest3General".
                    // It is kept in GenB so UpdateLogic can watch its StartBattle, and its TYPE is
                    // set again to STATIC after wrapping.
                    StaticNPC s = new StaticNPC(new Vector2(19, 42), theContentManager, "ROUTE7\\GEN", "general3", NPCTYPE.STATIC);
                    GenB = new BattleNPC("BATTLENPC\\F32\\GEN\\H-1", "BATTLENPC\\F32\\GEN\\H-2", "F32\\GEN\\H-p", s, "Forest3General", false, 1);
                    GenB.npc.TYPE = NPCTYPE.STATIC;
                    BattleNpcList.Add(GenB);

                }
                // Every BattleNPC in a group shares one defeat flag and one sprite name
                // ("Soldier2" here, "Soldier3" and "Soldier1" below). UpdateLogic finds the whole
                // group by that name in currentSprite.File, so the names must stay distinct
                // between groups.
                if (!GameLogic.GetValue("Forest3Soldier1"))
                {
                    NPCSoldier s3 = new NPCSoldier(new Vector2(59, 73), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier2");
                    NPCSoldier s4 = new NPCSoldier(new Vector2(60, 73), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier2");
                    NPCSoldier s5 = new NPCSoldier(new Vector2(61, 73), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier2");
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F32\\H1\\H-1", "BATTLENPC\\F32\\H1\\H-2", "F32\\H1\\H-p", s3, "Forest3Soldier1", false, 1));
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F32\\H1\\H-1", "BATTLENPC\\F32\\H1\\H-2", "F32\\H1\\H-p", s4, "Forest3Soldier1", false, 1));
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F32\\H1\\H-1", "BATTLENPC\\F32\\H1\\H-2", "F32\\H1\\H-p", s5, "Forest3Soldier1", false, 1));
                }
                if (!GameLogic.GetValue("Forest3Soldier2"))
                {
                    NPCSoldier s1 = new NPCSoldier(new Vector2(29, 72), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier3");
                    NPCSoldier s2 = new NPCSoldier(new Vector2(30, 72), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier3");
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F32\\H2\\H-1", "BATTLENPC\\F32\\H2\\H-2", "F32\\H2\\H-p", s1, "Forest3Soldier2", false, 1));
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F32\\H2\\H-1", "BATTLENPC\\F32\\H2\\H-2", "F32\\H2\\H-p", s2, "Forest3Soldier2", false, 1));
                }
                if (!GameLogic.GetValue("Forest3Soldier3"))
                {
                    NPCSoldier s1 = new NPCSoldier(new Vector2(38, 55), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier1");
                    NPCSoldier s2 = new NPCSoldier(new Vector2(39, 55), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier1");
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F32\\H3\\H-1", "BATTLENPC\\F32\\H3\\H-2", "F32\\H3\\H-p", s1, "Forest3Soldier3", false, 1));
                    BattleNpcList.Add(new BattleNPC("BATTLENPC\\F32\\H3\\H-1", "BATTLENPC\\F32\\H3\\H-2", "F32\\H3\\H-p", s2, "Forest3Soldier3", false, 1));
                }
                // The three entities sit four tiles apart on row 49 at half scale. They are stored
                // in ent1 to ent3, which UpdateLogic reads on every update while "Forest3Entity"
                // stays unset.
                if (!GameLogic.GetValue("Forest3Entity"))
                {
                    ent1 = new StaticNPC(new Vector2(9, 49),theContentManager, 
                        "FOREST\\ENTITY","Earth",NPCTYPE.STATIC);
                    ent2 = new StaticNPC(new Vector2(13, 49), theContentManager,
                        "FOREST\\ENTITY", "Wind", NPCTYPE.STATIC);
                    ent3 = new StaticNPC(new Vector2(17, 49), theContentManager,
                        "FOREST\\ENTITY", "mantis", NPCTYPE.STATIC);
                    ent1.currentSprite.Scale = 0.5f;
                    ent2.currentSprite.Scale = 0.5f;
                    ent3.currentSprite.Scale = 0.5f;
                    NPCList.Add(ent1);
                    NPCList.Add(ent2);
                    NPCList.Add(ent3);
                }
            }
            #endregion
            // EnemyNum sizes EnemyArray, so adding a goblin type means changing both. Encounter
            // levels range from MinLevel 17 to MaxLevel 22.
            SoundFile = 16;
            hasBattle = true;
            EnemyNum = 3;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "GOBLIN WARRIOR";
            EnemyArray[1] = "GOBLIN SOLDIER";
            EnemyArray[2] = "GOBLIN GENERAL";
            MinLevel = 17;
            MaxLevel = 22;
            AddEnemies(ref Map.MapTiles, "Overworld/gob", theContentManager, 20);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 10);
            // Runs only after the NPC lists and encounter fields above are filled in.
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
        }

        /// <summary>
        /// StartBattle, FadeOut and isSpecial are passed by reference so the caller can see when
        /// this area asks for a special battle. The same values are then passed on to the base
        /// update.
        /// </summary>
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, 
            ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, 
            ContentManager content)
        {
            #region UpdatingStuff
            if (GameLogic.GetValue("RivalBattleT3"))
            {
                #region SoldierUpdate
                if (!GameLogic.GetValue("Forest3General"))
                {                    
                    // Once a group's flag is set, each of its members has its collision cell
                    // cleared while Coord still holds its real tile. It is then moved to tile (99,
                    // 99), with its sprite at (1000, 2000). Any exception, such as an index
                    // outside Collisions, is thrown away, and the rest of that group is skipped
                    // for this update.
                    if (GameLogic.GetValue("Forest3Soldier1"))
                    {
                        try
                        {
                            IEnumerable<BattleNPC> tList = BattleNpcList.Where(n => n.npc.currentSprite.File.Contains("Soldier2"));
                            foreach (BattleNPC bNPC in tList)
                            {
                                Collisions[(int)bNPC.npc.Coord.X, (int)bNPC.npc.Coord.Y] = 0;
                                bNPC.npc.Coord = new Vector2(99, 99);
                                bNPC.npc.currentSprite.Position = new Vector2(1000, 2000);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Same hiding step for the "Soldier3" group that belongs to "Forest3Soldier2".
                    if (GameLogic.GetValue("Forest3Soldier2"))
                    {
                        try
                        {
                            IEnumerable<BattleNPC> tList = BattleNpcList.Where(n => n.npc.currentSprite.File.Contains("Soldier3"));
                            foreach (BattleNPC bNPC in tList)
                            {
                                Collisions[(int)bNPC.npc.Coord.X, (int)bNPC.npc.Coord.Y] = 0;
                                bNPC.npc.Coord = new Vector2(99, 99);
                                bNPC.npc.currentSprite.Position = new Vector2(1000, 2000);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Same hiding step for the "Soldier1" group that belongs to "Forest3Soldier3".
                    if (GameLogic.GetValue("Forest3Soldier3"))
                    {
                        try
                        {
                            IEnumerable<BattleNPC> tList = BattleNpcList.Where(n => n.npc.currentSprite.File.Contains("Soldier1"));
                            foreach (BattleNPC bNPC in tList)
                            {
                                Collisions[(int)bNPC.npc.Coord.X, (int)bNPC.npc.Coord.Y] = 0;
                                bNPC.npc.Coord = new Vector2(99, 99);
                                bNPC.npc.currentSprite.Position = new Vector2(1000, 2000);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                #endregion
                #region GeneralUpdate
                if(GameLogic.GetValue("Forest3General"))
                {
                    // GenB stays null when the general was already beaten at load time. When its
                    // battle starts, the area name "F32" and the player's tile are stored globally
                    // along with the fade-out request.
                    if (GenB != null)
                    {
                        if (GenB.npc.StartBattle)
                        {
                            GlobalData.PERFORMFADEOUT = true;
                            GlobalData.AreaName = "F32";
                            GlobalData.xPos = (int)player.Coord.X;
                            GlobalData.yPos = (int)player.Coord.Y;
                        }
                    }
                }
                #endregion
                #region SpecialBattleStuff
                // The three blocks below differ only in moves, unit name and Entity index. Setting
                // "Forest3Entity" right away means this block is skipped on the next update and
                // the after-battle block takes over. If more than one entity starts a battle in
                // the same update, the later block overwrites Entity.
                if (!GameLogic.GetValue("Forest3Entity"))
                {
                    rand = new Random();
                    // Earth choice: a special battle against one TITAN at level 24, which is the
                    // level the granted unit is grown to. The collision cells of all three
                    // entities are cleared so none of them blocks movement afterwards.
                    if (ent1.StartBattle)
                    {
                        SpecialNum = 1;
                        specialMoves = new List<string>[SpecialNum];
                        specialMoves[0] = new List<string>();
                        specialMoves[0].Add("FISSURE");
                        specialMoves[0].Add("BOMBARD");
                        specialMoves[0].Add("BRACE");
                        specialMoves[0].Add("SLASH");
                        GameLogic.SetValue("Forest3Entity");
                        specialUnit = new string[1];
                        specialUnit[0] = "TITAN";
                        StartBattle = true;
                        FadeOut = true;
                        SoundManager.PlaySound(1);
                        isSpecial = true;
                        GlobalData.SPECIALBATTLE = true;
                        speciallevel = new int[1];
                        speciallevel[0] = 24;
                        Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
                        Collisions[(int)ent2.Coord.X, (int)ent2.Coord.Y] = 0;
                        Collisions[(int)ent3.Coord.X, (int)ent3.Coord.Y] = 0;
                        Entity = 0;
                        GlobalData.BATTLED = "Forest3Entity";
                        GlobalData.ENCHEBATTLE = true;
                    }
                    // Wind choice: a TALON with the wind move set. Entity is set to 1 so a
                    // WindUnit is granted if the battle is won.
                    if (ent2.StartBattle)
                    {
                        SpecialNum = 1;
                        specialMoves = new List<string>[SpecialNum];
                        specialMoves[0] = new List<string>();
                        specialMoves[0].Add("WHIRLWIND");
                        specialMoves[0].Add("TORNADO");
                        specialMoves[0].Add("AGILITY");
                        specialMoves[0].Add("SUBDUE");
                        GameLogic.SetValue("Forest3Entity");
                        specialUnit = new string[1];
                        specialUnit[0] = "TALON";
                        StartBattle = true;
                        FadeOut = true;
                        SoundManager.PlaySound(1);
                        isSpecial = true;
                        GlobalData.SPECIALBATTLE = true;
                        speciallevel = new int[1];
                        speciallevel[0] = 24;
                        Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
                        Collisions[(int)ent2.Coord.X, (int)ent2.Coord.Y] = 0;
                        Collisions[(int)ent3.Coord.X, (int)ent3.Coord.Y] = 0;
                        Entity = 1;
                        GlobalData.BATTLED = "Forest3Entity";
                        GlobalData.ENCHEBATTLE = true;
                    }
                    // Third choice: a LIGHTNING unit. Entity is set to 2 so a LightningUnit is
                    // granted if the battle is won.
                    if (ent3.StartBattle)
                    {
                        SpecialNum = 1;
                        specialMoves = new List<string>[SpecialNum];
                        specialMoves[0] = new List<string>();
                        specialMoves[0].Add("SLASH");
                        specialMoves[0].Add("LIGHTNING");
                        specialMoves[0].Add("MEDITATE");
                        specialMoves[0].Add("RESTORE");
                        GameLogic.SetValue("Forest3Entity");
                        specialUnit = new string[1];
                        specialUnit[0] = "LIGHTNING";
                        StartBattle = true;
                        FadeOut = true;
                        SoundManager.PlaySound(1);
                        isSpecial = true;
                        GlobalData.SPECIALBATTLE = true;
                        speciallevel = new int[1];
                        speciallevel[0] = 24;
                        Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
                        Collisions[(int)ent2.Coord.X, (int)ent2.Coord.Y] = 0;
                        Collisions[(int)ent3.Coord.X, (int)ent3.Coord.Y] = 0;
                        Entity = 2;
                        GlobalData.BATTLED = "Forest3Entity";
                        GlobalData.ENCHEBATTLE = true;
                    }
                }
                // Runs once the choice flag is set and no unit has been granted yet. The
                // !StartBattle check stops it from running in the same update that asked for the
                // battle.
                if (GameLogic.GetValue("Forest3Entity") && !GameLogic.GetValue("GotForestEntity") && !StartBattle)
                {
                    // The entities are created only when "Forest3Entity" was unset at load. So
                    // this outcome is handled only in a session where they were placed.
                    if (ent1 != null && ent2 != null && ent3 != null)
                    {
                        GlobalData.BattleEnded();
                        // A win grants the units. Any other result takes the else branch, which
                        // unsets the choice flag.
                        if (GlobalData.BATTLEVICTORY)
                        {
                            //rival time!
                            rivalEnt = rand.Next(3);
                            // The general is hidden in the same way as the soldier groups.
                            // Clearing NPCList then removes the rival, the guards and the entities
                            // from the map. Setting "GotForestEntity" stops this block from
                            // running again.
                            IEnumerable<BattleNPC> fList = BattleNpcList.Where(n => n.npc.currentSprite.File.Contains("general"));
                            foreach (BattleNPC bNPC in fList)
                            {
                                Collisions[(int)bNPC.npc.Coord.X, (int)bNPC.npc.Coord.Y] = 0;
                                bNPC.npc.Coord = new Vector2(99, 99);
                                bNPC.npc.currentSprite.Position = new Vector2(1000, 2000);
                            }
                            NPCList.Clear();
                            GameLogic.SetValue("GotForestEntity");
                            if (Entity == 0)
                            {
                                // The player's unit is grown to level 24 and added with CurrentHP
                                // 0.
                                EarthUnit eU = new EarthUnit(content, 1, 0, -1, -1);
                                eU.GrowToLevel(24, true);
                                eU.CurrentHP = 0;
                                player.Party.Add(eU);
                            }
                            if (Entity == 1)
                            {
                                WindUnit eU = new WindUnit(content, 1, 0, -1, -1);
                                eU.GrowToLevel(24, true);
                                eU.CurrentHP = 0;
                                player.Party.Add(eU);
                            }
                            if (Entity == 2)
                            {
                                LightningUnit eU = new LightningUnit(content, 1, 0, -1, -1);
                                eU.GrowToLevel(24, true);
                                eU.CurrentHP = 0;
                                player.Party.Add(eU);
                            }
                            // The rival's unit is chosen at random and does not depend on the
                            // player's pick, so both may get the same kind.
                            if (rivalEnt == 0)
                            {
                                EarthUnit eU = new EarthUnit(content, 1, -1, -1, -1);
                                RPG.Player.Rival.Party.Add(eU);
                            }
                            else if (rivalEnt == 1)
                            {
                                WindUnit eU = new WindUnit(content, 1, -1, -1, -1);
                                RPG.Player.Rival.Party.Add(eU);
                            }
                            else
                            {
                                LightningUnit eU = new LightningUnit(content, 1, -1, -1, -1);
                                RPG.Player.Rival.Party.Add(eU);
                            }
                        }
                        else
                        {
                            // After a loss, unsetting the flag turns the entity-choice block back
                            // on at the next update, so the player can pick again and Entity is
                            // overwritten.
                            GameLogic.UnSetValue("Forest3Entity");
                        }
                    }
                }
                #endregion
            }
            #endregion
            // The base update runs last, so it sees any battle request set above in this update.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        /// <summary>
        /// Null unless LoadLogic created them, which needs "RivalBattleT3" set and "Forest3Entity"
        /// unset.
        /// </summary>
        public StaticNPC ent1 { get; set; }
        public StaticNPC ent2 { get; set; }
        public StaticNPC ent3 { get; set; }

        /// <summary>
        /// Set only when LoadLogic placed the general, that is when "Forest3General" was unset at
        /// load; UpdateLogic checks it for null before use.
        /// </summary>
        public BattleNPC GenB { get; set; }


    }
}
