// A stand-in for the Unity engine, not the engine: values, time, input and the other small services.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            float length = d.magnitude;
            return length <= maxDistanceDelta || length == 0 ? target : current + d / length * maxDistanceDelta;
        }

        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    /// Only the identity rotation is used.
    public struct Quaternion
    {
        /// <summary>
        /// Unity's identity is the rotation (0, 0, 0, 1); here it is only the default of a struct
        /// with no fields.
        /// </summary>
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color magenta => new Color(1, 0, 1, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(System.Math.PI / 180);
        public const float Rad2Deg = (float)(180 / System.Math.PI);
        public static float Abs(float f) => System.Math.Abs(f);
        public static float Sin(float f) => (float)System.Math.Sin(f);
        public static float Cos(float f) => (float)System.Math.Cos(f);
        public static float Atan2(float y, float x) => (float)System.Math.Atan2(y, x);
        public static int RoundToInt(float f) => (int)System.Math.Round(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0, 1);
    }

    /// Draws from a fixed seed, so that a run repeats.
    public static class Random
    {
        /// <summary>
        /// Seeded with 1 when the class loads, unlike Unity, which starts from a different seed on
        /// each run.
        /// </summary>
        static System.Random random = new System.Random(1);
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>
        /// NextDouble stays below 1, so this float draw never returns max, while Unity's float
        /// Range can.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// One sixtieth of a second, scaled.
        public static float deltaTime => timeScale / 60f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Counted from frames at a fixed sixty per second, unlike Unity, which measures real time
        /// since start.
        /// </summary>
        public static float realtimeSinceStartup => frameCount / 60f;
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// Set by Quit: the host ends its loop after the frame.
        public static bool quitting;
        public static void Quit() => quitting = true;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.Error.WriteLine(message);
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size, unlike Unity, which reports the size of the current window or display.
        /// </summary>
        public static int width => 1366;
        public static int height => 768;
    }

    public static class Resources
    {
        /// A blank placeholder asset named by its path; the game loads only a font.
        public static Object Load(string path) => new Font { name = path };
    }

    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow }

    /// Answers from what the host set for this frame: the names held and the names first held.
    /// A name held last frame and not now is up.
    public static class Input
    {
        public static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        static HashSet<string> last = new HashSet<string>(), up = new HashSet<string>();

        internal static void NextFrame()
        {
            up = new HashSet<string>(last.Except(held));
            last = new HashSet<string>(held);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key.ToString());
        public static bool GetButtonDown(string name) => down.Contains(name);
        /// No D-pad here, so every axis rests at 0.
        public static float GetAxis(string name) => 0;
    }
}
