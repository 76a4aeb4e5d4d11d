// Stand-in for XNA Framework 3.1 (not served by any registry): mouse and keyboard state, set by the
// commands that Game.Run reads from standard input.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input
{
    public enum ButtonState { Released, Pressed }

    public enum Keys { Enter, Left, Right, A, D }

    public struct MouseState
    {
        internal MouseState(int x, int y, ButtonState leftButton) { X = x; Y = y; LeftButton = leftButton; }

        public int X { get; private set; }
        public int Y { get; private set; }
        public ButtonState LeftButton { get; private set; }
    }

    public static class Mouse
    {
        internal static MouseState state;

        public static MouseState GetState() { return state; }
    }

    public struct KeyboardState
    {
        readonly HashSet<Keys> down;

        internal KeyboardState(HashSet<Keys> down) { this.down = new HashSet<Keys>(down); }

        public bool IsKeyDown(Keys key) { return down != null && down.Contains(key); }
    }

    public static class Keyboard
    {
        internal static readonly HashSet<Keys> down = new HashSet<Keys>();

        public static KeyboardState GetState() { return new KeyboardState(down); }
    }
}
