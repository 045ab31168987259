using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using RPG;

namespace RPG.Tests
{
    // Starts the game as Program.Main does and reaches into Game1's own fields and methods.
    static class Play
    {
        /// <summary>
        /// These are the area names Travel can load.
        /// </summary>
        public static readonly string[] Areas = "MENUMAP TESTFILE FOREST ROUTEONE TOWN2 ROUTETWO R3 R4 R5 R6 R7 R8 R9 R10 R11 T3 T4 T5 T6 T7 T8 T9 T10 T11 T12 LF F2 F3 F32 F4 F41 F42 F43 I1 I2 HH K1 K2 K3 K4 K5 K6 KT1 KE KE1".Split(' ');

        /// <summary>
        /// The one save file the tests write to and delete.
        /// </summary>
        public static readonly string SaveFile = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "Enche/SaveData.rpg");

        public static Game1 Start()
        {
            // one Update a frame, so that key presses last the frames the tests give them
            var game = new Game1 { IsFixedTimeStep = false };
            game.RunOneFrame();
            return game;
        }

        static Game1 shared;

        // New Game from the title menu. Later calls restart the same game through the title menu's own
        // New Game path (unLoadMenu, LoadGame), since MonoGame's audio lives once per process.
        public static Game1 NewGame()
        {
            if (shared == null)
            {
                shared = Start();
                // Enter, then S to New Game, then E starts a new game from the title menu.
                Set(shared, "MenuTextCounter", 1101);
                Tap(shared, Keys.Enter);
                Tap(shared, Keys.S);
                Tap(shared, Keys.E);
            }
            else
            {
                // A game left in a battle or a menu by an earlier test is cleared first, then
                // restarted through unLoadMenu.
                Set(shared, "inBattle", false);
                Set(shared, "StartBattle", false);
                Set(shared, "InMenu", false);
                Call(shared, "unLoadMenu");
            }
            // Sixty frames let the new game load before it is used.
            Frames(shared, 60);
            return shared;
        }

        // The keys MonoGame reports as held: the list SDL's key events fill.
        public static List<Keys> Held
        {
            // This reads Keyboard's private static _keys. If that field is not there, GetField
            // returns null and the call throws.
            get { return (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
        }

        public static void Hold(Game1 game, Keys key, int frames)
        {
            // The key is seen for exactly `frames` updates. Remove drops only one copy of it.
            Held.Add(key);
            Frames(game, frames);
            Held.Remove(key);
        }

        public static void Tap(Game1 game, Keys key)
        {
            // A tap is 2 frames held and 20 released, 22 frames in all.
            Hold(game, key, 2);
            Frames(game, 20);
        }

        // Pages through the opening event of a new game until the player may walk.
        public static void SkipIntro(Game1 game)
        {
            // Up to 100 taps, stopping once the Opening flag is set and the player can move.
            for (int i = 0; i < 100 && !(RPG.Area.Logic.GameLogic.GetValue("Opening") && Get<bool>(game, "CanMove")); i++)
                Tap(game, Keys.E);
        }

        // Moves the player as the game's own area changes do (rest, teleport device): a fade to GlobalData's area.
        public static void Travel(Game1 game, string area, int x, int y)
        {
            RPG.Area.GlobalData.AreaName = area;
            RPG.Area.GlobalData.xPos = x;
            RPG.Area.GlobalData.yPos = y;
            // Setting PERFORMFADEOUT starts the fade, and the 40 frames give the area time to
            // load.
            RPG.Area.GlobalData.PERFORMFADEOUT = true;
            Frames(game, 40);
        }

        public static void Frames(Game1 game, int count)
        {
            for (int i = 0; i < count; i++)
                game.RunOneFrame();
        }

        public static T Get<T>(object target, string name)
        {
            var type = target.GetType();
            // This walks up the base types to find inherited private fields. A name found nowhere
            // makes type null, and the loop throws.
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            // Unlike Get, Set only looks at the object's own type.
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            // Only instance methods are looked up here, never static ones.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }
    }
}
