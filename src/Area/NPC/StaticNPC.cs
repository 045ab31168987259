/*
 * A non-moving NPC. All three left frames name the same image, so whichever frame is chosen, the
 * same picture shows. The type defaults to STATIC, and all updating comes from NPCBase.Update.
 */
using Editor.SpriteClasses;
using Editor.SpriteClasses.MapArea;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.Logic;
using RPG.Player;
 
namespace RPG.Area.NPC
{
    class StaticNPC : NPCBase
    {
        #region Constructors
        public StaticNPC(Vector2 Coordinate, ContentManager theContentManager, string NPCTextFile,
            string StaticNPCFile, NPCTYPE type = NPCTYPE.STATIC)
            : base(theContentManager, NPCTextFile)
        {
            // Only left is filled; the other facings keep whatever the base constructor gave them.
            left[0] = "NPC/StaticNP/" + StaticNPCFile;
            left[1] = "NPC/StaticNP/" + StaticNPCFile;
            left[2] = "NPC/StaticNP/" + StaticNPCFile;

            Coord = Coordinate;
            currentSprite = new Sprite(new Vector2(Coord.X * 64, Coord.Y * 64), 
                1f, left[0], theContentManager);
            TYPE = type;
        }
        #endregion

        #region Update
        public override void Update(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, 
            ref bool canMove, ref bool StartBattle)
        {
            base.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
        }
        #endregion

    }
}
