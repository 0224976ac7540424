// Stand-in for the Unity player, written for the host (example/) and the engine stand-in: the asset and
// scene tables, the frame loop, and the lifecycle messages. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
    public static class Host {
        // While true, every new GameObject (and its components) is an asset: never live, gets no
        // messages, is not found, not seen by the camera, not touched by physics.
        public static bool MakingAssets { get; set; }
        public static void AddAsset(string path, Object asset) => Runtime.assets[path] = asset;
        public static void AddScene(string name, Action build) => Runtime.scenes[name] = build;
        public static void LoadScene(string name) => Runtime.LoadScene(name);
        public static void Step() => Runtime.Step();
        public static void Run(float seconds) { for (int i = (int)Math.Round(seconds * 50.0); i > 0; i--) Step(); }
        public static void PressKey(KeyCode key) => Runtime.keys.Add(key);
        public static bool QuitRequested => Runtime.quit;
        public static int ErrorCount => Runtime.errors;
        public static void SetLayers(params string[] names) => Runtime.LayerNames = names;
        public static Sprite MakeSprite(string name, float width = 1, float height = 1) => new Sprite { name = name, width = width, height = height };
        public static AudioClip MakeClip(string name, float length = 1) => new AudioClip { name = name, length = length };
        public static Font MakeFont(string name) => new Font { name = name };
        public static IEnumerable<GameObject> LiveRoots() => Runtime.Roots();
    }

    internal static class Runtime {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();   // live ones, in order made
        internal static List<Object> doomed = new List<Object>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static string[] LayerNames;
        internal static bool quit, building, inFrame;
        internal static int errors, frame;
        static string nextScene;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        static readonly object Skip = new object();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static bool IsLive(GameObject go) => go != null && !go.asset;

        internal static List<GameObject> Roots() => objects.Where(g => g.transform.par is null).ToList();

        internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.kids.SelectMany(k => Tree(k.gameObject)));

        // Components of live objects active in the hierarchy, parents before children.
        internal static IEnumerable<T> Live<T>() where T : Component {
            var list = new List<T>();
            foreach (var r in Roots()) Walk(r, list);
            return list;
        }

        static void Walk<T>(GameObject g, List<T> list) {
            if (!g.active || g.dying) return;
            foreach (var c in g.comps) if (c is T t) list.Add(t);
            foreach (var k in g.transform.kids) Walk(k.gameObject, list);
        }

        internal static void Fail(Exception e) {
            Console.Error.WriteLine(e);
            errors++;
        }

        // The most derived method of that name, any access level, with 0 or 1 parameter.
        static MethodInfo Method(Type type, string name) {
            if (!methods.TryGetValue((type, name), out var m)) {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            return m;
        }

        internal static void Call(MonoBehaviour b, string message, object arg = null) {
            var m = Method(b.GetType(), message);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (Exception e) { Fail(e is TargetInvocationException t ? t.InnerException : e); }
        }

        internal static void Send(GameObject go, string message, object arg) {
            if (!IsLive(go)) return;
            foreach (var b in go.comps.OfType<MonoBehaviour>().ToList())
                if (b.enabled && !b.dead) Call(b, message, arg);
        }

        // Brings the messages of g and its children up to date: Awake once when first active in the
        // hierarchy, then OnEnable/OnDisable as the behaviour turns on or off; inactive objects lose
        // their coroutines.
        internal static void Sync(GameObject g) {
            if (!IsLive(g) || building) return;
            foreach (var b in g.comps.OfType<MonoBehaviour>().ToList()) {
                if (b.dead) continue;
                if (g.activeInHierarchy && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
                bool on = g.activeInHierarchy && b.enabled && !b.dead;
                if (on != b.on) { b.on = on; Call(b, on ? "OnEnable" : "OnDisable"); }
                if (!g.activeInHierarchy) Stop(b);
            }
            foreach (var k in g.transform.kids.ToArray()) Sync(k.gameObject);
        }

        static void Stop(MonoBehaviour b) {
            foreach (var c in routines) if (c.owner == b) c.done = true;
        }

        internal static void Advance(Coroutine c) {
            try {
                if (!c.e.MoveNext()) { c.done = true; return; }
            } catch (Exception e) { c.done = true; Fail(e); return; }
            var y = c.e.Current;
            c.frame = frame;
            c.eof = y is WaitForEndOfFrame;
            c.until = Time.now + (y is WaitForSeconds w ? w.seconds : 0);
        }

        // yield null resumes in the next frame, WaitForSeconds once game time reaches its end.
        static void Routines(bool endOfFrame) {
            foreach (var c in routines.ToArray())
                if (!c.done && c.eof == endOfFrame && (endOfFrame || frame > c.frame && Time.now + 1e-5 >= c.until)) Advance(c);
            routines.RemoveAll(c => c.done);
        }

        static List<MonoBehaviour> On() => Live<MonoBehaviour>().Where(b => b.on).ToList();

        static void Each(string message) {
            foreach (var b in On()) if (b.on && b.started) Call(b, message);
        }

        internal static void Step() {
            inFrame = true;
            frame++;
            // Each frame advances game time by a fixed 0.02 seconds times timeScale, and deltaTime
            // takes that same value. In Unity, the step follows the real time the frame took.
            double dt = 0.02 * Time.timeScale;
            Time.now += dt;
            Time.deltaTime = (float)dt;
            if (dt > 0) {
                // FixedUpdate and the physics step run exactly once per frame here. Unity runs
                // them as many times as whole fixed steps fit into the elapsed time, which can be
                // none or several in one frame.
                Each("FixedUpdate");
                Physics2D.Simulate((float)dt);
            }
            var on = On();
            foreach (var b in on) if (b.on && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in on) if (b.on && b.started) Call(b, "Update");
            Routines(false);
            Each("LateUpdate");
            Renderer.Visibility();
            Routines(true);
            Destroys();
            keys.Clear();
            inFrame = false;
            if (nextScene != null) { var n = nextScene; nextScene = null; Load(n); }
        }

        // Within a frame the scene changes at its end; between frames (the host) at once.
        internal static void LoadScene(string name) {
            if (inFrame) nextScene = name;
            else Load(name);
        }

        static void Load(string name) {
            var build = scenes[name];
            foreach (var g in Roots()) if (!g.keep) doomed.Add(g);
            Destroys();
            building = true;
            try { build(); } finally { building = false; }
            foreach (var g in Roots()) Sync(g);
        }

        static void Destroys() {
            while (doomed.Count > 0) {
                var o = doomed[0];
                doomed.RemoveAt(0);
                Kill(o);
            }
            objects.RemoveAll(g => g.dead);
        }

        // OnDisable, then OnDestroy on what has awoken, children too.
        static void Kill(Object o) {
            if (o is null || o.dead) return;
            if (o is GameObject g) {
                g.dying = true;
                Sync(g);
                var tree = Tree(g).ToList();
                foreach (var x in tree)
                    foreach (var b in x.comps.OfType<MonoBehaviour>().ToList()) if (b.awoken) Call(b, "OnDestroy");
                g.transform.parent?.kids.Remove(g.transform);
                foreach (var x in tree) {
                    x.dead = true;
                    foreach (var c in x.comps) c.dead = true;
                }
            } else if (o is Component c) {
                if (c is MonoBehaviour b && IsLive(c.go)) {
                    Stop(b);
                    if (b.on) { b.on = false; Call(b, "OnDisable"); }
                    if (b.awoken) Call(b, "OnDestroy");
                }
                c.go.comps.Remove(c);
                c.dead = true;
            } else o.dead = true;
        }

        // Copies the original's whole object: serialized fields (public or [SerializeField], not
        // [NonSerialized]) of every component; references into the copied hierarchy go to the copies.
        internal static T Instantiate<T>(T original, Transform parent) where T : Object {
            var src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var g = Copy(src, map);
            foreach (var kv in map) if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map);
            g.name = src.name + "(Clone)";
            if (parent != null) g.transform.SetParent(parent, false);
            Sync(g);
            return (T)map[original];
        }

        static GameObject Copy(GameObject s, Dictionary<Object, Object> map) {
            var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, active = s.active };
            map[s] = g;
            foreach (var c in s.comps) map[c] = c.GetType() == typeof(Transform) ? g.transform : g.Attach(c.GetType());
            foreach (var k in s.transform.kids) {
                var t = Copy(k.gameObject, map).transform;
                t.par = g.transform;
                g.transform.kids.Add(t);
            }
            return g;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map) {
            var type = from.GetType();
            if (!fields.TryGetValue(type, out var fs)) {
                var list = new List<FieldInfo>();
                for (var t = type; t != null; t = t.BaseType)
                    list.AddRange(t.GetFields(All).Where(f => !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)))));
                fields[type] = fs = list.ToArray();
            }
            foreach (var f in fs) {
                var v = Clone(f.GetValue(from), map);
                if (v != Skip) f.SetValue(to, v);
            }
        }

        // Skip: a value Unity does not serialize, so the copy keeps its own.
        static object Clone(object v, Dictionary<Object, Object> map) {
            switch (v) {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: case ValueType _: return v;
                case Array a:
                    var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) { var x = Clone(a.GetValue(i), map); n.SetValue(x == Skip ? null : x, i); }
                    return n;
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) { var x = Clone(e, map); if (x != Skip) nl.Add(x); }
                    return nl;
            }
            var type = v.GetType();
            if (!type.IsDefined(typeof(SerializableAttribute), false) || v is Delegate || type.Namespace?.StartsWith("System") == true) return Skip;
            var copy = New(type);
            CopyFields(v, copy, map);
            return copy;
        }

        // A type without a parameterless constructor (Language) is made uninitialized, as Unity's serializer does.
        internal static object New(Type t) =>
            t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
    }
}
