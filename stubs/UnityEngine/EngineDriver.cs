// Stand-in for the Unity 4 player loop (life cycle, coroutines, Instantiate, Destroy), with the driver the host and tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineDriver
    {
        public static float FrameStep { get; set; } = 1f / 30;
        public static bool QuitRequested { get; internal set; }
        public static List<string> OpenedUrls { get; } = new List<string>();
        public static List<Exception> Exceptions { get; } = new List<Exception>();

        public static void Reset(string persistentDataPath, RuntimePlatform platform, int screenWidth = 720, int screenHeight = 1280)
        {
            foreach (var g in Engine.all) { g.dead = true; g.comps.ForEach(c => c.dead = true); }
            Engine.all.Clear(); Engine.behaviours.Clear(); Engine.coroutines.Clear(); Engine.doomed.Clear();
            Time.t = 0; Time.frameCount = 0; Engine.inFrame = false;
            Input.Reset();
            Application.platform = platform;
            Application.persistentDataPath = persistentDataPath;
            Screen.width = screenWidth; Screen.height = screenHeight;
            PlayerPrefs.Load();
            Resources.cache.Clear();
            Social.Active = null;
            QuitRequested = false; OpenedUrls.Clear(); Exceptions.Clear();
        }

        // Start (first time), Update, coroutines, OnGUI, end-of-frame coroutines, then the frame's Destroy calls.
        public static void RunFrame()
        {
            Input.BeginFrame();
            Engine.inFrame = true;
            var list = Engine.behaviours.ToArray();
            foreach (var b in list) if (!b.started && Engine.Live(b)) { b.started = true; Engine.Call(b, "Start"); }
            // Only Update runs in the update phase; LateUpdate and FixedUpdate are never called
            // here, unlike Unity.
            foreach (var b in list) if (b.started && Engine.Live(b)) Engine.Call(b, "Update");
            Engine.Resume(false);
            // OnGUI is called once per frame here, whereas Unity calls it several times a frame,
            // once for each GUI event such as layout and repaint.
            foreach (var b in list) if (b.started && Engine.Live(b)) Engine.Call(b, "OnGUI");
            Engine.Resume(true);
            Engine.Purge();
            Engine.inFrame = false;
            Time.t += FrameStep;
            Time.frameCount++;
        }

        public static void SetFinger(bool down, Vector2 screenPosition) { Input.pendingDown = down; Input.pendingPos = screenPosition; }
        public static void PressKey(KeyCode key) { Input.pendingKeys.Add(key); }
        public static void SendPause(bool paused) { Broadcast("OnApplicationPause", paused); }
        public static void SendQuit() { Broadcast("OnApplicationQuit", null); PlayerPrefs.Save(); }
        static void Broadcast(string message, object arg)
        {
            foreach (var b in Engine.behaviours.ToArray()) if (!b.dead && b.awoken && b.gameObject.activeInHierarchy) Engine.Call(b, message, arg);
        }

        // NGUI's click: OnClick to the (latest made) active object of that name whose collider is enabled.
        public static bool Click(string name)
        {
            // The target is chosen purely by name, with no ray from a UI camera as NGUI uses, so
            // an object covered by another or off screen still receives the click.
            var go = Engine.all.LastOrDefault(g => !g.dead && g.name == name && g.activeInHierarchy && g.collider && g.collider.enabled);
            if (go) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            return go;
        }
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static bool inFrame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static bool Live(Behaviour b) => !b.dead && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
        static Behaviour[] Behaviours(GameObject g) => g.comps.OfType<Behaviour>().ToArray();

        // A message method is found as Unity finds it: most-derived declaration first, at any visibility.
        internal static bool Call(Behaviour b, string name, object arg = null)
        {
            if (!methods.TryGetValue((b.GetType(), name), out var m))
            {
                for (var t = b.GetType(); m == null && t != typeof(Behaviour); t = t.BaseType)
                    m = t.GetMethods(Declared).FirstOrDefault(i => i.Name == name && !i.IsGenericMethod && i.GetParameters().Length <= 1);
                methods[(b.GetType(), name)] = m;
            }
            if (m == null) return false;
            try
            {
                if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception e) { Report(e is TargetInvocationException ? e.InnerException : e); }
            return true;
        }

        // A game's exception is printed, as Unity's console does, and kept for the tests.
        internal static void Report(Exception e) { EngineDriver.Exceptions.Add(e); Console.Out.WriteLine(e); }

        internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
        {
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (var b in Behaviours(go)) received |= Call(b, name, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static IEnumerable<Object> Find(Type type)
        {
            return all.Where(g => !g.dead && g.activeInHierarchy).SelectMany(g => new Object[] { g }.Concat(g.comps)).Where(type.IsInstanceOfType).ToList();
        }

        internal static Component Add(GameObject go, Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && go.GetComponent(t) == null) Add(go, t);
            var c = Attach(go, (Component)Activator.CreateInstance(type, true));
            if (c is Behaviour b && go.activeInHierarchy) { Awake(b); Enable(b); }
            return c;
        }
        static Component Attach(GameObject go, Component c)
        {
            c.gameObject = go;
            go.comps.Add(c);
            if (c is Behaviour b) behaviours.Add(b);
            return c;
        }

        static void Awake(Behaviour b) { if (!b.awoken) { b.awoken = true; Call(b, "Awake"); } }
        internal static void Enable(Behaviour b)
        {
            if (b.onEnabled || !b.enabled || b.dead || !b.gameObject.activeInHierarchy) return;
            b.onEnabled = true;
            Call(b, "OnEnable");
        }
        internal static void Disable(Behaviour b) { if (b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); } }

        // The whole subtree is marked already; then Awake (first time) and OnEnable, or OnDisable, object by object.
        // A deactivated object's coroutines stop.
        internal static void ActivityChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now == was) return;
            foreach (var g in Subtree(go, false))
                foreach (var b in Behaviours(g))
                    if (!now) { Disable(b); StopCoroutines(b); }
                    else if (g.activeInHierarchy) { Awake(b); Enable(b); }
        }
        static List<GameObject> Subtree(GameObject go, bool all, List<GameObject> list = null)
        {
            list = list ?? new List<GameObject>();
            list.Add(go);
            foreach (var t in go.transform.children) if (all || t.gameObject.selfActive) Subtree(t.gameObject, all, list);
            return list;
        }

        // Destroy takes effect at the end of the frame; a GameObject takes its children along.
        internal static void Destroy(Object o) { if (o && !doomed.Contains(o)) doomed.Add(o); }
        internal static void Purge()
        {
            while (doomed.Count > 0)
            {
                var d = doomed.ToArray();
                doomed.Clear();
                foreach (var o in d) Kill(o);
            }
            all.RemoveAll(g => g.dead);
            behaviours.RemoveAll(b => b.dead);
        }
        internal static void Kill(Object o)
        {
            // Destroying a Transform is silently ignored here, whereas Unity refuses it and logs
            // an error telling to destroy the GameObject instead.
            if (!o || o is Transform) return;
            if (o is GameObject go)
            {
                var tree = Subtree(go, true);
                foreach (var g in tree) foreach (var b in Behaviours(g)) Disable(b);
                foreach (var g in tree) foreach (var b in Behaviours(g)) Gone(b);
                foreach (var g in tree) { g.dead = true; g.comps.ForEach(c => c.dead = true); }
                go.transform.p?.children.Remove(go.transform);
                return;
            }
            if (o is Behaviour bh) { Disable(bh); Gone(bh); }
            o.dead = true;
            (o as Component)?.gameObject.comps.Remove((Component)o);
        }
        static void Gone(Behaviour b) { if (b.awoken) Call(b, "OnDestroy"); StopCoroutines(b); }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutines(Behaviour owner) { foreach (var c in coroutines) if (ReferenceEquals(c.owner, owner)) c.done = true; }

        // Runs to the next yield; a yielded IEnumerator runs as a sub-coroutine.
        static void Step(Coroutine c)
        {
            try
            {
                while (c.stack.Count > 0)
                {
                    var e = c.stack.Peek();
                    if (!e.MoveNext()) { c.stack.Pop(); continue; }
                    if (e.Current is IEnumerator sub) { c.stack.Push(sub); continue; }
                    c.wait = e.Current;
                    c.frame = inFrame ? Time.frameCount : Time.frameCount - 1; // between frames, the next frame resumes it
                    if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
                    return;
                }
            }
            catch (Exception e) { Report(e); }
            c.done = true;
        }
        static bool Ready(Coroutine c)
        {
            if (c.wait is WaitForEndOfFrame || c.frame >= Time.frameCount) return false;
            if (c.wait is WaitForSeconds) return Time.time + 1e-5f >= c.until;
            if (c.wait is WWW www) return www.isDone;
            return !(c.wait is Coroutine k) || k.done;
        }
        internal static void Resume(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.dead || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (endOfFrame ? c.wait is WaitForEndOfFrame : Ready(c)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // Clones a GameObject with its children and components: every instance field is copied, references into
        // the original point to the clones, lists and arrays are copied likewise.
        internal static Object Clone(Object original)
        {
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) { var x = original.Copy(); x.name = original.name + "(Clone)"; return x; }
            var map = new Dictionary<Object, Object>();
            var root = Build(src, null, map);
            root.name = src.name + "(Clone)";
            root.transform.localPosition = src.transform.position;
            root.transform.localRotation = src.transform.rotation;
            foreach (var pair in map)
            {
                if (!(pair.Key is Component from) || from is Transform) continue;
                // Every instance field declared below MonoBehaviour is copied, private and
                // non-serialized ones too, and non-Object references such as plain classes and
                // dictionaries end up shared with the original; Unity's Instantiate copies only
                // serialized fields and gives serializable plain classes their own copies.
                for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(Declared)) f.SetValue(pair.Value, Remap(f.GetValue(from), map));
                if (from is Behaviour b) ((Behaviour)pair.Value)._enabled = b._enabled;
            }
            ActivityChanged(root, false);
            return map[original];
        }
        static GameObject Build(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, selfActive = src.selfActive };
            var t = go.transform;
            map[src] = go;
            map[src.transform] = t;
            t.p = parent;
            parent?.children.Add(t);
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            foreach (var c in src.comps) if (!(c is Transform)) map[c] = Attach(go, (Component)Activator.CreateInstance(c.GetType(), true));
            foreach (var child in src.transform.children) Build(child.gameObject, t, map);
            return go;
        }
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : v;
            if (v is Array a)
            {
                a = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
                return a;
            }
            if (!(v is IList l) || !v.GetType().IsGenericType) return v;
            var n = (IList)Activator.CreateInstance(v.GetType());
            foreach (var e in l) n.Add(Remap(e, map));
            return n;
        }
    }
}
