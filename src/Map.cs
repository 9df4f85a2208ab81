/*
 * Holds the level as rows of tile characters, together with its tile size, camera offsets and the
 * symbol-to-object table. The tile texture goes on a RectangleShape sized to one tile.
 */
using System;
using SFML.Graphics;
using SFML.Window;

namespace SFMLPlatformerEngine {
    class Map {
        public String[] tileMap;

        public int width;
        public int height;
        public int tileSize;
        public int offsetX;
        public int offsetY;

        public int deathLine;

        public RectangleShape tile;
        /// <summary>
        /// Initialised with the field, so creating a Map reads res/mapvals.txt.
        /// </summary>
        public GameObjectDictionary objects = new GameObjectDictionary();

        public Map(Texture texture, String[] tileMap, int tileSize) {
            tile = new RectangleShape(new Vector2f(tileSize, tileSize));
            tile.Texture = texture;

            this.tileSize = tileSize;

            LoadTileMap(tileMap);
        }

        public Map(Texture texture, String[] tileMap):this(texture, tileMap, 32) {}

        /// <summary>
        /// tileMap stays unset until LoadTileMap is called.
        /// </summary>
        public Map(Texture texture):this(texture, null) {}

        public void LoadTileMap(String[] tileMap) {
            if (tileMap == null) return;

            // Width comes from the length of the first row.
            LoadTileMap(tileMap, tileMap[0].Length, tileMap.Length);
        }

        public void LoadTileMap(String[] tileMap, int width, int height) {
            if (tileMap == null) return;

            this.tileMap = tileMap;
            this.width = width;
            this.height = height;

            // deathLine is 100 pixels below the bottom row: 20 rows of 32 pixels give 740.
            deathLine = tileMap.Length * tileSize + 100;
        }
    }
}
