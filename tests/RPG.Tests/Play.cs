using System.Reflection;
using RPG;

namespace RPG.Tests
{
    // Starts the game as Program.Main does and reaches into Game1's own fields and methods.
    static class Play
    {
        public static Game1 Start()
        {
            var game = new Game1();
            game.RunOneFrame();
            return game;
        }

        public static Game1 NewGame()
        {
            var game = Start();
            Call(game, "LoadGame", 1);
            Set(game, "FRONTEND", false);
            Set(game, "FadeIn", false);
            Set(game, "CanMove", true);
            return game;
        }

        public static void Frames(Game1 game, int count)
        {
            for (int i = 0; i < count; i++)
                game.RunOneFrame();
        }

        public static T Get<T>(object target, string name)
        {
            var type = target.GetType();
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }
    }
}
