/*
 * A textured sprite drawn at its position, rotation and scale, with water tiles cycling through
 * numbered texture files. Update only changes File, and Draw reloads the texture from File on
 * every call, so a new frame appears at the next draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content; 

namespace Editor.SpriteClasses
{
    public class Sprite
    {
        int timer = 0;
        int index = 1; 

        public Sprite(Vector2 Pos, float scale,string file, ContentManager theContentManager)
        {
            Position = Pos;
            Scale = scale;
            File = file;
            mSpriteTexture = theContentManager.Load<Texture2D>(File);
            theCM = theContentManager;
        }
        public virtual void Draw(SpriteBatch theSpriteBatch)
        {
            mSpriteTexture = theCM.Load<Texture2D>(File);
            theSpriteBatch.Draw(mSpriteTexture, Position, new Rectangle(0, 0, mSpriteTexture.Width, mSpriteTexture.Height), Color.White, Rotation, Vector2.Zero,Scale, SpriteEffects.None, 0f);
        }

        public virtual void Update(GameTime gameTime)
        {
            //animate water tiles

            if (File.StartsWith("water2"))
            {
                Scale = 2;
                // The first switch comes on the 92nd call; later switches come every 91 calls,
                // because timer is reset to 0 and then incremented to 1 in the same call.
                if (timer > 90)
                {

                    // Frames run water2_1 to water2_8, then wrap back to 1; each new name still
                    // starts with water2, so the animation keeps running.
                    File = "water2_" + index;
                    index++;
                    if (index > 8)
                    {
                        index = 1;
                    }
                    timer = 0; 
                }
                timer++; 
            }
        }

        public void SetPos(float x, float y)
        {
            Position = new Vector2(x, y);
        }

        #region Basic properties to implement Sprite Class
        public Vector2 Position { get; set; }
        public Texture2D mSpriteTexture { get; set; }
        public float Rotation { get; set; }
        public float Scale { get; set; }
        public string File { get; set; }
        public int UID { get; set; }
        public ContentManager theCM { get; set; }
        #endregion
    }
}
