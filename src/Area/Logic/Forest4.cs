/*
 * Runs the fourth dark forest area. It sets the area's random-encounter roster and level range,
 * and spawns a static entity NPC and the rival NPC unless their story flags are already set. It
 * then drives both scripted fights in UpdateLogic. LoadLogic prepares the rival's party, raising
 * each unit's level and replacing its moves by slot and species. When the rival is triggered,
 * UpdateLogic copies that party into the special-battle arrays. Flags read and written through
 * GameLogic decide what spawns and what follows each battle, while DoOnce steps the rival through
 * its post-battle talk, walk-off and removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RPG.Area;
using RPG.Area.NPC;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.PlayerUnits;
using RPG.Abilities;

namespace RPG.Area.Logic
{
    class ForestFour : LogicBase
    {
        /// <summary>
        /// Created only when the Forest4Entity flag is unset at load and null otherwise; the
        /// outcome check in UpdateLogic relies on that null.
        /// </summary>
        public NPCBase ent1 { get; set; }
        /// <summary>
        /// Created only when RivalBattleF4 is unset and the party setup in LoadLogic completes
        /// without throwing; null otherwise.
        /// </summary>
        public Rival rival { get; set; }

        /// <summary>
        /// Step counter for the rival's exit: -1 after load, 0 once the rival battle starts, 1 when
        /// the follow-up line is shown, 2 after the walk-off begins.
        /// </summary>
        public int DoOnce { get; set; }

        public ForestFour()
        { }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "DARK FOREST";
            SoundFile = 48;
            hasBattle = true;
            // Sizes EnemyArray; the twelve assignments below fill indexes 0 to 11 exactly.
            this.EnemyNum = 12;
            this.EnemyArray = new string[this.EnemyNum];
            EnemyArray[0] = "IMP";
            EnemyArray[1] = "GOLEM";
            EnemyArray[2] = "MEGASTONE";
            EnemyArray[3] = "FIEND";
            EnemyArray[4] = "EBURGLAR";
            EnemyArray[5] = "EMAGE";
            EnemyArray[6] = "ENINJA";
            EnemyArray[7] = "EORACLE";
            EnemyArray[8] = "EWARDEN";
            EnemyArray[9] = "EWARRIOR";
            EnemyArray[10] = "EWITCH";
            EnemyArray[11] = "ESOLDIER";
            MinLevel = 29;
            MaxLevel = 34;
            // The entity spawns only while Forest4Entity is unset. A lost fight clears the flag
            // again in UpdateLogic, so the entity reappears on the next load.
            if (!GameLogic.GetValue("Forest4Entity"))
            {
                ent1 = new RPG.Area.NPC.StaticNPC(new Vector2(52, 14), theContentManager, "FOREST\\ENTITY", "bison1", RPG.Area.NPC.NPCTYPE.STATIC);
                ent1.currentSprite.Scale = 0.5f;
                NPCList.Add(ent1);
            }
            if(!GameLogic.GetValue("RivalBattleF4"))
            {
                // The empty catch discards any exception from the party setup below. Because the
                // rival NPC is created inside the same try, a throw leaves rival null and no rival
                // battle is offered on this load.
                try
                {
                    //GROWING THE RIVAL'S PARTY
                    if (RPG.Player.Rival.Party != null && RPG.Player.Rival.Party.Count() > 0)
                    {
                        // Indexing assumes the party holds at least five units, each with at least
                        // four move slots. Slot 0 gets a fixed moveset whatever its species, while
                        // slots 1 to 4 pick moves by Name below; for example, a LION in slot 1
                        // ends at level 35 with Incinerate, FireBlade, MegaHex and Regen.
                        RPG.Player.Rival.Party[0].GrowToLevel(36, true);
                        RPG.Player.Rival.Party[0].MoveSet[0] = new WingStrike(theContentManager);
                        RPG.Player.Rival.Party[0].MoveSet[1] = new EarthStrike(theContentManager);
                        RPG.Player.Rival.Party[0].MoveSet[2] = new Hinder(theContentManager);
                        RPG.Player.Rival.Party[0].MoveSet[3] = new Restore(theContentManager);

                        // Target levels per slot are 35, 36, 34 and 37 for slots 1 to 4.
                        RPG.Player.Rival.Party[1].GrowToLevel(35, true);
                        RPG.Player.Rival.Party[2].GrowToLevel(36, true);
                        RPG.Player.Rival.Party[3].GrowToLevel(34, true);
                        RPG.Player.Rival.Party[4].GrowToLevel(37, true);

                        //PARTY FIGHTERS
                        if (RPG.Player.Rival.Party[1].Name == "BISON")
                        {
                            RPG.Player.Rival.Party[1].MoveSet[0] = new Thorns(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[1] = new Boost(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[2] = new Brace(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[3] = new LeafStrike(theContentManager);
                        }
                        else if (RPG.Player.Rival.Party[1].Name == "LION")
                        {
                            RPG.Player.Rival.Party[1].MoveSet[0] = new Incinerate(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[1] = new FireBlade(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[2] = new MegaHex(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[3] = new Regen(theContentManager);
                        }
                        else
                        {
                            RPG.Player.Rival.Party[1].MoveSet[0] = new JetStream(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[1] = new LightPulse(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[2] = new Meditate(theContentManager);
                            RPG.Player.Rival.Party[1].MoveSet[3] = new Regen(theContentManager);
                        }

                        if (RPG.Player.Rival.Party[2].Name == "TITAN")
                        {
                            RPG.Player.Rival.Party[2].MoveSet[0] = new Boost(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[1] = new EarthStrike(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[2] = new LightBrace(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[3] = new Restore(theContentManager);
                        }
                        else if (RPG.Player.Rival.Party[2].Name == "TALON")
                        {
                            RPG.Player.Rival.Party[2].MoveSet[0] = new WingStrike(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[1] = new MegaHex(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[2] = new Tornado(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[3] = new Agility(theContentManager);
                        }
                        else
                        {
                            RPG.Player.Rival.Party[2].MoveSet[0] = new Lightning(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[1] = new Voltage(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[2] = new Hinder(theContentManager);
                            RPG.Player.Rival.Party[2].MoveSet[3] = new Meditate(theContentManager);
                        }

                        if (RPG.Player.Rival.Party[3].Name == "BISON")
                        {
                            RPG.Player.Rival.Party[3].MoveSet[0] = new Thorns(theContentManager);
                            RPG.Player.Rival.Party[3].MoveSet[1] = new LeafStrike(theContentManager);
                            RPG.Player.Rival.Party[3].MoveSet[2] = new Brace(theContentManager);
                            RPG.Player.Rival.Party[3].MoveSet[3] = new MegaHex(theContentManager);
                        }
                        else if (RPG.Player.Rival.Party[3].Name == "LION")
                        {
                            RPG.Player.Rival.Party[3].MoveSet[0] = new Incinerate(theContentManager);
                            RPG.Player.Rival.Party[3].MoveSet[1] = new FireBlade(theContentManager);
                            RPG.Player.Rival.Party[3].MoveSet[2] = new FireBlade(theContentManager);
                            RPG.Player.Rival.Party[3].MoveSet[3] = new MegaHex(theContentManager);
                        }
                        else
                        {
                            RPG.Player.Rival.Party[3].MoveSet[0] = new JetStream(theContentManager);
                            RPG.Player.Rival.Party[3].MoveSet[1] = new LightPulse(theContentManager);
                            RPG.Player.Rival.Party[3].MoveSet[2] = new Meditate(theContentManager);
                            RPG.Player.Rival.Party[3].MoveSet[3] = new Regen(theContentManager);
                        }

                        // Slot 4 checks only for ANGEL; any other species gets the BoltStrike set.
                        if (RPG.Player.Rival.Party[4].Name == "ANGEL")
                        {
                            RPG.Player.Rival.Party[4].MoveSet[0] = new LightPulse(theContentManager);
                            RPG.Player.Rival.Party[4].MoveSet[1] = new LightBrace(theContentManager);
                            RPG.Player.Rival.Party[4].MoveSet[2] = new JetStream(theContentManager);
                            RPG.Player.Rival.Party[4].MoveSet[3] = new LightPulse(theContentManager);
                        }
                        else
                        {
                            RPG.Player.Rival.Party[4].MoveSet[0] = new BoltStrike(theContentManager);
                            RPG.Player.Rival.Party[4].MoveSet[1] = new Devour(theContentManager);
                            RPG.Player.Rival.Party[4].MoveSet[2] = new MegaHex(theContentManager);
                            RPG.Player.Rival.Party[4].MoveSet[3] = new NightBlade(theContentManager);
                        }
                    }

                    // Placed at tile (42, 77) with dialogue key F4\\RIVALBATTLE, and added to
                    // NPCList only after the setup above has finished.
                    rival = new RPG.Area.NPC.Rival(new Vector2(42, 77), theContentManager, RPG.Area.NPC.NPCTYPE.DEFAULT, "F4\\RIVALBATTLE");
                    NPCList.Add(rival);
                }
                catch
                { }
            }
            // Keeps the post-battle sequence in UpdateLogic dormant until the rival battle sets
            // this to 0.
            DoOnce = -1;

            // Four identical calls, each with the same tile map, sprite path and count argument.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 10);

            // Called after the fields above are set, so the base class sees this area's roster,
            // levels and NPCs.
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {

        }

        /// <summary>
        /// Called each update. It starts the entity battle, resolves that battle's result once its
        /// flag is set, starts the rival battle, and then walks the rival through the DoOnce steps
        /// before running the base update. Results leave through the ref flags StartBattle, FadeOut
        /// and isSpecial.
        /// </summary>
        public override void UpdateLogic(RPG.Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {


            // ent1 exists whenever this flag is unset: it was created at load under the same test,
            // and the only code that clears the flag runs while ent1 is non-null.
            if (!GameLogic.GetValue("Forest4Entity"))
            {
                if (ent1.StartBattle)
                {
                    // LOAD BATTLE
                    SpecialNum = 1;
                    // One enemy, of unit type NORMAL at level 35 with these four moves, passed
                    // through specialMoves, specialUnit and speciallevel.
                    specialMoves = new System.Collections.Generic.List<string>[1];
                    specialMoves[0] = new System.Collections.Generic.List<string>();
                    specialMoves[0].Add("LIGHTPULSE");
                    specialMoves[0].Add("DEVOUR");
                    specialMoves[0].Add("LIGHTSTRIKE");
                    specialMoves[0].Add("DARKSTRIKE");

                    // Set before the fight so this block stops firing; the outcome check below
                    // takes over on a later update.
                    GameLogic.SetValue("Forest4Entity");
                    specialUnit = new string[1];
                    specialUnit[0] = "NORMAL";
                    StartBattle = true;
                    FadeOut = true;
                    RPG.Sound.SoundManager.PlaySound(1);
                    isSpecial = true;
                    GlobalData.SPECIALBATTLE = true;
                    speciallevel = new int[1];
                    speciallevel[0] = 35;
                    // Resets the collision cell under the entity to 0.
                    Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
                    GlobalData.BATTLED = "Forest4Entity";
                    GlobalData.ENCHEBATTLE = true;
                }
            }
            // The !StartBattle test keeps this from running in the same update that started the
            // battle, so the result is read on a later update. Setting GotForest4Entity on a win
            // stops this block from running again.
            if (GameLogic.GetValue("Forest4Entity") && !GameLogic.GetValue("GotForest4Entity") && !StartBattle)
            {
                // Null when the entity was not spawned on this load, which skips the outcome
                // handling.
                if (ent1 != null)
                {
                    GlobalData.BattleEnded();

                    if (GlobalData.BATTLEVICTORY)
                    {
                        NPCList.Remove(ent1);
                        GameLogic.SetValue("GotForest4Entity");
                        // The won unit joins the player's party at level 35 with CurrentHP set to
                        // 0.
                        RPG.PlayerUnits.NormalUnit n = new RPG.PlayerUnits.NormalUnit(content, 1, 0, -1, -1);
                        n.GrowToLevel(35, true);
                        n.CurrentHP = 0;
                        player.Party.Add(n);

                        // The rival gains a counterpart: a DarkUnit if its party already has an
                        // ANGEL, otherwise a LightUnit.
                        if (RPG.Player.Rival.Party.Any(e => e.Name == "ANGEL"))
                        {
                            RPG.PlayerUnits.DarkUnit darkUnit = new RPG.PlayerUnits.DarkUnit(content, 1, -1, -1, -1);
                            RPG.Player.Rival.Party.Add(darkUnit);
                        }
                        else
                        {
                            RPG.PlayerUnits.LightUnit lightUnit = new RPG.PlayerUnits.LightUnit(content, 1, -1, -1, -1);
                            RPG.Player.Rival.Party.Add(lightUnit);
                        }
                       
                    }
                    else
                    {
                        // On a loss the flag is cleared, so the block above can start the fight
                        // again while ent1 is still in NPCList.
                        GameLogic.UnSetValue("Forest4Entity");
                    }
                }
            }


            if (!GameLogic.GetValue("RivalBattleF4"))
            {
                if (rival != null)
                {
                    // rival is null if the flag was set at load or the party setup threw, and
                    // either case skips the trigger.
                    if (rival.StartBattle)
                    {
                        //LOAD BATTLE
                        SpecialNum = RPG.Player.Rival.Party.Count();
                        // Builds one entry per rival unit. For a five-unit party, SpecialNum is 5
                        // and each index x gets that unit's Name, its Level and the AbilityName of
                        // MoveSet slots 0 to 3, so every unit needs four moves.
                        specialMoves = new System.Collections.Generic.List<string>[SpecialNum];
                        specialUnit = new string[SpecialNum];
            
                        speciallevel = new int[SpecialNum];
                        for (int x = 0; x < SpecialNum; x++)
                        {

                            specialMoves[x] = new System.Collections.Generic.List<string>();
                            specialUnit[x] = RPG.Player.Rival.Party.ElementAt(x).Name;
                            speciallevel[x] = RPG.Player.Rival.Party.ElementAt(x).Level;
                            for (int y = 0; y < 4; y++)
                            {
                                specialMoves[x].Add(RPG.Player.Rival.Party.ElementAt(x).MoveSet[y].AbilityName);
                            }
                        }

                        // Set before the fight so the rival battle starts only once.
                        GameLogic.SetValue("RivalBattleF4");
                        GlobalData.BATTLED = "RivalBattleF4";
                        GlobalData.SPECIALBATTLE = true;
                        GlobalData.ENCHEBATTLE = true;
                        StartBattle = true;
                        FadeOut = true;
                        RPG.Sound.SoundManager.PlaySound(4);
                        isSpecial = true;

                        // Arms the post-battle sequence below.
                        DoOnce = 0;
                    }
                }
            }
            if (!RPG.Area.GlobalData.BATTLING)
            {
                // Fires once, after the battle is over (BATTLING false) and StartBattle is clear,
                // and switches the rival to its follow-up dialogue. rival is non-null here because
                // DoOnce only becomes 0 inside the rival null check.
                if (DoOnce == 0 && !StartBattle)
                {
                    DoOnce = 1;
                    rival.SETTEXT("F4\\RIVALBATTLE1");

                    rival.SetTalking();
                }
               
            }
            if (rival != null)
            {
                if (!rival.isTalking)
                {
                    // Once the follow-up talk ends, the text box is moved off screen and the rival
                    // walks to tile (50, 82) at speed 1.7. Moving DoOnce to 2 stops this from
                    // repeating.
                    if (DoOnce == 1)
                    {
                        rival.TextBox.Position = new Vector2(1000, 2000);
                        rival.WalkTo(new Vector2(50, 82), 1.7f, false);
                        
                        DoOnce++;
                    }
                }

                if (rival.MoveComplete)
                {
                    // Runs on every update while MoveComplete holds. It resets the collision cell
                    // at the rival's coordinate to 0, then parks the rival at (99, 99) with its
                    // sprite off screen, so later passes reset the cell at (99, 99).
                    Collisions[(int)rival.Coord.X, (int)rival.Coord.Y] = 0;
                    rival.Coord = new Vector2(99, 99);
                    rival.currentSprite.Position = new Vector2(1000, 2000);
                }
            }
            
            // The base update runs last, after this area has set the ref flags.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

    }
}
