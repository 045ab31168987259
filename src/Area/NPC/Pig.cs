/*
 * Defines a pig character. The constructor fills three sprite paths for each facing, places the
 * sprite at the tile coordinate times 64 pixels, and records the type. All per-frame behaviour
 * comes from NPCBase.Update.
 */
using Editor.SpriteClasses;
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.Logic;
using RPG.Player;
 
namespace RPG.Area.NPC
{
    class Pig : NPCBase
    {
        #region Constructors
        public Pig(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type, 
            string NPCTextFile = "START\\PIG")
            : base(theContentManager, NPCTextFile)
        {
            left[0] = "NPC/Animal/pig_walk_6";
            left[1] = "NPC/Animal/pig_walk_5";
            left[2] = "NPC/Animal/pig_walk_7";
            right[0] = "NPC/Animal/pig_walk_16";
            right[1] = "NPC/Animal/pig_walk_15";
            right[2] = "NPC/Animal/pig_walk_13";
            front[0] = "NPC/Animal/pig_walk_12";
            front[1] = "NPC/Animal/pig_walk_9";
            front[2] = "NPC/Animal/pig_walk_11";
            back[0] = "NPC/Animal/pig_walk_4";
            back[1] = "NPC/Animal/pig_walk_1";
            back[2] = "NPC/Animal/pig_walk_3";

            Coord = Coordinate;
            // Tile (3,5) becomes pixel position (192,320). Scale 1 draws the pig at unscaled size.
            currentSprite = new Sprite(new Vector2(Coord.X * 64, Coord.Y * 64),
                1f, front[0], theContentManager);
            TYPE = type;
        }
        #endregion

        #region Update
        public override void Update(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, 
            ref bool canMove, ref bool StartBattle)
        {
            // Passes every reference through, so the base update can change collisions, movement
            // permission and the battle flag.
            base.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
        }
        #endregion

    }
}
