// The engine's own part, which Unity has no API for: the table of scenes (filled by the example
// program), the frame loop, and the player's input (a tap at a point, a key, the mouse axes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Each frame lasts this long in real time.</summary>
        public const float FrameTime = 1f / 30;
        /// <summary>Scene name to the code that lays the scene out.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static string pendingLevel;
        static int frame;
        static readonly List<(MonoBehaviour script, string method, float at, int frame)> invokes = new List<(MonoBehaviour, string, float, int)>();
        static readonly List<(MonoBehaviour script, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();

        /// <summary>The loaded scene's objects, each parent before its children.</summary>
        public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);
        internal static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        /// <summary>The saved settings, by key.</summary>
        public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;

        /// <summary>A new object kept outside the scene, to be copied in by Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            roots.Remove(g);
            return g;
        }

        /// <summary>Replaces the scene at once; its scripts wake on the next frame.</summary>
        public static bool Load(string scene)
        {
            if (scene == null || !Scenes.TryGetValue(scene, out Action build))
            {
                Error("Level '" + scene + "' couldn't be loaded: it is not in the table of scenes");
                return false;
            }
            roots.ToList().ForEach(Kill);
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            pendingLevel = null;
            Application.loadedLevelName = scene;
            build();
            return true;
        }

        /// <summary>A fresh start of the game: no saved settings, normal time, full volume.</summary>
        public static void Reset()
        {
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            Time.time = Time.realtimeSinceStartup = 0;
            AudioListener.volume = 1;
        }

        public static void Step()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += FrameTime;
            List<MonoBehaviour> scripts = Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in scripts.Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (MonoBehaviour b in scripts.Where(b => !b.started).ToList())
                if (Live(b))
                {
                    b.started = true;
                    b.Call("Start");
                }
            void Send(string method)
            {
                foreach (MonoBehaviour b in scripts.Where(b => b.started))
                    if (Live(b)) b.Call(method);
            }
            if (Time.timeScale > 0) Send("FixedUpdate");
            Send("Update");
            Send("LateUpdate");
            foreach (GameObject g in Objects().Where(g => g.activeInHierarchy).ToList())
                g.components.OfType<NavMeshAgent>().ToList().ForEach(a => a.Move());
            foreach (var i in invokes.Where(i => i.at <= Time.time && i.frame < frame).ToList())
            {
                invokes.Remove(i);
                if (!i.script) continue;
                if (MonoBehaviour.Method(i.script.GetType(), i.method, 0) == null)
                    Error("Trying to Invoke method: " + i.script.GetType() + "." + i.method + " couldn't be called.");
                i.script.Call(i.method);
            }
            foreach (var r in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(r);
                if (r.script) StartCoroutine(r.script, r.routine);
            }
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(d);
                Kill(d.target);
            }
            if (pendingLevel != null) Load(pendingLevel);
        }

        public static void Run(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / FrameTime); i > 0; i--) Step();
        }

        /// <summary>A touch at a screen point in pixels, origin bottom left: the button is down
        /// for one frame (Press) and up the next (Release).</summary>
        public static void Tap(float x, float y)
        {
            Press(x, y);
            Release();
        }

        public static void Press(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down = true;
            Step();
            Input.down = false;
        }

        public static void Release()
        {
            Input.up = true;
            Step();
            Input.up = false;
        }

        public static void Key(KeyCode key)
        {
            Input.key = key;
            Step();
            Input.key = KeyCode.None;
        }

        public static void Look(float dx, float dy)
        {
            Input.mouseX = dx;
            Input.mouseY = dy;
            Step();
            Input.mouseX = Input.mouseY = 0;
        }

        static bool Live(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Invoke(MonoBehaviour b, string method, float time) => invokes.Add((b, method, Time.time + time, frame));

        /// <summary>Runs the routine to its next yield; a WaitForSeconds waits in scaled time.</summary>
        internal static void StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((b, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        /// <summary>Destroys at the end of the frame, or after the delay in scaled time.</summary>
        internal static void Destroy(Object target, float t) => destroys.Add((target, Time.time + t));

        static void Kill(Object target)
        {
            if (target is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else if (target is GameObject g)
            {
                foreach (GameObject x in Tree(g).ToList())
                {
                    x.destroyed = true;
                    x.components.ForEach(o => o.destroyed = true);
                }
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
                else roots.Remove(g);
            }
        }

        internal static void Error(string message) => Console.Error.WriteLine("Error: " + message);
    }
}
