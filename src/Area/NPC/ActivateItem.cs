namespace RPG.Area.NPC
{
    using Editor.SpriteClasses;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;

    using RPG.Player;

    /// <summary>
    /// The activate item.
    /// </summary>
    internal class ActivateItem : NPCBase
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivateItem"/> class.
        /// </summary>
        /// <param name="Coordinate">
        /// The coordinate.
        /// </param>
        /// <param name="theContentManager">
        /// The the content manager.
        /// </param>
        /// <param name="ItemTex">
        /// The item tex.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        public ActivateItem(
            Vector2 Coordinate, 
            ContentManager theContentManager, 
            string ActivateText,
            string ItemTex,
            NPCTYPE type = NPCTYPE.STATIC)
            : base(theContentManager, ActivateText)
        {
            // All three frames use the same texture, so whichever frame is current, the item looks
            // unchanged.
            this.left[0] = ItemTex;
            this.left[1] = ItemTex;
            this.left[2] = ItemTex;
            this.Coord = Coordinate;
            // Coord is in tiles, and one tile is 64 pixels. Tile (3, 2) is drawn at pixel (192,
            // 128).
            this.currentSprite = new Sprite(
                new Vector2(this.Coord.X * 64, this.Coord.Y * 64), 
                1.0f, 
                this.left[0], 
                theContentManager);
            // The type defaults to STATIC when the caller does not pass one.
            this.TYPE = type;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The update.
        /// </summary>
        /// <param name="player">
        /// The player.
        /// </param>
        /// <param name="Collisions">
        /// The collisions.
        /// </param>
        /// <param name="tiles">
        /// The tiles.
        /// </param>
        /// <param name="canMove">
        /// The can move.
        /// </param>
        /// <param name="StartBattle">
        /// The start battle.
        /// </param>
        public override void Update(
            CPlayer player, 
            ref int[,] Collisions, 
            ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, 
            ref bool canMove, 
            ref bool StartBattle)
        {
 	        // Only passes the call on to the base class; this item adds no update behaviour of its
 	        // own.
 	        base.Update(player, ref Collisions, ref tiles, ref canMove, ref StartBattle);
        }

        #endregion
    }
}
