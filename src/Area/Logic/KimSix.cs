/*
 * Builds and runs the rival-battle area shown as "NORTH KEEP". LoadLogic registers eight battle
 * NPCs, up to two flag-gated LEVEL+ pickups, the rival, a blocking NPC once "DefeatedGeneralKIM"
 * is set, birds, a 17-name encounter table and four bush-enemy passes. When "RivalBattleK6" is
 * unset, it also levels the rival's six-member party and fixes its moves. UpdateLogic handles a
 * rest trigger and then steps the rival through battle, dialogue, walking away and being parked
 * off-map. The fields inputcounter, rival and DoOnce carry state between the two methods, so
 * LoadLogic must run before UpdateLogic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RPG.Area.NPC;
using RPG.Items;
using RPG.Abilities;
 
namespace RPG.Area.Logic
{
    class KimSix : LogicBase
    {
        #region Properties
        /// <summary>
        /// Counts updates since load or since the last rest trigger; the rest action is accepted
        /// only once this passes 100.
        /// </summary>
        public int inputcounter { get; set; }
        /// <summary>
        /// Stays null if the party setup in LoadLogic throws, because the construction sits inside
        /// the same try block; UpdateLogic checks for null before its rival battle and its
        /// walk-away steps.
        /// </summary>
        public Rival rival { get; set; }
        /// <summary>
        /// Step of the rival sequence: -1 idle, 0 battle started, 1 post-battle dialogue shown, 2
        /// walk-away issued.
        /// </summary>
        public int DoOnce { get; set; }
        #endregion

        public KimSix() { }
        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            DisplayName = "NORTH KEEP";

            // Each battle NPC wraps an NPCHunter placed at a map tile and carries its own
            // "BattleK6-n" key; the content paths and trailing values are passed through
            // unchanged.
            BattleNPC shard1 = new BattleNPC("BATTLENPC\\K6\\H1\\H-1", "BATTLENPC\\K6\\H1\\H-2", "K6\\H1\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(57, 70), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK6-1", true, 3);
            BattleNPC shard2 = new BattleNPC("BATTLENPC\\K6\\H2\\H-1", "BATTLENPC\\K6\\H2\\H-2", "K6\\H2\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(42, 84), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK6-2", true, 3);
            BattleNPC shard3 = new BattleNPC("BATTLENPC\\K6\\H3\\H-1", "BATTLENPC\\K6\\H3\\H-2", "K6\\H3\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(21, 88), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK6-3", true, 3);
            BattleNPC shard4 = new BattleNPC("BATTLENPC\\K6\\H4\\H-1", "BATTLENPC\\K6\\H4\\H-2", "K6\\H4\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(12, 77), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK6-4", true, 3);
            BattleNPC shard5 = new BattleNPC("BATTLENPC\\K6\\H5\\H-1", "BATTLENPC\\K6\\H5\\H-2", "K6\\H5\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(18, 80), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK6-5", true, 3);
            BattleNPC shard6 = new BattleNPC("BATTLENPC\\K6\\H6\\H-1", "BATTLENPC\\K6\\H6\\H-2", "K6\\H6\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(16, 62), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK6-6", true, 3);
            BattleNPC shard7 = new BattleNPC("BATTLENPC\\K6\\H7\\H-1", "BATTLENPC\\K6\\H7\\H-2", "K6\\H7\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(34, 55), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK6-7", true, 3);
            BattleNPC shard8 = new BattleNPC("BATTLENPC\\K6\\H8\\H-1", "BATTLENPC\\K6\\H8\\H-2", "K6\\H8\\H-p", new NPCHunter(new Microsoft.Xna.Framework.Vector2(28, 48), theContentManager, NPCTYPE.MOVING, "ROUTE1\\NPC3", "DragonMaster"), "BattleK6-8", true, 3);

            // Order of addition follows shard1 to shard8.
            BattleNpcList.Add(shard1);
            BattleNpcList.Add(shard2);
            BattleNpcList.Add(shard3);
            BattleNpcList.Add(shard4);
            BattleNpcList.Add(shard5);
            BattleNpcList.Add(shard6);
            BattleNpcList.Add(shard7);
            BattleNpcList.Add(shard8);

            // A pickup is created only while its flag is unset, and the flag name checked here is
            // also the name given to its ItemObject.
            if (GameLogic.GetValue("K6item1") == false)
            {
                PickUpItem item1 = new PickUpItem(new Microsoft.Xna.Framework.Vector2(89, 34), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "LEVEL+");
                ItemList.Add(item1);
                PickupItemList.Add(new ItemObject("K6item1", item1));
            }
            if (GameLogic.GetValue("K6item2") == false)
            {
                PickUpItem item2 = new PickUpItem(new Microsoft.Xna.Framework.Vector2(66, 63), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "LEVEL+");
                ItemList.Add(item2);
                PickupItemList.Add(new ItemObject("K6item2", item2));
            }

            // The battle-ready rival is prepared only until the rival battle has been fought,
            // which UpdateLogic records under this same flag.
            if (GameLogic.GetValue("RivalBattleK6") == false)
            {
                #region Rival Status
                try
                {
                    // Indices 1 to 5 are read as well, so a party with fewer than six members
                    // throws inside this block; the catch then skips creating the rival, leaving
                    // rival null and no rival battle for this load.
                    if (Player.Rival.Party != null && Player.Rival.Party.Count() > 0)
                    {
                        // Members are grown to levels 44 to 48; each member's four move slots, 0
                        // to 3, are overwritten with newly built abilities.
                        Player.Rival.Party[0].GrowToLevel(45, true);
                        Player.Rival.Party[0].MoveSet[0] = new Abilities.WingStrike(theContentManager);
                        Player.Rival.Party[0].MoveSet[1] = new Abilities.EarthStrike(theContentManager);
                        Player.Rival.Party[0].MoveSet[2] = new Abilities.Boost(theContentManager);
                        Player.Rival.Party[0].MoveSet[3] = new Abilities.Devour(theContentManager);
                        Player.Rival.Party[1].GrowToLevel(46, true);
                        Player.Rival.Party[2].GrowToLevel(45, true);
                        Player.Rival.Party[3].GrowToLevel(44, true);
                        Player.Rival.Party[4].GrowToLevel(47, true);
                        Player.Rival.Party[5].GrowToLevel(48, true);

                        // Member 1's moves are chosen by its name: BISON, LION, or any other name
                        // falls to the last set.
                        if (Player.Rival.Party[1].Name == "BISON")
                        {
                            Player.Rival.Party[1].MoveSet[0] = new Thorns(theContentManager);
                            Player.Rival.Party[1].MoveSet[1] = new MegaHex(theContentManager);
                            Player.Rival.Party[1].MoveSet[2] = new LightBrace(theContentManager);
                            Player.Rival.Party[1].MoveSet[3] = new LeafStrike(theContentManager);
                        }

                        else if (Player.Rival.Party[1].Name == "LION")
                        {
                            Player.Rival.Party[1].MoveSet[0] = new Incinerate(theContentManager);
                            Player.Rival.Party[1].MoveSet[1] = new FireBlade(theContentManager);
                            Player.Rival.Party[1].MoveSet[2] = new MegaHex(theContentManager);
                            Player.Rival.Party[1].MoveSet[3] = new Regen(theContentManager);
                        }

                        else // blaze
                        {
                            Player.Rival.Party[1].MoveSet[0] = new JetStream(theContentManager);
                            Player.Rival.Party[1].MoveSet[1] = new LightPulse(theContentManager);
                            Player.Rival.Party[1].MoveSet[2] = new Meditate(theContentManager);
                            Player.Rival.Party[1].MoveSet[3] = new Regen(theContentManager);
                        }

                        // Member 2 picks TITAN, TALON or the fallback set by name in the same way.
                        if (Player.Rival.Party[2].Name == "TITAN")
                        {
                            Player.Rival.Party[2].MoveSet[0] = new Stalagmite(theContentManager);
                            Player.Rival.Party[2].MoveSet[1] = new EarthStrike(theContentManager);
                            Player.Rival.Party[2].MoveSet[2] = new LightBrace(theContentManager);
                            Player.Rival.Party[2].MoveSet[3] = new Boost(theContentManager);
                        }

                        else if (Player.Rival.Party[2].Name == "TALON")
                        {
                            Player.Rival.Party[2].MoveSet[0] = new WingStrike(theContentManager);
                            Player.Rival.Party[2].MoveSet[1] = new WingStrike(theContentManager);
                            Player.Rival.Party[2].MoveSet[2] = new Tornado(theContentManager);
                            Player.Rival.Party[2].MoveSet[3] = new Agility(theContentManager);
                        }

                        else // Volt
                        {
                            Player.Rival.Party[2].MoveSet[0] = new Lightning(theContentManager);
                            Player.Rival.Party[2].MoveSet[1] = new Voltage(theContentManager);
                            Player.Rival.Party[2].MoveSet[2] = new Hinder(theContentManager);
                            Player.Rival.Party[2].MoveSet[3] = new Meditate(theContentManager);
                        }

                        // Member 3 uses the same three-way name test as member 1, with slightly
                        // different moves for each case.
                        if (Player.Rival.Party[3].Name == "BISON")
                        {
                            Player.Rival.Party[3].MoveSet[0] = new Thorns(theContentManager);
                            Player.Rival.Party[3].MoveSet[1] = new LeafStrike(theContentManager);
                            Player.Rival.Party[3].MoveSet[2] = new LightBrace(theContentManager);
                            Player.Rival.Party[3].MoveSet[3] = new MegaHex(theContentManager);
                        }

                        else if (Player.Rival.Party[3].Name == "LION")
                        {
                            Player.Rival.Party[3].MoveSet[0] = new Incinerate(theContentManager);
                            Player.Rival.Party[3].MoveSet[1] = new FireBlade(theContentManager);
                            Player.Rival.Party[3].MoveSet[2] = new FireBlade(theContentManager);
                            Player.Rival.Party[3].MoveSet[3] = new Devour(theContentManager);
                        }

                        else // #4
                        {
                            Player.Rival.Party[3].MoveSet[0] = new JetStream(theContentManager);
                            Player.Rival.Party[3].MoveSet[1] = new LightPulse(theContentManager);
                            Player.Rival.Party[3].MoveSet[2] = new Meditate(theContentManager);
                            Player.Rival.Party[3].MoveSet[3] = new Regen(theContentManager);
                        }

                        // Members 4 and 5 have only two cases: ANGEL or everything else.
                        if (Player.Rival.Party[4].Name == "ANGEL")
                        {
                            Player.Rival.Party[4].MoveSet[0] = new LightPulse(theContentManager);
                            Player.Rival.Party[4].MoveSet[1] = new LightBrace(theContentManager);
                            Player.Rival.Party[4].MoveSet[2] = new JetStream(theContentManager);
                            Player.Rival.Party[4].MoveSet[3] = new LightPulse(theContentManager);
                        }

                        else
                        {
                            Player.Rival.Party[4].MoveSet[0] = new Boost(theContentManager);
                            Player.Rival.Party[4].MoveSet[1] = new Devour(theContentManager);
                            Player.Rival.Party[4].MoveSet[2] = new DarkStrike(theContentManager);
                            Player.Rival.Party[4].MoveSet[3] = new EarthStrike(theContentManager);
                        }

                        if (Player.Rival.Party[5].Name == "ANGEL")
                        {
                            Player.Rival.Party[5].MoveSet[0] = new LightPulse(theContentManager);
                            Player.Rival.Party[5].MoveSet[1] = new LightBrace(theContentManager);
                            Player.Rival.Party[5].MoveSet[2] = new JetStream(theContentManager);
                            Player.Rival.Party[5].MoveSet[3] = new LightPulse(theContentManager);
                        }

                        else
                        {
                            Player.Rival.Party[5].MoveSet[0] = new BoltStrike(theContentManager);
                            Player.Rival.Party[5].MoveSet[1] = new Devour(theContentManager);
                            Player.Rival.Party[5].MoveSet[2] = new DarkStrike(theContentManager);
                            Player.Rival.Party[5].MoveSet[3] = new Boost(theContentManager);
                        }
                    }
                #endregion

                    // Reached only if every party step above succeeded; the rival stands at tile
                    // (46, 33).
                    rival = new Rival(new Microsoft.Xna.Framework.Vector2(46, 33), theContentManager, NPCTYPE.DEFAULT, "K6\\RIVALBATTLE");
                    NPCList.Add(rival);
                } catch {
                    //this happens on a level 5 and < checkpoint
                }
            }

            else
            {
                // Once the battle flag is set, a non-battle rival at (1, 1) is created only while
                // the general has not been defeated; otherwise rival is not assigned here.
                if (!GameLogic.GetValue("DefeatedGeneralKIM"))
                    rival = new Rival(new Microsoft.Xna.Framework.Vector2(1, 1), theContentManager, NPCTYPE.DEFAULT, "K6\\RIVAL");

                NPCList.Add(rival);
            }

            // After the general's defeat a static NPC is placed at (49, 19).
            if (GameLogic.GetValue("DefeatedGeneralKIM"))
                NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(49, 19), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));

            //bird stuff
            AddBirds(theContentManager);

            //battle stuff
            SoundFile = 46;
            // Random encounters are on for this area.
            hasBattle = true;
            // EnemyNum sizes the array, so the 17 names below fill indices 0 to 16 exactly; adding
            // a name needs this count raised.
            EnemyNum = 17;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "FIRE WYRM";
            EnemyArray[1] = "BOSS MAGE1";
            EnemyArray[2] = "DARK WYRM";
            EnemyArray[3] = "MINAGEN";
            EnemyArray[4] = "DEMON KING";
            EnemyArray[5] = "SATYR";
            EnemyArray[6] = "SOLDIER";
            EnemyArray[7] = "DINO";
            EnemyArray[8] = "UNDEAD";
            EnemyArray[9] = "EBURGLAR";
            EnemyArray[10] = "EMAGE";
            EnemyArray[11] = "ENINJA";
            EnemyArray[12] = "EORACLE";
            EnemyArray[13] = "EWARDEN";
            EnemyArray[14] = "EWARRIOR";
            EnemyArray[15] = "EWITCH";
            EnemyArray[16] = "ESOLDIER";
            // Level bounds 34 to 38 are set alongside the encounter table.
            MinLevel = 34;
            MaxLevel = 38;

            // Starting at zero means the rest trigger is ignored for the first 100 updates after
            // load.
            inputcounter = 0;

            // No rival sequence is running until UpdateLogic starts the battle.
            DoOnce = -1;

            // Four identical passes over the map tiles, each handed the tile array by reference.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);

            // The base load runs last, after all lists and battle settings are filled in.
            base.LoadLogic(theContentManager);
        }

        public override void UpdateLogic(RPG.Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            // Counts every update and acts as a debounce for the rest trigger.
            inputcounter++;

            // Example: after a trigger resets the counter to 0, the next trigger is possible only
            // on the 101st update after that, so a held OK button does not fire repeatedly.
            if (inputcounter > 100)
            {
                if (player.Direction == (int)Input.Direction.Down)
                {
                    // Needs an exact match of tile (3, 1) while facing down.
                    if (player.Coord == new Microsoft.Xna.Framework.Vector2(3, 1))
                    {
                        if (Input.UserInput.OK())
                        {
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            // Runs only before the battle is recorded and only when the rival was created at load.
            if (GameLogic.GetValue("RivalBattleK6") == false && rival != null)
            {
                if (rival.StartBattle)
                {
                    // Copies the rival party into the special-battle arrays: for a six-member
                    // party, six names, six levels and six lists of four move names. Each member
                    // must therefore have at least four moves.
                    SpecialNum = Player.Rival.Party.Count();
                    specialMoves = new List<string>[SpecialNum];
                    specialUnit = new string[SpecialNum];
                    speciallevel = new int[SpecialNum];
                    for (int i = 0; i < SpecialNum; i++)
                    {
                        specialMoves[i] = new List<string>();
                        specialUnit[i] = Player.Rival.Party.ElementAt(i).Name;
                        speciallevel[i] = Player.Rival.Party.ElementAt(i).Level;
                        for (int j = 0; j < 4; j++)
                            specialMoves[i].Add(Player.Rival.Party.ElementAt(i).MoveSet[j].AbilityName);
                    }
                    
                    // The flag is set at once so this branch cannot start the battle a second
                    // time.
                    GameLogic.SetValue("RivalBattleK6");
                    GlobalData.BATTLED = "RivalBattleK6";
                    GlobalData.SPECIALBATTLE = true;
                    GlobalData.ENCHEBATTLE = true;
                    // StartBattle, FadeOut and isSpecial are passed by reference, so the caller
                    // sees the battle request on this same update.
                    StartBattle = true;
                    FadeOut = true;
                    Sound.SoundManager.PlaySound(4);
                    isSpecial = true;

                    // Marks the post-battle dialogue as pending.
                    DoOnce = 0;
                }
            }

            // StartBattle is false on the update that set it true, so this waits until the caller
            // clears it and no battle is in progress. DoOnce then moves to 1, which keeps this
            // block from running again.
            if (GlobalData.BATTLING == false && DoOnce == 0 && StartBattle == false)
            {
                DoOnce = 1;

                rival.SETTEXT("K6\\RIVALBATTLE1");
                rival.SetTalking();
            }

            if (rival != null)
            {
                if (rival.isTalking == false && DoOnce == 1)
                {
                    // The text box is moved to (1000, 2000), then the rival walks to (55, 31) at
                    // speed 1.7. DoOnce becomes 2 so the walk is ordered only once.
                    rival.TextBox.Position = new Microsoft.Xna.Framework.Vector2(1000, 2000);
                    rival.WalkTo(new Microsoft.Xna.Framework.Vector2(55, 31), 1.7f, false);
                    DoOnce++;
                }

                // When the walk finishes, the collision cell under the rival is cleared. The rival
                // is then parked at tile (99, 99), and its sprite is moved to (1000, 2000).
                if (rival.MoveComplete == true)
                {
                    Collisions[(int)rival.Coord.X, (int)rival.Coord.Y] = 0;
                    rival.Coord = new Microsoft.Xna.Framework.Vector2(99, 99);
                    rival.currentSprite.Position = new Microsoft.Xna.Framework.Vector2(1000, 2000);
                }
            }

            // Base update runs last and receives any changes made above to canMove, StartBattle,
            // FadeOut and isSpecial.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }
}
