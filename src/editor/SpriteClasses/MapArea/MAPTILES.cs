/*
 * Bundles a tile with its Vector2 coordinate in one value type.
 */
namespace Editor.SpriteClasses.MapArea
{
    using Editor.SpriteClasses.Tiles;

    using Microsoft.Xna.Framework;

    public struct MAPTILES
    {
        public TileBase tile;

        public Vector2 Coordinate;
    }
}
