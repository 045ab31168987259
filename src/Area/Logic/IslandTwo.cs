/*
 * Sets up and runs one island map area. LoadLogic fills the inherited enemy table, NPC lists and
 * battle NPC lists according to saved GameLogic flags. UpdateLogic then reacts on each update to
 * those NPCs starting battles and to battles ending. Two spirit NPCs offer a one-time special
 * battle: the unit matching the chosen spirit joins the player's party and the opposite kind goes
 * to the rival's party, with the choice carried from battle start to result through Entity. Both
 * methods hand over to the base class last, after their own lists and flags are set.
 */
using System;
using Rival = RPG.Player.Rival;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using RPG.Area.NPC;
using RPG.PlayerUnits;

using RPG.Sound;

using Editor.SpriteClasses.MapArea;

using RPG.Player;

namespace RPG.Area.Logic
{
    class IslandTwo : LogicBase
    {
		public IslandTwo()
		{
		}

		/// <summary>
		/// The two spirit NPCs are created only when Island2Entity is unset at load and stay null
		/// otherwise, so UpdateLogic touches them only under the same flag test or after null
		/// checks.
		/// </summary>
		public RPG.Area.NPC.StaticNPC ent1 { get; set; }
		public RPG.Area.NPC.StaticNPC ent2 { get; set; }

		/// <summary>
		/// Records which spirit started the battle, 0 for ent1 and 1 for ent2, so the reward step
		/// after the battle knows whether to add a LightUnit or a DarkUnit.
		/// </summary>
		public int Entity { get; set; }

        /// <summary>
        /// Replaced with a new Random on every update while Island2Entity is unset, and rivalEnt
        /// receives a value from 0 to 2 from it.
        /// </summary>
        public Random rand { get; set; }
        public int rivalEnt { get; set; }

        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            DisplayName = "SUMMONERS CALLING";
            SoundFile = 28;

            hasBattle = true;

            // EnemyNum sizes EnemyArray, so adding a name means raising this count to cover the
            // new index.
            EnemyNum = 14;

            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "DARK WYRM";
            EnemyArray[1] = "LIGHT WYRM";
            EnemyArray[2] = "FIEND";
            EnemyArray[3] = "TENTICLE4";
            EnemyArray[4] = "PTEROSAUR";
            EnemyArray[5] = "UNDEAD";
            EnemyArray[6] = "BEE";
            EnemyArray[7] = "NECROMANCER";
            EnemyArray[8] = "GOBLIN GENERAL";
            EnemyArray[9] = "GOLEM";
            EnemyArray[10] = "EORACLE";
            EnemyArray[11] = "EWARRIOR";
            EnemyArray[12] = "EWITCH";
            EnemyArray[13] = "ESOLDIER";

            MinLevel = 26;
            MaxLevel = 30;

			// The spirits are placed only until Island2Entity is set; a lost battle unsets it in
			// UpdateLogic, so they appear again on the next load.
			if (!GameLogic.GetValue("Island2Entity"))
			{
				ent1 = new StaticNPC(new Vector2(51, 67), theContentManager, "FOREST\\ENTITY", "Angel", NPCTYPE.STATIC);
				ent2 = new StaticNPC(new Vector2(53, 67), theContentManager, "FOREST\\ENTITY", "reaper1", NPCTYPE.STATIC);

				ent1.currentSprite.Scale = 0.5f;
				ent2.currentSprite.Scale = 0.5f;

				NPCList.Add(ent1);
				NPCList.Add(ent2);
			}

