// Stand-in for the Unity player loop: the frame driver that the example and the tests call.
// It keeps the scene's objects, builds scenes from registered builders, runs one fixed 1/60 s frame
// at a time in Unity's order of messages, and reports what a player would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Host
{
    public static class Engine
    {
        class PendingInvoke
        {
            public MonoBehaviour behaviour;
            public string method;
            public float due;
        }

        static readonly List<GameObject> sceneObjects = new List<GameObject>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroys = new List<Object>();
        static readonly Dictionary<long, Collider2D[]> contacts = new Dictionary<long, Collider2D[]>();
        static readonly Dictionary<Object, long> ids = new Dictionary<Object, long>(ReferenceEqualityComparer.Instance);
        static long lastId;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        static bool building;
        static string requestedScene;

        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> previouslyHeld = new HashSet<KeyCode>();
        static float time;

        public static int frame { get; private set; }
        public static bool quit { get; private set; }

        // Every line the game reports: texts, sounds, scene loads, logs
        public static event Action<string> Output;

        // Starts afresh: no objects, no scenes, no keys, no saved values (or those of prefsFile)
        public static void Reset(string prefsFile = null)
        {
            foreach (GameObject go in sceneObjects) go.destroyed = true;
            sceneObjects.Clear();
            sceneBuilders.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            contacts.Clear();
            ids.Clear();
            held = new HashSet<KeyCode>();
            previouslyHeld = new HashSet<KeyCode>();
            time = 0f;
            Time.timeScale = 1f;
            frame = 0;
            requestedScene = null;
            quit = false;
            Output = null;
            Event.current = new Event();
            PlayerPrefs.Load(prefsFile);
            Steamworks.SteamAPI.ResetService();
        }

        public static void AddScene(string name, Action builder) { sceneBuilders[name] = builder; }

        // A prefab: an object outside the scene, which never runs and no Find sees
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            MakePrefab(go);
            return go;
        }

        public static void LoadScene(string name)
        {
            Action builder;
            if (!sceneBuilders.TryGetValue(name, out builder))
            {
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            }
            contacts.Clear();
            foreach (GameObject go in sceneObjects.ToArray()) DestroyNow(go);
            sceneObjects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            Report("scene " + name);
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (ReferenceEquals(go.transform.parentValue, null) && go.activeSelf) Awaken(go);
            }
        }

        // Runs one frame holding the given keys
        public static void Step(IEnumerable<KeyCode> keys)
        {
            if (quit) return;
            frame++;
            previouslyHeld = held;
            held = new HashSet<KeyCode>(keys);
            time += Time.deltaTime;

            // Start of behaviours not yet started
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started || !b.awoken || !Runs(b)) continue;
                b.started = true;
                Send(b, "Start");
            }

            // Physics runs once per frame before Update, and FixedUpdate is never sent; Unity runs
            // physics and FixedUpdate on their own fixed timestep, zero or more times per frame.
            Physics();
            ForEachRunning("Update");
            RunInvokes();
            // A coroutine started earlier in this frame, for example from Update, is advanced
            // again here at once, whereas in Unity a yield of null made there lasts until the next
            // frame.
            RunCoroutines();
            ForEachRunning("LateUpdate");

            KeyCode pressed = KeyCode.None;
            foreach (KeyCode key in held)
            {
                if (!previouslyHeld.Contains(key)) { pressed = key; break; }
            }
            Event.current = new Event { keyCode = pressed };
            // OnGUI is sent once per frame with a single Event whose keyCode is the first newly
            // held key, or None; Unity calls OnGUI several times a frame, once for each layout,
            // repaint and input event.
            ForEachRunning("OnGUI");

            Visibility();
            DestroyDue();

            if (requestedScene != null)
            {
                string scene = requestedScene;
                requestedScene = null;
                LoadScene(scene);
            }
        }

        // Every scene object, active or not, in creation order
        public static GameObject[] Objects() { return sceneObjects.ToArray(); }

        // The active scene object of that name, or null
        public static GameObject Find(string name)
        {
            foreach (GameObject go in ActiveObjects())
            {
                if (go.name == name) return go;
            }
            return null;
        }

        internal static void Report(string line)
        {
            Action<string> output = Output;
            if (output != null) output("frame " + frame + ": " + line);
        }

        internal static void TextChanged(Component text, string value)
        {
            if (text.gameObject != null && text.gameObject.inScene && !building) Report(text.gameObject.name + " = " + (value ?? "").Replace("\n", "\\n"));
        }

        internal static void SoundPlayed(AudioSource source)
        {
            if (source.gameObject.inScene && source.clip != null) Report("sound " + source.clip.name);
        }

        internal static void Quit()
        {
            quit = true;
            Report("quit");
        }

        internal static void RequestScene(string name) { requestedScene = name; }

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            sceneObjects.Add(go);
        }

        internal static void MakePrefab(GameObject go)
        {
            go.inScene = false;
            sceneObjects.Remove(go);
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (!go.destroyed && go.activeInHierarchy) yield return go;
            }
        }

        internal static IEnumerable<Collider2D> ActiveColliders()
        {
            foreach (GameObject go in ActiveObjects())
            {
                foreach (Component c in go.components.ToArray())
                {
                    Collider2D collider = c as Collider2D;
                    if (collider != null && collider.enabled && !collider.destroyed) yield return collider;
                }
            }
        }

        internal static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in ActiveObjects())
            {
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
                }
            }
            Array array = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
            return (Object[])array;
        }

        internal static void ComponentAdded(Component component)
        {
            MonoBehaviour b = component as MonoBehaviour;
            if (b != null && !building && component.gameObject.inScene && component.gameObject.activeInHierarchy) Awaken(b);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (!go.inScene || building) return;
            bool active = go.activeInHierarchy;
            if (active && !wasActive) Awaken(go);
            else if (!active && wasActive) ForEachInHierarchy(go, b => Send(b, "OnDisable"));
        }

        static void Awaken(GameObject go)
        {
            ForEachInHierarchy(go, Awaken);
            PlayOnAwake(go);
        }

        static void PlayOnAwake(GameObject go)
        {
            if (!go.activeSelf || go.destroyed) return;
            foreach (AudioSource source in go.GetComponents<AudioSource>())
            {
                if (source.playOnAwake && source.enabled && !source.isPlaying) source.Play();
            }
            foreach (Transform child in go.transform.children.ToArray()) PlayOnAwake(child.gameObject);
        }

        static void Awaken(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        static void ForEachInHierarchy(GameObject go, Action<MonoBehaviour> action)
        {
            if (!go.activeSelf || go.destroyed) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.destroyed) action(b);
            }
            foreach (Transform child in go.transform.children.ToArray()) ForEachInHierarchy(child.gameObject, action);
        }

        // Instantiate: copies the object, its children and their components' fields, pointing
        // references into the copied hierarchy at the copies
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                Component from = pair.Key as Component;
                if (from != null) CopyFields(from, (Component)pair.Value, map);
            }
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            RegisterHierarchy(copy);
            if (!building && copy.activeInHierarchy) Awaken(copy);
            return map[original];
        }

        static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelfValue;
            map[source] = copy;
            foreach (Component c in source.components)
            {
                if (c.destroyed) continue;
                Component component = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.AddComponentInternal(component);
                map[c] = component;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyHierarchy(child.gameObject, map);
                childCopy.transform.parentValue = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static void RegisterHierarchy(GameObject go)
        {
            Register(go);
            foreach (Transform child in go.transform.children) RegisterHierarchy(child.gameObject);
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                // Every instance field is copied, private ones too, whatever its attributes;
                // Unity's Instantiate copies only serialized fields and leaves the rest as a new
                // instance has them.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "gameObjectValue" || f.Name == "parentValue" || f.Name == "children" || f.Name == "awoken" || f.Name == "started") continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null)) destroys.Add(obj);
        }

        static void DestroyDue()
        {
            Object[] due = destroys.ToArray();
            destroys.Clear();
            foreach (Object obj in due) DestroyNow(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is Transform) return;
                if (c is Collider2D) EndContacts((Collider2D)c);
                // Neither OnDisable nor OnDestroy is sent to a destroyed behaviour here, though
                // Unity sends both before the object goes.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            if (!ReferenceEquals(go.transform.parentValue, null) && !go.transform.parentValue.destroyed)
            {
                go.transform.parentValue.children.Remove(go.transform);
            }
            DestroyHierarchy(go);
        }

        static void DestroyHierarchy(GameObject go)
        {
            EndContacts(go);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            sceneObjects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray()) DestroyHierarchy(child.gameObject);
        }

        internal static void Invoke(MonoBehaviour b, string method, float delay)
        {
            invokes.Add(new PendingInvoke { behaviour = b, method = method, due = time + delay });
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke pending in invokes.ToArray())
            {
                if (pending.due > time + 1e-6f) continue;
                invokes.Remove(pending);
                if (!pending.behaviour.destroyed) Send(pending.behaviour, pending.method);
            }
        }

        internal static void StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = b };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
        }

        // Coroutines stop with their object
        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else Advance(co);
            }
        }

        // Runs a coroutine to its next yield
        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    ReportError(co.owner, "coroutine", e);
                    coroutines.Remove(co);
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                IEnumerator nested = top.Current as IEnumerator;
                if (nested == null) return;
                co.stack.Push(nested);
            }
            coroutines.Remove(co);
        }

        static void Physics()
        {
            foreach (GameObject go in ActiveObjects())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                // Velocity changes only through scripts: there is no gravity, drag or mass here,
                // unlike a default dynamic body in Unity.
                if (body != null && body.velocity != Vector2.zero)
                {
                    Vector2 step = body.velocity * Time.deltaTime;
                    Move(go, new Vector3(step.x, 0f, 0f));
                    Move(go, new Vector3(0f, step.y, 0f));
                }
            }

            List<Collider2D> colliders = new List<Collider2D>(ActiveColliders());
            HashSet<long> touching = new HashSet<long>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // A pair is reported whenever either collider is a trigger, with or without a
                    // Rigidbody2D; Unity sends trigger messages only when at least one of the two
                    // has a Rigidbody2D.
                    if (a.gameObject == b.gameObject || (!a.isTrigger && !b.isTrigger) || !Collider2D.Overlap(a, b)) continue;
                    long key = PairKey(a, b);
                    touching.Add(key);
                    bool entered = !contacts.ContainsKey(key);
                    if (entered) contacts[key] = new[] { a, b };
                    string message = entered ? "OnTriggerEnter2D" : "OnTriggerStay2D";
                    SendToObject(a.gameObject, message, b);
                    SendToObject(b.gameObject, message, a);
                }
            }
            foreach (KeyValuePair<long, Collider2D[]> pair in new List<KeyValuePair<long, Collider2D[]>>(contacts))
            {
                if (touching.Contains(pair.Key)) continue;
                contacts.Remove(pair.Key);
                Collider2D a = pair.Value[0], b = pair.Value[1];
                if (!a.destroyed && a.gameObject.activeInHierarchy) SendToObject(a.gameObject, "OnTriggerExit2D", b);
                if (!b.destroyed && b.gameObject.activeInHierarchy) SendToObject(b.gameObject, "OnTriggerExit2D", a);
            }
        }

        // A body with a solid collider takes no step into a solid collider of an object without a body,
        // one axis at a time, so that it slides along a wall it is held against
        static void Move(GameObject go, Vector3 step)
        {
            // Walls it already overlaps (put there by a script) do not hold it
            List<Collider2D[]> clear = new List<Collider2D[]>();
            foreach (Collider2D own in go.GetComponents<Collider2D>())
            {
                if (!own.enabled || own.isTrigger) continue;
                foreach (Collider2D wall in ActiveColliders())
                {
                    // Only colliders of objects without a Rigidbody2D block movement, so two
                    // bodies pass through each other, and no OnCollisionEnter2D or other collision
                    // message is ever sent, unlike Unity.
                    if (wall.isTrigger || wall.gameObject == go || wall.GetComponent<Rigidbody2D>() != null) continue;
                    if (!Collider2D.Overlap(own, wall)) clear.Add(new[] { own, wall });
                }
            }
            Vector3 from = go.transform.position;
            go.transform.position = from + step;
            if (clear.Exists(pair => Collider2D.Overlap(pair[0], pair[1]))) go.transform.position = from;
        }

        // As in Unity, a collider that is destroyed ends its contacts then, while it still exists
        static void EndContacts(GameObject go)
        {
            foreach (Collider2D collider in go.GetComponents<Collider2D>()) EndContacts(collider);
        }

        static void EndContacts(Collider2D collider)
        {
            ids.Remove(collider);
            foreach (KeyValuePair<long, Collider2D[]> pair in new List<KeyValuePair<long, Collider2D[]>>(contacts))
            {
                Collider2D a = pair.Value[0], b = pair.Value[1];
                if (a != (object)collider && b != (object)collider) continue;
                contacts.Remove(pair.Key);
                Collider2D other = a == (object)collider ? b : a;
                if (!other.destroyed && other.gameObject.activeInHierarchy) SendToObject(other.gameObject, "OnTriggerExit2D", collider);
            }
        }

        static long Id(Object o)
        {
            long id;
            if (!ids.TryGetValue(o, out id))
            {
                id = ++lastId;
                ids[o] = id;
            }
            return id;
        }

        static long PairKey(Collider2D a, Collider2D b)
        {
            long x = Id(a), y = Id(b);
            return x < y ? (x << 32) | y : (y << 32) | x;
        }

        // Renderers that leave the camera's view are told so
        static void Visibility()
        {
            Camera camera = Camera.main;
            float halfHeight = camera != null ? camera.orthographicSize : 5f;
            float halfWidth = halfHeight * (camera != null ? camera.aspect : 16f / 9f);
            Vector3 centre = camera != null ? camera.transform.position : Vector3.zero;
            foreach (GameObject go in ActiveObjects())
            {
                foreach (Renderer r in go.GetComponents<Renderer>())
                {
                    Vector3 p = go.transform.position;
                    Vector3 s = go.transform.lossyScale;
                    // The size comes from the object's scale rather than the renderer's bounds,
                    // and OnBecameVisible is never sent, only OnBecameInvisible, whereas Unity
                    // sends both.
                    bool visible = r.enabled
                        && p.x + Mathf.Abs(s.x) / 2f >= centre.x - halfWidth && p.x - Mathf.Abs(s.x) / 2f <= centre.x + halfWidth
                        && p.y + Mathf.Abs(s.y) / 2f >= centre.y - halfHeight && p.y - Mathf.Abs(s.y) / 2f <= centre.y + halfHeight;
                    bool was = r.visible;
                    r.visible = visible;
                    if (was && !visible) SendToObject(go, "OnBecameInvisible", null);
                }
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in ActiveObjects())
            {
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null) yield return b;
                }
            }
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void ForEachRunning(string message)
        {
            foreach (MonoBehaviour b in new List<MonoBehaviour>(Behaviours()))
            {
                if (b.started && Runs(b)) Send(b, message);
            }
        }

        static void SendToObject(GameObject go, string message, object argument)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && Runs(b)) Send(b, message, argument);
            }
        }

        static MethodInfo Message(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!messages.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                messages[type] = byName;
            }
            MethodInfo method;
            if (!byName.TryGetValue(name, out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1) { method = m; break; }
                    }
                }
                byName[name] = method;
            }
            return method;
        }

        static void Send(MonoBehaviour b, string name, object argument = null)
        {
            MethodInfo method = Message(b.GetType(), name);
            if (method == null) return;
            object[] args = method.GetParameters().Length == 1 ? new[] { argument } : null;
            object result;
            try { result = method.Invoke(b, args); }
            catch (TargetInvocationException e)
            {
                ReportError(b, name, e.InnerException);
                return;
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null) StartCoroutine(b, routine);
        }

        // As in Unity, an exception in one script is logged and the frame goes on
        static void ReportError(MonoBehaviour b, string message, Exception e)
        {
            Report("error in " + b.GetType().Name + "." + message + " on " + b.gameObject.name + ": " + e.GetType().Name + ": " + e.Message);
        }
    }
}
