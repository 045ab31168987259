/*
 * Sets up the Man9 non-player character. The constructor fills the four directional frame tables
 * with asset names, records its grid coordinate and type, and creates its sprite facing a random
 * direction. NPCBase handles everything that happens on each frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Editor.SpriteClasses;
using RPG.Player;
using RPG.Area.Logic;

namespace RPG.Area.NPC
{
    class Man9 : NPCBase
    {
        /// <summary>
        /// The frame arrays are filled by index. The base constructor, executed beforehand, has to
        /// allocate them with at least three slots each.
        /// </summary>
        public Man9(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type, String NPCTextFile)
            : base(theContentManager, NPCTextFile)
        {
            left[0] = "NPC/Man9/281";
            left[1] = "NPC/Man9/280";
            left[2] = "NPC/Man9/280";

            right[0] = "NPC/Man9/283";
            right[1] = "NPC/Man9/282";
            right[2] = "NPC/Man9/282";

            front[0] = "NPC/Man9/278";
            front[1] = "NPC/Man9/279";
            front[2] = "NPC/Man9/279";

            back[0] = "NPC/Man9/276";
            back[1] = "NPC/Man9/277";
            back[2] = "NPC/Man9/277";

            Coord = Coordinate;
            TYPE = type;

            // Next(4) gives 0 to 3 equally often; 3 is the else case, so back is as likely as the
            // other three facings.
            int rndNumber = GameLogic.GlobalRandom.Next(4);
            if (rndNumber == 0)
            {
                // Multiply the grid coordinate by 64 for the position; for example, (2, 2) becomes
                // (128, 128).
                currentSprite = new Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), .75f, left[0], theContentManager);
            }
            else if (rndNumber == 1)
            {
                currentSprite = new Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), .75f, right[0], theContentManager);
            }
            else if (rndNumber == 2)
            {
                currentSprite = new Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), .75f, front[0], theContentManager);
            }
            else
            {
                currentSprite = new Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), .75f, back[0], theContentManager);
            }
        }

        /// <summary>
        /// Delegates to NPCBase.Update and passes each ref argument through.
        /// </summary>
        public override void Update(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle)
        {
            base.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
        }
    }
}
