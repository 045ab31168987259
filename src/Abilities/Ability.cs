/*
 * Keeps a registry of battle moves and runs the frame-by-frame animation that every move shares.
 * GETALL fills the static list l with one instance per move, and each constructor loads its first
 * sprite through the given ContentManager; getMoveFromString then returns those same instances by
 * name. During a battle, PerformMove is called once per update until it sets Finished to false,
 * and Draw shows the current frame. Because counter and currentIndex live on the shared instance,
 * reset must run before the same move plays again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RPG.PlayerUnits;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using RPG.Sound;

namespace RPG.Abilities
{
    public class Ability
    {
        /// <summary>
        /// Holds one instance per move once GETALL has run. Lookups return these instances
        /// themselves rather than copies, so every unit using a move shares its animation counters
        /// and STATUS text.
        /// </summary>
        public static List<Ability> l = new List<Ability>(); 
        public enum ELEMENT { FIRE, NATURE, WATER, NORMAL, EARTH, WIND, LIGHTNING, LIGHT, DARK}
        public enum MOVETYPE { PHYSICAL, MAGICAL, HEALING, STATUS, EMPTY}

        public string AbilityName;
        public ELEMENT element { get; set; }
        public MOVETYPE movetype { get; set; }
        public Sprite currentSprite;
        public List<string> AbilitySprites;
        public int ManaCost { get; set; }
        /// <summary>
        /// The number of PerformMove calls each sprite frame stays up. For example, 8 calls with 7
        /// frames means the animation steps past its last frame on call 56.
        /// </summary>
        public int animcounter;
        public int Duration;
        public int counter = 0;
        public int currentIndex = 0;
        public int MoveDamage { get; set; }
        /// <summary>
        /// soundfile is the number handed to SoundManager.PlaySound. soundplay is the frame index
        /// whose end triggers it, and -10 means no sound.
        /// </summary>
        public int soundfile { get; set; }
        public int soundplay { get; set; }
        public string STATUS = "";
        public string STATUSDESC = "";
        

        public Ability()
        {
            // soundplay is still 0 here, so this always stores the -10 no-sound marker. Subclasses
            // that want a sound assign soundplay afterwards in their own constructors; any move
            // that leaves it alone stays silent.
            if (soundplay < 1)
            {
                soundplay = -10;
            }

        }

        public static Ability getMoveFromString(string name)
        {
            // Matches on AbilityName, which can differ from the class name (Claw registers as
            // SCRATCH). If two entries share a name, the earliest one in l wins.
            Ability m = l.Where(a => a.AbilityName == name).FirstOrDefault();
            if (m == null)
            {
                // Unknown names fall back to the move named TACKLE. First throws
                // InvalidOperationException if l holds no such move, for instance before GETALL
                // has run.
                m = l.Where(a => a.AbilityName == "TACKLE").First();
            }
            return m;
        }

        /// <summary>
        /// Appends without clearing, so a second call leaves duplicate entries, and lookups still
        /// return the first copy.
        /// </summary>
        public static void GETALL(ContentManager Content)
        {
            l.Add(new Tackle(Content));
            l.Add(new Claw(Content));
            l.Add(new Slash(Content));

            l.Add(new Intimidate(Content));
            l.Add(new Roar(Content));
            l.Add(new Glare(Content));
            l.Add(new Brace(Content));
            l.Add(new Restore(Content));
            l.Add(new Agility(Content));
            l.Add(new Subdue(Content));
            l.Add(new Meditate(Content));
            l.Add(new Dispel(Content));
            l.Add(new Entangle(Content));
            l.Add(new Thorns(Content));
            

            l.Add(new Needle(Content));
            l.Add(new LeafStrike(Content));

            l.Add(new FireBlade(Content));
            l.Add(new FireCleave(Content));
            l.Add(new FireLash(Content));
            l.Add(new Incinerate(Content));

            l.Add(new IceDrop(Content));
            l.Add(new Bubble(Content));
            l.Add(new JetStream(Content));
            l.Add(new WaterStrike(Content));

            l.Add(new Fissure(Content));
            l.Add(new EarthStrike(Content));
            l.Add(new Bombard(Content));
            l.Add(new Stalagmite(Content));

            l.Add(new Whirlwind(Content));
            l.Add(new WingStrike(Content));
            l.Add(new Tornado(Content));
            l.Add(new Hurricane(Content));

            l.Add(new Bolt(Content));
            l.Add(new BoltStrike(Content));
            l.Add(new Lightning(Content));
            l.Add(new Voltage(Content));

            l.Add(new DarkStrike(Content));
            l.Add(new DarkPulse(Content));
            l.Add(new NightBlade(Content));
            l.Add(new Devour(Content));

            l.Add(new LightBlade(Content));
            l.Add(new LightPulse(Content));
            l.Add(new LightStrike(Content));
            l.Add(new LightBrace(Content));

            l.Add(new Hex(Content));
            l.Add(new MegaHex(Content));
            l.Add(new Regen(Content));

            l.Add(new Hinder(Content));
            l.Add(new Boost(Content));

            l.Add(new EmptySlot());

            
        }

        /// <summary>
        /// Rewinds to frame 0 and shows that frame again. Without this, a finished move keeps
        /// currentIndex at the frame count, and its next PerformMove call reports completion at
        /// once. Scale and Position are not touched.
        /// </summary>
        public virtual void reset()
        {
            counter = 0;
            currentIndex = 0;
            currentSprite.File = AbilitySprites.ElementAt(currentIndex);
        }

        /// <summary>
        /// Advances the animation by one tick: every animcounter calls it moves to the next frame.
        /// On the first call after the last frame it sets Finished to false, the completion signal
        /// that subclasses test with !Finished. Otherwise the caller's value passes through
        /// unchanged. Example: 10 frames at 4 calls each report completion on call 41.
        /// </summary>
        public virtual void PerformMove(Unit User, Unit Target, Sprite uSprite, Sprite tSprite, ref bool Finished)
        {
            if (currentIndex < AbilitySprites.Count())
            {
                counter++;
                if (counter == animcounter)
                {
                    // With soundplay 1 and animcounter 8, the sound plays on call 16, as frame 1
                    // ends and frame 2 begins.
                    if (soundplay != -10)
                    {
                        if (currentIndex == soundplay)
                        {
                            SoundManager.PlaySound(soundfile);

                        }
                    
                    }
                    counter = 0;
                    currentIndex++;
                    // After the last step currentIndex equals the frame count. This guard keeps
                    // ElementAt in range and leaves the last frame showing until completion is
                    // reported.
                    if (currentIndex < AbilitySprites.Count())
                    {
                        currentSprite.File = AbilitySprites.ElementAt(currentIndex);
                    }
                }
            }
            else
            {
                Finished = false;
            }
        }

        /// <summary>
        /// Draws whatever frame, position and scale the latest PerformMove or reset left on
        /// currentSprite.
        /// </summary>
        public virtual void Draw(SpriteBatch SB)
        {
            currentSprite.Draw(SB);
        }
    }
}
