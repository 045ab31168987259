/*
 * Sets up an area filled with static scenery NPCs and a group of three generals that share one
 * flag, K5General. LoadLogic places seventeen StaticNPCs using the K5\\NPC1 and K5\\NPC2 assets
 * and, while the flag is unset, three BattleNPCs side by side on row 21. Once the flag becomes
 * true after the load, UpdateLogic switches all three to their second text together, and it
 * prepares a reload of area K5 when any of them starts a battle.
 */
using Editor.SpriteClasses;
using RPG.Player;
using RPG.Area.NPC;

namespace RPG.Area.Logic
{
    class KimFive : LogicBase
    {
        /// <summary>
        /// GenB, GenB1 and GenB2 are created together or not at all, so UpdateLogic checks only
        /// GenB for null before using all three.
        /// </summary>
        public BattleNPC GenB { get; set; }
        public BattleNPC GenB1 { get; set; }
        public BattleNPC GenB2 { get; set; }
        /// <summary>
        /// Static and never set back to true in this class, so the three-way text switch below runs
        /// at most once while the program runs.
        /// </summary>
        static bool once = true;

        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            DisplayName = "...";

            AddBirds(theContentManager);

            SoundFile = 30;
            hasBattle = false;

            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(78, 28), theContentManager, "K5\\NPC1", "mandead", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(80, 31), theContentManager, "K5\\NPC1", "mandead1", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(79, 33), theContentManager, "K5\\NPC2", "head4", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(76, 34), theContentManager, "K5\\NPC1", "mandead", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(73, 36), theContentManager, "K5\\NPC1", "mandead1", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(70, 34), theContentManager, "K5\\NPC1", "mandead1", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(68, 29), theContentManager, "K5\\NPC2", "head4", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(67, 36), theContentManager, "K5\\NPC1", "mandead", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(73, 38), theContentManager, "K5\\NPC1", "mandead1", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(64, 30), theContentManager, "K5\\NPC2", "head2", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(62, 28), theContentManager, "K5\\NPC1", "mandead1", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(84, 30), theContentManager, "K5\\NPC2", "leg1", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(77, 26), theContentManager, "K5\\NPC1", "mandead1", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(49, 26), theContentManager, "K5\\NPC2", "head1", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(53, 27), theContentManager, "K5\\NPC1", "mandead", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(81, 28), theContentManager, "K5\\NPC2", "head4", NPCTYPE.STATIC));
            NPCList.Add(new StaticNPC(new Microsoft.Xna.Framework.Vector2(68, 27), theContentManager, "K5\\NPC1", "mandead", NPCTYPE.STATIC));

            // All three BattleNPCs are keyed to the same K5General flag and use the same battle
            // and text assets; only their x position (50, 51, 52) and sprite name differ.
            if (!GameLogic.GetValue("K5General"))
            {
                StaticNPC SL = new StaticNPC(new Microsoft.Xna.Framework.Vector2(50, 21), theContentManager, "ROUTE7\\GEN", "general2", NPCTYPE.STATIC);
                GenB = new BattleNPC("BATTLENPC\\K5\\GEN\\H-1", "BATTLENPC\\K5\\GEN\\H-2", "K5\\GEN\\H-p", SL, "K5General", false, 1);
                StaticNPC SL1 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(51, 21), theContentManager, "ROUTE7\\GEN", "general3", NPCTYPE.STATIC);
                GenB1 = new BattleNPC("BATTLENPC\\K5\\GEN\\H-1", "BATTLENPC\\K5\\GEN\\H-2", "K5\\GEN\\H-p", SL1, "K5General", false, 1);
                StaticNPC SL2 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(52, 21), theContentManager, "ROUTE7\\GEN", "general4", NPCTYPE.STATIC);
                GenB2 = new BattleNPC("BATTLENPC\\K5\\GEN\\H-1", "BATTLENPC\\K5\\GEN\\H-2", "K5\\GEN\\H-p", SL2, "K5General", false, 1);

                GenB1.npc.TYPE = NPCTYPE.STATIC;
                GenB.npc.TYPE = NPCTYPE.STATIC;
                GenB2.npc.TYPE = NPCTYPE.STATIC;

                // Added in reverse order, so BattleNpcList holds them as GenB2, GenB1, GenB.
                BattleNpcList.Add(GenB2);
                BattleNpcList.Add(GenB1);
                BattleNpcList.Add(GenB);

            }

            base.LoadLogic(theContentManager);
        }

        public override void UpdateLogic(RPG.Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            // GenB is non-null only if K5General was false when LoadLogic ran, so this block
            // handles the flag becoming true after the area loaded.
            if (GameLogic.GetValue("K5General"))
            {
                if (GenB != null)
                {
                    if (once)
                    {
                        GenB.npc.SETTEXT(GenB.TextFile2);
                        GenB1.npc.SETTEXT(GenB1.TextFile2);
                        GenB2.npc.SETTEXT(GenB2.TextFile2);
                        once = false;
                    }

                    // Any one of the three starting a battle is enough to fade out and reload K5
                    // at the player's coordinates, truncated to whole numbers by the casts.
                    if (GenB.npc.StartBattle || GenB1.npc.StartBattle || GenB2.npc.StartBattle)
                    {
                        GlobalData.PERFORMFADEOUT = true;
                        GlobalData.AreaName = "K5";
                        GlobalData.xPos = (int)player.Coord.X;
                        GlobalData.yPos = (int)player.Coord.Y;
                    }
                }
            }

            // Called after any GlobalData changes above, so they are in place when the base update
            // runs.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }
}
