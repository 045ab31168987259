/*
 * Holds the player character's overworld state: a sprite, a grid coordinate, the party, money and
 * several counted inventories. The constructor builds the sprite, fills the four frame-path arrays
 * and assigns new dictionaries to the static bags, so every CPlayer shares those bags and they are
 * emptied whenever another player is created. Each update call runs SetTexture, which advances one
 * frame counter and switches the sprite's File among the frames for the current Direction. The
 * item, move and seal methods keep name-to-count maps. A name is added with its first units and
 * dropped when its count reaches exactly zero, while places records each visited place once.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Editor.SpriteClasses.Tiles;
using Editor.SpriteClasses;
using RPG.Abilities;
#endregion

namespace RPG.Player
{
    /// <summary>
    /// Class that defines the Characters's nature
    /// </summary>
    class CPlayer
    {
        /// <summary>
        /// SetTexture compares Direction with the integers 0 to 3 and does not use these enum
        /// values; there 0 selects the left frames, 1 right, 2 front and 3 back.
        /// </summary>
        public enum Directions { RIGHT, LEFT, UP, DOWN };

        #region Properties

        /// <summary>
        /// SetTexture reads this to choose a frame set; a value outside 0 to 3 leaves both the
        /// sprite's File and counter unchanged.
        /// </summary>
        public int Direction { get; set; }
        public Sprite playerSprite { get; set; }
        public Vector2 Coord { get; set; }
        public bool isonGrid { get; set; }
        /// <summary>
        /// The bag is static, so all CPlayer objects share it; each constructor call assigns a new
        /// empty dictionary, which discards whatever an earlier player held.
        /// </summary>
        public static Dictionary<String, int> Bag;
        public static Dictionary<String, int> KeyBag;
        public static Dictionary<String, int> MoveBag;
        public static Dictionary<String, int> SealBag;
        public List<PlayerUnits.Unit> Party;
        public int Money { get; set; }
        /// <summary>
        /// The constructor sets this to 2, but SetTexture reads Direction, not this property.
        /// </summary>
        public int currentDirection { get; set; }
        public int MissionsCompleted { get; set; }
        public List<String> places;

        /// <summary>
        /// Each of these arrays holds three content paths: index 0 is shown at the start and in the
        /// middle of a walk cycle, and indices 1 and 2 are shown on either side of it.
        /// </summary>
        public string[] left = new string[3];
        public string[] right = new string[3];
        public string[] front = new string[3];
        public string[] back = new string[3];
        /// <summary>
        /// This is the number of SetTexture calls between frame changes. With 10, frames switch
        /// when the counter reaches 10, 20 and 30, and a full cycle takes 41 calls.
        /// </summary>
        public int AnimSpeed = 10;
        /// <summary>
        /// All four directions share this counter, so a turn in mid-cycle keeps the count, and the
        /// old direction's frame stays until the next threshold is reached.
        /// </summary>
        public int counter = 0;

        #endregion

        #region Constructors
        public CPlayer(Vector2 Pos, float scale, string file, ContentManager theContentManager, Vector2 Coordinate)
        {
            // The sprite starts with the given file; because counter starts at 0, the first
            // SetTexture call replaces it with frame 0 of the current Direction.
            playerSprite = new Sprite(Pos, scale, file, theContentManager);
            currentDirection = 2;

            // character sprite sheets!
            left[0] = "Player/left";
            left[1] = "Player/leftwalk1";
            left[2] = "Player/leftwalk2";

            right[0] = "Player/right";
            right[1] = "Player/rightwalk1";
            right[2] = "Player/rightwalk2";

            front[0] = "Player/front";
            front[1] = "Player/frontwalk1";
            front[2] = "Player/frontwalk2";

            back[0] = "Player/back";
            back[1] = "Player/backwalk1";
            back[2] = "Player/backwalk2";

            // Coord is kept apart from the sprite's screen position Pos, and nothing in this class
            // keeps the two in step.
            Coord = Coordinate;
            Party = new List<PlayerUnits.Unit>();
            Bag = new Dictionary<string, int>();
            KeyBag = new Dictionary<string, int>();
            MoveBag = new Dictionary<string, int>();
            SealBag = new Dictionary<string, int>();
            places = new List<string>();
            MissionsCompleted = 0;
        }
        #endregion


        #region Update & Draw

        /// <summary>
        /// gameTime is not read here; each call moves the walk animation forward by exactly one
        /// step.
        /// </summary>
        public void update(GameTime gameTime)
        {
            SetTexture();
        }

        /// <summary>
        /// Sets the correct texture based on the character's current direction
        /// and travel
        /// </summary>
        public void SetTexture()
        {
            // Trace with AnimSpeed 10. At counter 0 the method sets frame 0, and the counter
            // becomes 1. When it reaches 10 it shows frame 1, at 20 frame 0, and at 30 frame 2.
            // When it reaches 41 it resets to 0, and the next call sets frame 0 again.
            if (Direction == 0)
            {
                if (counter == 0)
                {
                    playerSprite.File = left[0];
                }

                counter += 1;

                if (counter == AnimSpeed)
                {
                    playerSprite.File = left[1];
                }

                if (counter == (AnimSpeed * 2))
                {
                    playerSprite.File = left[0];
                }

                if (counter == (AnimSpeed * 3))
                {
                    playerSprite.File = left[2];
                }

                if (counter > (AnimSpeed * 4))
                {
                    counter = 0;
                }
            }
            // This is the same cycle with the right frames; the branches are separate ifs, but
            // Direction matches at most one of them, so the counter rises once per call.
            if (Direction == 1)
            {
                if (counter == 0)
                {
                    playerSprite.File = right[0];
                }

                counter += 1;

                if (counter == AnimSpeed)
                {
                    playerSprite.File = right[1];
                }

                if (counter == (AnimSpeed * 2))
                {
                    playerSprite.File = right[0];
                }

                if (counter == (AnimSpeed * 3))
                {
                    playerSprite.File = right[2];
                }

                if (counter > (AnimSpeed * 4))
                {
                    counter = 0;
                }
            }
            if (Direction == 2)
            {
                if (counter == 0)
                {
                    playerSprite.File = front[0];
                }

                counter += 1;

                if (counter == AnimSpeed)
                {
                    playerSprite.File = front[1];
                }

                if (counter == (AnimSpeed * 2))
                {
                    playerSprite.File = front[0];
                }

                if (counter == (AnimSpeed * 3))
                {
                    playerSprite.File = front[2];
                }

                if (counter > (AnimSpeed * 4))
                {
                    counter = 0;
                }
            }
            if (Direction == 3)
            {
                if (counter == 0)
                {
                    playerSprite.File = back[0];
                }

                counter += 1;

                if (counter == AnimSpeed)
                {
                    playerSprite.File = back[1];
                }

                if (counter == (AnimSpeed * 2))
                {
                    playerSprite.File = back[0];
                }

                if (counter == (AnimSpeed * 3))
                {
                    playerSprite.File = back[2];
                }

                if (counter > (AnimSpeed * 4))
                {
                    counter = 0;
                }
            }
        }
        #endregion


        #region Items

        /// <summary>
        /// WhichBag 0 targets Bag, and every other value targets KeyBag; an item's first addition
        /// creates its entry with count 1.
        /// </summary>
        public void AddItemToBag(String item, int WhichBag)
        {
            if (WhichBag == 0)
            {
                if (Bag.ContainsKey(item))
                {
                    Bag[item] += 1;
                }
                else
                {
                    Bag.Add(item, 1);
                }
            }

            else
            {
                if (KeyBag.ContainsKey(item))
                {
                    KeyBag[item] += 1;
                }
                else
                {
                    KeyBag.Add(item, 1);
                }
            }
        }

        /// <summary>
        /// Moves are keyed by AbilityName, so two Ability objects with the same name share one
        /// count; numberOf is added exactly as given.
        /// </summary>
        public void AddMoveToBag(RPG.Abilities.Ability move, int numberOf = 1)
        {
            if (MoveBag.ContainsKey(move.AbilityName))
            {
                MoveBag[move.AbilityName] += numberOf;
            }
            else
            {
                MoveBag.Add(move.AbilityName, numberOf);
            }
        }

        /// <summary>
        /// Removing a name that is not in the chosen bag does nothing; an entry is dropped only
        /// when its count becomes exactly 0.
        /// </summary>
        public void RemoveItemFromBag(String item, int WhichBag)
        {
            if (WhichBag == 0)
            {
                if (Bag.ContainsKey(item))
                {
                    Bag[item] -= 1;

                    if (Bag[item] == 0)
                    {
                        Bag.Remove(item);
                    }
                }
            }
            else
            {
                if (KeyBag.ContainsKey(item))
                {
                    KeyBag[item] -= 1;

                    if (KeyBag[item] == 0)
                    {
                        KeyBag.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// This lowers the count by one on each call, whatever amount was added at once; three
        /// moves added in one AddMoveToBag call need three removals to clear.
        /// </summary>
        public void RemoveMoveToBag(RPG.Abilities.Ability move)
        {
            if (MoveBag.ContainsKey(move.AbilityName))
            {
                MoveBag[move.AbilityName] -= 1;

                if (MoveBag[move.AbilityName] == 0)
                {
                    MoveBag.Remove(move.AbilityName);
                }
            }
        }

        /// <summary>
        /// Seals follow the same counting scheme as moves, but they are keyed by a plain name
        /// rather than an Ability.
        /// </summary>
        public void AddSeal(String name, int numberOf = 1)
        {
            if (SealBag.ContainsKey(name))
            {
                SealBag[name] += numberOf;
            }

            else
            {
                SealBag.Add(name, numberOf);
            }
        }

        public void RemoveSeal(String name)
        {
            if (SealBag.ContainsKey(name))
            {
                SealBag[name] -= 1;

                if (SealBag[name] == 0)
                {
                    SealBag.Remove(name);
                }
            }
        }

        /// <summary>
        /// Returns the static dictionary itself, so any change the caller makes appears in the
        /// player's bag and in later getter calls.
        /// </summary>
        public Dictionary<String, int> GetBag()
        {
            return Bag;
        }

        public Dictionary<String, int> GetKeyBag()
        {
            return KeyBag;
        }

        public Dictionary<String, int> GetMoveBag()
        {
            return MoveBag;
        }

        public Dictionary<String, int> GetSealBag()
        {
            return SealBag;
        }

        public Boolean HasVisited(String place)
        {
            return places.Contains(place);
        }

        /// <summary>
        /// Only KeyBag is checked, so items counted in Bag are not found by this method.
        /// </summary>
        public Boolean HasItem(String ItemName)
        {
            return KeyBag.ContainsKey(ItemName);
        }

        /// <summary>
        /// Contains scans the list first, so each place is stored at most once, and HasVisited
        /// finds it from then on.
        /// </summary>
        public void AddPlace(String place)
        {
            if (!places.Contains(place))
            {
                places.Add(place);
            }
        }

        /// <summary>
        /// Adds the amount to Bag only. Given 0 for a new item, it creates an entry with count 0,
        /// which a later RemoveItemFromBag takes to -1 and keeps, because entries are removed only
        /// at exactly 0.
        /// </summary>
        public void AddItems(string item, int amount)
        {
            if (Bag.ContainsKey(item))
            {
                Bag[item] += amount;
            }
            else
            {
                Bag.Add(item, amount);
            }
        }

        #endregion

    }
}
