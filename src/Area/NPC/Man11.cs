/*
 * Same setup as Man10 with its own images: the second and third frames of each facing are
 * identical, and the starting facing image is picked at random and drawn at scale 0.75. Update
 * only forwards to NPCBase.
 */
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Area.Logic;
using RPG.Player;

namespace RPG.Area.NPC
{
    class Man11 : NPCBase
    {
        public Man11(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type, string NPCTextFile)
            : base(theContentManager, NPCTextFile)
        {
            left[0] = "NPC/Man11/297";
            left[1] = "NPC/Man11/296";
            left[2] = "NPC/Man11/296";

            right[0] = "NPC/Man11/299";
            right[1] = "NPC/Man11/298";
            right[2] = "NPC/Man11/298";

            front[0] = "NPC/Man11/294";
            front[1] = "NPC/Man11/295";
            front[2] = "NPC/Man11/295";

            back[0] = "NPC/Man11/292";
            back[1] = "NPC/Man11/293";
            back[2] = "NPC/Man11/293";

            // The sprite is placed at Coord times 64 on each axis, so tile (3,5) is pixel
            // (192,320).
            Coord = Coordinate;

            TYPE = type;
            // Next(4) yields 0 to 3, choosing the left, right, front or back first frame with
            // equal chance. Only the starting image is chosen here.
            int select = GameLogic.GlobalRandom.Next(4);
            if (select == 0)
            {
                currentSprite = new Editor.SpriteClasses.Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 0.75f, left[0], theContentManager);
            }
            else if (select == 1)
            {
                currentSprite = new Editor.SpriteClasses.Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 0.75f, right[0], theContentManager);
            }
            else if (select == 2)
            {
                currentSprite = new Editor.SpriteClasses.Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 0.75f, front[0], theContentManager);
            }
            else
            {
                currentSprite = new Editor.SpriteClasses.Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 0.75f, back[0], theContentManager);
            }
        }
        public override void Update(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle)
        {
            base.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
        }

    }
}
