/*
 * Sets up and runs an area with six general battle NPCs, each tied to its own DefeatedGeneralKE
 * flag. LoadLogic reads the flags. Each general whose flag is still false gets a BattleNPC plus
 * KE\\BLOCKED static NPCs, and a further KE\\BLOCKED NPC at (19, 21) is added unless all six flags
 * are set. UpdateLogic runs every frame: it shows a welcome NPC while WelcomeMessage is unset, and
 * for generals created at load whose flag has since become true it swaps in their second text and
 * prepares a reload of the area when their NPC starts a battle. The static once field links the
 * two methods: LoadLogic resets it and UpdateLogic clears it.
 */
using Editor.SpriteClasses;
using RPG.Player;
using RPG.Area.NPC;
using Microsoft.Xna.Framework;

namespace RPG.Area.Logic
{
    class KimEnd : LogicBase
    {
        /// <summary>
        /// Static, so it outlives any one instance; LoadLogic sets it back to true, and the first
        /// general branch in UpdateLogic that finds its flag set clears it, so after a load at most
        /// one general gets its text switched.
        /// </summary>
        static bool once = true;
        /// <summary>
        /// Gen1 to Gen6 stay null for any general whose flag was already set when LoadLogic ran;
        /// UpdateLogic relies on that null to skip them.
        /// </summary>
        public BattleNPC Gen1 { get; set; }
        public BattleNPC Gen2 { get; set; }
        public BattleNPC Gen3 { get; set; }
        public BattleNPC Gen4 { get; set; }
        public BattleNPC Gen5 { get; set; }
        public BattleNPC Gen6 { get; set; }
        /// <summary>
        /// Created in UpdateLogic only while WelcomeMessage is unset; null otherwise.
        /// </summary>
        public NPCBase WELCOME;
        /// <summary>
        /// Only ever set to true, in LoadLogic when all six DefeatedGeneralKE flags are set; while
        /// it is false, the extra KE\\BLOCKED NPC at (19, 21) is added.
        /// </summary>
        public bool CanAdvance { get; set; }

        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            DisplayName = "UNKNOWN";

            SoundFile = 56;
            hasBattle = false;

