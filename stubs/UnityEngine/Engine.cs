// Stand-in for the UnityEngine player's object model: scene, game objects, components, messages and
// frames. Plain: only what the game's scripts call, plus Engine, the part that a host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal int id = ++count;
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal static bool Alive(Object o) { return o is not null && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (Alive(obj)) Engine.destroys.Add((Time.time + t, obj));
        }

        // Copies the whole hierarchy; fields that point inside it point at the copies.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            // Only a GameObject can be cloned: the cast fails for a component, whereas Unity's
            // Instantiate also accepts a component and clones the object it sits on.
            var copy = Engine.Copy((GameObject)original, copies);
            foreach (var pair in copies)
                if (pair.Key is Component c && c is not Transform) Engine.CopyFields(c, (Component)pair.Value, copies);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            Engine.roots.Add(copy);
            Engine.Wake(copy);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }

        public GameObject() : this("") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene) Engine.roots.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            // Deactivating sends nothing, unlike Unity, which calls OnDisable on the object's
            // enabled scripts; reactivating an object in the scene sends OnEnable through Wake,
            // with Awake only the first time.
            if (value && Engine.InScene(this) && activeInHierarchy) Engine.Wake(this);
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            // While a scene is being built, Awake and OnEnable wait until Load wakes every root at
            // the end, whereas Unity calls Awake as soon as AddComponent runs on an active object.
            if (!Engine.loading && Engine.InScene(this) && activeInHierarchy) Engine.Wake(c);
            return c;
        }

        // Only active objects of the loaded scene.
        public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Calls the named method after t seconds of game time; dropped once this is destroyed.
        public void Invoke(string methodName, float time) { Engine.invokes.Add((Time.time + time, this, methodName)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
        public static void print(object message) { Debug.Log(message); }
    }

    // World position = parent's world position + localPosition; rotation and scale move nothing.
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation { get { return new Quaternion { eulerAngles = eulerAngles }; } set { eulerAngles = value.eulerAngles; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                if (parentTransform is null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value is null) Engine.roots.Add(gameObject); else value.children.Add(this);
                position = world;
            }
        }

        public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
        public void Rotate(float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    // The player's loop, driven by a host: it registers the scene builders, loads a scene and runs frames.
    public static class Engine
    {
        public static Action[] scenes = new Action[0];
        public static int loadedScene = -1;
        internal static List<GameObject> roots = new List<GameObject>();
        internal static bool loading;
        internal static int sceneToLoad = -1;
        internal static List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        internal static List<(float due, Object target)> destroys = new List<(float, Object)>();
        internal static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static GameObject pressed;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Keeps an object built by the host out of the scene, as an engine keeps a prefab asset.
        public static GameObject Prefab(GameObject g) { roots.Remove(g); return g; }

        // Active objects of the loaded scene, parents before children.
        public static IEnumerable<GameObject> Active() { return roots.ToList().SelectMany(Tree).ToList(); }
        static IEnumerable<GameObject> Tree(GameObject g)
        {
            if (g.destroyed || !g.activeSelf) return Enumerable.Empty<GameObject>();
            return new[] { g }.Concat(g.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));
        }

        internal static bool InScene(GameObject g)
        {
            while (g.transform.parent is not null) g = g.transform.parent.gameObject;
            return roots.Contains(g);
        }

        public static void Load(int scene)
        {
            // The old scene's objects are only marked destroyed: no OnDisable or OnDestroy reaches
            // them, unlike a Unity scene unload.
            foreach (var root in roots) Mark(root);
            roots.Clear(); invokes.Clear(); destroys.Clear(); asyncLoads.Clear(); touching.Clear();
            pressed = null; sceneToLoad = -1; loadedScene = scene; Camera.cached = null;
            Console.WriteLine("[scene] " + scene);
            loading = true;
            scenes[scene]();
            loading = false;
            foreach (var root in roots.ToList()) Wake(root);
            Reap();
        }

        // One frame of 1/60 s: physics triggers, mouse messages, Start and Update, Invoke, LateUpdate,
        // then the destroys and the scene change that fall due.
        public static void Step()
        {
            // Each frame is exactly 1/60 s scaled: at time scale 0.5 deltaTime is 1/120, and at 0
            // both deltaTime and Time.time stand still, so timed Destroy and Invoke wait too;
            // Unity measures each frame's real length instead.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            Input.Advance();
            Triggers();
            if (Input.GetMouseButtonDown(0))
            {
                pressed = UnderMouse();
                if (pressed is not null) SendAll(pressed, "OnMouseDown");
            }
            if (Input.GetMouseButtonUp(0) && pressed is not null)
            {
                var up = pressed;
                pressed = null;
                if (!up.destroyed) SendAll(up, "OnMouseUp");
            }
            var live = Behaviours();
            foreach (var b in live.Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
            foreach (var b in live.Where(Live)) Send(b, "Update");
            while (invokes.Any(i => i.due <= Time.time))
            {
                var call = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).First();
                invokes.Remove(call);
                if (!call.target.destroyed) Send(call.target, call.method);
            }
            foreach (var b in Behaviours().Where(b => b.started)) Send(b, "LateUpdate");
            Reap();
            var ready = asyncLoads.FirstOrDefault(a => a.allowSceneActivation);
            if (ready != null) sceneToLoad = ready.scene;
            if (sceneToLoad >= 0) Load(sceneToLoad);
        }

        // The destroys that fall due, at the end of a frame (or of the scene load).
        static void Reap()
        {
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()) { destroys.Remove(d); Kill(d.target); }
        }

        static List<MonoBehaviour> Behaviours() { return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList(); }
        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Wake(GameObject g)
        {
            if (g.destroyed || !g.activeSelf) return;
            foreach (var c in g.components.ToList()) Wake(c);
            foreach (var child in g.transform.children.ToList()) Wake(child.gameObject);
        }

        // Awake once, then OnEnable each time the component comes alive.
        internal static void Wake(Component c)
        {
            if (c is not MonoBehaviour b) return;
            if (!b.awake) { b.awake = true; Send(b, "Awake"); }
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        static void SendAll(GameObject g, string message, object argument = null)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) Send(b, message, argument);
        }

        // A message is the script's method of that name, private or public.
        static void Send(MonoBehaviour b, string message, object argument = null)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e)
            {
                var error = e.InnerException;
                Console.WriteLine("[exception] " + error.GetType().Name + ": " + error.Message + " " + error.StackTrace?.Split('\n')[0].Trim());
            }
        }

        static void Triggers()
        {
            var colliders = Active().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = colliders[i].id < colliders[j].id ? (colliders[i], colliders[j]) : (colliders[j], colliders[i]);
                    // Any two enabled overlapping colliders get OnTriggerEnter2D once per start of
                    // contact, with no Rigidbody2D or trigger flag needed and no exit or stay
                    // messages; Unity needs both. Ordering each pair by id gives it the same key
                    // every frame.
                    if (!a.Overlaps(b) || !now.Add((a, b)) || touching.Contains((a, b))) continue;
                    SendAll(a.gameObject, "OnTriggerEnter2D", b);
                    SendAll(b.gameObject, "OnTriggerEnter2D", a);
                }
            touching = now;
        }

        // The nearest object (lowest z) with an enabled collider under the mouse.
        static GameObject UnderMouse()
        {
            Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Both 2D colliders and 3D BoxColliders count, tested in the x-y plane only, and the
            // lowest z wins, instead of Unity's ray cast from the camera.
            return Active().Where(g => g.components.Any(c => c is Collider2D c2 && c2.enabled && c2.Overlaps(point, 0f)
                    || c is BoxCollider box && box.enabled && box.Contains(point)))
                .OrderBy(g => g.transform.position.z).FirstOrDefault();
        }

        internal static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name, false) { tag = original.tag };
            copy.activeSelf = original.activeSelf;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components.Where(c => c is not Transform))
            {
                var made = (Component)Activator.CreateInstance(c.GetType());
                made.gameObject = copy;
                copy.components.Add(made);
                copies[c] = made;
            }
            foreach (var child in original.transform.children)
            {
                var childCopy = Copy(child.gameObject, copies).transform;
                childCopy.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy);
            }
            return copy;
        }

        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
        {
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(from);
                    if (value is Object o && copies.TryGetValue(o, out var inside)) value = inside;
                    else if (value is ICollection && value is not Array) value = Activator.CreateInstance(value.GetType(), value);
                    field.SetValue(to, value);
                }
        }

        static void Mark(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children) Mark(child.gameObject);
        }

        static void Kill(Object target)
        {
            if (target.destroyed) return;
            if (target is GameObject g)
            {
                // No OnDisable or OnDestroy is sent, unlike Unity's Destroy.
                if (g.transform.parent is null) roots.Remove(g); else g.transform.parent.children.Remove(g.transform);
                Mark(g);
            }
            else if (target is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }
    }
}
