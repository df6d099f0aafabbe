// Stand-in for the Unity engine (UnityEngine): the player loop that Unity runs, driven by a host a
// frame at a time, with the scene list, Application, Time, Screen and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The host registers one builder per scene name; LoadLevel runs it.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<string> Errors = new List<string>();
        public static TextWriter Output = Console.Out;
        public static bool QuitRequested;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly HashSet<Renderer> visible = new HashSet<Renderer>();
        static string pendingLevel;
        static int loading;

        // A GameObject kept out of the scene, to be copied with Object.Instantiate.
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name);
            MakePrefab(g);
            return g;
        }

        public static IEnumerable<GameObject> Scene()
        {
            foreach (GameObject g in objects.ToArray())
                if (g.inScene && !g.destroyed) yield return g;
        }

        // Clears the scene, time, input, drawing and the pending level (not the registered builders).
        public static void Reset()
        {
            Unload();
            doomed.Clear();
            pendingLevel = null;
            QuitRequested = false;
            Errors.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Application.loadedLevelName = "";
            Input.Clear();
            GUI.Clear();
        }

        // Loads a scene at once: the old scene's objects go, the builder makes the new ones, then
        // Awake runs on them all.
        public static void LoadScene(string name)
        {
            if (!Scenes.TryGetValue(name, out Action build))
            {
                Error("Scene '" + name + "' couldn't be loaded: no builder for it");
                return;
            }
            Unload();
            Application.loadedLevelName = name;
            Output.WriteLine("[scene] " + name);
            using (Loading()) build();
            foreach (GameObject g in Scene()) if (g.transform.parent == null) Wake(g);
        }

        public static void Frame()
        {
            GUI.BeginFrame();
            bool more = true;
            while (more)
            {
                more = false;
                foreach (MonoBehaviour b in Live())
                    if (!b.started && b.enabled)
                    {
                        b.started = true;
                        more = true;
                        Call(b, "Start");
                    }
            }
            // No FixedUpdate is ever sent in this stub, unlike Unity, which calls it on fixed
            // physics steps.
            foreach (MonoBehaviour b in Live()) if (b.started && b.enabled) Call(b, "Update");
            foreach (MonoBehaviour b in Live()) if (b.started && b.enabled) Call(b, "LateUpdate");
            Visibility();
            // OnGUI runs once per frame here, unlike Unity, which calls it once for each GUI
            // event, at least a layout pass and a repaint pass each frame.
            foreach (MonoBehaviour b in Live()) if (b.started && b.enabled) Call(b, "OnGUI");
            GUI.EndFrame();
            Input.EndFrame();
            foreach (Object o in doomed.ToArray()) DestroyNow(o);
            doomed.Clear();
            Time.time += Time.deltaTime;
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadScene(level);
            }
        }

        internal static void RequestLevel(string name) { pendingLevel = name; }

        internal static void Error(string message)
        {
            Errors.Add(message);
            Console.Error.WriteLine("[error] " + message);
        }

        internal static void Register(GameObject g) { objects.Add(g); }

        internal static void MakePrefab(GameObject g)
        {
            foreach (GameObject t in g.transform.Tree()) t.inScene = false;
        }

        internal static IDisposable Loading() { return new LoadScope(); }

        sealed class LoadScope : IDisposable
        {
            public LoadScope() { loading++; }
            public void Dispose() { loading--; }
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b)
            {
                behaviours.Add(b);
                if (loading == 0 && c.gameObject.inScene && c.gameObject.activeInHierarchy) Awaken(b);
            }
        }

        // Awake (then OnEnable) for the behaviours of an object and its children now active.
        internal static void Wake(GameObject root)
        {
            if (!root.inScene || loading > 0) return;
            foreach (GameObject g in root.transform.Tree())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour b && !b.awoken) Awaken(b);
        }

        static void Awaken(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject g, bool nowActive)
        {
            if (!g.inScene || loading > 0) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour b)
                {
                    if (!b.awoken) { if (nowActive) Awaken(b); }
                    else if (b.enabled) Call(b, nowActive ? "OnEnable" : "OnDisable");
                }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (MonoBehaviour b in behaviours)
                if (!b.destroyed && b.awoken && b.gameObject.inScene && b.gameObject.activeInHierarchy) live.Add(b);
            return live;
        }

        internal static void QueueDestroy(Object o) { if (!doomed.Contains(o)) doomed.Add(o); }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c)
            {
                if (c is Transform) return;
                Retire(c);
                c.gameObject.components.Remove(c);
                return;
            }
            if (!(o is GameObject g)) { o.destroyed = true; return; }
            Transform parent = g.transform.parent;
            if (parent != null) parent.children.Remove(g.transform);
            foreach (GameObject t in g.transform.Tree())
            {
                foreach (Component comp in t.components.ToArray()) Retire(comp);
                t.destroyed = true;
                objects.Remove(t);
            }
        }

        static void Retire(Component c)
        {
            if (c is MonoBehaviour b && b.awoken && !b.destroyed)
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                Call(b, "OnDestroy");
            }
            if (c is Renderer r) visible.Remove(r);
            c.destroyed = true;
            if (c is MonoBehaviour mb) behaviours.Remove(mb);
        }

        static void Unload()
        {
            foreach (GameObject g in Scene())
                if (g.transform.parent == null) DestroyNow(g);
            visible.Clear();
        }

        // OnBecameVisible / OnBecameInvisible as objects with a renderer enter or leave the main
        // camera's view.
        static void Visibility()
        {
            Camera cam = Camera.main;
            foreach (GameObject g in Scene())
            {
                Renderer r = (Renderer)g.GetComponent(typeof(Renderer));
                if (r == null) continue;
                bool now = r.enabled && g.activeInHierarchy && cam != null && cam.Sees(g.transform.position);
                if (now == visible.Contains(r)) continue;
                if (now) visible.Add(r); else visible.Remove(r);
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b && b.awoken) Call(b, now ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }

        static MethodInfo Find(Type t, string name, int parameters)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && (parameters < 0 || m.GetParameters().Length == parameters)) return m;
            return null;
        }

        // Runs a message the engine sends; an exception is logged and the loop goes on, as in Unity.
        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = Find(b.GetType(), name, 0);
            if (m == null) return;
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { Error(b.GetType().Name + "." + name + ": " + e.InnerException); }
        }

        // GameObject.SendMessage: every behaviour on the object with that method gets it.
        internal static void Send(GameObject g, string name, object value, bool hasValue)
        {
            bool received = false;
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour b)) continue;
                MethodInfo m = Find(b.GetType(), name, hasValue ? 1 : 0) ?? Find(b.GetType(), name, 0);
                if (m == null) continue;
                received = true;
                object[] args = null;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1)
                {
                    object arg = value;
                    if (arg is IConvertible && !ps[0].ParameterType.IsInstanceOfType(arg))
                        arg = Convert.ChangeType(arg, ps[0].ParameterType);
                    args = new[] { arg };
                }
                try { m.Invoke(b, args); }
                catch (TargetInvocationException e) { throw e.InnerException; }
            }
            if (!received) Error("SendMessage " + name + " has no receiver on " + g.name);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name) { Engine.RequestLevel(name); }

        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Time
    {
        // Each frame lasts FrameTime seconds of game time, scaled by timeScale.
        public static float FrameTime = 0.02f;
        public static float timeScale = 1;
        public static float deltaTime { get { return FrameTime * timeScale; } }
        /// <summary>
        /// This is always 0.02 and read-only here, unlike Unity, where the fixed step can be set.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float unscaledDeltaTime { get { return FrameTime; } }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed, writable fields here, unlike Unity, where Screen.width and
        /// Screen.height are read-only and follow the window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output.WriteLine(message); }
    }
}
