/*
 * Sets up a cow NPC with three walk frames per facing and places it on its tile. Behaviour is left
 * to NPCBase, since Update only forwards, and the text defaults to START\COW.
 */
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Area.NPC;
using RPG.Player;

namespace RPG.Area.NPC
{
    class Cow : NPCBase
    {
        public Cow(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type,string NPCTextFile = "START\\COW")
            : base(theContentManager, NPCTextFile)
        {
            left[0] = "NPC/Animal/cow_walk_8";
            left[1] = "NPC/Animal/cow_walk_7";
            left[2] = "NPC/Animal/cow_walk_5";

            right[0] = "NPC/Animal/cow_walk_14";
            right[1] = "NPC/Animal/cow_walk_15";
            right[2] = "NPC/Animal/cow_walk_13";

            front[0] = "NPC/Animal/cow_walk_10";
            front[1] = "NPC/Animal/cow_walk_9";
            front[2] = "NPC/Animal/cow_walk_11";

            back[0] = "NPC/Animal/cow_walk_4";
            back[1] = "NPC/Animal/cow_walk_1";
            back[2] = "NPC/Animal/cow_walk_3";

            Coord = Coordinate;
            // Pixel position is the tile times 64, so (3,5) gives (192,320). The sprite is drawn
            // at scale 0.9 facing front, slightly smaller than the chicken and Man1.
            currentSprite = new Editor.SpriteClasses.Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 0.9f, front[0], theContentManager);

            TYPE = type;
        }
        public override void Update(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle)
        {
            base.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
        }
    }
}
