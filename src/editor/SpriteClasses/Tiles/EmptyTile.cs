/*
 * A tile whose Texture is a Sprite built from Exterior/emptySquare at the same position and scale,
 * loaded as soon as the tile is constructed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using Editor.SpriteClasses; using Editor.SpriteClasses.Tiles; 

namespace Editor.SpriteClasses.Tiles
{
    public class EmptyTile: TileBase
    {
        public EmptyTile(Vector2 Pos, float scale, ContentManager theContentManager) : base(Pos,scale, "emptySquare", theContentManager)
        {
            Texture = new Sprite(Pos, scale, "Exterior/emptySquare", theContentManager);
        }
    }
}
