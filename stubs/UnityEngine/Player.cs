// Stand-in for the Unity engine: the player loop that Unity runs. It keeps the scene, runs one
// frame a call (Start, Update, coroutines, then time moves on) and loads scenes from builders
// that the host registers. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class MonoBehaviour : Behaviour {
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) {
            Routine r = new Routine { owner = this, steps = routine };
            if (r.Step())
                Player.routines.Add(r);
            return new Coroutine { routine = r };
        }

        public void StopCoroutine(Coroutine coroutine) {
            Player.routines.Remove(coroutine.routine);
        }
    }

    public class Coroutine {
        internal Routine routine;
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    class Routine {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public int frame;
        public double wake;

        /// <summary>Runs up to the next yield; false once the routine has ended or thrown.</summary>
        public bool Step() {
            try {
                if (!steps.MoveNext())
                    return false;
            } catch (Exception e) {
                Console.Error.WriteLine(e);
                return false;
            }
            frame = Player.frame;
            wake = Player.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }
    }

    public static class Player {
        /// <summary>The builder of each scene, by name, for Application.LoadLevel.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static bool Quitting;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int frame;
        internal static double time;
        internal static string levelToLoad;

        public static IEnumerable<GameObject> Objects => objects;

        public static void Load(string scene) {
            foreach (GameObject g in objects.ToList())
                Object.Destroy(g);
            routines.Clear();
            Scenes[scene]();
        }

        /// <summary>Runs one frame; true when it ended by loading a scene, which starts on the next.</summary>
        public static bool Frame() {
            List<MonoBehaviour> behaviours = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => objects.Contains(b.gameObject)))
                Call(b, "Update");
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && r.frame < frame && time + 1e-6 >= r.wake && !r.Step())
                    routines.Remove(r);
            frame++;
            time = frame * (double)Time.deltaTime;
            Input.Clear();
            string scene = levelToLoad;
            levelToLoad = null;
            if (scene != null)
                Load(scene);
            return scene != null;
        }

        static void Call(MonoBehaviour b, string method) {
            try {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
            } catch (TargetInvocationException e) {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
