// Replacement for the SFML.Net 2.1 binding (SFML.Graphics): only the members the game calls, each over Debian's CSFML 2.5 through DllImport.
using System;
using System.Runtime.InteropServices;
using SFML.Window;

namespace SFML.Graphics {
    public struct Color {
        public byte R, G, B, A;

        public Color(byte r, byte g, byte b, byte a) {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public static readonly Color White = new Color(255, 255, 255, 255);
    }

    public struct IntRect {
        public int Left, Top, Width, Height;

        public IntRect(int left, int top, int width, int height) {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public override String ToString() {
            return "[IntRect] Left(" + Left + ") Top(" + Top + ") Width(" + Width + ") Height(" + Height + ")";
        }
    }

    public struct FloatRect {
        public float Left, Top, Width, Height;

        public FloatRect(float left, float top, float width, float height) {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }
    }

    /// <summary>
    /// There is no Dispose or finalizer here, unlike SFML.Net, so native textures, sprites, shapes
    /// and the window are never freed.
    /// </summary>
    public class Texture {
        public IntPtr CPointer;

        public Texture(String file) {
            CPointer = LoadingFailedException.Check(sfTexture_createFromFile(file, IntPtr.Zero), "texture", file);
        }

        [DllImport("csfml-graphics")] static extern IntPtr sfTexture_createFromFile(String file, IntPtr area);
    }

    public class Sprite {
        public IntPtr CPointer = sfSprite_create();

        public Sprite() {}

        public Sprite(Texture texture) {
            Texture = texture;
        }

        /// <summary>
        /// This property is write-only here, while SFML.Net's Sprite.Texture can also be read;
        /// Position below is likewise set-only here.
        /// </summary>
        public Texture Texture {
            set { sfSprite_setTexture(CPointer, value.CPointer, true); }
        }

        public IntRect TextureRect {
            get { return sfSprite_getTextureRect(CPointer); }
            set { sfSprite_setTextureRect(CPointer, value); }
        }

        public Vector2f Position {
            set { sfSprite_setPosition(CPointer, value); }
        }

        [DllImport("csfml-graphics")] static extern IntPtr sfSprite_create();
        [DllImport("csfml-graphics")] static extern void sfSprite_setTexture(IntPtr sprite, IntPtr texture, Boolean resetRect);
        [DllImport("csfml-graphics")] static extern IntRect sfSprite_getTextureRect(IntPtr sprite);
        [DllImport("csfml-graphics")] static extern void sfSprite_setTextureRect(IntPtr sprite, IntRect rect);
        [DllImport("csfml-graphics")] static extern void sfSprite_setPosition(IntPtr sprite, Vector2f position);
    }

    public class RectangleShape {
        public IntPtr CPointer = sfRectangleShape_create();

        public RectangleShape(Vector2f size) {
            sfRectangleShape_setSize(CPointer, size);
        }

        /// <summary>
        /// Texture, TextureRect, Position and Scale are write-only here and Size is read-only,
        /// though SFML.Net lets each of them be both read and written.
        /// </summary>
        public Texture Texture {
            set { sfRectangleShape_setTexture(CPointer, value.CPointer, true); }
        }

        public IntRect TextureRect {
            set { sfRectangleShape_setTextureRect(CPointer, value); }
        }

        public Vector2f Position {
            set { sfRectangleShape_setPosition(CPointer, value); }
        }

        public Vector2f Scale {
            set { sfRectangleShape_setScale(CPointer, value); }
        }

        public Vector2f Size {
            get { return sfRectangleShape_getSize(CPointer); }
        }

        [DllImport("csfml-graphics")] static extern IntPtr sfRectangleShape_create();
        [DllImport("csfml-graphics")] static extern void sfRectangleShape_setSize(IntPtr shape, Vector2f size);
        [DllImport("csfml-graphics")] static extern Vector2f sfRectangleShape_getSize(IntPtr shape);
        [DllImport("csfml-graphics")] static extern void sfRectangleShape_setTexture(IntPtr shape, IntPtr texture, Boolean resetRect);
        [DllImport("csfml-graphics")] static extern void sfRectangleShape_setTextureRect(IntPtr shape, IntRect rect);
        [DllImport("csfml-graphics")] static extern void sfRectangleShape_setPosition(IntPtr shape, Vector2f position);
        [DllImport("csfml-graphics")] static extern void sfRectangleShape_setScale(IntPtr shape, Vector2f scale);
    }

    public class RenderWindow : SFML.Window.Window {
        public IntPtr CPointer;

        public RenderWindow(VideoMode mode, String title, Styles style) {
            CPointer = sfRenderWindow_create(mode, title, style, IntPtr.Zero);
        }

        public Vector2u Size {
            get { return sfRenderWindow_getSize(CPointer); }
        }

        public void Clear(Color color) { sfRenderWindow_clear(CPointer, color); }
        public void Draw(Sprite sprite) { sfRenderWindow_drawSprite(CPointer, sprite.CPointer, IntPtr.Zero); }
        public void Draw(RectangleShape shape) { sfRenderWindow_drawRectangleShape(CPointer, shape.CPointer, IntPtr.Zero); }
        public void Close() { sfRenderWindow_close(CPointer); }
        public Boolean IsOpen() { return sfRenderWindow_isOpen(CPointer); }
        public void Display() { sfRenderWindow_display(CPointer); }
        /// <summary>
        /// This receives the raw sfEvent as an int array, where SFML.Net fills an Event struct.
        /// </summary>
        protected override Boolean PollEvent(int[] e) { return sfRenderWindow_pollEvent(CPointer, e); }

        [DllImport("csfml-graphics")] static extern IntPtr sfRenderWindow_create(VideoMode mode, String title, Styles style, IntPtr settings);
        [DllImport("csfml-graphics")] static extern Vector2u sfRenderWindow_getSize(IntPtr window);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_clear(IntPtr window, Color color);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_drawSprite(IntPtr window, IntPtr sprite, IntPtr states);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_drawRectangleShape(IntPtr window, IntPtr shape, IntPtr states);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_close(IntPtr window);
        [DllImport("csfml-graphics")] static extern Boolean sfRenderWindow_isOpen(IntPtr window);
        [DllImport("csfml-graphics")] static extern void sfRenderWindow_display(IntPtr window);
        [DllImport("csfml-graphics")] static extern Boolean sfRenderWindow_pollEvent(IntPtr window, [Out] int[] e);
    }
}
