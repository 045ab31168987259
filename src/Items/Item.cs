/*
 * Places collectable items on the tile map and runs the exchange when the player takes one. An
 * item that has not been taken marks its tile as blocked in the collision grid and is drawn. A
 * valid OK press opens its text box and freezes movement through the ref canMove flag. A second OK
 * press closes the box and credits the player according to the item's type, after which the tile
 * is freed and the sprite is no longer drawn. Callers run Update each frame before Draw and
 * DrawText. ItemObject turns a pickup into a named game-logic flag, and the two subclasses set the
 * message text and, for ObtainedItem, let the box be opened without any interaction.
 */
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPG.Area.Logic;
using RPG.Input;
using RPG.Player;
using RPG.Sound;
using System.Linq;
using Editor.SpriteClasses;
using RPG.Abilities;

namespace RPG.Items
{
    class ItemBase
    {
        /// <summary>
        /// Off-screen park position for the text box. UpdateTextBox moves the box here whenever no
        /// text is showing, instead of toggling visibility.
        /// </summary>
        private static Vector2 HIDDEN = new Vector2(10000, 10000);
        /// <summary>
        /// Pixel offset of the message text from the text box's top-left corner.
        /// </summary>
        private static Vector2 TextOffset = new Vector2(20, 20);
        private SpriteFont UVfont;
        /// <summary>
        /// Selects which player store UpdateTextBox credits when the item is taken.
        /// </summary>
        public enum ItemType
        {
            ITEM,
            KEY,
            MOVE,
            GOLD,
            SEAL,
        }
        
        /// <summary>
        /// Name credited to the player. For GOLD items the first space-separated token must be an
        /// integer amount, for example "50 GOLD" adds 50.
        /// </summary>
        public string ItemName;


        public Sprite itemSprite { get; set; }
        public Sprite TextBox { get; set; }

        /// <summary>
        /// Position in tile units. It is used both to index the collision grid and, times 64, as
        /// the sprite's pixel position.
        /// </summary>
        public Vector2 Coord { get; set; }
        public bool isTalking { get; set; }
        public bool isPickedUp { get; set; }

        /// <summary>
        /// Counts Update calls since the last accepted OK. Both canPickUp and UpdateTextBox require
        /// it to exceed 10, so one held OK press cannot open and close the box on consecutive
        /// frames.
        /// </summary>
        public int inputCounter { get; set; }
        private static SoundEffect NEXT;
        /// <summary>
        /// Message shown in the text box. The subclass constructors set it from ItemName.
        /// </summary>
        public string ITEMTEXT;
        public ItemType type;

