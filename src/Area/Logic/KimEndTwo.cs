/*
 * Runs the final area in one of two modes chosen by DefeatedGeneralKIM: while the flag is unset it
 * places a single general battle NPC, and once it is set it loads two credit sprites and rolls
 * them. UpdateLogic either scrolls the credits and waits for input, then sends the party, with HP
 * and MP restored, to MENUMAP at (18, 72), or handles the general's text switch and battle reload.
 * The static once and ScrollTimer fields carry state between frames, and DrawLogic draws the
 * credits over the base drawing.
 */
using Editor.SpriteClasses;
using RPG.Player;
using RPG.Area.NPC;
using Microsoft.Xna.Framework;

namespace RPG.Area.Logic
{
    class KimEndTwo : LogicBase
    {
        /// <summary>
        /// Used by both modes: in credits mode it guards the one-time music and movement setup,
        /// otherwise it guards the general's text switch; LoadLogic resets it.
        /// </summary>
        static bool once = true;
        public BattleNPC Gen1 { get; set; }
        public bool RollCredits { get; set; }
        public Sprite Credits;
        public Sprite Credits2;

        /// <summary>
        /// Counts UpdateLogic calls in credits mode; nothing in this class resets it, and scrolling
        /// starts only once it passes 250.
        /// </summary>
        static int ScrollTimer = 0;

        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            DisplayName = "UNKNOWN";

            SoundFile = 56;
            hasBattle = false;

            // The two branches exclude each other: Gen1 stays null in credits mode and the credit
            // sprites stay null while the general is undefeated, which UpdateLogic and DrawLogic
            // rely on through the null check and RollCredits.
            if (!GameLogic.GetValue("DefeatedGeneralKIM"))
            {
                StaticNPC SL = new StaticNPC(new Vector2(42, 55), theContentManager, "TOWN4\\SOLDIER13", "kim", NPCTYPE.STATIC);
                Gen1 = new BattleNPC("BATTLENPC\\KE\\GENK\\H-1", "BATTLENPC\\KE\\GENK\\H-2", "KE\\GENK\\H-p", SL, "DefeatedGeneralKIM", false, 1);
                BattleNpcList.Add(Gen1);

                foreach (BattleNPC gen in BattleNpcList)
                {
                    gen.npc.TYPE = NPCTYPE.STATIC;
                }
            }
            else
            {
                RollCredits = true;
                Credits = new Sprite(new Vector2(0, 0), 1, "CREDITS", theContentManager);
                // Starts 4000 units below Credits; both move by the same step, so the gap stays
                // 4000 and Credits2 reaches y = 0 when Credits reaches -4000.
                Credits2 = new Sprite(new Vector2(0, 4000), 1, "CREDITS2", theContentManager);
            }

            once = true;

            base.LoadLogic(theContentManager);
        }

        public override void UpdateLogic(RPG.Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            if (RollCredits)
            {
                if (once)
                {
                    // First credits frame only: stops the current background music, plays sound 4
                    // and sets canMove to false.
                    RPG.Sound.SoundManager.StopSound(RPG.Sound.SoundManager.CurrentBGM);

                    RPG.Sound.SoundManager.PlaySound(4);

                    canMove = false;

                    once = false;
                }

                ScrollTimer++;

                if (ScrollTimer > 250)
                {
                    // Scrolls up 0.5 per update, or 1 while OK is held; from y = 0, steps of 0.5
                    // land exactly on -4000 after 8000 updates, where this test fails and
                    // scrolling stops.
                    if (Credits.Position.Y > -4000)
                    {
                        if (RPG.Input.UserInput.OK())
                        {
                            Credits.Position -= new Vector2(0, 1);
                            Credits2.Position -= new Vector2(0, 1);
                        }
                        else
                        {
                            Credits.Position -= new Vector2(0, 0.5f);
                            Credits2.Position -= new Vector2(0, 0.5f);
                        }
                    }
                    else
                    {
                        // OK and MENU do the same thing: fade out to MENUMAP at (18, 72), stop
                        // sound 4 and set each party unit's CurrentHP and CurrentMP to its HP and
                        // MP; both can fire in the same update.
                        if (RPG.Input.UserInput.OK())
                        {
                            GlobalData.PERFORMFADEOUT = true;
                            GlobalData.AreaName = "MENUMAP";
                            GlobalData.xPos = 18;
                            GlobalData.yPos = 72;

                            RPG.Sound.SoundManager.StopSound(4);

                            foreach (RPG.PlayerUnits.Unit unit in player.Party)
                            {
                                unit.CurrentHP = unit.HP;
                                unit.CurrentMP = unit.MP;
                            }
                        }

                        if (RPG.Input.UserInput.MENU())
                        {
                            GlobalData.PERFORMFADEOUT = true;
                            GlobalData.AreaName = "MENUMAP";
                            GlobalData.xPos = 18;
                            GlobalData.yPos = 72;

                            RPG.Sound.SoundManager.StopSound(4);

                            foreach (RPG.PlayerUnits.Unit unit in player.Party)
                            {
                                unit.CurrentHP = unit.HP;
                                unit.CurrentMP = unit.MP;
                            }
                        }
                    }
                }
            }

            if (GameLogic.GetValue("DefeatedGeneralKIM"))
            {
                if (Gen1 != null)
                {
                    if (once)
                    {
                        Gen1.npc.SETTEXT(Gen1.TextFile2);
                        once = false;
                    }

                    // Gen1 is set only when the flag was false at load, so this acts on a win
                    // recorded after LoadLogic; a battle start reloads area KE1 at the player's
                    // truncated coordinates.
                    if (Gen1.npc.StartBattle)
                    {
                        GlobalData.PERFORMFADEOUT = true;
                        GlobalData.AreaName = "KE1";
                        GlobalData.xPos = (int)player.Coord.X;
                        GlobalData.yPos = (int)player.Coord.Y;
                    }
                }
            }

           base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        public override void DrawLogic(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
           base.DrawLogic(spriteBatch);

            // Drawn after the base drawing so the credits appear over it; Credits is drawn last
            // and so sits on top where the two sprites overlap.
            if (RollCredits)
            {
                Credits2.Draw(spriteBatch);
                Credits.Draw(spriteBatch);
            }
        }
    }
}
