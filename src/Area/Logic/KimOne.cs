/*
 * Configures the area shown as "THE NORTH". LoadLogic sets SoundFile, eight encounter names with a
 * 31 to 35 level range and three AddEnemies calls. While the "TalkedToKimK1" flag is unset, it
 * also places two soldiers, six generals and the kim NPC held in Gen. UpdateLogic watches Gen, and
 * when it reports StartBattle, fills GlobalData with a fade-out, area name "K1" and the player's
 * truncated tile, then sets the flag so the scene is not built on later loads. Both methods end by
 * calling their base versions.
 */
using System.Linq;
using RPG.Area.NPC;
using RPG.Player;
using Microsoft.Xna.Framework;
using RPG.Items;

namespace RPG.Area.Logic
{
    class KimOne : LogicBase
    {
        public KimOne()
        {
        }

        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {
            base.DisplayName = "THE NORTH";
            this.AddBirds(theContentManager);

            SoundFile = 55;

            hasBattle = true;
            EnemyNum = 8;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "DARK WYRM";
            EnemyArray[1] = "LIGHT WYRM";
            EnemyArray[2] = "EARTH WYRM";
            EnemyArray[3] = "NATURE WYRM";
            EnemyArray[4] = "FIRE WYRM";
            EnemyArray[5] = "SOLDIER";
            EnemyArray[6] = "BEE";
            EnemyArray[7] = "BUTTERFLY";

            MinLevel = 31;
            MaxLevel = 35;

            if (!GameLogic.GetValue("TalkedToKimK1"))
            {
                // Each soldier's Direction and starting sprite are set through NPCList.Last(), so
                // those lines must stay directly after the Add they refer to. The sprite is the
                // first entry of that NPC's front array.
                NPCList.Add(new NPCSoldier(new Vector2(37, 74), theContentManager, NPCTYPE.STATIONARY, "ROUTE7\\NPC1", "Soldier1"));
                    NPCList.Last().Direction = 3;
                    NPCList.Last().currentSprite.File = NPCList.Last().front[0];
                    NPCList.Add(new NPCSoldier(new Vector2(45, 74), theContentManager, NPCTYPE.STATIONARY, "ROUTE7\\NPC1", "Soldier1"));
                    NPCList.Last().Direction = 3;
                    NPCList.Last().currentSprite.File = NPCList.Last().front[0];
                    NPCList.Add(new StaticNPC(new Vector2(40, 77), theContentManager, "K1\\NPC1", "general1", NPCTYPE.STATIC));
                    NPCList.Add(new StaticNPC(new Vector2(39, 76), theContentManager, "K1\\NPC1", "general5", NPCTYPE.STATIC));
                    NPCList.Add(new StaticNPC(new Vector2(38, 75), theContentManager, "K1\\NPC1", "general4", NPCTYPE.STATIC));
                    NPCList.Add(new StaticNPC(new Vector2(42, 77), theContentManager, "K1\\NPC1", "general2", NPCTYPE.STATIC));
                    NPCList.Add(new StaticNPC(new Vector2(43, 76), theContentManager, "K1\\NPC1", "general3", NPCTYPE.STATIC));
                    NPCList.Add(new StaticNPC(new Vector2(44, 75), theContentManager, "K1\\NPC1", "general6", NPCTYPE.STATIC));
                    // Only the kim NPC is kept in Gen, because UpdateLogic polls it alone; the six
                    // generals around it are not referenced again here.
                    Gen = new StaticNPC(new Vector2(41, 77), theContentManager, "K1\\KIM", "kim", NPCTYPE.STATIC);
                    NPCList.Add(Gen);
            }

            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/shroom", theContentManager, 11);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/skel", theContentManager, 11);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/dark", theContentManager, 15);

            base.LoadLogic(theContentManager);
        }

        public StaticNPC Gen
        {
            get;
            set;
        }

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            if (!GameLogic.GetValue("TalkedToKimK1"))
            {
                // Any exception in this block is caught and discarded, so the base update below
                // still runs.
                try
                {
                    if (Gen != null)
                    {
                        if (Gen.StartBattle)
                        {

                            // The player's coordinates are cast to int, dropping the fraction, so
                            // a Coord of (41.9, 78.3) is stored as 41 and 78.
                            GlobalData.PERFORMFADEOUT = true;
                            GlobalData.AreaName = "K1";
                            GlobalData.xPos = (int)player.Coord.X;
                            GlobalData.yPos = (int)player.Coord.Y;

                            // Setting the flag in the same update stops this block from running on
                            // later calls, and a later LoadLogic skips building the scene.
                            GameLogic.SetValue("TalkedToKimK1");
                        }
                    }
                }
                catch
                {
                }
            }

            // The base update runs on every call, whether or not the flag was set.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }
}
