/*
 * Exercises the game's Map, GameObjectDictionary and Player against the res/ files in the working
 * directory, checking tile loading, object animation, landing, collisions with walls and ceilings,
 * pickups and sprite frames. Each player test builds a small walled map with Land, then drives dx,
 * dy or direction and calls Update with fixed times. The last test points the working directory at
 * a temporary folder holding its own res/mapvals.txt and restores it afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using SFML.Graphics;
using SFMLNetTest;
using SFMLPlatformerEngine;
using Xunit;

namespace Tests {
    // One class: the tests share the working directory, where the game reads res/.
    public class GameTests {
        /// <summary>
        /// Builds a Player on a Map made from the given rows, then runs 100 updates of 10; the
        /// tests expect the player to be standing on the floor after that.
        /// </summary>
        private static Player Land(params String[] tileMap) {
            Player player = new Player(new Texture("res/fang.png"), new Map(new Texture("res/map.png"), tileMap));
            for (int i = 0; i < 100; i++) player.Update(10);
            return player;
        }

        /// <summary>
        /// Sets dx before every one of the 100 updates, not just once before the loop.
        /// </summary>
        private static void RunRight(Player player) {
            for (int i = 0; i < 100; i++) {
                player.dx = 0.1F;
                player.Update(10);
            }
        }

        [Fact]
        public void LevelHasAnObjectForEveryTile() {
            Map map = new Map(new Texture("res/map.png"));
            map.LoadTileMap(File.ReadAllLines("res/map.txt"));

            // The level file is expected to be 60 columns by 16 rows.
            Assert.Equal((60, 16), (map.width, map.height));
            // Every non-space character in the map must have an entry in objects, and the failing
            // character becomes the assertion message.
            Assert.All(String.Concat(map.tileMap).Replace(" ", ""), c => Assert.True(map.objects.ContainsKey(c), c.ToString()));
            GameObject wall = map.objects['W'], coin = map.objects['C'], diamond = map.objects['D'];
            // Comparing tuples checks several fields in one Assert.Equal and shows all of them on
            // a mismatch.
            Assert.Equal((ObjectType.Decor, false, new IntRect(0, 0, 32, 32)), (wall.type, wall.animated, wall.sprite.TextureRect));
            Assert.Equal((ObjectType.Resource, true, 2F, 4, new Point(0, 0)), (coin.type, coin.animated, coin.speed, coin.frames, coin.position));
            Assert.Equal((ObjectType.Resource, false, new IntRect(0, 32, 32, 32)), (diamond.type, diamond.animated, diamond.sprite.TextureRect));
        }

        [Fact]
        public void AnimatedObjectsStepThroughTheirFramesAndWrap() {
            GameObjectDictionary objects = new GameObjectDictionary();

            // The three updates run one after another on the same objects, and the coin's left
            // edge is expected to go 32, 96, then back to 0: frames 1 and 3 of 32-pixel frames,
            // then a wrap to frame 0.
            int[] lefts = new[] { 150, 200, 100 }.Select(time => { objects.Update(time); return objects['C'].sprite.TextureRect.Left; }).ToArray();

            Assert.Equal(new[] { 32, 96, 0 }, lefts);
            // The wall is not animated, so the updates leave its rect on the first tile.
            Assert.Equal(new IntRect(0, 0, 32, 32), objects['W'].sprite.TextureRect);
        }

        [Fact]
        public void PlayerLandsIsStoppedByWallsAndCeilings() {
            // In row 5 a wall sits at column 6, one tile above the floor, so running right has to
            // stop in front of it.
            Player player = Land("WWWWWWWW", "W      W", "W      W", "W      W", "W      W", "W     WW", "WWWWWWWW");
            Assert.Equal((true, 152F), (player.onGround, player.rect.Top));

            RunRight(player);
            Assert.Equal(172F, player.rect.Left);

            // A dy of -0.4 starts a jump; the highest point over 40 updates is expected to be 32,
            // the bottom edge of the top wall row, so the ceiling cuts the rise short.
            player.dy = -0.4F;
            float top = player.rect.Top;
            for (int i = 0; i < 40; i++) {
                player.Update(10);
                top = Math.Min(top, player.rect.Top);
            }
            Assert.Equal(32F, top);
        }

        [Fact]
        public void PlayerPicksUpCoinsAndDiamonds() {
            Player player = Land("WWWWWWWW", "W      W", "W      W", "W      W", "W      W", "W  C D W", "WWWWWWWW");
            // The coin at column 3 is expected to be gone after landing alone, while the diamond
            // only goes once the player runs right; a picked-up tile becomes a space.
            Assert.Equal("W    D W", player.map.tileMap[5]);

            RunRight(player);
            Assert.Equal("W      W", player.map.tileMap[5]);
        }

        [Fact]
        public void PlayerFramesFollowRunningStandingAndJumping() {
            Player player = Land("WWWWWWWW", "W      W", "W      W", "W      W", "W      W", "W      W", "WWWWWWWW");
            // The helper sets speed and facing, runs one update of 1 and returns the frame's Top
            // and Width. Top is expected to be 0 when standing, 50 when running and 100 when
            // jumping, and the width is negative when facing left, which SFML draws mirrored.
            Func<float, float, Direction, (int, int)> frame = (dx, dy, direction) => {
                player.dx = dx;
                player.dy = dy;
                player.direction = direction;
                player.Update(1);
                return (player.sprite.TextureRect.Top, player.sprite.TextureRect.Width);
            };

            Assert.Equal((50, 40), frame(0.1F, 0, Direction.Right));
            Assert.Equal((50, -40), frame(-0.1F, 0, Direction.Left));
            Assert.Equal((0, -40), frame(0, 0, Direction.Left));
            Assert.Equal((0, 40), frame(0, 0, Direction.Right));
            Assert.Equal((100, -40), frame(0, -0.4F, Direction.Left));
        }

        [Fact]
        public void ObjectTableSkipsCommentsAndBlankLinesAndKeepsUnknownTypes() {
            // The working directory is shared by the whole process, which is why the finally block
            // restores it before deleting the temporary folder.
            String home = Directory.GetCurrentDirectory(), dir = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(dir, "res"));
            // The file holds one comment line, one blank line and one entry whose type field, q,
            // names no known type.
            File.WriteAllText(Path.Combine(dir, "res/mapvals.txt"), "// a comment\n\nX|q|1,2|s\n");
            try {
                Directory.SetCurrentDirectory(dir);
                GameObjectDictionary objects = new GameObjectDictionary();
                // Assert.Single also checks that the comment and the blank line produced no
                // entries.
                Assert.Equal(ObjectType.Unkown, Assert.Single(objects).Value.type);
            } finally {
                Directory.SetCurrentDirectory(home);
                Directory.Delete(dir, true);
            }
        }
    }
}
