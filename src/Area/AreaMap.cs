/*
 * Loads one game area and routes its per-frame work. The constructors build a Map over the given
 * sprite managers and reload the static night overlay. LoadArea reads the map file and turns each
 * teleport string the map returns into a Teleport tied to its tile. It then shifts every tile
 * layer by an offset and, outside daytime hours, swaps listed house textures for "Night" ones.
 * LoadLogic picks a LogicBase subclass by matching MapFileName against fixed area codes, so it
 * must run after LoadArea; UpdateLogic, drawLogic, drawNPC and unLoadLogic then forward to that
 * object.
 */
using System.Linq;

namespace RPG.Area
{
    using Editor.SpriteClasses;
    using Editor.SpriteClasses.MapArea;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    using System;

    using RPG.Area.Logic;
    using RPG.Player;
    using RPG.Teleports;

    /// <summary>
    /// The area map.
    /// </summary>
    class AreaMap
    {
        #region Fields

        /// <summary>
        /// The map file name.
        /// </summary>
        public String MapFileName;

        /// <summary>
        /// The area name.
        /// </summary>
        public String AreaName;

        /// <summary>
        /// The night tiles.
        /// </summary>
        public static String[] NightTiles = {
            "Houses/bighouse1_14",
            "Houses/bighouse2_15",
            "Houses/house3_12",
            "Houses/Smallhouse2_6",
            "Houses/Smallhouse2_7",
            "Houses/Smallhouse2_8",
            "Houses/temple1_15",
            "Houses/temple1_16",
            "Houses/temple1_19",
            "Houses/temple1_20"
        };
        #endregion

