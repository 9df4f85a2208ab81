/*
 * Moves the player's collision box by its velocities and resolves it against the map's 'W' tiles,
 * one axis at a time. It removes the 'C' and 'D' tiles it touches and picks a sprite frame for
 * running, standing or jumping. Program sets dx, dy and onGround from the keys before each Update,
 * and Update clears dx afterwards.
 */
using System;
using SFML.Audio;
using SFML.Graphics;
using SFML.Window;
using SFMLNetTest;

namespace SFMLPlatformerEngine {
    class Player {
        
        public Boolean onGround = false;

        public Sprite sprite;
        public FloatRect rect;
        public float dx, dy, currentFrame, frameCount;
        public Boolean isLife = true;
        public Direction direction;
        public Map map;

        public Player(Texture texture, Map map) {
            sprite = new Sprite(texture);
            // The collision box starts at (100,100), 20 wide and 40 tall, and the sprite is drawn
            // 10 pixels left of it and 10 pixels above it.
            rect = new FloatRect(100, 100, 20, 40);
            direction = Direction.Right;

            this.map = map;
        }

        public void Update(float time) {
            rect.Left += dx * time;
            // Horizontal movement is resolved before vertical. Collision uses the sign of dx or dy
            // to decide which side of a wall to snap to.
            Collision(Direction.Horizontal);

            // Gravity adds 0.0005 per time unit only while airborne.
            if (onGround == false) dy += 0.0005f * time;

            rect.Top += dy * time;
            // onGround is cleared before the vertical check and set again only on landing, so
            // walking off a ledge starts a fall.
            onGround = false;
            Collision(Direction.Vertical);
            

            // Running on the ground uses 6 frames and every other state uses 4.
            frameCount = dx != 0 && dy == 0 ? 6 : 4;
            currentFrame += 0.006F * time;
            if (currentFrame > frameCount) currentFrame -= frameCount; 

            if (dx > 0) sprite.TextureRect = new IntRect(40 * (int)currentFrame, 50, 40, 50);
            // A negative width mirrors the frame for leftward motion, and the extra 40 keeps the
            // same cell.
            if (dx < 0) sprite.TextureRect = new IntRect(40 * (int)currentFrame + 40, 50, -40, 50);

            if (dx == 0) sprite.TextureRect = direction == Direction.Right ? new IntRect(40 * (int)currentFrame, 0, 40, 50) : new IntRect(40 * (int)currentFrame + 40, 0, -40, 50);
            // Vertical motion overrides the earlier choices and uses the row at y 100.
            if (dy != 0) sprite.TextureRect = direction == Direction.Right ? new IntRect(40 * (int)currentFrame, 100, 40, 50) : new IntRect(40 * (int)currentFrame + 40, 100, -40, 50);

            sprite.Position = new Vector2f(rect.Left - 10 - map.offsetX, rect.Top - 10 - map.offsetY);

            // dx is reset each update, so the player stops unless a key sets it again.
            dx = 0;
        }

        private void Collision(Direction dir) {

            // Visits every tile the box overlaps. With 32-pixel tiles, a box at left 70 and width
            // 20 starts at column 2 and stops below 90/32 = 2.8, so it checks column 2 only.
            for (int i = (int)rect.Top / map.tileSize; i < (rect.Top + rect.Height) / map.tileSize; i++) {
                for (int j = (int)rect.Left / map.tileSize; j < (rect.Left + rect.Width) / map.tileSize; j++) {
                    if (map.tileMap[i][j] == 'W') {
                        if ((dx > 0) && (dir == Direction.Horizontal)) 
                            rect.Left = j * map.tileSize - rect.Width;
                        if ((dx < 0) && (dir == Direction.Horizontal)) 
                            rect.Left = j * map.tileSize + map.tileSize;
                        if ((dy > 0) && (dir == Direction.Vertical)) { 
                            // Landing stops the fall and sets onGround, which allows the next
                            // jump.
                            rect.Top = i * map.tileSize - rect.Height; dy = 0; onGround = true;
                        }
                        if ((dy < 0) && (dir == Direction.Vertical)) { 
                            rect.Top = i * map.tileSize + map.tileSize; dy = 0; 
                        }
                    }

                    if (map.tileMap[i][j] == 'C') {
                        // Strings are immutable, so the row is rebuilt with a space in place of
                        // the coin, and blank tiles are not drawn.
                        map.tileMap[i] = map.tileMap[i].Remove(j, 1).Insert(j, " ");
                        new Sound(new SoundBuffer("res/coin.wav")).Play();
                    }

                    if (map.tileMap[i][j] == 'D') {
                        map.tileMap[i] = map.tileMap[i].Remove(j, 1).Insert(j, " ");
                        new Sound(new SoundBuffer("res/tada.wav")).Play();
                    }
                }
            }
        }
    }
}
