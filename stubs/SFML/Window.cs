// Replacement for the SFML.Net 2.1 binding (SFML.Window): only the members the game calls, each over Debian's CSFML 2.5 through DllImport.
using System;
using System.Runtime.InteropServices;

namespace SFML {
    public class LoadingFailedException : Exception {
        public LoadingFailedException(String what, String file) : base("Failed to load " + what + " from file " + file) {}

        public static IntPtr Check(IntPtr pointer, String what, String file) {
            if (pointer == IntPtr.Zero) throw new LoadingFailedException(what, file);
            return pointer;
        }
    }
}

namespace SFML.Window {
    public struct Vector2f {
        public float X, Y;

        public Vector2f(float x, float y) {
            X = x;
            Y = y;
        }
    }

    public struct Vector2u {
        public uint X, Y;
    }

    public struct VideoMode {
        public uint Width, Height, BitsPerPixel;

        public VideoMode(uint width, uint height, uint bitsPerPixel) {
            Width = width;
            Height = height;
            BitsPerPixel = bitsPerPixel;
        }
    }

    [Flags]
    public enum Styles { None = 0, Titlebar = 1, Resize = 2, Close = 4 }

    public static class Keyboard {
        public enum Key { Escape = 36, Left = 71, Right = 72, Up = 73 }

        [DllImport("csfml-window", EntryPoint = "sfKeyboard_isKeyPressed")]
        public static extern Boolean IsKeyPressed(Key key);
    }

    public class KeyEventArgs : EventArgs {
        public Keyboard.Key Code;
    }

    public abstract class Window {
        public event EventHandler Closed;
        public event EventHandler<KeyEventArgs> KeyPressed;

        // Fills e with CSFML's sfEvent: e[0] is its type, e[1] a key event's code.
        protected abstract Boolean PollEvent(int[] e);

        /// <summary>
        /// Only Closed and KeyPressed are raised, and KeyEventArgs carries only the key code;
        /// SFML.Net raises every event type and also reports Alt, Control, Shift and System.
        /// </summary>
        public void DispatchEvents() {
            int[] e = new int[8];
            while (PollEvent(e)) {
                if (e[0] == 0 && Closed != null) Closed(this, EventArgs.Empty);
                if (e[0] == 5 && KeyPressed != null) KeyPressed(this, new KeyEventArgs { Code = (Keyboard.Key)e[1] });
            }
        }
    }
}
