/*
 * Holds the drawable for one map symbol: a 32-pixel cell cut from a sprite sheet chosen by object
 * type. When the object is animated, Update advances a frame counter with elapsed time and steps
 * the cell across one row of the sheet.
 */
using System;
using System.Drawing;
using SFML.Graphics;

namespace SFMLPlatformerEngine {
    class GameObject {
        public char mapKey;
        public SFMLNetTest.ObjectType type;
        public Boolean animated;
        public float speed;
        public int frames;
        public Point position;

        public Sprite sprite;
        private float cFrame = 0;

        public GameObject(char mapKey, SFMLNetTest.ObjectType type, Point position, Boolean animated, float speed, int frames) {
            this.mapKey = mapKey;
            this.type = type;
            this.position = position;
            this.animated = animated;
            this.speed = speed;
            this.frames = frames;

            sprite = new Sprite();

            // Decor cells come from the map sheet and Resource cells from the items sheet; Unkown
            // gets no texture here.
            if (type == SFMLNetTest.ObjectType.Decor) {
                sprite.Texture = new Texture("res/map.png");
            }
            if (type == SFMLNetTest.ObjectType.Resource) {
                sprite.Texture = new Texture("res/items.png");
            }

            // position names a cell of the sheet, not a place on screen: (2,1) selects the 32x32
            // square at pixel (64,32).
            sprite.TextureRect = new IntRect(position.X * 32, position.Y * 32, 32, 32);
        }

        /// <summary>
        /// Static objects: speed 0 and a single frame.
        /// </summary>
        public GameObject(char mapKey, SFMLNetTest.ObjectType type, Point position, Boolean animated): this(mapKey, type, position, animated, 0, 1) {}

        public void Update(float time) {
            if (animated == false) return;

            // With speed 2 and time 30, cFrame grows by 0.3 per call; with 4 frames, 3.9 becomes
            // 4.2 and wraps to 0.2.
            cFrame += 0.005F * speed * time;
            if (cFrame > frames)
                cFrame -= frames;
            // Once animating, the column comes from the frame index counted from 0, so position.X
            // no longer matters and only the row position.Y is kept.
            sprite.TextureRect = new IntRect((int)cFrame * 32, position.Y * 32, 32, 32);
        }

        public String GetData() {
            return "an:" + animated + ",sp:" + speed + ",tr:" + sprite.TextureRect + " " + cFrame + " " + ((int)cFrame) + "pt:" + position;
        }
    }
}
