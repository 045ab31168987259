/*
 * Sets up an NPC whose images come from a folder named by Filebase, so one class can show
 * different looks. Images 1 to 8 in that folder give the back, front, left and right pairs, with
 * the third frame repeating the second. It starts on a random facing image at scale 0.75, and
 * Update only forwards to NPCBase.
 */
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Area.Logic;
using RPG.Area.NPC;
using RPG.Player;

namespace RPG.Area.NPC
{
    class NPCHunter : NPCBase
    {
        public NPCHunter(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type,string NPCTextFile, string Filebase)
            : base(theContentManager, NPCTextFile)
        {
            // For Filebase "Hunter", the left frames are NPC/Hunter/6, NPC/Hunter/5 and
            // NPC/Hunter/5. The folder must hold images 1 to 8 under those names.
            left[0] = "NPC/" + Filebase + "/6";
            left[1] = "NPC/" + Filebase + "/5";
            left[2] = "NPC/" + Filebase + "/5";

            right[0] = "NPC/" + Filebase + "/8";
            right[1] = "NPC/" + Filebase + "/7";
            right[2] = "NPC/" + Filebase + "/7";

            front[0] = "NPC/" + Filebase + "/3";
            front[1] = "NPC/" + Filebase + "/4";
            front[2] = "NPC/" + Filebase + "/4";

            back[0] = "NPC/" + Filebase + "/1";
            back[1] = "NPC/" + Filebase + "/2";
            back[2] = "NPC/" + Filebase + "/2";

            // The sprite is placed at Coord times 64 on each axis, so tile (3,5) is pixel
            // (192,320).
            Coord = Coordinate;

            TYPE = type;
            // Next(4) yields 0 to 3, choosing the left, right, front or back first frame with
            // equal chance. Only the starting image is picked.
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
