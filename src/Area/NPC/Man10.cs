/*
 * Sets up a man NPC whose second and third frames in every facing share one image, so its walk
 * alternates between two pictures. It starts on a randomly chosen facing image at scale 0.75.
 * Behaviour is inherited, since Update only forwards to NPCBase.
 */
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Area.Logic;
using RPG.Player;

namespace RPG.Area.NPC
{
    class Man10 : NPCBase
    {
        public Man10(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type, string NPCTextFile)
            : base(theContentManager, NPCTextFile)
        {
            left[0] = "NPC/Man10/288";
            left[1] = "NPC/Man10/289";
            left[2] = "NPC/Man10/289";

            right[0] = "NPC/Man10/290";
            right[1] = "NPC/Man10/291";
            right[2] = "NPC/Man10/291";

            front[0] = "NPC/Man10/286";
            front[1] = "NPC/Man10/287";
            front[2] = "NPC/Man10/287";

            back[0] = "NPC/Man10/284";
            back[1] = "NPC/Man10/285";
            back[2] = "NPC/Man10/285";

            // The sprite is placed at Coord times 64 on each axis, so tile (3,5) is pixel
            // (192,320).
            Coord = Coordinate;

            TYPE = type;
            // Next(4) yields 0 to 3, choosing the left, right, front or back first frame with
            // equal chance. Only the starting image is chosen here.
            int select =  GameLogic.GlobalRandom.Next(4);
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
