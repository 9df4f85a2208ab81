/*
 * Builds the table from tile-map characters to GameObjects by reading res/mapvals.txt at
 * construction, one pipe-separated line per symbol. Update advances every object's animation in
 * one call.
 */
using SFMLNetTest;
using System;
using System.Collections.Generic;
using System.IO;

namespace SFMLPlatformerEngine {
    sealed class GameObjectDictionary: Dictionary<char, GameObject> {
        public GameObjectDictionary() {
            String[] lines = File.ReadAllLines(@"res/mapvals.txt");

            foreach (String line in lines) {
                // Lines starting with // and empty lines are skipped.
                if (line.StartsWith("//") || String.IsNullOrEmpty(line)) continue;

                // Fields are key|type|sheet cell|a for animated|speed|frames, e.g. "C|r|0,0|a|1|4"
                // gives an animated Resource with 4 frames.
                String[] args = line.Split('|');

                // Any fourth field other than "a" makes a static object, and the last two fields
                // are not read.
                GameObject gameObject = args[3] == "a" ? new GameObject(Convert.ToChar(args[0]), ConvType(args[1]), ConvPoint(args[2]), true, Convert.ToSingle(args[4]), Convert.ToInt32(args[5]))
                    : new GameObject(Convert.ToChar(args[0]), ConvType(args[1]), ConvPoint(args[2]), false);
                // Add throws on a repeated key, so each symbol may appear only once.
                Add(Convert.ToChar(args[0]), gameObject);
            }
        }

        private static ObjectType ConvType(String s) {
            switch (s) {
                case "d": return ObjectType.Decor;
                case "r": return ObjectType.Resource;
                // Any code other than d or r maps to Unkown.
                default: return ObjectType.Unkown;
            }
        }

        private static System.Drawing.Point ConvPoint(String s) {
            String[] split = s.Split(',');
            // Expects two comma-separated integers, e.g. "3,1".
            return new System.Drawing.Point(Convert.ToInt32(split[0]), Convert.ToInt32(split[1]));
        }

        public void Update(float time) {
            foreach (KeyValuePair<char, GameObject> pair in this) 
                pair.Value.Update(time);

        }
    }
}