        public ItemBase(Vector2 Coordinate, ContentManager theContentManager,
           string file)
        {
            isPickedUp = false;
            isTalking = false;
            inputCounter = 0;
            // The box starts parked at HIDDEN and only moves on screen while isTalking is set.
            TextBox = new Sprite(HIDDEN, 1.0f, "NPC/TextBox", theContentManager);
            UVfont = theContentManager.Load<SpriteFont>("TextBoxText");
            Coord = Coordinate;
            // Tile to pixel conversion at 64 pixels per tile: Coord (3,5) puts the sprite at
            // (192,320).
            itemSprite = new Sprite(new Vector2(Coord.X * 64, Coord.Y * 64),1.0f, file, theContentManager);
            NEXT = theContentManager.Load<SoundEffect>("Music/cursor");
        }
        /// <summary>
        /// Runs every frame. It rewrites this item's collision cell each time, so the tile stays
        /// blocked until isPickedUp is set and is freed on the following frame.
        /// </summary>
        public virtual void Update(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles,
            ref Boolean canMove, ContentManager content)
        {
            if (isPickedUp)
            {
                Collisions[(int)Coord.X, (int)Coord.Y] = 0;
            }
            else
            {
                Collisions[(int)Coord.X, (int)Coord.Y] = 1;
                // The counter only advances while the item is still on the map.
                inputCounter++;
                if (isTalking == false)
                {
                    // New interactions are only looked for while no text is showing, so an open
                    // box is handled only by UpdateTextBox.
                    isTalking = canPickUp(player, ref canMove);
                }
                
                // UpdateTextBox takes canMove by value and returns the new state, which is written
                // back through the ref to the caller.
                canMove = UpdateTextBox(canMove,player,content);
            }
            

        }
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            if (!isPickedUp)
            {
                itemSprite.Draw(spriteBatch);
            }
        }
        /// <summary>
        /// Returns true, and opens the text, only on a frame where the player is on the grid, more
        /// than 10 updates have passed, the player stands on the tile paired with their facing
        /// direction, and OK is pressed. Otherwise it returns false and changes no state apart from
        /// the bag-full note.
        /// </summary>
        public Boolean canPickUp(CPlayer player, ref Boolean canMove)
        {
            if (player.isonGrid)
            {
                if (inputCounter > 10)
                {
                    // The four blocks pair each direction with one neighbouring tile. For an item
                    // at (4,2): RIGHT needs the player at (5,2), LEFT at (3,2), UP at (4,1) and
                    // DOWN at (4,3).
                    if (player.Direction == (int)CPlayer.Directions.RIGHT)
                    {
                        if (player.Coord.Y == Coord.Y)
                        {
                            if (player.Coord.X == Coord.X + 1)
                            {
                                if (UserInput.OK())
                                {
                                    SoundManager.PlaySound(3);
                                    inputCounter = 0;
                                    isTalking = true;
                                    canMove = false;
                                    return true;
                                   
                                }
                            }
                        }
                    }
                    if (player.Direction == (int)CPlayer.Directions.LEFT)
                    {
                        if (player.Coord.Y == Coord.Y)
                        {
                            if (player.Coord.X == Coord.X - 1)
                            {
                                if (UserInput.OK())
                                {
                                    SoundManager.PlaySound(3);
                                    inputCounter = 0;
                                    isTalking = true;
                                    canMove = false;
                                    return true;
                                   
                                }
                            }
                        }
                    }
                    if (player.Direction == (int)CPlayer.Directions.UP)
                    {
                        if (player.Coord.Y == Coord.Y - 1)
                        {
                            if (player.Coord.X == Coord.X)
                            {
                                if (UserInput.OK())
                                {
                                    SoundManager.PlaySound(3);
                                    inputCounter = 0;
                                    isTalking = true;
                                    canMove = false;
                                    return true;
                                   
                                }
                            }
                        }
                    }
                    if (player.Direction == (int)CPlayer.Directions.DOWN)
                    {
                        if (player.Coord.Y == Coord.Y + 1)
                        {
                            if (player.Coord.X == Coord.X)
                            {
                                if (UserInput.OK())
                                {
                                    SoundManager.PlaySound(3);
                                    inputCounter = 0;
                                    isTalking = true;
                                    canMove = false;
                                    return true;
                                   
                                }
                            }
                        }
                    }
                }
                // When a MOVE item's text is being shown and the move bag already holds 30
                // entries, a full-bag notice is appended to the message.
                if (isTalking)
                {
                    if (type == ItemType.MOVE)
                    {
                        if (player.GetMoveBag().Count() == 30)
                        {
                            ITEMTEXT += "\r\n BUT BAG IS FULL";
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// While talking, the text is drawn at the box position plus TextOffset, which is (30,514)
        /// once the box sits at (10,494).
        /// </summary>
        public void DrawText(SpriteBatch spriteBatch)
        {
            if (isTalking)
            {
                spriteBatch.DrawString(UVfont, ITEMTEXT, TextBox.Position + TextOffset, Color.White);
            }
        }

        /// <summary>
        /// Keeps the box on screen and forces canMove false while talking. An OK press after the
        /// debounce hides the box, restores movement and credits the player by type. When nothing
        /// is showing, the canMove passed in is returned unchanged.
        /// </summary>
        private Boolean UpdateTextBox(Boolean canMove, CPlayer player, ContentManager content)
        {
            if (isTalking == false)
            {
                TextBox.Position = HIDDEN;
            }
            else
            {
                canMove = false;
                TextBox.Position = new Vector2(10, 494);

                if (inputCounter > 10)
                {
                    if (UserInput.OK())
                    {
                        SoundManager.PlaySound(5);
                        isTalking = false;
                        canMove = true;
                        inputCounter = 0;
                        TextBox.Position = HIDDEN;

                        // These type checks run in sequence, and exactly one matches a given item.
                        if (type == ItemType.ITEM)
                        {
                            // The item bag caps at 30 entries. When it is full, isPickedUp stays
                            // false, so the item remains drawn and blocking and can be interacted
                            // with again.
                            if (player.GetBag().Count() < 30)
                            {
                                player.AddItemToBag(ItemName, 0);
                                isPickedUp = true;
                            }
                            else
                            {

                                isPickedUp = false;
                            }
                        }
                        // KEY and SEAL items are credited without any capacity check.
                        if (type == ItemType.KEY)
                        {
                            player.AddItemToBag(ItemName, 1);
                            isPickedUp = true;
                        }
                        if (type == ItemType.MOVE)
                        {
                            // Move items use the same 30-entry cap as the item bag, applied to the
                            // move bag, and ItemName is converted to a move by
                            // Ability.getMoveFromString.
                            if (player.GetMoveBag().Count() < 30)
                            {
                                player.AddMoveToBag(Ability.getMoveFromString(ItemName), 1);
                                isPickedUp = true;
                            }
                            else
                            {

                                isPickedUp = false;
                            }
                        }
                        if (type == ItemType.GOLD)
                        {
                            // Only the leading number is used: "120 G" adds 120 to Money. A
                            // non-numeric first token makes int.Parse throw.
                            player.Money += int.Parse(ItemName.Split(' ')[0]);
                            isPickedUp = true;
                        }
                        if (type == ItemType.SEAL)
                        {
                            player.AddSeal(ItemName, 1);
                            isPickedUp = true;
                        }
                    }
                }
            }
            return canMove;
        }
        /// <summary>
        /// Opens the text box without the adjacency and OK checks. Because the counter is reset,
        /// closing the box still needs more than 10 further updates.
        /// </summary>
        public void SetTalking()
        {
            this.isTalking = true;
            this.inputCounter = 0;
        }
        
    }
    /// <summary>
    /// Pairs an item with a game-logic key so that taking the item records that key.
    /// </summary>
    class ItemObject
    {
        public ItemObject(string logicName, ItemBase item)
        {
            LogicName = logicName;
            Item = item;
        }

        /// <summary>
        /// Called repeatedly; once the item is picked up, GameLogic.SetValue is called with the key
        /// on every call.
        /// </summary>
        public void Update()
        {
            if (Item.isPickedUp)
            {
                GameLogic.SetValue(LogicName);
            }
        }

        public string LogicName { get; set; }
        public ItemBase Item { get; set; }

    }
    class ObtainedItem : ItemBase
    {
        /// <summary>
        /// When set, the next Update opens the message as if the player had interacted, then clears
        /// the flag so it fires only once.
        /// </summary>
        public Boolean addToBag = false;
        public ObtainedItem(Vector2 Coordinate, ContentManager theContentManager,
           string file, ItemType t, string name)
            : base(Coordinate, theContentManager, file)
        {
            this.ItemName = name;
            // Yields text such as "OBTAINED  POTION" for the name "POTION".
            ITEMTEXT = "OBTAINED  " + ItemName;
            type = t;
        }

        public override void Update(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles,
           ref Boolean canMove, ContentManager content)
        {
            if (addToBag)
            {
                // SetTalking runs before base.Update, so the base code sees isTalking already set
                // and skips the adjacency check this frame.
                this.SetTalking();
                addToBag = false;
            }
            base.Update(player, ref Collisions, ref tiles, ref  canMove, content);
        }

    }
    /// <summary>
    /// Item taken by walking up to it and pressing OK. It behaves exactly like the base, with its
    /// own message prefix.
    /// </summary>
    class PickUpItem : ItemBase
    {
        public PickUpItem(Vector2 Coordinate, ContentManager theContentManager,
            string file, ItemType t, string name)
            : base(Coordinate, theContentManager, file)
        {
            this.ItemName = name;
            // Yields text such as "PICKED UP POTION" for the name "POTION".
            ITEMTEXT = "PICKED UP " + ItemName;
            type = t;
        }

        public override void Update(CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles,
            ref Boolean canMove, ContentManager content)
        {
            
            base.Update(player, ref Collisions, ref tiles, ref  canMove, content);
        }

    }
}
