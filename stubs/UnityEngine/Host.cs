// Stand-in for the Unity engine, not Unity: the stand-in-only entry the host (example/ and the
// tests) uses to play the engine's part: register scenes and prefabs, load a scene, step frames
// (Start/Update/LateUpdate, coroutines, due Invokes, Destroys, then a pending scene load), press
// or hold the pointer on a collider, click, drag, a key, a trigger contact, and read what the game
// logged or asked of the Android side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        internal class Pending { public MonoBehaviour target; public string method; public float due, rate; public long seq; }
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static long seq;
        internal static bool buildingPrefab, deferAwake;
        internal static string pendingScene;
        internal static Collider pointerTarget;
        internal static Vector3? pointerPoint;
        static Collider tapTarget, held; static Vector3? tapPoint; static bool tapPending;
        static readonly HashSet<KeyCode> keysPending = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly HashSet<(Component, string)> leave = new HashSet<(Component, string)>();

        /// <summary>Exceptions and errors the game raised; Unity logs them and goes on, so does this.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static TextWriter Output = Console.Out;
        public static bool QuitRequested;
        public static string LoadedScene { get; private set; }

        /// <summary>Starts afresh: no objects, time 0, the saved preferences of that folder.</summary>
        public static void Init(string dataPath, int? seed = null)
        {
            roots.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear(); prefabs.Clear(); assets.Clear(); leave.Clear();
            Errors.Clear(); AndroidCalls.Clear(); keysPending.Clear(); Input.keysDown.Clear(); Input.axes.Clear();
            tapPending = false; tapTarget = held = null; pointerTarget = null; pendingScene = null; QuitRequested = false; LoadedScene = null;
            Time.time = 0; Time.deltaTime = 0;
            Random.rng = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
            Application.persistentDataPath = dataPath;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            PlayerPrefs.Load();
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterPrefab(string path, Action<GameObject> build) => prefabs[path] = build;
        /// <summary>Keeps these inspector fields unset (the inspector leaves them empty).</summary>
        public static void Leave(Component c, params string[] fields) { foreach (var f in fields) leave.Add((c, f)); }
        public static void SetInternet(bool reachable) => Application.internetReachability = reachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        /// <summary>The pointer goes down on that object's collider (on nothing, for null) for the next frame.</summary>
        public static void Tap(GameObject target, Vector3? point = null) { tapTarget = target?.GetComponent<Collider>(); tapPoint = point; tapPending = true; }
        /// <summary>The pointer goes down on that object's collider and stays down over the frames until Release.</summary>
        public static void Hold(GameObject target) { Tap(target); held = tapTarget; }
        public static void Release() => held = null;
        public static void Key(KeyCode key) => keysPending.Add(key);
        /// <summary>A UI click as the event system gives it: a hidden button takes none; the press is a pointer press for the next frame.</summary>
        public static bool Click(GameObject button)
        {
            if (!button.activeInHierarchy) return false;
            Tap(null);
            Call(() => button.GetComponent<UI.Button>().onClick.Invoke());
            return true;
        }
        /// <summary>
        /// A trigger contact, as the physics engine delivers it: OnTriggerEnter on the scripts of each side that have
        /// one; only between objects active in the hierarchy with their colliders enabled (false, and no contact, otherwise).
        /// </summary>
        public static bool Trigger(GameObject a, GameObject b)
        {
            if (!new[] { a, b }.All(g => g.activeInHierarchy && g.GetComponent<Collider>().enabled)) return false;
            foreach (var (x, y) in new[] { (a, b), (b, a) }) foreach (var s in x.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter", y.GetComponent<Collider>());
            return true;
        }
        /// <summary>
        /// A UI drag of that object to a screen point: its drag handlers begin where it is, then drag and end at the
        /// point; the horizontal move is the "Mouse X" axis for the next frame.
        /// </summary>
        public static void Drag(GameObject go, Vector2 to)
        {
            var from = ScreenPoint(go);
            Input.axes["Mouse X"] = to.x - from.x;
            foreach (var h in go.components.OfType<EventSystems.IEventSystemHandler>().ToList())
                Call(() =>
                {
                    (h as EventSystems.IBeginDragHandler)?.OnBeginDrag(new EventSystems.PointerEventData { position = from });
                    (h as EventSystems.IDragHandler)?.OnDrag(new EventSystems.PointerEventData { position = to });
                    (h as EventSystems.IEndDragHandler)?.OnEndDrag(new EventSystems.PointerEventData { position = to });
                });
        }

        /// <summary>An existing object by path from a scene root ("Canvas/MainUI/gold"), or null; "name[n]" is the n-th (from 0) of that name.</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Split('/');
            var t = Pick(roots.Select(r => r.transform), parts[0]);
            foreach (var p in parts.Skip(1)) t = t == null ? null : Pick(t.children, p);
            return t?.gameObject;
        }
        static Transform Pick(IEnumerable<Transform> list, string part)
        {
            var m = System.Text.RegularExpressions.Regex.Match(part, @"^(.*)\[(\d+)\]$");
            var name = m.Success ? m.Groups[1].Value : part;
            return list.Where(c => c.go.name == name && !c.go.destroyed).ElementAtOrDefault(m.Success ? int.Parse(m.Groups[2].Value) : 0);
        }

        /// <summary>
        /// A method called by name on the object's scripts (on that script alone, when the method is named
        /// "Script.method", as a button's OnClick targets one script), a typed number converted to the parameter's
        /// type; false where no script has it.
        /// </summary>
        public static bool Message(GameObject go, string method, string arg)
        {
            var dot = method.LastIndexOf('.');
            var script = dot < 0 ? null : method.Substring(0, dot);
            method = method.Substring(dot + 1);
            bool found = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => script == null || b.GetType().Name == script).ToList())
            {
                var ps = FindMethod(b.GetType(), method)?.GetParameters();
                if (ps == null) continue;
                found = true;
                Call(() => Send(b, method, ps.Length == 1 && arg != null ? Convert.ChangeType(arg, ps[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) : arg));
            }
            return found;
        }

        /// <summary>A parameter the game set on an Animator (SetBool/SetInteger), or null.</summary>
        public static object Parameter(Animator animator, string name) => animator.parameters.TryGetValue(name, out var v) ? v : null;

        /// <summary>Its active state, its screen point and picture, and the Texts in it and under it, as "show" prints them.</summary>
        public static string Describe(GameObject go)
        {
            var texts = Tree(go).SelectMany(g => g.components.OfType<UI.Text>()).Where(t => t.text != "").Select(t => t.gameObject.name + "=\"" + t.text + "\"");
            var at = ScreenPoint(go);
            var sprite = go.components.OfType<UI.Image>().FirstOrDefault()?.sprite;
            return (go.activeInHierarchy ? "active" : go.activeSelf ? "active, under an inactive parent" : "inactive") + $" at ({at.x:0}, {at.y:0})"
                + (sprite == null ? "" : " sprite=" + sprite.name) + string.Concat(texts.Select(t => " " + t));
        }
        /// <summary>Where the object shows on the screen: a world unit is 100 pixels from the screen's centre, as RectTransformUtility maps it.</summary>
        public static Vector2 ScreenPoint(GameObject go) { var p = go.transform.position; return new Vector2(p.x * 100 + Screen.width / 2f, p.y * 100 + Screen.height / 2f); }

        public static void LoadScene(string name)
        {
            foreach (var r in roots.ToList()) if (!r.keep) DestroyNow(r);
            if (!scenes.TryGetValue(name, out var build)) { Error("Scene '" + name + "' couldn't be loaded"); return; }
            LoadedScene = name;
            Log("[scene] " + name);
            deferAwake = true;
            try { build(); }
            finally { deferAwake = false; }
            // The scene's own objects: its inspector references never reach objects kept from an earlier scene.
            var all = roots.Where(r => !r.keep).SelectMany(Tree).ToList();
            Inject(all, n => all.FirstOrDefault(g => g.name == n && !g.destroyed));
            foreach (var g in all) if (g.activeInHierarchy) AwakeTree(g);
        }

        public static void Run(float seconds, float dt = 1f / 30f) { for (float t = 0; t < seconds - 1e-4f; t += dt) Step(dt); }

        /// <summary>One frame; true when it loaded a scene.</summary>
        public static bool Step(float dt = 1f / 30f)
        {
            Time.deltaTime = dt; Time.time += dt;
            Input.mouseDown = tapPending; Input.mouseHeld = tapPending || held != null; pointerTarget = tapPending ? tapTarget : held; pointerPoint = tapPoint; tapPending = false;
            Input.keysDown.Clear(); Input.keysDown.UnionWith(keysPending); keysPending.Clear();
            if (Input.mouseDown && pointerTarget != null && pointerTarget.gameObject.activeInHierarchy)
                foreach (var b in pointerTarget.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnMouseDown", null);
            var all = Behaviours();
            foreach (var b in all) if (!b.started && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Send(b, "OnApplicationPause", false); Send(b, "Start", null); }
            foreach (var b in all) if (b.started && b.isActiveAndEnabled && !b.destroyed) Send(b, "Update", null);
            foreach (var b in all) if (b.started && b.isActiveAndEnabled && !b.destroyed) Send(b, "LateUpdate", null);
            foreach (var c in coroutines.Where(c => !(c.waiting is WaitForEndOfFrame) && c.until <= Time.time).ToList()) Resume(c);
            foreach (var p in invokes.Where(p => p.due <= Time.time + 1e-5f).OrderBy(p => p.due).ThenBy(p => p.seq).ToList())
            {
                if (p.rate > 0) p.due += p.rate; else invokes.Remove(p);
                var m = FindMethod(p.target.GetType(), p.method);
                if (m == null) Error("Trying to Invoke method: " + p.target.GetType().Name + "." + p.method + " couldn't be called.");
                else Call(() => m.Invoke(p.target, null));
            }
            foreach (var c in coroutines.Where(c => c.waiting is WaitForEndOfFrame).ToList()) Resume(c);
            while (destroyQueue.Count > 0) { var o = destroyQueue[0]; destroyQueue.RemoveAt(0); DestroyNow(o); }
            Input.mouseDown = Input.mouseHeld = false; pointerTarget = null; Input.keysDown.Clear(); Input.axes.Clear();
            if (pendingScene == null) return false;
            var s = pendingScene; pendingScene = null; LoadScene(s);
            return true;
        }

        internal static void Resume(Coroutine c)
        {
            coroutines.Remove(c);
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) return;
            bool more = false;
            Call(() => more = c.routine.MoveNext());
            if (!more) return;
            c.waiting = c.routine.Current;
            c.until = c.waiting is WaitForSeconds w ? Time.time + w.seconds : 0;
            coroutines.Add(c);
        }

        static List<GameObject> Tree(GameObject g)
        {
            var list = new List<GameObject>();
            void Walk(GameObject x) { list.Add(x); foreach (var c in x.transform.children) Walk(c.go); }
            Walk(g);
            return list;
        }
        static List<MonoBehaviour> Behaviours() => roots.ToList().SelectMany(Tree).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static GameObject FindInScene(string name)
        {
            if (name.Contains("/")) return Find(name.TrimStart('/'));
            return roots.FirstOrDefault(r => r.name == name && !r.destroyed) ?? roots.ToList().SelectMany(Tree).FirstOrDefault(g => g.name == name && !g.destroyed);
        }

        internal static Camera MainCamera()
        {
            var all = roots.ToList().SelectMany(Tree).Where(g => !g.destroyed).ToList();
            var go = all.FirstOrDefault(g => g.tag == "MainCamera") ?? all.FirstOrDefault(g => g.name == "Main Camera");
            return go?.GetComponent<Camera>();
        }

        internal static void AwakeTree(GameObject g)
        {
            if (deferAwake || !g.activeInHierarchy) return;
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList()) if (!mb.awoken) Awake(mb);
            foreach (var c in g.transform.children.ToList()) AwakeTree(c.go);
        }
        internal static void Awake(MonoBehaviour mb) { mb.awoken = true; Send(mb, "Awake", null); }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(t, name)] = m;
        }
        /// <summary>Calls that method by name if the script has one (a coroutine is started); false if it has none.</summary>
        internal static bool Send(MonoBehaviour b, string method, object arg)
        {
            var m = FindMethod(b.GetType(), method);
            if (m == null) return false;
            Call(() =>
            {
                var r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e) b.StartCoroutine(e);
            });
            return true;
        }
        internal static void Call(Action a)
        {
            try { a(); }
            catch (TargetInvocationException e) { Error(e.InnerException.ToString()); }
            catch (Exception e) { Error(e.ToString()); }
        }
        internal static void Error(string message) { Errors.Add(message); Console.Error.WriteLine("[error] " + message); }
        internal static void Log(string message) => Output?.WriteLine(message);

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var t in Tree(g).ToList()) { t.destroyed = true; foreach (var c in t.components) c.destroyed = true; }
                if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform); else roots.Remove(g);
            }
            else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            else o.destroyed = true;
            invokes.RemoveAll(p => p.target.destroyed);
            coroutines.RemoveAll(k => k.owner.destroyed);
        }

        /// <summary>Inspector references: each null public engine-typed field gets the object of its name, else a blank child named after it.</summary>
        static void Inject(List<GameObject> tree, Func<string, GameObject> lookup)
        {
            foreach (var mb in tree.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                foreach (var f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    var ft = f.FieldType;
                    if (f.GetValue(mb) != null || leave.Contains((mb, f.Name)) || ft.Assembly != typeof(Host).Assembly || !(ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft)) || typeof(MonoBehaviour).IsAssignableFrom(ft)) continue;
                    var target = lookup(f.Name.TrimStart('_'));
                    if (target == null) { target = new GameObject(f.Name, false); target.transform.SetParent(mb.transform, false); }
                    f.SetValue(mb, ft == typeof(GameObject) ? target : GetComponent(target, ft));
                }
        }
        static object GetComponent(GameObject g, Type t) => typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(g, null);

        internal static Object LoadAsset(string path, Type type)
        {
            var key = type.Name + ":" + path;
            if (assets.TryGetValue(key, out var a)) return a;
            var last = path.Split('/').Last();
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                buildingPrefab = true;
                var root = new GameObject(last, false);
                try { if (prefabs.TryGetValue(path, out var build)) build(root); }
                finally { buildingPrefab = false; }
                var tree = Tree(root).ToList();
                Inject(tree, n => tree.FirstOrDefault(g => g.name == n));
                a = root;
            }
            else if (type == typeof(TextAsset)) return null;
            else a = (Object)Activator.CreateInstance(type, true);
            a.name = last;
            return assets[key] = a;
        }

        internal static Object Clone(Object original)
        {
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return original;
            var map = new Dictionary<Object, Object>();
            var g = CloneTree(src, null, map);
            g.name = src.name + "(Clone)";
            foreach (var pair in map) if (pair.Key is Behaviour) Remap(pair.Value, map);
            if (g.activeInHierarchy) AwakeTree(g);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, parent == null && !buildingPrefab) { tag = src.tag, layer = src.layer };
            g.self = src.self;
            if (parent != null) g.transform.SetParent(parent.transform, false);
            var st = (RectTransform)src.transform; var gt = (RectTransform)g.transform;
            gt.localPosition = st.localPosition; gt.localRotation = st.localRotation; gt.localScale = st.localScale; gt.sizeDelta = st.sizeDelta;
            map[src] = g; map[src.transform] = g.transform;
            foreach (var c in src.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                map[c] = n;
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    if (t != typeof(MonoBehaviour))
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(n, f.GetValue(c));
            }
            foreach (var child in src.transform.children.ToList()) CloneTree(child.go, g, map);
            return g;
        }

        static void Remap(Object to, Dictionary<Object, Object> map)
        {
            for (var t = to.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(to);
                    if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(to, m);
                    else if (v is Events.UnityEventBase) f.SetValue(to, Activator.CreateInstance(v.GetType()));
                    else if (v is IList list && f.FieldType.IsGenericType && !f.IsInitOnly)
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out var em) ? em : e);
                        f.SetValue(to, copy);
                    }
                    else if (v is Array arr && !f.IsInitOnly)
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++) if (copy.GetValue(i) is Object eo && map.TryGetValue(eo, out var em)) copy.SetValue(em, i);
                        f.SetValue(to, copy);
                    }
                }
        }
    }
}
