// Stand-in for the Unity engine: input, time, application, physics and the value types, with only
// what src/ calls; the host sets the input of each frame. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) { }

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b) {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color yellow => new Color(1, 1, 0);
        public static Color green => new Color(0, 1, 0);
    }

    public struct Ray {
        public Vector3 origin;
    }

    public struct RaycastHit {
        public Collider collider;
    }

    public class Camera : Behaviour {
        /// <summary>The ray keeps the screen point as its origin.</summary>
        public Ray ScreenPointToRay(Vector3 position) {
            return new Ray { origin = position };
        }
    }

    public static class Physics {
        /// <summary>Hits the active object with a Collider whose position has the ray's x and y, within half a unit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) {
            GameObject target = Player.objects.FirstOrDefault(g => g.activeInHierarchy && g.GetComponent<Collider>() != null
                && Math.Abs(g.transform.position.x - ray.origin.x) <= 0.5f && Math.Abs(g.transform.position.y - ray.origin.y) <= 0.5f);
            hit = new RaycastHit { collider = target?.GetComponent<Collider>() };
            return target != null;
        }
    }

    /// <summary>The input of the current frame, set by the host before it and cleared after it.</summary>
    public static class Input {
        public static Vector3 mousePosition;
        public static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttonsUp = new HashSet<string>();

        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        public static bool GetButtonUp(string name) => buttonsUp.Contains(name);

        public static float GetAxis(string name) {
            return axes.TryGetValue(name, out float value) ? value : 0;
        }

        internal static void Clear() {
            Array.Clear(held);
            Array.Clear(down);
            Array.Clear(up);
            axes.Clear();
            buttonsUp.Clear();
        }
    }

    public static class Time {
        public static float deltaTime => 0.02f;
    }

    public static class Application {
        /// <summary>The folder of the running program; tests may point it elsewhere.</summary>
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');

        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadLevel(string name) {
            Player.levelToLoad = name;
        }

        public static void Quit() {
            Player.Quitting = true;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }
}
