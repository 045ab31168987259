/*
 * Reads player input by polling the current keyboard state and player one's gamepad on every call,
 * mapping each game action to a rebindable key plus fixed gamepad buttons. Each action query
 * returns true for as long as its input is held, with no press or release detection, so callers
 * that need single presses must track the previous result themselves. Key bindings live in static
 * fields shared by the whole program; SetKeyBinding changes them by action name and refuses any
 * key already bound to an action.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
namespace RPG.Input
{
    public enum Direction { Down = 2 };

    public static class UserInput
    {
        /// <summary>
        /// Rebindable through SetKeyBinding under the name MENU; the other fields map to OK, BACK,
        /// NEXT, PREV, UP, DOWN, LEFT and RIGHT.
        /// </summary>
        public static Keys STARTKEY = Keys.Enter;
        public static Keys BACKKEY = Keys.Back;
        public static Keys OKKEY = Keys.E;
        public static Keys LBKEY = Keys.Left;
        public static Keys RBKEY = Keys.Right;
        public static Keys UPKEY = Keys.W;
        public static Keys DOWNKEY = Keys.S;
        public static Keys LEFTKEY = Keys.A;
        public static Keys RIGHTKEY = Keys.D;

        public static bool OK()
        {
            // Gamepad A counts alongside the keyboard key, and the gamepad buttons cannot be
            // rebound.
            if (Keyboard.GetState().IsKeyDown(OKKEY) || GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed)
                return true;

            return false;
        }

        public static bool BACK()
        {
            if (Keyboard.GetState().IsKeyDown(BACKKEY) || GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed)
                return true;

            return false;
        }

        public static bool UP()
        {
            // The thumbstick counts only past 0.7 of its range, so slight stick drift does not
            // register as a direction.
            if (Keyboard.GetState().IsKeyDown(UPKEY) || GamePad.GetState(PlayerIndex.One).DPad.Up == ButtonState.Pressed || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > .7f)
                return true;

            return false;
        }

        public static bool DOWN()
        {
            if (Keyboard.GetState().IsKeyDown(DOWNKEY) || GamePad.GetState(PlayerIndex.One).DPad.Down == ButtonState.Pressed || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < -.7f)
                return true;

            return false;
        }

        public static bool LEFT()
        {
            if (Keyboard.GetState().IsKeyDown(LEFTKEY) || GamePad.GetState(PlayerIndex.One).DPad.Left == ButtonState.Pressed || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X < -.7f)
                return true;

            return false;
        }

        public static bool RIGHT()
        {
            if (Keyboard.GetState().IsKeyDown(RIGHTKEY) || GamePad.GetState(PlayerIndex.One).DPad.Right == ButtonState.Pressed || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X > .7f)
                return true;

            return false;
        }

        public static bool MENU()
        {
            // Start, Y and X all open the menu; only the keyboard key is rebindable.
            if (Keyboard.GetState().IsKeyDown(STARTKEY) || GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed || GamePad.GetState(PlayerIndex.One).Buttons.Y == ButtonState.Pressed || GamePad.GetState(PlayerIndex.One).Buttons.X == ButtonState.Pressed)
                return true;

            return false;
        }

        public static bool RB()
        {
            if (Keyboard.GetState().IsKeyDown(RBKEY) || GamePad.GetState(PlayerIndex.One).Buttons.RightShoulder == ButtonState.Pressed)
                return true;

            return false;
        }

        public static bool LB()
        {
            if (Keyboard.GetState().IsKeyDown(LBKEY) || GamePad.GetState(PlayerIndex.One).Buttons.LeftShoulder == ButtonState.Pressed)
                return true;

            return false;
        }

        public static bool FULLSCREEN()
        {
            // F1 is fixed and absent from GetBindings, so an action can be rebound to F1 and then
            // also trigger this.
            if (Keyboard.GetState().IsKeyDown(Keys.F1))
                return true;
            return false;
        }

        public static bool NOKEYS()
        {
            // Checks only the four directions; a held OK, BACK, menu or shoulder input still
            // counts as no keys.
            if (!UP() && !DOWN() && !LEFT() && !RIGHT())
                return true;

            return false;
        }

        /// <summary>
        /// NEW is compared against the names of all nine current bindings, including the action
        /// being changed, so rebinding to any key already in use does nothing. An unrecognized OLD
        /// also does nothing.
        /// </summary>
        public static void SetKeyBinding(string OLD, string NEW)
        {
            if (OLD == "OK")
                if (!GetBindings().Contains(NEW))
                    OKKEY = GetKeyFromString(NEW);

            if (OLD == "BACK")
                if (!GetBindings().Contains(NEW))
                    BACKKEY = GetKeyFromString(NEW);

            if (OLD == "NEXT")
                if (!GetBindings().Contains(NEW))
                    RBKEY = GetKeyFromString(NEW);

            if (OLD == "PREV")
                if (!GetBindings().Contains(NEW))
                    LBKEY = GetKeyFromString(NEW);

            if (OLD == "MENU")
                if (!GetBindings().Contains(NEW))
                    STARTKEY = GetKeyFromString(NEW);

            if (OLD == "UP")
                if (!GetBindings().Contains(NEW))
                    UPKEY = GetKeyFromString(NEW);

            if (OLD == "DOWN")
                if (!GetBindings().Contains(NEW))
                    DOWNKEY = GetKeyFromString(NEW);

            if (OLD == "LEFT")
                if (!GetBindings().Contains(NEW))
                    LEFTKEY = GetKeyFromString(NEW);

            if (OLD == "RIGHT")
                if (!GetBindings().Contains(NEW))
                    RIGHTKEY = GetKeyFromString(NEW);
        }

        public static string[] GetBindings()
        {
            // Order matches the SetKeyBinding names OK, BACK, NEXT, PREV, MENU, UP, DOWN, LEFT,
            // RIGHT; values are Keys enum names such as W.
            string[] keys =
            {
                OKKEY.ToString(),
                BACKKEY.ToString(),
                RBKEY.ToString(),
                LBKEY.ToString(),
                STARTKEY.ToString(),
                UPKEY.ToString(),
                DOWNKEY.ToString(),
                LEFTKEY.ToString(),
                RIGHTKEY.ToString()
            };
            return keys;
        }

        public static Keys GetKeyFromString(string key)
        {
            // This Enum.Parse overload is case-sensitive and throws on a name that is not a Keys
            // member; a null key throws at the ToString call.
            return (Keys)System.Enum.Parse(typeof(Keys), key.ToString());
        }
    }
}
