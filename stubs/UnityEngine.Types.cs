// Stand-in for the Unity engine's value types and static services (not the engine): vectors,
// maths, time, screen, application, input and 2D point tests.
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 one => new Vector2(1, 1);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// Never returns max, whereas Unity's float Range may return max itself.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }
        public static string persistentDataPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "island-game");

        /// <summary>
        /// Only records the index; unlike Unity, no scene is loaded, and the host reads LevelToLoad
        /// instead.
        /// </summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Engine.LevelToLoad = index;
        }

        /// <summary>
        /// Only records the URL, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Engine.OpenedUrl = url;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        internal static bool mouse_down;
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Any button other than 0 always reads as not pressed, whereas Unity reports the right and
        /// middle buttons too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouse_down;

        internal static void clear()
        {
            touches = new Touch[0];
            mouse_down = false;
        }
    }

    /// <summary>A box the size of its transform's scale, centred on its position.</summary>
    public class Collider2D : Behaviour
    {
        internal bool contains(Vector2 p)
        {
            Vector3 c = transform.position, s = transform.localScale;
            return System.Math.Abs(p.x - c.x) <= s.x / 2 && System.Math.Abs(p.y - c.y) <= s.y / 2;
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
            => Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.enabled && c.contains(point));
    }
}