        /// <summary>
        /// The night.
        /// </summary>
        public static Sprite NIGHT;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaMap"/> class.
        /// </summary>
        /// <param name="Manager">
        /// The manager.
        /// </param>
        /// <param name="theContentManager">
        /// The the content manager.
        /// </param>
        public AreaMap(ref CSpriteManager Manager, ContentManager theContentManager)
        {
            // Builds the Map over a single sprite manager; the overload below passes two managers
            // to the matching Map constructor instead.
            this.map = new Map(ref Manager, theContentManager);
            // NIGHT is static, so each construction replaces the overlay made by any earlier
            // AreaMap and every instance shares the newest one; it starts at the origin and
            // drawLogic draws it only at night.
            NIGHT = new Sprite(new Vector2(0, 0), 1f, "dark", theContentManager);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaMap"/> class.
        /// </summary>
        /// <param name="Manager">
        /// The manager.
        /// </param>
        /// <param name="Manager1">
        /// The manager 1.
        /// </param>
        /// <param name="theContentManager">
        /// The the content manager.
        /// </param>
        public AreaMap(ref CSpriteManager Manager, ref CSpriteManager Manager1, ContentManager theContentManager)
        {
            // Same as the one-manager constructor, except the Map gets both managers, which UnLoad
            // later clears together.
            this.map = new Map(ref Manager, ref Manager1, theContentManager);
            NIGHT = new Sprite(new Vector2(0, 0), 1f, "dark", theContentManager);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the map.
        /// </summary>
        public Map map { get; set; }

        /// <summary>
        /// Gets or sets the ports.
        /// </summary>
        public Teleport[] ports { get; set; }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public String FileName { get; set; }

        /// <summary>
        /// Gets or sets the map logic.
        /// </summary>
        public LogicBase mapLogic { get; set; }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The load area.
        /// </summary>
        /// <param name="file">
        /// The file.
        /// </param>
        /// <param name="Manager">
        /// The manager.
        /// </param>
        /// <param name="offsetX">
        /// The offset x.
        /// </param>
        /// <param name="offsetY">
        /// The offset y.
        /// </param>
        public void LoadArea(string file, ref CSpriteManager Manager, int offsetX, int offsetY)
        {
            // Stored before loading because LoadLogic selects the area logic by comparing this
            // exact string to codes such as "FOREST" or "R3".
            this.MapFileName = file;
            this.map.LoadMap(file);

            // getTP is enumerated twice, once here for the count and once in the loop, so the
            // array size is right only if both passes yield the same strings.
            int count = this.map.getTP().Count();
            this.ports = new Teleport[count];

            int i = 0;
            foreach (string tp in this.map.getTP())
            {
                // Each teleport string needs at least five space-separated fields: source tile x,
                // source tile y, target map file, target x, target y. For example "3 7 FOREST 10
                // 2" gives Position (3,7), NewFileName "FOREST" and NewPosition (10,2). Fewer
                // fields throw IndexOutOfRangeException, and a non-numeric coordinate field throws
                // FormatException from Convert.ToInt32.
                string[] newArray = tp.Split(' ');
                this.ports[i] = new Teleport();
                this.ports[i].Position = new Vector2(
                    Convert.ToInt32(newArray[0]),
                    Convert.ToInt32(newArray[1]));
                this.ports[i].NewPosition = new Vector2(
                    Convert.ToInt32(newArray[3]),
                    Convert.ToInt32(newArray[4]));
                this.ports[i].NewFileName = newArray[2];
                // Position is treated as a grid coordinate here, not pixels: it picks the map tile
                // the teleport is attached to through the manager.
                this.ports[i].AttachToTile(
                    this.map.getMaptile((int)this.ports[i].Position.X, (int)this.ports[i].Position.Y).tile, 
                    ref Manager);

                i++;
            }

            // Runs after the teleports are attached, and moves only tile textures; the teleports'
            // Position and NewPosition stay in grid coordinates.
            this.OffsetPositions(offsetX, offsetY);

            // ISDAY reads the local clock, so night textures are chosen once, at load time;
            // crossing the hour boundary while in an area does not swap them back.
            if (!GlobalData.ISDAY())
            {
                var dayTex = map.GetMapSprites();
                // GetUpperBound is inclusive, which is why the loops below use <=; starting from
                // GetLowerBound keeps them correct for any array base.
                int height = dayTex.GetUpperBound(0);
                int width = dayTex.GetUpperBound(1);

                for (int row = dayTex.GetLowerBound(0); row <= height; ++row)
                {
                    for (int col = dayTex.GetLowerBound(1); col <= width; ++col)
                    {
                        var tile = dayTex[row, col];

                        foreach (var s in NightTiles)
                        {
                            // Matching is exact and case-sensitive on the whole path, so
                            // "houses/house3_12" would not match. After a swap the path no longer
                            // equals any entry, and the break stops checking the rest of the list.
                            if (tile.tile.Texture.File == s)
                            {
                                // Replace changes every "Houses" in the path, e.g.
                                // "Houses/temple1_15" becomes "Night/temple1_15".
                                tile.tile.Texture.File = tile.tile.Texture.File.Replace("Houses", "Night");
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The un load.
        /// </summary>
        /// <param name="Manager">
        /// The manager.
        /// </param>
        /// <param name="Manager1">
        /// The manager 1.
        /// </param>
        public void UnLoad(ref CSpriteManager Manager, ref CSpriteManager Manager1)
        {
            // Clears both managers' sprites; map, ports, mapLogic and NIGHT are left as they are,
            // so a later LoadArea or LoadLogic sets them again.
            Manager.RemoveAllSprites();
            Manager1.RemoveAllSprites();
        }

        /// <summary>
        /// The get ports.
        /// </summary>
        /// <returns>
        /// The <see cref="Teleport[]"/>.
        /// </returns>
        public Teleport[] getPorts()
        {
            // Returns the array built by the most recent LoadArea; before the first LoadArea it is
            // null.
            return this.ports;
        }

        /// <summary>
        /// Subtracts (x, y) from the texture position of every cell in three layers: the base
        /// sprites, layer 2 and the collision layer. A positive offset moves tiles left and up; for
        /// example (128, 64) moves a tile at (640, 320) to (512, 256). Calls accumulate, so calling
        /// this twice with the same values shifts by double.
        /// </summary>
        public void OffsetPositions(float x, float y)
        {
            // apply offset to map
            var layer0 = this.map.GetMapSprites();
            int height = layer0.GetUpperBound(0);
            int width = layer0.GetUpperBound(1);
            for (int row = layer0.GetLowerBound(0); row <= height; ++row)
            {
                for (int col = layer0.GetLowerBound(1); col <= width; ++col)
                {
                    var tile = layer0[row, col];
                    // The same loop shape repeats for each layer below; all three must be shifted
                    // by the same amount or the item and collision layers would drift from the
                    // base tiles.
                    tile.tile.Texture.Position -= new Vector2(x, y);
                }
            }

            // apply offset to item layer
            var layer2 = this.map.GetMapLayer2();
            height = layer2.GetUpperBound(0);
            width = layer2.GetUpperBound(1);
            for (int row = layer2.GetLowerBound(0); row <= height; ++row)
            {
                for (int col = layer2.GetLowerBound(1); col <= width; ++col)
                {
                    var tile = layer2[row, col];
                    tile.tile.Texture.Position -= new Vector2(x, y);
                }
            }

            // apply offset to collisions layer
            var collisions = this.map.GetCollisions();
            height = collisions.GetUpperBound(0);
            width = collisions.GetUpperBound(1);

            for (int row = collisions.GetLowerBound(0); row <= height; ++row)
            {
                for (int col = collisions.GetLowerBound(1); col <= width; ++col)
                {
                    var tile = collisions[row, col];
                    tile.tile.Texture.Position -= new Vector2(x, y);
                }
            }
        }

        /// <summary>
        /// The load logic.
        /// </summary>
        /// <param name="theContentManager">
        /// The the content manager.
        /// </param>
        public void LoadLogic(ContentManager theContentManager)
        {
            // Reset on every logic load, before the area logic is constructed, so any value the
            // new logic assigns during LoadLogic is what GlobalData.BattleEnded later records or
            // clears.
            GlobalData.BATTLED = "NONE";
            // Each code is tested by an independent if, and since all codes differ at most one
            // branch runs. If none matches, mapLogic keeps whatever it held from a previous load;
            // on a new AreaMap it is null and the DisplayName read at the end throws
            // NullReferenceException.
            if (this.MapFileName == "TESTFILE")
            {
                this.mapLogic = new TestLogic();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "FOREST")
            {
                this.mapLogic = new ForestLogic();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "MENUMAP")
            {
                this.mapLogic = new MenuLogic();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "ROUTEONE")
            {
                this.mapLogic = new RouteOne();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "TOWN2")
            {
                this.mapLogic = new TownTwoLogic();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "ROUTETWO")
            {
                this.mapLogic = new RouteTwo();
                this.mapLogic.LoadLogic(theContentManager);
                // Next(20) returns 0 to 19, so equality with 4 gives a 1 in 20 (5%) chance of
                // rain, rolled once each time this area's logic loads. Only the route, island and
                // some other branches roll for rain at all.
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            // The remaining route branches repeat the same load-then-roll-for-rain pattern, except
            // R5, which never gets rain.
            if (this.MapFileName == "R3")
            {
                this.mapLogic = new RouteThree();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            if (this.MapFileName == "R4")
            {
                this.mapLogic = new RouteFour();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            if (this.MapFileName == "R5")
            {
                this.mapLogic = new RouteFive();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "R6")
            {
                this.mapLogic = new RouteSix();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            if (this.MapFileName == "R7")
            {
                this.mapLogic = new RouteSeven();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            if (this.MapFileName == "R8")
            {
                this.mapLogic = new RouteEight();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            if (this.MapFileName == "R9")
            {
                this.mapLogic = new RouteNine();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            if (this.MapFileName == "R10")
            {
                this.mapLogic = new RouteTen();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            if (this.MapFileName == "R11")
            {
                this.mapLogic = new RouteEleven();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            //Towns
            if (this.MapFileName == "T3")
            {
                this.mapLogic = new TownThree();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "T4")
            {
                this.mapLogic = new TownFour();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "T5")
            {
                this.mapLogic = new TownFive();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "T6")
            {
                this.mapLogic = new TownSix();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "T7")
            {
                this.mapLogic = new TownSeven();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "T8")
            {
                this.mapLogic = new TownEight();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "T9")
            {
                this.mapLogic = new TownNine();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "T10")
            {
                this.mapLogic = new TownTen();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "T11")
            {
                this.mapLogic = new TownEleven();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "T12")
            {
                this.mapLogic = new TownTwelve();
                this.mapLogic.LoadLogic(theContentManager);
            }

            //Others
            if (this.MapFileName == "LF")
            {
                this.mapLogic = new LakeFront();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "F2")
            {
                this.mapLogic = new ForestTwo();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "F3")
            {
                this.mapLogic = new ForestThree();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "F32")
            {
                this.mapLogic = new ForestThreeTwo();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "F4")
            {
                this.mapLogic = new ForestFour();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "F41")
            {
                this.mapLogic = new ForestFourOne();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "F42")
            {
                this.mapLogic = new ForestFourTwo();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "F43")
            {
                this.mapLogic = new ForestFourThree();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "I1")
            {
                this.mapLogic = new IslandOne();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "I2")
            {
                this.mapLogic = new IslandTwo();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            if (this.MapFileName == "HH")
            {
                this.mapLogic = new HuntersHideout();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "K1")
            {
                this.mapLogic = new KimOne();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "K2")
            {
                this.mapLogic = new KimTwo();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            if (this.MapFileName == "K3")
            {
                this.mapLogic = new KimThree();
                this.mapLogic.LoadLogic(theContentManager);
                if (GameLogic.GlobalRandom.Next(20) == 4)
                {
                    this.mapLogic.AddRain(theContentManager);
                }
            }

            if (this.MapFileName == "K4")
            {
                this.mapLogic = new KimFour();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "K5")
            {
                this.mapLogic = new KimFive();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "K6")
            {
                this.mapLogic = new KimSix();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "KT1")
            {
                this.mapLogic = new KimTown();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "KE")
            {
                this.mapLogic = new KimEnd();
                this.mapLogic.LoadLogic(theContentManager);
            }

            if (this.MapFileName == "KE1")
            {
                this.mapLogic = new KimEndTwo();
                this.mapLogic.LoadLogic(theContentManager);
            }

            // Takes the area name from the chosen logic, falling back to "Name Error" when the
            // logic leaves DisplayName null.
            if (this.mapLogic.DisplayName != null)
            {
                this.AreaName = this.mapLogic.DisplayName;
            }
            else
            {
                this.AreaName = "Name Error";
            }
        }

        /// <summary>
        /// The un load logic.
        /// </summary>
        public void unLoadLogic()
        {
            // Delegates to the logic chosen by LoadLogic, so it needs LoadLogic to have run first;
            // a null mapLogic throws here.
            this.mapLogic.unLoadLogic();
        }

        /// <summary>
        /// The update logic.
        /// </summary>
        /// <param name="player">
        /// The player.
        /// </param>
        /// <param name="Collisions">
        /// The collisions.
        /// </param>
        /// <param name="tiles">
        /// The tiles.
        /// </param>
        /// <param name="canMove">
        /// The can move.
        /// </param>
        /// <param name="StartBattle">
        /// The start battle.
        /// </param>
        /// <param name="FadeOut">
        /// The fade out.
        /// </param>
        /// <param name="isSpecial">
        /// The is special.
        /// </param>
        /// <param name="content">
        /// The content.
        /// </param>
        public void UpdateLogic(
            CPlayer player, 
            ref int[,] Collisions, 
            ref MAPTILES[,] tiles, 
            ref bool canMove, 
            ref bool StartBattle, 
            ref bool FadeOut, 
            ref bool isSpecial, 
            ContentManager content)
        {
            // The area logic runs first and may change the player, the tile and collision arrays,
            // and the movement, battle, fade-out and special flags through their refs; the overlay
            // position is chosen after that, from the tiles as they are now.
            this.mapLogic.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
            // The tile array is indexed [x, y] by the player's grid coordinate. When that tile's
            // texture path contains "Interior", the night overlay is moved to (1000,1000);
            // otherwise it returns to the origin, so the darkening follows whether the player is
            // indoors.
            if (tiles[(int)player.Coord.X, (int)player.Coord.Y].tile.Texture.File.Contains("Interior"))
            {
                NIGHT.Position = new Vector2(1000,1000);
            }
            else
            {
                NIGHT.Position = new Vector2(0,0);
            }
        }
        /// <summary>
        /// Draws the night overlay before the area logic's own drawing, and only outside daytime
        /// hours per ISDAY; the null check covers a call before any AreaMap constructor has set
        /// NIGHT.
        /// </summary>
        public void drawLogic(SpriteBatch SB)
        {
            if(!GlobalData.ISDAY())
            {
                if (NIGHT != null)
                {
                    NIGHT.Draw(SB);
                }
            }

            this.mapLogic.DrawLogic(SB);
        }

        /// <summary>
        /// Draws NPCs, then items, then battle NPCs through their npc member, in that order; the
        /// logic's three lists must be non-null, and mapLogic must already be set by LoadLogic.
        /// </summary>
        public void drawNPC(SpriteBatch SB)
        {
            foreach (var npc in this.mapLogic.NPCList)
            {
                npc.Draw(SB);
            }

            foreach (var item in this.mapLogic.ItemList)
            {
                item.Draw(SB);
            }

            foreach (var battlenpc in this.mapLogic.BattleNpcList)
            {
                battlenpc.npc.Draw(SB);
            }
        }
        #endregion
    }
}
