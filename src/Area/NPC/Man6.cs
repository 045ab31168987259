/*
 * Sets up the Man6 non-player character. Its constructor fills the four directional frame tables
 * with asset names, keeps its grid coordinate and type, and starts it facing a random direction.
 * NPCBase supplies all update behaviour.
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
    class Man6 : NPCBase
    {
        /// <summary>
        /// The base constructor executes before these assignments. It must leave left, right, front
        /// and back allocated with at least three elements.
        /// </summary>
        public Man6(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type, String NPCTextFile)
            : base(theContentManager, NPCTextFile)
        {
            left[0] = "NPC/Man6/225";
            left[1] = "NPC/Man6/224";
            left[2] = "NPC/Man6/224";

            right[0] = "NPC/Man6/227";
            right[1] = "NPC/Man6/226";
            right[2] = "NPC/Man6/226";

            front[0] = "NPC/Man6/222";
            front[1] = "NPC/Man6/223";
            front[2] = "NPC/Man6/223";

            back[0] = "NPC/Man6/220";
            back[1] = "NPC/Man6/221";
            back[2] = "NPC/Man6/221";

            Coord = Coordinate;
            TYPE = type;

            // Draws 0 to 3. Each branch uses slot 0 of one direction, and 3 drops into the else
            // for back, so the four facings are equally likely.
            int rndNumber = GameLogic.GlobalRandom.Next(4);
            if (rndNumber == 0)
            {
                // Multiplying by 64 converts the grid coordinate to a sprite position; for
                // example, (6, 1) becomes (384, 64).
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
        /// No extra behaviour. The call goes straight to NPCBase.Update, with ref changes flowing
        /// back to the caller.
        /// </summary>
        public override void Update(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle)
        {
            base.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
        }
    }
}
