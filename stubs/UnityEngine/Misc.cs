// Stand-in for the Unity engine's small helpers: PlayerPrefs (in memory for the run), Debug (standard
// error), Mathf, Random (seeded, so a run repeats), Sprite, Texture2D, Rect, Vector2, Vector3.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
    }

    public static class Mathf
    {
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random(0);

        /// <summary>An int from min to max, max left out.</summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public struct Vector2 { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    /// <summary>A sprite made from a texture shows under the texture's name.</summary>
    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture?.name ?? "" };
        }
    }
}
