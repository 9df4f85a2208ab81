/*
 * Defines the shared enums and runs the game. It loads the map, player, background and music, then
 * loops once per frame. Each pass reads the arrow keys into the player's velocities, turns
 * stopwatch time into update units, advances the player and map objects, moves the camera offsets,
 * and draws the background, tiles and player.
 */
using System.Diagnostics;
using SFML.Audio;
using SFML.Graphics;
using SFML.Window;
using SFMLPlatformerEngine;

namespace SFMLNetTest {
    internal enum ObjectType { Decor, Resource, Unkown }

    internal enum Direction {
        Up,
        Down,
        Left,
        Right,
        /// <summary>
        /// Horizontal and Vertical tell Collision which axis it is resolving, while Left and Right
        /// record which way the player faces.
        /// </summary>
        Horizontal,
        Vertical
    }

    internal class Program {
        private static void Main() {
            RenderWindow window = new RenderWindow(new VideoMode(800, 600, 32), "SFML.Net Game", Styles.Titlebar | Styles.Resize | Styles.Close);
            window.Closed += (sender, e) => { window.Close(); };
            window.KeyPressed += (sender, e) => { if (e.Code == Keyboard.Key.Escape) { window.Close(); } };

            Map map = new Map(new Texture("res/map.png"));
            map.LoadTileMap(System.IO.File.ReadAllLines(@"res/map.txt"));

            Player player = new Player(new Texture("res/fang.png"), map);

            RectangleShape back = new RectangleShape(new Vector2f(4000, 4000));
            back.Texture = new Texture("res/back.png");
            back.TextureRect = new IntRect(0, 0, 1024, 683);

            Music background = new Music("res/contra.ogg") {Loop = true, Volume = 20};
            background.Play();

            Stopwatch sw = new Stopwatch();

            while (window.IsOpen()) {
                if (Keyboard.IsKeyPressed(Keyboard.Key.Left)) {
                    player.dx = -0.1F;
                    player.direction = Direction.Left;
                }
                if (Keyboard.IsKeyPressed(Keyboard.Key.Right)) {
                    player.dx = 0.1F;
                    player.direction = Direction.Right;
                }
                // Requiring onGround prevents a second jump in mid-air.
                if (Keyboard.IsKeyPressed(Keyboard.Key.Up) && player.onGround) {
                    player.dy = -0.4F;
                    player.onGround = false;
                }

                // Time is the elapsed milliseconds times 3: at 16 ms per frame it is 48, and dx
                // 0.1 moves 4.8 pixels. The stopwatch first runs after Restart, so the first
                // frame's time is 0.
                float time = sw.ElapsedMilliseconds * 3;
                sw.Restart();

                player.Update(time);

                // The camera follows horizontally only once the player passes half the window
                // width, so it does not scroll left of the map's start. Vertically it always
                // centres the player.
                if (player.rect.Left > window.Size.X / 2) 
                    map.offsetX = (int)(player.rect.Left - window.Size.X / 2);

                map.offsetY = (int)(player.rect.Top - window.Size.Y / 2);

                window.Clear(Color.White);

                // The background is centred on the window and shifts by a quarter of the camera
                // offset, which gives a parallax effect.
                back.Position = new Vector2f(-((back.Size.X - window.Size.X) / 2) - map.offsetX / 4, -((back.Size.Y - window.Size.Y) / 2) - map.offsetY / 4);
                back.Scale = new Vector2f(2, 2);
                window.Draw(back);

                map.objects.Update(time);

                for (int i = 0; i < map.height; i++) {
                    for (int j = 0; j < map.width; j++) {
                        // Every non-blank character needs an entry in the object table, or the
                        // indexer throws.
                        if (map.tileMap[i][j] != ' ') {
                            // Tiles with the same symbol share one sprite, so the sprite is moved
                            // before each draw.
                            map.objects[map.tileMap[i][j]].sprite.Position = new Vector2f(j * map.tileSize - map.offsetX, i * map.tileSize - map.offsetY);
                            window.Draw(map.objects[map.tileMap[i][j]].sprite);
                        }
                    }
                }

                window.Draw(player.sprite);
                window.Display();
                // Handles the close and Escape handlers attached at startup.
                window.DispatchEvents();
            }
        }
    }
}
