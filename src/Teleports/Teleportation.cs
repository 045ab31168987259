/*
 * FadeInOut draws its texture tinted black with an adjustable strength, and Teleport holds a
 * destination position and file name and can hand a tile's texture to a sprite manager.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Editor.SpriteClasses;
#endregion

namespace RPG.Teleports
{
    class FadeInOut : Sprite
    {
        #region Properties
        public float FadeAmount { get; set; }
        #endregion

        #region Constructors

        public FadeInOut(Vector2 Pos, float scale, string file, ContentManager theContentManager)
            : base(Pos, scale, file, theContentManager)
        {
            // A value of 1 draws fully opaque black.
            FadeAmount = 1.0f;
        }
        #endregion

        #region Update & Draw

        /// <summary>
        /// Color.Black * FadeAmount scales all four channels, so 1 gives opaque black and 0 gives
        /// transparent. The texture is fetched from the content manager on every draw and drawn
        /// whole.
        /// </summary>
        public override void Draw(SpriteBatch theSpriteBatch)
        {
            mSpriteTexture = theCM.Load<Texture2D>(File);

            // Draw the sprite
            theSpriteBatch.Draw(mSpriteTexture, Position, new Rectangle(0, 0, mSpriteTexture.Width, mSpriteTexture.Height),
                              Color.Black * FadeAmount, Rotation, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        }

        #endregion
    }

    class Teleport
    {
        #region Properties
        public Vector2 Position { get; set; }
        public Sprite tex { get; set; }
        public Vector2 NewPosition { get; set; }
        public String NewFileName { get; set; }
        #endregion

        #region Constructors

        public Teleport()
        {
        }
        /// <summary>
        /// The tile's existing Texture sprite is reused rather than copied, and it is registered
        /// with the manager alongside the other sprites.
        /// </summary>
        public void AttachToTile(Editor.SpriteClasses.Tiles.TileBase tile, ref CSpriteManager manager)
        {
            tex = tile.Texture;
            manager.AddSprite(tex);
        }
        #endregion


    }
}
