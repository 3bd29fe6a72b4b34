// Stand-in for the Unity engine, not the engine itself: objects, components and transforms, with the
// members that src/ and start/ call, each doing the plain thing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        public string name;

        // The object and its children leave the scene at the end of the frame.
        public static void Destroy(Object obj) { if (obj is GameObject g) Host.destroyed.Add(g); }
        public static void DestroyObject(Object obj) { Destroy(obj); }

        public static Object Instantiate(Object original)
        {
            if (original is Component c) return GameObject.Copy(c.gameObject, null).transform;
            return GameObject.Copy((GameObject)original, null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool isActive = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        // An inactive object gets no messages; becoming active wakes its behaviours.
        public bool active
        {
            get { return isActive; }
            set { isActive = value; if (value) foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Wake(); }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.SetActiveRecursively(state);
        }

        public T AddComponent<T>() where T : Component
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (components.All(c => !r.type.IsInstanceOfType(c))) Add((Component)Activator.CreateInstance(r.type));
            return (T)Add((Component)Activator.CreateInstance(typeof(T)));
        }

        Component Add(Component c)
        {
            // As the engine's serializer does, a style field is never null.
            foreach (var f in c.GetType().GetFields())
                if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle());
            c.gameObject = this;
            components.Add(c);
            if (isActive && c is MonoBehaviour b) b.Wake();
            return c;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public Camera camera => GetComponent<Camera>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Collider collider => GetComponent<Collider>();

        // A copy with its children and components, in the same active state.
        internal static GameObject Copy(GameObject g, Transform parent)
        {
            var copy = new GameObject(parent == null ? g.name + "(Clone)" : g.name) { tag = g.tag, isActive = g.isActive };
            copy.transform.parent = parent;
            copy.transform.lp = g.transform.lp;
            copy.transform.lr = g.transform.lr;
            copy.transform.localScale = g.transform.localScale;
            if (parent == null) { copy.transform.position = g.transform.position; copy.transform.rotation = g.transform.rotation; }
            foreach (var c in g.components.Where(c => !(c is Transform))) copy.Add(c.Clone());
            for (int i = 0; i < g.transform.childCount; i++) Copy(g.transform.GetChild(i).gameObject, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public Camera camera => gameObject.camera;
        public GUITexture guiTexture => gameObject.guiTexture;
        public Collider collider => gameObject.collider;
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        internal virtual Component Clone() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Wake()
        {
            // A prefab, held outside the scene, does not wake; its copies do.
            if (awoken || !Host.objects.Contains(gameObject)) return;
            awoken = true;
            Host.Send(this, "Awake", null);
        }

        internal override Component Clone()
        {
            var b = (MonoBehaviour)base.Clone();
            b.awoken = b.started = false;
            return b;
        }

        public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, at = Time.now + time, rate = repeatRate });
        }
        public bool IsInvoking(string methodName) { return Host.invokes.Any(i => i.owner == this && i.method == methodName && !i.gone); }
        public void CancelInvoke() { foreach (var i in Host.invokes.Where(i => i.owner == this)) i.gone = true; }
        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Transform : Component
    {
        internal Vector3 lp;
        internal Quaternion lr = Quaternion.identity;
        Transform par;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Children move and turn with their parent.
        public Vector3 position
        {
            get { return par == null ? lp : par.position + par.rotation * lp; }
            set { lp = par == null ? value : par.rotation.Inverse() * (value - par.position); }
        }

        public Quaternion rotation
        {
            get { return par == null ? lr : par.rotation * lr; }
            set { lr = par == null ? value : par.rotation.Inverse() * value; }
        }

        public Vector3 eulerAngles { get { return rotation.Angles(); } set { rotation = Quaternion.Euler(value); } }
        public Vector3 right => rotation * Vector3.right;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get { return par; }
            set
            {
                var p = position; var r = rotation;
                par?.children.Remove(this);
                par = value;
                par?.children.Add(this);
                position = p; rotation = r;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) { return children[index]; }
        public void DetachChildren() { foreach (var c in children.ToList()) c.parent = null; }

        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(float x, float y, float z, Transform relativeTo)
        {
            position += (relativeTo == null ? Quaternion.identity : relativeTo.rotation) * new Vector3(x, y, z);
        }

        public void Rotate(Vector3 eulerAngles) { lr = lr * Quaternion.Euler(eulerAngles); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public void LookAt(Transform target) { LookAt(target, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { rotation = Quaternion.LookRotation(target.position - position, worldUp); }
    }
}
