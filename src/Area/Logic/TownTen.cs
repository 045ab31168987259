/*
 * Builds and runs the East Port area. LoadLogic fills the inherited NPC and battle-NPC lists, and
 * UpdateLogic, called each frame, handles a rest spot, a one-time rival battle and the clearing of
 * mission 15's creatures before passing control to the base class. GameLogic progress flags decide
 * what is placed at load, so the layout changes once a flag is set. The rival sequence is a small
 * state machine kept in DoOnce and shared between the battle trigger and the later dialogue and
 * walk-away steps. LoadLogic must run first, because UpdateLogic reads the rival and
 * MissionCreature fields that it fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.NPC;
using RPG.Input;

namespace RPG.Area.Logic
{
    /// <summary>
    /// Area logic for East Port. The base class owns the NPC lists, the special-battle fields and
    /// the per-frame hooks that are overridden here.
    /// </summary>
    class TownTen :LogicBase
    {
        #region Constructor
        public TownTen()
        { }
        #endregion

        #region Public Properties
        
        /// <summary>
        /// The battle rival created in LoadLogic. It stays null when RivalBattleT10 was already set
        /// at load, or when the setup block threw before creating it. The null checks in
        /// UpdateLogic depend on this.
        /// </summary>
        public Rival rival { get; set; }

        /// <summary>
        /// Rival sequence state: -1 idle after load, 0 battle just triggered, 1 post-battle
        /// dialogue showing, 2 rival walking away.
        /// </summary>
        public int DoOnce { get; set; }

        /// <summary>
        /// The four mission 15 opponents. This is non-null only when mission 15 was started but not
        /// finished at load.
        /// </summary>
        public BattleNPC[] MissionCreature { get; set; }

        #endregion

        #region MonoGame/XNA methods

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "EAST PORT";

            // The (99, 99) coordinate matches the one UpdateLogic uses to park NPCs that leave the
            // scene.
            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));
            NPCList.Add(new NPCWoman(new Vector2(21, 84), theContentManager, NPCTYPE.DEFAULT, "TOWN10\\NPC1", "Woman8"));
            NPCList.Add(new Man12(new Vector2(54, 21), theContentManager, NPCTYPE.MOVING, "TOWN10\\NPC2"));
            NPCList.Add(new Man11(new Vector2(57, 24), theContentManager, NPCTYPE.MOVING, "TOWN10\\NPC3"));
            NPCList.Add(new NPCWoman(new Vector2(47, 24), theContentManager, NPCTYPE.MOVING, "TOWN10\\NPC4", "Woman5"));
            NPCList.Add(new Man10(new Vector2(48, 24), theContentManager, NPCTYPE.MOVING, "TOWN10\\NPC5"));

            // Man2 stays unless all four of MissionComplete14 through MissionComplete17 are set.
            // For example, with 14, 15 and 16 done but 17 not, the second operand is true and the
            // NPC is still added.
            if (!(GameLogic.GetValue("MissionComplete14") && GameLogic.GetValue("MissionComplete15") &&
                GameLogic.GetValue("MissionComplete16")) || !GameLogic.GetValue("MissionComplete17"))
            {
                NPCList.Add(new Man2(new Vector2(56, 34), theContentManager, NPCTYPE.DEFAULT, "TOWN10\\NPC6"));
            }
            
            NPCList.Add(new StaticNPC(new Vector2(49, 38), theContentManager, "TOWN7\\NPC12", "BoatSail", NPCTYPE.STATIC));

            AddBirds(theContentManager);

            SoundFile = 36;
            hasBattle = false;

            // Any exception thrown in this block is discarded, so the area still loads. If the
            // exception comes before the rival is created, the area has no battle rival.
            try
            {
                
                // The rival party is rebuilt only while the battle is still pending. After the
                // flag is set, neither the party nor the rival NPC is touched.
                if (GameLogic.GetValue("RivalBattleT10") == false)
                {
                    // This checks only that the party is non-empty, but the code below indexes
                    // members 1 to 3, so it expects four members.
                    if (Player.Rival.Party != null && Player.Rival.Party.Count() > 0)
                    {

                        // The lead member is grown to level 30 and all four of its move slots are
                        // overwritten.
                        Player.Rival.Party[0].GrowToLevel(30, true);
                        Player.Rival.Party[0].MoveSet[0] = new Abilities.Tornado(theContentManager);
                        Player.Rival.Party[0].MoveSet[1] = new Abilities.Bombard(theContentManager);
                        Player.Rival.Party[0].MoveSet[2] = new Abilities.Boost(theContentManager);
                        Player.Rival.Party[0].MoveSet[3] = new Abilities.Restore(theContentManager);

                        // The other members get levels 31, 32 and 30. Their moves are then chosen
                        // from each member's name, with a fallback set for any other name.
                        Player.Rival.Party[1].GrowToLevel(31, true);
                        Player.Rival.Party[2].GrowToLevel(32, true);
                        Player.Rival.Party[3].GrowToLevel(30, true);

                        // Slot 1 receives a fixed four-move set picked by its name. A name that is
                        // neither BISON nor LION falls through to the else branch.
                        if (Player.Rival.Party[1].Name == "BISON")
                        {
                            Player.Rival.Party[1].MoveSet[0] = new Abilities.Thorns(theContentManager);
                            Player.Rival.Party[1].MoveSet[1] = new Abilities.Hinder(theContentManager);
                            Player.Rival.Party[1].MoveSet[2] = new Abilities.Brace(theContentManager);
                            Player.Rival.Party[1].MoveSet[3] = new Abilities.Thorns(theContentManager);
                        }
                        else if (Player.Rival.Party[1].Name == "LION")
                        {
                            Player.Rival.Party[1].MoveSet[0] = new Abilities.FireCleave(theContentManager);
                            Player.Rival.Party[1].MoveSet[1] = new Abilities.FireBlade(theContentManager);
                            Player.Rival.Party[1].MoveSet[2] = new Abilities.MegaHex(theContentManager);
                            Player.Rival.Party[1].MoveSet[3] = new Abilities.FireCleave(theContentManager);
                        }
                        else
                        {
                            Player.Rival.Party[1].MoveSet[0] = new Abilities.Bubble(theContentManager);
                            Player.Rival.Party[1].MoveSet[1] = new Abilities.MegaHex(theContentManager);
                            Player.Rival.Party[1].MoveSet[2] = new Abilities.Meditate(theContentManager);
                            Player.Rival.Party[1].MoveSet[3] = new Abilities.Restore(theContentManager);
                        }

                        // Slot 2 is matched on a different pair of names from slots 1 and 3.
                        if (Player.Rival.Party[2].Name == "TITAN")
                        {
                            Player.Rival.Party[2].MoveSet[0] = new Abilities.EarthStrike(theContentManager);
                            Player.Rival.Party[2].MoveSet[1] = new Abilities.Boost(theContentManager);
                            Player.Rival.Party[2].MoveSet[2] = new Abilities.Fissure(theContentManager);
                            Player.Rival.Party[2].MoveSet[3] = new Abilities.Regen(theContentManager);
                        }
                        else if (Player.Rival.Party[2].Name == "TALON")
                        {
                            Player.Rival.Party[2].MoveSet[0] = new Abilities.WingStrike(theContentManager);
                            Player.Rival.Party[2].MoveSet[1] = new Abilities.Tornado(theContentManager);
                            Player.Rival.Party[2].MoveSet[2] = new Abilities.Tornado(theContentManager);
                            Player.Rival.Party[2].MoveSet[3] = new Abilities.Agility(theContentManager);
                        }
                        else
                        {
                            Player.Rival.Party[2].MoveSet[0] = new Abilities.Lightning(theContentManager);
                            Player.Rival.Party[2].MoveSet[1] = new Abilities.Voltage(theContentManager);
                            Player.Rival.Party[2].MoveSet[2] = new Abilities.MegaHex(theContentManager);
                            Player.Rival.Party[2].MoveSet[3] = new Abilities.Meditate(theContentManager);
                        }

                        // Slot 3 uses the same names as slot 1 but different move sets for the
                        // BISON and fallback cases.
                        if (Player.Rival.Party[3].Name == "BISON")
                        {
                            Player.Rival.Party[3].MoveSet[0] = new Abilities.Thorns(theContentManager);
                            Player.Rival.Party[3].MoveSet[1] = new Abilities.LeafStrike(theContentManager);
                            Player.Rival.Party[3].MoveSet[2] = new Abilities.Boost(theContentManager);
                            Player.Rival.Party[3].MoveSet[3] = new Abilities.Thorns(theContentManager);
                        }
                        else if (Player.Rival.Party[3].Name == "LION")
                        {
                            Player.Rival.Party[3].MoveSet[0] = new Abilities.FireCleave(theContentManager);
                            Player.Rival.Party[3].MoveSet[1] = new Abilities.FireBlade(theContentManager);
                            Player.Rival.Party[3].MoveSet[2] = new Abilities.MegaHex(theContentManager);
                            Player.Rival.Party[3].MoveSet[3] = new Abilities.FireCleave(theContentManager);
                        }
                        else
                        {
                            Player.Rival.Party[3].MoveSet[0] = new Abilities.Bubble(theContentManager);
                            Player.Rival.Party[3].MoveSet[1] = new Abilities.WaterStrike(theContentManager);
                            Player.Rival.Party[3].MoveSet[2] = new Abilities.Hinder(theContentManager);
                            Player.Rival.Party[3].MoveSet[3] = new Abilities.Regen(theContentManager);
                        }

                    }

                    // Placing the rival NPC is what makes the battle reachable. UpdateLogic waits
                    // for this NPC's StartBattle.
                    rival = new Rival(new Vector2(57, 32), theContentManager, NPCTYPE.DEFAULT, "TOWN10\\RIVALBATTLE");
                    NPCList.Add(rival);
                }
            }
            catch
            { }


            // The state is reset on every load, so an interrupted post-battle sequence does not
            // resume after re-entering.
            DoOnce = -1;
            // The beetles appear only while mission 15 is active, meaning started and not yet
            // complete.
            if (GameLogic.GetValue("MissionStart15")
                && !GameLogic.GetValue("MissionComplete15"))
            {
                // Four beetle sprites fill a 2x2 block of tiles at (63..64, 26..27). All of them
                // share the same dialogue key.
                StaticNPC x1 = new StaticNPC(new Vector2(63, 26), theContentManager, "ROUTE1\\NPC3", "Beetle", NPCTYPE.STATIC);
                StaticNPC x2 = new StaticNPC(new Vector2(64, 26), theContentManager, "ROUTE1\\NPC3", "Beetle", NPCTYPE.STATIC);
                StaticNPC x3 = new StaticNPC(new Vector2(63, 27), theContentManager, "ROUTE1\\NPC3", "Beetle", NPCTYPE.STATIC);
                StaticNPC x4 = new StaticNPC(new Vector2(64, 27), theContentManager, "ROUTE1\\NPC3", "Beetle", NPCTYPE.STATIC);

                // The array slots are filled out of order: x4 goes to index 0 and x1 to x3 go to
                // indices 1 to 3. Every slot is filled before the loop below reads them. Each
                // BattleNPC is tied to the MissionComplete15 flag.
                MissionCreature = new BattleNPC[4];
                BattleNpcList.Add(MissionCreature[1] = new BattleNPC("BATTLENPC\\Mission\\H15\\H-1", "BATTLENPC\\Mission\\H15\\H-2", "Mission\\H15\\H-p", x1, "MissionComplete15",false,1));
                BattleNpcList.Add(MissionCreature[2] = new BattleNPC("BATTLENPC\\Mission\\H15\\H-1", "BATTLENPC\\Mission\\H15\\H-2", "Mission\\H15\\H-p", x2, "MissionComplete15", false, 1));
                BattleNpcList.Add(MissionCreature[3] = new BattleNPC("BATTLENPC\\Mission\\H15\\H-1", "BATTLENPC\\Mission\\H15\\H-2", "Mission\\H15\\H-p", x3, "MissionComplete15", false, 1));
                BattleNpcList.Add(MissionCreature[0] = new BattleNPC("BATTLENPC\\Mission\\H15\\H-1", "BATTLENPC\\Mission\\H15\\H-2", "Mission\\H15\\H-p", x4, "MissionComplete15", false, 1));

                // The NPC type is forced to STATIC on every wrapped sprite after the wrappers are
                // built.
                for (int i = 0; i < 4; i++)
                {
                    MissionCreature[i].npc.TYPE = NPCTYPE.STATIC;
                }

            }


            // The base load runs last, after this area has filled its lists.
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        { }
        
       /// <summary>
       /// The field is static, so the count is shared by every TownTen instance and carries over
       /// between visits.
       /// </summary>
       private static int inputcounter = 0;

        public override void UpdateLogic(Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            if (canMove)
            {
                // The counter advances only on frames where the player can move. It is reset only
                // after a rest, so the 50-frame wait applies after each rest.
                inputcounter++;
                if (inputcounter > 50)
                {
                    // The player must stand at (21, 83), one tile from the woman at (21, 84), and
                    // face direction 1.
                    if (player.Direction == 1 && player.Coord == new Vector2(21, 83))
                    {
                        if (UserInput.OK())
                        {
                            // This raises the global rest request. The counter reset stops a held
                            // OK from triggering it again for another 50 movable frames.
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            // The flag check makes the trigger fire only once. The null check skips it when no
            // rival was placed.
            if(GameLogic.GetValue("RivalBattleT10") == false && rival != null)
            {
                if(rival.StartBattle)
                {
                    // The rival's current party is copied into the inherited special-battle
                    // fields. Each of the SpecialNum members contributes its name, level and four
                    // move names.
                    SpecialNum = Player.Rival.Party.Count();
                    specialMoves = new List<string>[SpecialNum];
                    specialUnit = new string[SpecialNum];
                    speciallevel = new int[SpecialNum];

                    for (int i = 0; i < SpecialNum; i++)
                    {
                        specialMoves[i] = new List<string>();
                        specialUnit[i] = Player.Rival.Party.ElementAt(i).Name;
                        speciallevel[i] = Player.Rival.Party.ElementAt(i).Level;

                        // Exactly four moves are read per member, so every member needs four
                        // filled MoveSet slots.
                        for (int j = 0; j < 4; j++)
                        {
                            specialMoves[i].Add(Player.Rival.Party.ElementAt(i).MoveSet[j].AbilityName);
                        }
                    }

                    // The flag is set before the battle starts, so a later load will not place the
                    // rival again.
                    GameLogic.SetValue("RivalBattleT10");
                    GlobalData.BATTLED = "RivalBattleT10";
                    GlobalData.SPECIALBATTLE = true;
                    GlobalData.ENCHEBATTLE = true;
                    StartBattle = true;
                    FadeOut = true;

                    Sound.SoundManager.PlaySound(4);
                    isSpecial = true;

                    // This starts the post-battle sequence. It is the only place DoOnce becomes 0,
                    // and that always happens with rival non-null.
                    DoOnce = 0;
                }
            }

            // StartBattle is a ref flag the caller clears later, so this waits for a frame after
            // the battle when nothing is battling. The rival is not null-checked here because
            // DoOnce 0 implies it exists.
            if(GlobalData.BATTLING == false && DoOnce == 0 && StartBattle == false)
            {
                DoOnce = 1;
                // The dialogue is swapped to the post-battle text and shown.
                rival.SETTEXT("TOWN10\\RIVALBATTLE1");
                rival.SetTalking();
            }

            if (rival != null)
            {
                // When the dialogue closes, the rival walks to (57, 23) at speed 1.7. Moving
                // DoOnce to 2 makes the walk start only once.
                if (rival.isTalking == false && DoOnce == 1)
                {
                    // The text box is moved to an off-screen position so it is not drawn during
                    // the walk.
                    rival.TextBox.Position = new Vector2(1000, 2000);
                    rival.WalkTo(new Vector2(57, 23), 1.7f, false);
                    DoOnce++;
                }

                // After the walk, the rival's collision tile is cleared and the rival is parked at
                // (99, 99) with its sprite off-screen. This check does not depend on DoOnce, so it
                // repeats on every frame where MoveComplete is true.
                if (rival.MoveComplete)
                {
                    Collisions[(int)rival.Coord.X, (int)rival.Coord.Y] = 0;
                    rival.Coord = new Vector2(99, 99);
                    rival.currentSprite.Position = new Vector2(1000, 2000);
                }
            }

            // Clearing happens only while mission 15 is the current mission and its completion
            // flag is set.
            if (MissionCreature != null)
            {
                if (GlobalData.CURRENTMISSION == 15)
                {
                    if (GameLogic.GetValue("MissionComplete15"))
                    {
                        // The loop iterates over a List copy of the array. Each creature's
                        // collision tile is freed before it is parked at (99, 99).
                        foreach (BattleNPC bNPC in MissionCreature.ToList<BattleNPC>())
                        {
                            Collisions[(int)bNPC.npc.Coord.X, (int)bNPC.npc.Coord.Y] = 0;
                            bNPC.npc.Coord = new Vector2(99, 99);
                            bNPC.npc.currentSprite.Position = new Vector2(1000, 2000);
                        }

                        // The current mission is marked finished. This runs on every frame the
                        // conditions above still hold.
                        GlobalData.SetMissionFinished();
                    }
                }
            }

            // The base update runs after the area steps, so it sees any changes made to canMove,
            // StartBattle, FadeOut and Collisions.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
        
        #endregion
    }
}
