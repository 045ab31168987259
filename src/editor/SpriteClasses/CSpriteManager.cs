/*
 * Keeps the editor's sprites in one list, stamps each added sprite with an increasing id, and runs
 * their per-frame update and draw, skipping any sprite whose file is Exterior/alphatile.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework; 


namespace Editor.SpriteClasses
{
    public class CSpriteManager
    {
        public List<Sprite> SPRITES;
        /// <summary>
        /// Counts up from 0 and is never reset, not even by RemoveAllSprites, so ids are not
        /// reused.
        /// </summary>
        int NextUID = 0; 
        public CSpriteManager()
        {
            SPRITES = new List<Sprite>(); 

        }
        public void AddSprite(Sprite sp)
        {
            sp.UID = NextUID;
            NextUID++; 
            SPRITES.Add(sp);
        }
        public void Remove(Sprite sp)
        {
            SPRITES.Remove(sp);
        }
        public void DrawAllSprites(SpriteBatch theSpriteBatch)
        {
            foreach (Sprite sprite in SPRITES.Where(s => s.File != "Exterior/alphatile"))
            {
                // Draws only sprites with X strictly between -100 and 2000 and Y strictly between
                // -100 and 1100; the others stay in the list but are not drawn.
                if (sprite.Position.X > -100 && sprite.Position.X < 2000 && sprite.Position.Y > -100 && sprite.Position.Y < 1100)
                {
                    sprite.Draw(theSpriteBatch);
                    
                }
            }
        }
        public void UpdateAllSprites(GameTime gameTime)
        {
            foreach (Sprite sprite in SPRITES.Where(s => s.File != "Exterior/alphatile"))
            {
                sprite.Update(gameTime);
            }
        }
        public void RemoveAllSprites()
        {
            SPRITES.Clear(); 
        }
    }
}