            //Battle NPCS
              if (!GameLogic.GetValue("I2General"))
              {
                  // Nine challengers become BattleNPCs, each with its own result flag from
                  // BattleI2-1 to BattleI2-9, and nine more soldiers in three rows of three are
                  // added as plain NPCs; all of this, with the generals, is skipped once I2General
                  // is set.
                  NPCSoldier ns1 = new NPCSoldier(new Vector2(37, 66), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier3");
                  NPCSoldier ns2 = new NPCSoldier(new Vector2(34, 75), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier3");
                  NPCSoldier ns3 = new NPCSoldier(new Vector2(33, 68), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier4");
                  NPCSoldier ns4 = new NPCSoldier(new Vector2(37, 35), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier4");
                  NPCSoldier ns5 = new NPCSoldier(new Vector2(45, 40), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier3");
                  NPCSoldier ns6 = new NPCSoldier(new Vector2(36, 27), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier3");
                  NPCSoldier ns7 = new NPCSoldier(new Vector2(28, 72), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier4");
                  NPCSoldier ns8 = new NPCSoldier(new Vector2(29, 66), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier4");
                  NPCSoldier ns9 = new NPCSoldier(new Vector2(57, 75), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "Soldier3");

                  BattleNpcList.Add(new BattleNPC(@"BATTLENPC\I2\H1\H-1", @"BATTLENPC\I2\H1\H-2", @"I2\H1\H-p", ns1, "BattleI2-1", true, 2));
                  BattleNpcList.Add(new BattleNPC(@"BATTLENPC\I2\H2\H-1", @"BATTLENPC\I2\H2\H-2", @"I2\H2\H-p", ns2, "BattleI2-2", true, 2));
                  BattleNpcList.Add(new BattleNPC(@"BATTLENPC\I2\H3\H-1", @"BATTLENPC\I2\H3\H-2", @"I2\H3\H-p", ns3, "BattleI2-3", true, 2));
                  BattleNpcList.Add(new BattleNPC(@"BATTLENPC\I2\H4\H-1", @"BATTLENPC\I2\H4\H-2", @"I2\H4\H-p", ns4, "BattleI2-4", true, 2));
                  BattleNpcList.Add(new BattleNPC(@"BATTLENPC\I2\H5\H-1", @"BATTLENPC\I2\H5\H-2", @"I2\H5\H-p", ns5, "BattleI2-5", true, 2));
                  BattleNpcList.Add(new BattleNPC(@"BATTLENPC\I2\H6\H-1", @"BATTLENPC\I2\H6\H-2", @"I2\H6\H-p", ns6, "BattleI2-6", true, 2));
                  BattleNpcList.Add(new BattleNPC(@"BATTLENPC\I2\H7\H-1", @"BATTLENPC\I2\H7\H-2", @"I2\H7\H-p", ns7, "BattleI2-7", true, 2));
                  BattleNpcList.Add(new BattleNPC(@"BATTLENPC\I2\H8\H-1", @"BATTLENPC\I2\H8\H-2", @"I2\H8\H-p", ns8, "BattleI2-8", true, 2));
                  BattleNpcList.Add(new BattleNPC(@"BATTLENPC\I2\H9\H-1", @"BATTLENPC\I2\H9\H-2", @"I2\H9\H-p", ns9, "BattleI2-9", true, 2));

                  NPCList.Add(new NPCSoldier(new Vector2(65, 25), theContentManager, NPCTYPE.DEFAULT, @"I2\SOLDIER1", "Soldier1"));
                  NPCList.Add(new NPCSoldier(new Vector2(66, 25), theContentManager, NPCTYPE.DEFAULT, @"I2\SOLDIER1", "Soldier2"));
                  NPCList.Add(new NPCSoldier(new Vector2(67, 25), theContentManager, NPCTYPE.DEFAULT, @"I2\SOLDIER1", "Soldier1"));

                  NPCList.Add(new NPCSoldier(new Vector2(10, 51), theContentManager, NPCTYPE.DEFAULT, @"I2\SOLDIER1", "Soldier2"));
                  NPCList.Add(new NPCSoldier(new Vector2(11, 51), theContentManager, NPCTYPE.DEFAULT, @"I2\SOLDIER1", "Soldier1"));
                  NPCList.Add(new NPCSoldier(new Vector2(12, 51), theContentManager, NPCTYPE.DEFAULT, @"I2\SOLDIER1", "Soldier2"));

                  NPCList.Add(new NPCSoldier(new Vector2(25, 68), theContentManager, NPCTYPE.DEFAULT, @"I2\SOLDIER1", "Soldier1"));
                  NPCList.Add(new NPCSoldier(new Vector2(25, 69), theContentManager, NPCTYPE.DEFAULT, @"I2\SOLDIER1", "Soldier2"));
                  NPCList.Add(new NPCSoldier(new Vector2(25, 70), theContentManager, NPCTYPE.DEFAULT, @"I2\SOLDIER1", "Soldier1"));

				// The three generals share the flag name I2General, the same one this block checks
				// before creating them, and also share the same text files.
				StaticNPC genSoldier2 = new StaticNPC(new Vector2(51, 64), theContentManager, @"ROUTE7\GEN", "general2", NPCTYPE.STATIC);
				GenB = new BattleNPC(@"BATTLENPC\I2\GEN\H-1", @"BATTLENPC\I2\GEN\H-2", @"I2\GEN\H-p", genSoldier2, "I2General", false, 1);

				StaticNPC genSoldier3 = new StaticNPC(new Vector2(52, 64), theContentManager, @"ROUTE7\GEN", "general3", NPCTYPE.STATIC);
				GenB1 = new BattleNPC(@"BATTLENPC\I2\GEN\H-1", @"BATTLENPC\I2\GEN\H-2", @"I2\GEN\H-p", genSoldier3, "I2General", false, 1);

				StaticNPC genSoldier4 = new StaticNPC(new Vector2(53, 64), theContentManager, @"ROUTE7\GEN", "general4", NPCTYPE.STATIC);
				GenB2 = new BattleNPC(@"BATTLENPC\I2\GEN\H-1", @"BATTLENPC\I2\GEN\H-2", @"I2\GEN\H-p", genSoldier4, "I2General", false, 1);

				GenB1.npc.TYPE = NPCTYPE.STATIC;
				GenB.npc.TYPE = NPCTYPE.STATIC;
				GenB2.npc.TYPE = NPCTYPE.STATIC;

				BattleNpcList.Add(GenB2);
				BattleNpcList.Add(GenB1);
				BattleNpcList.Add(GenB);
              }

              // The boat NPC is added whatever the flags hold.
              NPCList.Add(new StaticNPC(new Vector2(45, 3), theContentManager, @"TOWN7\NPC12", "BoatSail", NPCTYPE.STATIC));

			  // Mission 18 places three dragon bosses only while the mission is started and not
			  // complete. The array slots are filled out of position order, with boss3 in slot 0,
			  // but the loop below covers all three slots, so each is set STATIC.
			  if (GameLogic.GetValue("MissionStart18") && !GameLogic.GetValue("MissionComplete18"))
			  {
				  StaticNPC boss1 = new StaticNPC(new Vector2(56, 41), theContentManager, @"ROUTE1\NPC3", "Dragon1", NPCTYPE.STATIC);
				  StaticNPC boss2 = new StaticNPC(new Vector2(57, 41), theContentManager, @"ROUTE1\NPC3", "Dragon2", NPCTYPE.STATIC);
				  StaticNPC boss3 = new StaticNPC(new Vector2(58, 41), theContentManager, @"ROUTE1\NPC3", "Dragon3", NPCTYPE.STATIC);

				  MissionCreature = new BattleNPC[3];
				  BattleNpcList.Add(MissionCreature[1] = new BattleNPC(@"BATTLENPC\Mission\H18\H-1", @"BATTLENPC\Mission\H18\H-2", @"Mission\H18\H-p", boss1, "MissionComplete18", false, 1));
				  BattleNpcList.Add(MissionCreature[2] = new BattleNPC(@"BATTLENPC\Mission\H18\H-1", @"BATTLENPC\Mission\H18\H-2", @"Mission\H18\H-p", boss2, "MissionComplete18", false, 1));
				  BattleNpcList.Add(MissionCreature[0] = new BattleNPC(@"BATTLENPC\Mission\H18\H-1", @"BATTLENPC\Mission\H18\H-2", @"Mission\H18\H-p", boss3, "MissionComplete18", false, 1));

				  for (int i = 0; i < 3; i++)
				  {
					  MissionCreature[i].npc.TYPE = NPCTYPE.STATIC;
				  }
			  }

			  // If missions 18 and 19 are both started and incomplete, this block replaces
			  // MissionCreature with a one-slot array, so only the mission 19 boss stays in it
			  // while the three dragons remain in BattleNpcList.
			  if (GameLogic.GetValue("MissionStart19") && !GameLogic.GetValue("MissionComplete19"))
			  {
				  StaticNPC boss1 = new StaticNPC(new Vector2(51, 65), theContentManager, @"ROUTE1\NPC3", "Boss2", NPCTYPE.STATIC);

				  MissionCreature = new BattleNPC[1];
				  BattleNpcList.Add(MissionCreature[0] = new BattleNPC(@"BATTLENPC\Mission\H19\H-1", @"BATTLENPC\Mission\H19\H-2", @"Mission\H19\H-p", boss1, "MissionComplete19", false, 1));

				  for (int i = 0; i < 1; i++)
				  {
					  MissionCreature[i].npc.TYPE = NPCTYPE.STATIC;
				  }
			  }

            AddBirds(theContentManager);

            AddEnemies (ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10 );
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);


            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
        }

        /// <summary>
        /// Static, so it is shared by every IslandTwo instance for the whole run. The generals'
        /// text is swapped to TextFile2 only on the first update that sees I2General set, and a
        /// later reload of the area does not repeat it.
        /// </summary>
        private static bool once = true;

        /// <summary>
        /// GenB, GenB1 and GenB2 are set only when I2General was unset at load; UpdateLogic tests
        /// GenB for null before touching any of the three.
        /// </summary>
        public BattleNPC GenB { get; set; }

		public BattleNPC GenB1 { get; set; }

		public BattleNPC GenB2 { get; set; }

		/// <summary>
		/// Holds the current mission's bosses, or null when no mission block ran at load;
		/// UpdateLogic uses it to clear them once the matching completion flag is set.
		/// </summary>
		public BattleNPC[] MissionCreature { get; set; }

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            // Battle One //

              if (GameLogic.GetValue("I2General"))
              {
                  // GenB is null when I2General was already set at load. The text swap and battle
                  // check therefore run only in a session where the generals were created and the
                  // flag became set afterwards.
                  if (GenB != null)
                  {
                      if (once)
                      {
                          GenB.npc.SETTEXT(GenB.TextFile2);
                          GenB1.npc.SETTEXT(GenB1.TextFile2);
                          GenB2.npc.SETTEXT(GenB2.TextFile2);
                          once = false;
                      }

                      // When any general starts a battle, a fade-out is requested and the area
                      // name and player coordinates are stored truncated to int; for example, a
                      // Coord of (40.7, 63.2) stores 40 and 63.
                      if ((GenB.npc.StartBattle || GenB1.npc.StartBattle || GenB2.npc.StartBattle))
                      {
                          GlobalData.PERFORMFADEOUT = true;
                          GlobalData.AreaName = "I2";
                          GlobalData.xPos = (int)player.Coord.X;
                          GlobalData.yPos = (int)player.Coord.Y;
                      }
                  }
              }

              if (!GameLogic.GetValue("Island2Entity"))
              {
                  // The spirits used below exist here because they were created under this same
                  // flag test at load.
                  rand = new Random();
                  rivalEnt = rand.Next(3);

				  // Touching ent1 configures a special battle with one ANGEL unit at level 32 and
				  // four moves. It sets Island2Entity at once, so this block stops running on the
				  // next update, clears both spirits' collision tiles and records Entity 0. The
				  // StartBattle, FadeOut and isSpecial ref flags report the battle to the caller.
				  if (ent1.StartBattle)
				  {
					  SpecialNum = 1;
					  specialMoves = new List<string>[SpecialNum];
					  specialMoves[0] = new List<string>();
					  specialMoves[0].Add("SLASH");
					  specialMoves[0].Add("LIGHTPULSE");
					  specialMoves[0].Add("LIGHTBRACE");
					  specialMoves[0].Add("JETSTREAM");

					  GameLogic.SetValue("Island2Entity");
					  specialUnit = new string[SpecialNum];
					  specialUnit[0] = "ANGEL";
					  StartBattle = true;
					  FadeOut = true;
					  SoundManager.PlaySound(1);
					  isSpecial = true;
                      GlobalData.SPECIALBATTLE = true;
					  speciallevel = new int[SpecialNum];
					  speciallevel[0] = 32;

					  Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
					  Collisions[(int)ent2.Coord.X, (int)ent2.Coord.Y] = 0;
					  Entity = 0;


                      GlobalData.BATTLED = "Island2Entity";
                      GlobalData.ENCHEBATTLE = true;
				  }

				  // Mirrors the ent1 case for the REAPER unit and records Entity 1; if both
				  // spirits started a battle in the same update, this block runs second and its
				  // settings overwrite the first.
				  if (ent2.StartBattle)
				  {
					  SpecialNum = 1;
					  specialMoves = new List<string>[SpecialNum];
					  specialMoves[0] = new List<string>();
					  specialMoves[0].Add("SLASH");
					  specialMoves[0].Add("DARKSTRIKE");
					  specialMoves[0].Add("DEVOUR");
					  specialMoves[0].Add("STALAGMITE");

					  GameLogic.SetValue("Island2Entity");
					  specialUnit = new string[SpecialNum];
					  specialUnit[0] = "REAPER";
					  StartBattle = true;
					  FadeOut = true;
					  SoundManager.PlaySound(1);
					  isSpecial = true;
                      GlobalData.SPECIALBATTLE = true;
					  speciallevel = new int[SpecialNum];
					  speciallevel[0] = 32;

					  Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
					  Collisions[(int)ent2.Coord.X, (int)ent2.Coord.Y] = 0;

					  Entity = 1;

					  GlobalData.BATTLED = "Island2Entity";
					  GlobalData.ENCHEBATTLE = true;
				  }
              }

			  if (GameLogic.GetValue("Island2Entity"))
			  {
				  // Runs only while the StartBattle passed in is false, so it does not run on the
				  // update that just started the spirit battle above. GotIslandEntity keeps the
				  // reward from being granted twice.
				  if (!GameLogic.GetValue("GotIslandEntity") && !StartBattle)
				  {
					  if (ent1 != null && ent2 != null)
					  {
						  GlobalData.BattleEnded();
						  if (GlobalData.BATTLEVICTORY)
						  {
							  // On victory NPCList is emptied entirely. This removes the spirits
							  // and also the soldiers and boat NPC added at load, until LoadLogic
							  // adds them again.
							  NPCList.Clear();

							  Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
							  Collisions[(int)ent2.Coord.X, (int)ent2.Coord.Y] = 0;

							  GameLogic.SetValue("GotIslandEntity");

							  // The claimed unit joins at level 32 with CurrentHP set to 0; Entity
							  // 0 gives a LightUnit and Entity 1 gives a DarkUnit.
							  if (Entity == 0)
							  {
								  LightUnit noelle = new LightUnit(content, 1, 0, -1, -1);
								  noelle.GrowToLevel(32, true);
								  noelle.CurrentHP = 0;
								  player.Party.Add(noelle);
							  }
							  if (Entity == 1)
							  {
								  DarkUnit reaper = new DarkUnit(content, 1, 0, -1, -1);
								  reaper.GrowToLevel(32, true);
								  reaper.CurrentHP = 0;
								  player.Party.Add(reaper);
							  }


							  // The rival's unit is chosen by searching the player's whole party
							  // for the name REAPER, not by reading Entity. If any member has that
							  // name the rival gets a LightUnit, otherwise a DarkUnit.
							  if (player.Party.Any(l => l.Name == "REAPER"))
							  {
								  LightUnit noelle = new LightUnit(content, 1, -1, -1, -1);
								  Rival.Party.Add(noelle);
							  }
							  else
							  {
								  DarkUnit reaper = new DarkUnit(content, 1, -1, -1, -1);
								  Rival.Party.Add(reaper);
							  }
						  }
						  else
						  {
							  // A lost battle unsets the flag, so the spirit check above runs
							  // again on later updates. The special battle can then be retried
							  // with the spirits still in NPCList.
							  GameLogic.UnSetValue("Island2Entity");
						  }
					  }
				  }
			  }

			  if (MissionCreature != null)
			  {
				  if (GlobalData.CURRENTMISSION == 18)
				  {
					  if (GameLogic.GetValue("MissionComplete18"))
					  {
						  // Each boss's collision tile is cleared before its Coord is moved,
						  // because the index is read from the old Coord. The NPC is then parked
						  // at (99, 99) and its sprite positioned at (1000, 2000).
						  foreach (BattleNPC boss in MissionCreature.ToList())
						  {
							  Collisions[(int)boss.npc.Coord.X, (int)boss.npc.Coord.Y] = 0;
							  boss.npc.Coord = new Vector2(99, 99);
							  boss.npc.currentSprite.Position = new Vector2(1000, 2000);
						  }

						  GlobalData.SetMissionFinished();
					  }
				  }
			  }

			  // Runs the same cleanup for mission 19, selected by CURRENTMISSION; it acts on
			  // whatever array MissionCreature holds from load.
			  if (MissionCreature != null)
			  {
				  if (GlobalData.CURRENTMISSION == 19)
				  {
					  if (GameLogic.GetValue("MissionComplete19"))
					  {
						  foreach (BattleNPC boss in MissionCreature.ToList())
						  {
							  Collisions[(int)boss.npc.Coord.X, (int)boss.npc.Coord.Y] = 0;
							  boss.npc.Coord = new Vector2(99, 99);
							  boss.npc.currentSprite.Position = new Vector2(1000, 2000);
						  }

						  GlobalData.SetMissionFinished();
					  }
				  }
			  }

            // The base update runs last, after this area's flags and ref outputs are set for this
            // update.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }
}
