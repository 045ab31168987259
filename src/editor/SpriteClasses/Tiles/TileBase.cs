/*
 * Holds a tile's Sprite in Texture for the map grids to read and rename.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

using Editor.SpriteClasses; 

namespace Editor.SpriteClasses.Tiles
{
    public class TileBase
    {
        public Sprite Texture { get; set; }
        /// <summary>
        /// Neither constructor uses its arguments, so Texture stays null unless a subclass or
        /// caller sets it.
        /// </summary>
        public TileBase(Vector2 Pos, float scale, string file, ContentManager theContentManager)
        {

        }
        public TileBase(Vector2 Pos, float scale, ContentManager theContentManager)
        {

        }
    }
}
