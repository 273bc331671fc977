// Not a Unity API: the stand-in's own driver, which does what Unity's player does between the
// scripts' calls. It runs one frame at a time, loads scenes with the builders that the host program
// registers, and keeps what the host reads back (quit, the last label).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Seconds of game time in one frame at time scale 1.
        /// </summary>
        public const float step = 1f / 60;

        /// <summary>
        /// The scenes by build index: their names, and what builds their objects.
        /// </summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        public static string label;
        internal static float realTime;
        static HashSet<string> lastHeld = new HashSet<string>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// Starts the game afresh at this build index, as a new run of the player does.
        /// </summary>
        public static void Start(int index)
        {
            objects.Clear();
            touching.Clear();
            Time.time = realTime = 0;
            Time.timeScale = 1;
            quit = false;
            label = null;
            Load(index);
        }

        /// <summary>
        /// Runs one frame with these keys held; a key not held on the frame before counts as pressed.
        /// </summary>
        public static void Frame(params string[] keys)
        {
            Input.held = new HashSet<string>(keys);
            Input.down = new HashSet<string>(keys.Except(lastHeld));
            lastHeld = new HashSet<string>(keys);
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            realTime += step;

            Each(b => { if (!b.awoken) { b.awoken = true; Call(b, "Awake"); } });
            Each(b => { if (!b.started) { b.started = true; Call(b, "Start"); } });
            Triggers();
            Each(b => Call(b, "Update"));
            Each(b => b.StepRoutines());
            Each(b => Call(b, "OnGUI"));

            if (Application.next >= 0) { Load(Application.next); }
        }

        /// <summary>
        /// Every object goes but those kept by DontDestroyOnLoad, then the scene is built.
        /// </summary>
        static void Load(int index)
        {
            objects.RemoveAll(o => !o.kept);
            Application.next = -1;
            Application.loadedLevel = index;
            scenes[index].build();
        }

        internal static List<BoxCollider> Boxes()
        {
            return objects.Where(o => o.activeSelf).Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null).ToList();
        }

        /// <summary>
        /// Each trigger box tells its object's behaviours of every box that overlaps it: on entering,
        /// and on every frame it stays.
        /// </summary>
        static void Triggers()
        {
            var now = new HashSet<(Collider, Collider)>();
            List<BoxCollider> boxes = Boxes();
            foreach (BoxCollider trigger in boxes.Where(b => b.isTrigger))
            {
                trigger.Bounds(out Vector3 tmin, out Vector3 tmax);
                foreach (BoxCollider other in boxes.Where(b => b.gameObject != trigger.gameObject))
                {
                    other.Bounds(out Vector3 omin, out Vector3 omax);
                    if (Enumerable.Range(0, 3).Any(i => omax[i] < tmin[i] || omin[i] > tmax[i])) { continue; }
                    now.Add((trigger, other));
                    foreach (MonoBehaviour b in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                    {
                        if (!touching.Contains((trigger, other))) { Call(b, "OnTriggerEnter", other); }
                        Call(b, "OnTriggerStay", other);
                    }
                }
            }
            touching = now;
        }

        /// <summary>
        /// Runs the action on each enabled behaviour of each active object that is still there.
        /// </summary>
        static void Each(Action<MonoBehaviour> action)
        {
            foreach (MonoBehaviour b in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
            {
                if (b.enabled && b.gameObject.activeSelf && objects.Contains(b.gameObject)) { action(b); }
            }
        }

        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
