/*
 * Defines the rival character with rival sprite paths for each facing. The sprite starts on the
 * first front frame at the tile coordinate times 64 pixels. AnimSpeed is set to 10, and updating
 * is left entirely to NPCBase.
 */
using Editor.SpriteClasses;
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.Logic;
using RPG.Player;
 
namespace RPG.Area.NPC
{
    class Rival : NPCBase
    {
        #region Constructors
        public Rival(Vector2 Coordinate, ContentManager theContentManager, NPCTYPE type, string NPCTextFile)
            : base(theContentManager, NPCTextFile)
        {
            left[0] = "NPC/Rival/left";
            left[1] = "NPC/Rival/leftwalk1";
            left[2] = "NPC/Rival/leftwalk2";
            right[0] = "NPC/Rival/right";
            right[1] = "NPC/Rival/rightwalk1";
            right[2] = "NPC/Rival/rightwalk2";
            front[0] = "NPC/Rival/front";
            front[1] = "NPC/Rival/frontwalk1";
            front[2] = "NPC/Rival/frontwalk2";
            back[0] = "NPC/Rival/back";
            back[1] = "NPC/Rival/backwalk1";
            back[2] = "NPC/Rival/backwalk2";

            Coord = Coordinate;
            currentSprite = new Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 
                1f, front[0], theContentManager);
            TYPE = type;

            // Assigned after the base constructor has run, so this value replaces whatever that
            // constructor set.
            AnimSpeed = 10;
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
