/*
 * Sets up a chicken NPC with three walk frames for each of the four facings and places its sprite
 * on its tile. All behaviour comes from NPCBase: Update only forwards to the base, and the text
 * file defaults to START\CHICKEN.
 */
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.NPC;
using RPG.Player;

namespace RPG.Area.NPC
{
    class Chicken : NPCBase
    {
        public Chicken(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type, string NPCTextFile = "START\\CHICKEN")
            : base(theContentManager, NPCTextFile)
        {
            left[0] = "NPC/Animal/chicken_walk_5";
            left[1] = "NPC/Animal/chicken_walk_6";
            left[2] = "NPC/Animal/chicken_walk_8";

            right[0] = "NPC/Animal/chicken_walk_13";
            right[1] = "NPC/Animal/chicken_walk_14";
            right[2] = "NPC/Animal/chicken_walk_16";

            front[0] = "NPC/Animal/chicken_walk_9";
            front[1] = "NPC/Animal/chicken_walk_10";
            front[2] = "NPC/Animal/chicken_walk_12";

            back[0] = "NPC/Animal/chicken_walk_1";
            back[1] = "NPC/Animal/chicken_walk_2";
            back[2] = "NPC/Animal/chicken_walk_4";

            Coord = Coordinate;
            // Tile coordinates become pixels at 64 per tile, so (3,5) gives (192,320). The sprite
            // is drawn at scale 1 with the first front frame.
            currentSprite = new Editor.SpriteClasses.Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 1f, front[0], theContentManager);

            TYPE = type;
        }
        public override void Update(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle)
        {
            base.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
        }
    }
}
