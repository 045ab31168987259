/*
 * Sets up a man NPC with three walk frames per facing, placed on its tile with the first front
 * frame. The dialogue file is required, and all behaviour is inherited, since Update only forwards
 * to NPCBase.
 */
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Player;

namespace RPG.Area.NPC
{
    class Man1 : NPCBase
    {
        public Man1(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type, string NPCTextFile)
            : base(theContentManager, NPCTextFile)
        {
            left[0] = "NPC/Man1/mleft1";
            left[1] = "NPC/Man1/mleft2";
            left[2] = "NPC/Man1/mleft3";

            right[0] = "NPC/Man1/mright1";
            right[1] = "NPC/Man1/mright2";
            right[2] = "NPC/Man1/mright3";

            front[0] = "NPC/Man1/mfront1";
            front[1] = "NPC/Man1/mfront2";
            front[2] = "NPC/Man1/mfront3";

            back[0] = "NPC/Man1/mback1";
            back[1] = "NPC/Man1/mback2";
            back[2] = "NPC/Man1/mback3";

            Coord = Coordinate;
            // Tile (3,5) is drawn at pixel (192,320) at scale 1.
            currentSprite = new Editor.SpriteClasses.Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 1f, front[0], theContentManager);

            TYPE = type;
        }
        public override void Update(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle)
        {
            base.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
        }

    }
}
