/*
 * Holds and drives the NPCs, items, pickups and battle NPCs of one map area. After construction,
 * LoadLogic creates the SAVEGAME NPC, and the Add methods fill NPCList with birds, rain or
 * overworld enemies. Each frame, UpdateLogic updates every object in a fixed order, passing the
 * same ref flags along, and DrawLogic draws their text boxes and text. unLoadLogic empties the
 * four lists between visits; the virtual methods let derived area classes extend each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using RPG.Area.NPC;
using System.IO;
using Editor.SpriteClasses;
using MapArea = Editor.SpriteClasses.MapArea;
using RPG.Player;
using RPG.Items;
namespace RPG.Area.Logic
{
    class LogicBase
    {
        public static int BATTLERNG = 250;
        public static int BattleIndex = 0;

        public List<NPCBase> NPCList;
        public List<BattleNPC> BattleNpcList;
        public List<ItemBase> ItemList;
        public List<ItemObject> PickupItemList;
        public NPCBase SAVEGAME;
        public int SoundFile { get; set; }
        public string[] EnemyArray;
        public bool hasBattle = false;
        private Random rand;
        public int MinLevel = 0;
        public int MaxLevel = 100;
        public int EnemyNum = 0;
        public int SpecialNum;
        public string[] specialUnit;
        public int[] speciallevel;
        public List<string>[] specialMoves;
        public string DisplayName;

        public LogicBase()
        {
            // The lists are created here rather than in LoadLogic, so the Add methods can run
            // before or after loading.
            NPCList = new List<NPCBase>();
            BattleNpcList = new List<BattleNPC>();
            ItemList = new List<ItemBase>();
            PickupItemList = new List<ItemObject>();
        }

        public virtual void LoadLogic(ContentManager theContentManager)
        {
            rand = new Random();
            // SAVEGAME sits apart from NPCList, so unLoadLogic keeps it. Update and Draw
            // null-check it because it is null until LoadLogic runs.
            SAVEGAME = new Man1(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "SAVEGAMEMESSAGE");

        }

        public virtual void unLoadLogic()
        {
            // Only the lists are cleared. SAVEGAME, DisplayName and the special battle fields keep
            // their values until overwritten.
            NPCList.Clear();
            ItemList.Clear();
            BattleNpcList.Clear();
            PickupItemList.Clear();
        }

        /// <summary>
        /// Each updater gets the same ref flags in turn: NPCs, items, pickups, battle NPCs, then
        /// SAVEGAME. A flag set by an earlier object is therefore already visible to later ones in
        /// the same frame. No updater may add to or remove from a list while it is being looped, or
        /// List&lt;T&gt; throws InvalidOperationException.
        /// </summary>
        public virtual void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            //NPC COLLISIONS / INTERACTIONS
            foreach (NPCBase N in NPCList)
            {
                // This is an exact type test, so a subclass of OverworldEnemy falls to the plain
                // NPCBase update below instead.
                if (N.GetType() == typeof(OverworldEnemy))
                {
                    OverworldEnemy o = (OverworldEnemy)N;
                    // Once BattleMove is true, the enemy is skipped on every later frame until
                    // something else resets it.
                    if (!o.BattleMove)
                    {
                        // An enemy whose Coord reaches (0,0) is flagged here but still gets one
                        // last update this frame.
                        if (o.Coord == new Vector2(0.00f, 0.00f))
                        {
                            o.BattleMove = true;
                        }

                        o.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut);
                    }
                }

                else
                {
                    N.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
                }
            }

            foreach (ItemBase I in ItemList)
            {
                I.Update(player, ref Collisions, ref tiles, ref canMove, content);
            }

            foreach (ItemObject i in PickupItemList)
            {
                i.Update();
            }

            foreach (BattleNPC B in BattleNpcList)
            {
                // SpecialNum, specialMoves, specialUnit and speciallevel are passed by ref, so
                // BattleNPC.Update can set or replace them for the battle that isSpecial signals.
                B.Update(player, ref Collisions, ref tiles, ref canMove, ref SpecialNum, ref specialMoves, ref specialUnit, ref speciallevel, ref StartBattle, ref FadeOut, ref isSpecial);
            }

            if (SAVEGAME != null)
            {
                SAVEGAME.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
            }

        }

        public virtual void DrawLogic(SpriteBatch spriteBatch)
        {
            // Every text box is drawn before any text, so within a group the text appears after
            // all the boxes in submission order. PickupItemList has no draw step here.
            foreach (NPCBase N in NPCList)
            {
                N.TextBox.Draw(spriteBatch);
            }
            //NPCText
            foreach (NPCBase N in NPCList)
            {
                N.DrawText(spriteBatch);
            }

            foreach (BattleNPC B in BattleNpcList)
            {
                B.npc.TextBox.Draw(spriteBatch);
            }
            foreach (BattleNPC B in BattleNpcList)
            {
                B.npc.DrawText(spriteBatch);
            }

            foreach (ItemBase I in ItemList)
            {
                I.TextBox.Draw(spriteBatch);
            }
            foreach (ItemBase I in ItemList)
            {
                I.DrawText(spriteBatch);
            }

            if (SAVEGAME != null)
            {
                SAVEGAME.TextBox.Draw(spriteBatch);
                SAVEGAME.DrawText(spriteBatch);
            }

        }

        public void AddBirds(ContentManager theContentManager)
        {
            // By day, two flocks are rolled independently. Each appears with chance 1/2, then
            // takes one of two mirrored chevrons with chance 1/2. That gives 0, 5 or 10 birds,
            // with none about one time in four. At night only the first flock is rolled, giving 0
            // or 5 birds.
            if (GlobalData.ISDAY() == true)
            {
                int RNG = GameLogic.GlobalRandom.Next(2);
                if (RNG == 0)
                {
                    RNG = GameLogic.GlobalRandom.Next(2);
                    if (RNG == 0)
                    {
                        // In this chevron x runs 40, 39, 38, 39, 40 down y 33 to 29, so the tip
                        // points left. The other variant runs 38, 39, 40, 39, 38, so its tip
                        // points right. The fourth argument matches the variant.
                        NPCList.Add(new Bird(new Vector2(40, 33), theContentManager, "START\\SIGN", 1, 1));
                        NPCList.Add(new Bird(new Vector2(39, 32), theContentManager, "START\\SIGN", 1, 1));
                        NPCList.Add(new Bird(new Vector2(38, 31), theContentManager, "START\\SIGN", 1, 1));
                        NPCList.Add(new Bird(new Vector2(39, 30), theContentManager, "START\\SIGN", 1, 1));
                        NPCList.Add(new Bird(new Vector2(40, 29), theContentManager, "START\\SIGN", 1, 1));
                    }
                    else
                    {
                        NPCList.Add(new Bird(new Vector2(38, 33), theContentManager, "START\\SIGN", 2, 1));
                        NPCList.Add(new Bird(new Vector2(39, 32), theContentManager, "START\\SIGN", 2, 1));
                        NPCList.Add(new Bird(new Vector2(40, 31), theContentManager, "START\\SIGN", 2, 1));
                        NPCList.Add(new Bird(new Vector2(39, 30), theContentManager, "START\\SIGN", 2, 1));
                        NPCList.Add(new Bird(new Vector2(38, 29), theContentManager, "START\\SIGN", 2, 1));
                    }
                }
                RNG = GameLogic.GlobalRandom.Next(2);
                if (RNG == 0)
                {
                    RNG = GameLogic.GlobalRandom.Next(2);
                    if (RNG == 0)
                    {
                        // The second flock repeats the same two shapes shifted by +40 in x and +10
                        // in y, with fifth argument 2 instead of 1.
                        NPCList.Add(new Bird(new Vector2(80, 43), theContentManager, "START\\SIGN", 1, 2));
                        NPCList.Add(new Bird(new Vector2(79, 42), theContentManager, "START\\SIGN", 1, 2));
                        NPCList.Add(new Bird(new Vector2(78, 41), theContentManager, "START\\SIGN", 1, 2));
                        NPCList.Add(new Bird(new Vector2(79, 40), theContentManager, "START\\SIGN", 1, 2));
                        NPCList.Add(new Bird(new Vector2(80, 39), theContentManager, "START\\SIGN", 1, 2));
                    }
                    else
                    {
                        NPCList.Add(new Bird(new Vector2(78, 43), theContentManager, "START\\SIGN", 2, 2));
                        NPCList.Add(new Bird(new Vector2(79, 42), theContentManager, "START\\SIGN", 2, 2));
                        NPCList.Add(new Bird(new Vector2(80, 41), theContentManager, "START\\SIGN", 2, 2));
                        NPCList.Add(new Bird(new Vector2(79, 40), theContentManager, "START\\SIGN", 2, 2));
                        NPCList.Add(new Bird(new Vector2(78, 39), theContentManager, "START\\SIGN", 2, 2));
                    }
                }
            }
            else
            {
                int RNG = GameLogic.GlobalRandom.Next(2);
                if (RNG == 0)
                {
                    RNG = GameLogic.GlobalRandom.Next(2);
                    if (RNG == 0)
                    {
                        // The night flock uses the first flock's positions with fifth argument 3.
                        NPCList.Add(new Bird(new Vector2(40, 33), theContentManager, "START\\SIGN", 1, 3));
                        NPCList.Add(new Bird(new Vector2(39, 32), theContentManager, "START\\SIGN", 1, 3));
                        NPCList.Add(new Bird(new Vector2(38, 31), theContentManager, "START\\SIGN", 1, 3));
                        NPCList.Add(new Bird(new Vector2(39, 30), theContentManager, "START\\SIGN", 1, 3));
                        NPCList.Add(new Bird(new Vector2(40, 29), theContentManager, "START\\SIGN", 1, 3));
                    }
                    else
                    {
                        NPCList.Add(new Bird(new Vector2(38, 33), theContentManager, "START\\SIGN", 2, 3));
                        NPCList.Add(new Bird(new Vector2(39, 32), theContentManager, "START\\SIGN", 2, 3));
                        NPCList.Add(new Bird(new Vector2(40, 31), theContentManager, "START\\SIGN", 2, 3));
                        NPCList.Add(new Bird(new Vector2(39, 30), theContentManager, "START\\SIGN", 2, 3));
                        NPCList.Add(new Bird(new Vector2(38, 29), theContentManager, "START\\SIGN", 2, 3));
                    }
                }
            }
        }
        public void AddRain(ContentManager theContentManager)
        {
            // One roll is shared by every drop, so all rain in the area gets the same value.
            int RNG = GameLogic.GlobalRandom.Next(2);

            for (int i = 0; i < 100; i++)
            {
                for (int j = 0; j < 100; j++)
                {
                    // The x values are multiples of 13 below 100 (0, 13, …, 91: 8 values). The y
                    // values are multiples of 11 (0, 11, …, 99: 10 values). That places 8 × 10 =
                    // 80 rain NPCs on a regular grid.
                    if (i % 13 == 0 && j % 11 == 0)
                    {
                        NPCList.Add(new Rain(new Vector2((float)i, (float)j), theContentManager, RNG, "START\\SIGN"));
                    }
                }
            }
        }
        public void AddEnemies(ref MapArea.MAPTILES[,] tiles, string file, ContentManager theContentManager, int numberOfEnemies)
        {
            List<MapArea.MAPTILES> lst = new List<MapArea.MAPTILES>();

            // Foreach over the 2D array visits every tile. Only tiles whose texture file is
            // exactly one of these two strings become candidate start positions.
            foreach (MapArea.MAPTILES v in tiles)
            {
                if (v.tile.Texture.File == "Exterior/weeds" ||  v.tile.Texture.File == "Exterior/floor")
                {
                    lst.Add(v);
                }
            }
            // Picks are made with replacement, so several enemies can start on the same tile. If
            // numberOfEnemies is zero or negative, nothing is added. If no tile matched and at
            // least one enemy is requested, Next(0) returns 0 and lst[0] throws
            // ArgumentOutOfRangeException.
            for (int i = 0; i < numberOfEnemies; i++)
            {

                // This local rand hides the rand field; the draw comes from
                // GameLogic.GlobalRandom.
                int rand = GameLogic.GlobalRandom.Next(lst.Count());
                Vector2 startCoord =lst[rand].Coordinate;
                NPCList.Add(new OverworldEnemy(startCoord, theContentManager, NPCTYPE.MOVING, "START/OVERWORLD", file));


            }
        }
    }
}
