/*
 * Holds a 100 by 100 tile editor map in static grids shared by every Map instance: a main layer,
 * an optional second layer, a collision overlay of tile sprites and an integer collision grid,
 * plus a list of teleport strings. A constructor fills each cell with an EmptyTile placed at 64
 * pixels per cell, registers the layer sprites with the given sprite managers, then hides the
 * collision overlay. Editing methods change a cell's texture name, and ShowCol and HideCol move
 * the overlay by a fixed offset. SaveMap writes each grid and the teleports as comma-terminated
 * text files, and LoadMap reads the same formats back in the same cell order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

using System.IO;
using Microsoft.Xna.Framework.Media;

using Editor.SpriteClasses; using Editor.SpriteClasses.Tiles; 

namespace Editor.SpriteClasses.MapArea
{
    /// <summary>
    /// Every grid and the teleport list are static, so all Map instances share them and each
    /// constructor overwrites what an earlier one built.
    /// </summary>
    public class Map
    {
        /// <summary>
        /// Side length of every grid in cells; the arrays below are sized from it once at type
        /// initialization, so changing AREA later does not resize them.
        /// </summary>
        public static int AREA = 100;
        public static MAPTILES[,] MapTiles = new MAPTILES[AREA, AREA]; //AREA X AREA blank tile  

        public static MAPTILES[,] MapTiles1 = new MAPTILES[AREA, AREA];  

        public static MAPTILES[,] CollisionsTiles = new MAPTILES[AREA, AREA]; //Collisions map          

        /// <summary>
        /// Integer collision grid, 1 for blocked and 0 for open; only LoadMap writes it, so until a
        /// load every cell holds the default 0.
        /// </summary>
        static int[,] Collisions = new int[AREA, AREA]; //Collision Area

        public static List<string> Teleports = new List<string>(); //List of teleports 

        /// <summary>
        /// Starts true so the HideCol call in each constructor actually runs; ShowCol and HideCol
        /// check it so the offset is never applied twice in a row.
        /// </summary>
        public bool SHOW = true; 
        public Map(ref CSpriteManager Manager, ContentManager theContentManager)
        {//Main map constructor 
            for ( int x = 0; x < Map.AREA; x++ )
            {
                for (int y = 0; y < Map.AREA; y++)
                {
                    MapTiles[x, y] = new MAPTILES();
                    // Cell (x, y) sits at pixel (x*64, y*64), e.g. cell (3, 5) at (192, 320);
                    // Coordinate keeps the cell index for later lookups such as LoadMap's
                    // collision grid.
                    MapTiles[x, y].tile = new EmptyTile(new Vector2(x * 64, y * 64), 1, theContentManager);
                    MapTiles[x, y].Coordinate = new Vector2(x,y); 
                    Manager.AddSprite(MapTiles[x, y].tile.Texture);//Adds map tile to spriteManager 

                    // Collision tiles are not passed to the sprite manager here, unlike the map
                    // layer.
                    CollisionsTiles[x, y] = new MAPTILES();
                    CollisionsTiles[x, y].tile = new EmptyTile(new Vector2(x * 64, y * 64), 1, theContentManager);
                    CollisionsTiles[x, y].Coordinate = new Vector2(x, y);
                    CollisionsTiles[x, y].tile.Texture.File = "noCollision"; //Default 
                }
            }
            // Subtracts 10000 from every collision tile position, so cell (3, 5) ends up at
            // (-9808, -9680) until ShowCol adds the offset back.
            HideCol(); 
        }//Constructor for the map 
        /// <summary>
        /// Same as the one-layer constructor but also fills MapTiles1 and registers it with
        /// Manager1, which gives layer two the tiles SaveMap checks for.
        /// </summary>
        public Map(ref CSpriteManager Manager, ref CSpriteManager Manager1, ContentManager theContentManager)
        {//Main map constructor with 2 layers  
            for (int x = 0; x < Map.AREA; x++)
            {
                for (int y = 0; y < Map.AREA; y++)
                {
                    MapTiles[x, y] = new MAPTILES();
                    MapTiles[x, y].tile = new EmptyTile(new Vector2(x * 64, y * 64), 1, theContentManager);
                    MapTiles[x, y].Coordinate = new Vector2(x, y);
                    Manager.AddSprite(MapTiles[x, y].tile.Texture);//Adds map tile to spriteManager 

                    MapTiles1[x, y] = new MAPTILES();
                    MapTiles1[x, y].tile = new EmptyTile(new Vector2(x * 64, y * 64), 1, theContentManager);
                    MapTiles1[x, y].Coordinate = new Vector2(x, y);
                    Manager1.AddSprite(MapTiles1[x, y].tile.Texture);//Adds map tile to spriteManager 

                    CollisionsTiles[x, y] = new MAPTILES();
                    CollisionsTiles[x, y].tile = new EmptyTile(new Vector2(x * 64, y * 64), 1, theContentManager);
                    CollisionsTiles[x, y].Coordinate = new Vector2(x, y);
                    CollisionsTiles[x, y].tile.Texture.File = "noCollision"; 
                }
            }
            HideCol();
        }//Constructor for a 2 different layers map 

        /// <summary>
        /// These getters return the live static arrays, so edits through them change the map every
        /// instance sees.
        /// </summary>
        public MAPTILES[,] GetMapSprites() 
        { //get main map 
            return MapTiles;
        }
        public MAPTILES[,] GetMapLayer2()
        {//get 2nd layer map 
            return MapTiles1;
        }
        public MAPTILES[,] GetCollisions()
        {//get collision map 
            return CollisionsTiles;
        }
        public int[,] GetCol()
        {//get collisions
            return Collisions;
        }
        /// <summary>
        /// Coordinates are cell indices truncated toward zero, so (3.7, 2.2) edits cell [3, 2];
        /// values outside 0..99 throw IndexOutOfRangeException.
        /// </summary>
        public void MapSetTile(float x, float y, string file) 
        {//change a single tile 
            MapTiles[(int)x, (int)y].tile.Texture.File = file;
        }
        public void setCollisionTiles(float x, float y, string file)
        {//change a single collision tile 
            CollisionsTiles[(int)x, (int)y].tile.Texture.File = file;
        }
        public void AddTeleport(string TP)
        {//add a teleport 
            Teleports.Add(TP); 
        }

        public void ShowCol()
        {//put the collision map so it is seen 
            // Only acts while hidden, keeping positions balanced with HideCol.
            if (!SHOW)
            {
                for (int x = 0; x < Map.AREA; x++)
                {
                    for (int y = 0; y < Map.AREA; y++)
                    {
                        CollisionsTiles[x, y].tile.Texture.Position += new Vector2(10000, 10000); 
                    }
                }
                SHOW = true;
            }
        }
        public void HideCol()
        {//hide the collision map
            if (SHOW)
            {
                for (int x = 0; x < Map.AREA; x++)
                {
                    for (int y = 0; y < Map.AREA; y++)
                    {
                        CollisionsTiles[x, y].tile.Texture.Position -= new Vector2(10000, 10000);
                    }
                }
                SHOW = false;
            }
        }

        public void SaveMap(String file)
        {//save the current configured map 

            String fileName2 = @"C:/ProgramData/Editor/" + file; //create directory 
            String theText = ""; //string to hold all text needed to be saved 

            if (!Directory.Exists(fileName2))
            {
                Directory.CreateDirectory(fileName2);
            }

            //SAVE MAIN MAP
            String fileName1 = "/"+file+".txt";
            // foreach walks a rectangular array with the last index fastest, giving [0,0], [0,1]
            // ... [0,99], [1,0]; LoadMap relies on the same order. Each name is followed by a
            // comma, so 10000 cells give 10000 names and a trailing comma.
            foreach (MAPTILES e in MapTiles)
            { 
                // Animated water frames are saved as the first frame; this also resets the live
                // tile's texture name.
                if (e.tile.Texture.File.StartsWith("water2_"))
                {//water 2 animated 
                    e.tile.Texture.File = "water2_1";
                }
                theText = theText + e.tile.Texture.File + ",";
            }
            System.IO.File.WriteAllText(@fileName2 + fileName1, theText);

            //SAVE 2nd LAYER MAP
            if (MapTiles1[0, 0].tile != null)
            {
                // Reached only when the first cell of layer two has a tile, which the two-layer
                // constructor provides.
                theText = "";
                String fileNameLayer2 = "/" + file + "Layer2.txt";
                foreach (MAPTILES e in MapTiles1)
                {
                    theText = theText + e.tile.Texture.File + ",";
                }
                System.IO.File.WriteAllText(@fileName2 + fileNameLayer2, theText);
            }

            //
            theText = ""; 
            //SAVE COLLISIONS
            String fileName3 = "/" + file + "Col.txt";

            foreach (MAPTILES e in CollisionsTiles)
            {
                // Only the exact name "Collision" saves as 1; any other texture name saves as 0.
                if (e.tile.Texture.File == "Collision")
                {
                    theText = theText + 1 + ",";
                }
                else
                {
                    theText = theText + 0 + ",";
                }
            }
            System.IO.File.WriteAllText(@fileName2 + fileName3, theText);

            //
            theText = ""; 
            //
            //SAVE TELEPORTS
            String fileName4 = "/" + file + "Teleports.txt";
            // Teleport strings must not contain commas, since LoadMap splits the file on them.
            foreach (String tp in Teleports)
            {
                theText = theText + tp + ",";
            }
            System.IO.File.WriteAllText(@fileName2 + fileName4, theText);

        }
        public void LoadMap(String file)
        {//load a map from data folder 

            string current = Directory.GetCurrentDirectory();
            String fileName2 = current+"/DATA/"+file; //read directory 
            
            String theText=""; //string to hold all text that is read 

            //LOAD MAIN MAP
            String fileName1 = "/" + file + ".txt";

            theText = System.IO.File.ReadAllText(@fileName2 + fileName1);
            // Split yields one more entry than cells because of the trailing comma; the loop below
            // stops at the grid size, so that final empty entry is ignored, while a file with
            // fewer entries than cells throws IndexOutOfRangeException.
            String[] theMapToLoad = theText.Split(',');

            int i = 0; 
            foreach (MAPTILES e in MapTiles)
            {
                e.tile.Texture.File = theMapToLoad[i];
                i++; 
            }
            //
            theText = ""; 
            //
            //LOAD 2nd LAYER MAP
            fileName1 = "/" + file + "Layer2.txt";

            theText = System.IO.File.ReadAllText(@fileName2 + fileName1);
            theMapToLoad = theText.Split(',');

            i = 0;
            foreach (MAPTILES e in MapTiles1)
            {
                e.tile.Texture.File = theMapToLoad[i];
                i++;
            }

            theText = "";
            //LOAD COLLISIONS
            fileName1 = "/" + file + "Col.txt";

            theText = System.IO.File.ReadAllText(@fileName2 + fileName1);
            theMapToLoad = theText.Split(',');

            i = 0; 

            // Each entry sets both the overlay sprite name and the integer grid, using the tile's
            // stored Coordinate so the two agree cell by cell.
            foreach (MAPTILES e in CollisionsTiles)
            {
                if (theMapToLoad[i] == "1")
                {
                    e.tile.Texture.File = "Collision"; 
                    Collisions[(int)e.Coordinate.X, (int)e.Coordinate.Y] = 1;
                    
                }
                else
                {
                    e.tile.Texture.File = "noCollision";
                    Collisions[(int)e.Coordinate.X, (int)e.Coordinate.Y] = 0;
                }
                i++;
            }
            //
            theText = ""; 

            // Cleared first so loading replaces rather than appends to the teleport list.
            Teleports.Clear();
            //LOAD TELEPORTS
            fileName1 = "/" + file + "Teleports.txt";

            theText = System.IO.File.ReadAllText(@fileName2 + fileName1);
            theMapToLoad = theText.Split(',');

             i = 0; 

            foreach (String e in theMapToLoad)
            {
                // Skips empty pieces, which drops the empty entry left by the trailing comma.
                if (e != "")
                {
                    Teleports.Add(e);
                }
               
            }

        }
        /// <summary>
        /// Resets only the main layer, collision overlay and teleport list; the second layer and
        /// the integer Collisions grid keep their current values.
        /// </summary>
        public void NewMap()
        {//make a new configured map 
            foreach (MAPTILES e in MapTiles)
            {
                e.tile.Texture.File = "Exterior/emptySquare"; 
            }
            foreach (MAPTILES e in CollisionsTiles)
            {
                e.tile.Texture.File = "noCollision"; 
            }

            Teleports.Clear();
        }

        /// <summary>
        /// Returns the shared list itself, so a caller's changes alter what SaveMap writes.
        /// </summary>
        public List<String> getTP()
        {//gets teleports
            return Teleports; 
        }

        public MAPTILES getMaptile(int x, int y)
        {//get a maptile
            return MapTiles[x, y];
        }

    }
}