            // Each of the six blocks follows the same pattern: the general's StaticNPC is wrapped
            // in a BattleNPC keyed by its flag, then KE\\BLOCKED NPCs are placed, one three rows
            // below the general (33,1 gives 33,4) and one on row 16 at x = 5, 8, 11, 14 or 17.
            if (!GameLogic.GetValue("DefeatedGeneralKE1"))
            {
                StaticNPC SL = new StaticNPC(new Vector2(33, 1), theContentManager, "TOWN4\\SOLDIER13", "general5", NPCTYPE.STATIC);
                Gen1 = new BattleNPC("BATTLENPC\\KE\\GEN1\\H-1", "BATTLENPC\\KE\\GEN1\\H-2", "KE\\GEN1\\H-p", SL, "DefeatedGeneralKE1", false, 1);
                BattleNpcList.Add(Gen1);

                NPCList.Add(new StaticNPC(new Vector2(33, 4), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
                NPCList.Add(new StaticNPC(new Vector2(5, 16), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
            }

            if (!GameLogic.GetValue("DefeatedGeneralKE2"))
            {
                StaticNPC SL = new StaticNPC(new Vector2(51, 1), theContentManager, "TOWN4\\SOLDIER14", "general2", NPCTYPE.STATIC);
                Gen2 = new BattleNPC("BATTLENPC\\KE\\GEN2\\H-1", "BATTLENPC\\KE\\GEN2\\H-2", "KE\\GEN2\\H-p", SL, "DefeatedGeneralKE2", false, 1);
                BattleNpcList.Add(Gen2);

                NPCList.Add(new StaticNPC(new Vector2(51, 4), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
                NPCList.Add(new StaticNPC(new Vector2(8, 16), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
            }

            if (!GameLogic.GetValue("DefeatedGeneralKE3"))
            {
                StaticNPC SL = new StaticNPC(new Vector2(67, 1), theContentManager, "TOWN4\\SOLDIER13", "general1", NPCTYPE.STATIC);
                Gen3 = new BattleNPC("BATTLENPC\\KE\\GEN3\\H-1", "BATTLENPC\\KE\\GEN3\\H-2", "KE\\GEN3\\H-p", SL, "DefeatedGeneralKE3", false, 1);
                BattleNpcList.Add(Gen3);

                NPCList.Add(new StaticNPC(new Vector2(67, 4), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
                NPCList.Add(new StaticNPC(new Vector2(11, 16), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
            }

            if (!GameLogic.GetValue("DefeatedGeneralKE4"))
            {
                StaticNPC SL = new StaticNPC(new Vector2(84, 1), theContentManager, "TOWN4\\SOLDIER14", "general3", NPCTYPE.STATIC);
                Gen4 = new BattleNPC("BATTLENPC\\KE\\GEN4\\H-1", "BATTLENPC\\KE\\GEN4\\H-2", "KE\\GEN4\\H-p", SL, "DefeatedGeneralKE4", false, 1);
                BattleNpcList.Add(Gen4);

                NPCList.Add(new StaticNPC(new Vector2(84, 4), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
                NPCList.Add(new StaticNPC(new Vector2(14, 16), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
            }

            if (!GameLogic.GetValue("DefeatedGeneralKE5"))
            {
                StaticNPC SL = new StaticNPC(new Vector2(72, 14), theContentManager, "TOWN4\\SOLDIER13", "general6", NPCTYPE.STATIC);
                Gen5 = new BattleNPC("BATTLENPC\\KE\\GEN5\\H-1", "BATTLENPC\\KE\\GEN5\\H-2", "KE\\GEN5\\H-p", SL, "DefeatedGeneralKE5", false, 1);
                BattleNpcList.Add(Gen5);

                NPCList.Add(new StaticNPC(new Vector2(72, 17), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
                NPCList.Add(new StaticNPC(new Vector2(17, 16), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
            }

            // The sixth general adds only one KE\\BLOCKED NPC, at (91, 17), with no row-16
            // counterpart.
            if (!GameLogic.GetValue("DefeatedGeneralKE6"))
            {
                StaticNPC SL = new StaticNPC(new Vector2(91, 14), theContentManager, "TOWN4\\SOLDIER14", "general4", NPCTYPE.STATIC);
                Gen6 = new BattleNPC("BATTLENPC\\KE\\GEN6\\H-1", "BATTLENPC\\KE\\GEN6\\H-2", "KE\\GEN6\\H-p", SL, "DefeatedGeneralKE6", false, 1);
                BattleNpcList.Add(Gen6);

                NPCList.Add(new StaticNPC(new Vector2(91, 17), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
            }


            // Runs after all six blocks so it covers whichever generals were added; it sets every
            // entry in BattleNpcList to NPCTYPE.STATIC, and with all flags set this method adds
            // none.
            foreach (BattleNPC gen in BattleNpcList)
            {
                gen.npc.TYPE = NPCTYPE.STATIC;
            }

            // For example, with KE1 to KE5 set and KE6 unset this test is false, CanAdvance is not
            // set here, and the marker at (19, 21) is still added.
            if (GameLogic.GetValue("DefeatedGeneralKE1") && GameLogic.GetValue("DefeatedGeneralKE2") && GameLogic.GetValue("DefeatedGeneralKE3") && GameLogic.GetValue("DefeatedGeneralKE4") && GameLogic.GetValue("DefeatedGeneralKE5") && GameLogic.GetValue("DefeatedGeneralKE6"))
            {
                CanAdvance = true;
            }

            if (!CanAdvance)
            {
                NPCList.Add(new StaticNPC(new Vector2(19, 21), theContentManager, "KE\\BLOCKED", "Empty", NPCTYPE.STATIC));
            }

            // Reset on every load because the field is static and UpdateLogic may have cleared it
            // during an earlier run of the area.
            once = true;

           // Called after NPCList and BattleNpcList are filled.
           base.LoadLogic(theContentManager);
        }

        public override void UpdateLogic(RPG.Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            // After SetValue marks WelcomeMessage below, this check fails on later frames, so the
            // welcome NPC is created and added only once.
            if (!GameLogic.GetValue("WelcomeMessage"))
            {
                WELCOME = new StaticNPC(new Vector2(99, 99), content, "KE/WELCOME", "Empty", NPCTYPE.STATIC);
                NPCList.Add(WELCOME);

                // SetTalking is called right after the NPC is added to NPCList, in the same frame
                // it is created.
                WELCOME.SetTalking();

                GameLogic.SetValue("WelcomeMessage");
            }

            // Gen1 is non-null only if DefeatedGeneralKE1 was false at load, so this block acts on
            // a general whose flag became true after LoadLogic ran.
            if (GameLogic.GetValue("DefeatedGeneralKE1"))
            {
                if (Gen1 != null)
                {
                    if (once)
                    {
                        // Switches the NPC to the BattleNPC's second text file; gated by the
                        // shared once flag.
                        Gen1.npc.SETTEXT(Gen1.TextFile2);
                        once = false;
                    }

                    // When the NPC reports StartBattle, GlobalData is set to fade out and load
                    // area KE again at the player's current coordinates; the (int) casts truncate,
                    // so an X of 33.7 becomes 33.
                    if (Gen1.npc.StartBattle)
                    {
                        GlobalData.PERFORMFADEOUT = true;
                        GlobalData.AreaName = "KE";
                        GlobalData.xPos = (int)player.Coord.X;
                        GlobalData.yPos = (int)player.Coord.Y;
                    }
                }
            }

            // Same handling as Gen1; if an earlier branch has already cleared once since the last
            // load, the text switch here is skipped.
            if (GameLogic.GetValue("DefeatedGeneralKE2"))
            {
                if (Gen2 != null)
                {
                    if (once)
                    {
                        Gen2.npc.SETTEXT(Gen2.TextFile2);
                        once = false;
                    }

                    if (Gen2.npc.StartBattle)
                    {
                        GlobalData.PERFORMFADEOUT = true;
                        GlobalData.AreaName = "KE";
                        GlobalData.xPos = (int)player.Coord.X;
                        GlobalData.yPos = (int)player.Coord.Y;
                    }
                }
            }

            if (GameLogic.GetValue("DefeatedGeneralKE3"))
            {
                if (Gen3 != null)
                {
                    if (once)
                    {
                        Gen3.npc.SETTEXT(Gen3.TextFile2);
                        once = false;
                    }

                    if (Gen3.npc.StartBattle)
                    {
                        GlobalData.PERFORMFADEOUT = true;
                        GlobalData.AreaName = "KE";
                        GlobalData.xPos = (int)player.Coord.X;
                        GlobalData.yPos = (int)player.Coord.Y;
                    }
                }
            }

            if (GameLogic.GetValue("DefeatedGeneralKE4"))
            {
                if (Gen4 != null)
                {
                    if (once)
                    {
                        Gen4.npc.SETTEXT(Gen4.TextFile2);
                        once = false;
                    }

                    if (Gen4.npc.StartBattle)
                    {
                        GlobalData.PERFORMFADEOUT = true;
                        GlobalData.AreaName = "KE";
                        GlobalData.xPos = (int)player.Coord.X;
                        GlobalData.yPos = (int)player.Coord.Y;
                    }
                }
            }

            if (GameLogic.GetValue("DefeatedGeneralKE5"))
            {
                if (Gen5 != null)
                {
                    if (once)
                    {
                        Gen5.npc.SETTEXT(Gen5.TextFile2);
                        once = false;
                    }

                    if (Gen5.npc.StartBattle)
                    {
                        GlobalData.PERFORMFADEOUT = true;
                        GlobalData.AreaName = "KE";
                        GlobalData.xPos = (int)player.Coord.X;
                        GlobalData.yPos = (int)player.Coord.Y;
                    }
                }
            }

            if (GameLogic.GetValue("DefeatedGeneralKE6"))
            {
                if (Gen6 != null)
                {
                    if (once)
                    {
                        Gen6.npc.SETTEXT(Gen6.TextFile2);
                        once = false;
                    }

                    if (Gen6.npc.StartBattle)
                    {
                        GlobalData.PERFORMFADEOUT = true;
                        GlobalData.AreaName = "KE";
                        GlobalData.xPos = (int)player.Coord.X;
                        GlobalData.yPos = (int)player.Coord.Y;
                    }
                }
            }



           // Called after the general checks, so any GlobalData changes made above are already in
           // place when the base update runs.
           base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }
}
