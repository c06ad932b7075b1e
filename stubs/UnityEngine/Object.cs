// Stand-in for the Unity engine, not Unity: objects, components, game objects and transforms,
// holding only the members the game's scripts call and doing the plain thing a reader expects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object b ? this == b : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => (T)Host.Clone(original);
        public static void Destroy(Object obj) { if (!(obj is null)) Host.destroyQueue.Add(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // Whatever root sits above target is kept here, even for a child object; Unity honours
            // only root objects and components on them, warning for a child.
            if (go != null) go.transform.root.gameObject.keep = true;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public override string name { get => go?.name; set { if (go != null) go.name = value; } }
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        /// <summary>
        /// Setting enabled only stores the flag in this stub; Unity also calls OnEnable or
        /// OnDisable when the value changes.
        /// </summary>
        public bool enabled { get => _enabled; set => _enabled = value; }
        public bool isActiveAndEnabled => _enabled && go.activeInHierarchy;
    }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction { internal IEnumerator routine; internal MonoBehaviour owner; internal object waiting; internal float until; }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Pending { target = this, method = methodName, due = Time.time + time, seq = Host.seq++ });
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.invokes.Add(new Host.Pending { target = this, method = methodName, due = Time.time + time, rate = repeatRate, seq = Host.seq++ });
        public void CancelInvoke() => Host.invokes.RemoveAll(p => p.target == this);
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(p => p.target == this && p.method == methodName);
        public bool IsInvoking(string methodName) => Host.invokes.Any(p => p.target == this && p.method == methodName);
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            Host.Resume(c);
            return c;
        }
        public static void print(object message) => Debug.Log(message);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, keep, inScene;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, !Host.buildingPrefab) { }
        internal GameObject(string name, bool scene)
        {
            this.name = name;
            // Every game object gets a RectTransform in this stub, whereas Unity gives ordinary
            // objects a plain Transform.
            transform = new RectTransform();
            Attach(transform);
            inScene = scene;
            if (scene) Host.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null ? inScene : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self == value) return;
            // Unlike Unity, deactivating calls no OnDisable in this stub.
            self = value;
            if (value && activeInHierarchy) Host.AwakeTree(this);
        }

        internal void Attach(Component c) { c.go = this; components.Add(c); }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            Attach(c);
            if (c is MonoBehaviour mb && !Host.deferAwake && activeInHierarchy) Host.Awake(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            var type = typeof(T);
            // When no live component matches, an engine type from this assembly that is a
            // Component but not a MonoBehaviour is added and returned, Collider as a BoxCollider;
            // Unity returns null instead.
            if (type.Assembly != typeof(GameObject).Assembly || typeof(MonoBehaviour).IsAssignableFrom(type) || !typeof(Component).IsAssignableFrom(type)) return default;
            if (type == typeof(Collider)) type = typeof(BoxCollider);
            return (T)(object)AddComponent(type);
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (var c in components.OfType<MonoBehaviour>().ToList()) found |= Host.Send(c, methodName, value);
            if (!found) Host.Error("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name)
        {
            var found = Host.FindInScene(name);
            if (found != null) return found;
            var parts = name.Split('/');
            // A name found nowhere yields a new blank root, and child path under it, here, whereas
            // Unity's GameObject.Find returns null.
            var root = Host.roots.FirstOrDefault(r => r.name == parts[0] && !r.destroyed) ?? new GameObject(parts[0]);
            return parts.Length == 1 ? root : root.transform.Find(string.Join("/", parts.Skip(1))).gameObject;
        }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Quaternion localRot = Quaternion.identity;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get => localRot; set => localRot = value.Normalized(); }

        public Transform parent { get => parentT; set => SetParent(value); }
        public Transform root => parentT == null ? this : parentT.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            if (parentT != null) parentT.children.Remove(this); else Host.roots.Remove(go);
            parentT = p;
            if (p != null) { p.children.Add(this); go.inScene = p.go.inScene; }
            else if (go.inScene || !Host.buildingPrefab) { Host.roots.Add(go); go.inScene = true; }
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (go.activeInHierarchy) Host.AwakeTree(go);
        }
        static float Div(float a, float b) => b == 0 ? a : a / b;

        public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
            set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRot : parentT.rotation * localRot;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale; var v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRot * q; else rotation = q * rotation;
        }
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation = localRot * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d);
        }

        /// <summary>No scene files: a missing child path is created blank, as DESIGN.md says.</summary>
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                var next = t.children.FirstOrDefault(c => c.go.name == part && !c.go.destroyed);
                if (next == null)
                {
                    var created = new GameObject(part, false);
                    created.transform.SetParent(t, false);
                    next = created.transform;
                }
                t = next;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
    }
}
