// Stand-in for Unity's player loop: not an engine (no rendering, animation playback or physics
// simulation), only the order in which Unity calls a game's scripts. Host is what a test or the
// example calls in place of the editor and the engine: build objects, run frames, press keys, touch
// colliders, register scenes and prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Host
    {
        // Everything Debug wrote, in order.
        public static readonly List<string> Log = new List<string>();

        // Back to an empty world: no objects, scenes or prefabs, time 0, no input, empty PlayerPrefs.
        public static void Reset()
        {
            Engine.objects.Clear();
            Engine.routines.Clear();
            Engine.timers.Clear();
            Engine.deferDepth = 0;
            Engine.prefabs.Clear();
            SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.values.Clear();
            Screen.Reset();
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            QualitySettings.level = 0;
            Application.quitRequested = false;
            Random.source = new System.Random(0);
            Log.Clear();
            ResetPhoton();
        }

        static partial void ResetPhoton();

        // One frame of the given length: a pending scene load, Start, FixedUpdate, Update, then
        // coroutines, Invoke and Destroy whose time has come.
        public static void Frame(float seconds = 0.02f)
        {
            SceneManager.LoadPending();
            Time.Advance(seconds);
            Input.BeginFrame();
            List<MonoBehaviour> running = Engine.Running().ToList();
            foreach (MonoBehaviour mb in running.Where(m => !m.started))
            {
                mb.started = true;
                Engine.Send(mb, "Start");
            }
            // FixedUpdate goes out exactly once per frame, whatever the frame's length, where
            // Unity runs it zero or more times on its fixed timestep.
            foreach (MonoBehaviour mb in running) Engine.SendIfRunning(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in running) Engine.SendIfRunning(mb, "Update");
            foreach (Component c in Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()))
            {
                if (!(c is Behaviour b) || b.enabled) c.Tick();
            }
            // No LateUpdate is ever sent; Unity calls it after Update and after the coroutines
            // waiting a frame resume.
            Engine.RunTimers();
        }

        // Frames of the given length until that much game time has passed.
        public static void Run(float seconds, float frame = 0.02f)
        {
            int count = (int)Math.Ceiling(seconds / frame - 1e-4);
            for (int i = 0; i < count; i++) Frame(frame);
        }

        // Objects made inside build wake together afterwards, as a scene's objects do when it loads.
        public static void Build(Action build)
        {
            Engine.deferDepth++;
            try
            {
                build();
            }
            finally
            {
                Engine.deferDepth--;
            }
            foreach (GameObject g in Engine.Live().Where(g => g.transform.parentRef == null).ToList()) Engine.Activate(g);
        }

        // Takes an object out of the scene: it becomes a prefab, which gets no messages, registered
        // at a resource path when one is given (for PhotonNetwork.Instantiate).
        public static GameObject Prefab(GameObject root, string path = null)
        {
            root.inScene = false;
            Engine.HierarchyChanged(root, true);
            if (path != null) Engine.prefabs[path] = root;
            return root;
        }

        // The build list: each scene gets the next build index.
        public static void AddScene(string name, Action build) => SceneManager.buildList.Add((name, build));

        // Holds or releases a key by its Unity name: "w", "1", "space", "escape", "left shift",
        // "f1", "mouse 0".
        public static void Key(string name, bool held) => Input.Set(name, held);

        // Sets an axis such as "Mouse X" until it is set again.
        public static void Axis(string name, float value) => Input.axes[name] = value;

        public static void Enter(Collider a, Collider b) => Contact(a, b, "OnTriggerEnter");

        // Sends a contact message ("OnTriggerEnter", "OnCollisionExit", ...) to both objects, as
        // Unity's physics would, while both colliders are enabled and active.
        public static void Contact(Collider a, Collider b, string message)
        {
            if (!Touching(a) || !Touching(b)) return;
            bool collision = message.StartsWith("OnCollision");
            foreach (MonoBehaviour mb in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(mb, message, collision ? new Collision(b.gameObject) : (object)b);
            foreach (MonoBehaviour mb in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(mb, message, collision ? new Collision(a.gameObject) : (object)a);
        }

        static bool Touching(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;

        // A particle of the system hits an object: both get OnParticleCollision with the other.
        public static void ParticleHit(ParticleSystem particles, GameObject other)
        {
            foreach (MonoBehaviour mb in particles.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(mb, "OnParticleCollision", other);
            foreach (MonoBehaviour mb in other.components.OfType<MonoBehaviour>().ToList()) Engine.Send(mb, "OnParticleCollision", particles.gameObject);
        }
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(double time, Action action, Object owner)> timers = new List<(double, Action, Object)>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static int deferDepth;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal double resumeAt;
            internal int yieldFrame;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed).ToList();

        internal static IEnumerable<MonoBehaviour> Running() =>
            Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(m => m.enabled && m.awoken);

        // Awake and OnEnable for the scripts of an object and its children that are now active.
        internal static void Activate(GameObject root)
        {
            if (deferDepth > 0) return;
            foreach (GameObject g in root.SelfAndChildren(true).ToList())
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!g.activeInHierarchy) break;
                    if (mb.destroyed) continue;
                    if (!mb.awoken)
                    {
                        mb.awoken = true;
                        Send(mb, "Awake");
                    }
                    if (mb.enabled && !mb.onEnableCalled) SetEnabledState(mb, true);
                }
            }
        }

        static void Deactivate(GameObject root)
        {
            foreach (GameObject g in AllBelow(root))
            {
                if (g.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.onEnableCalled) SetEnabledState(mb, false);
                    routines.RemoveAll(r => r.owner == mb);
                }
            }
        }

        static List<GameObject> AllBelow(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(c => AllBelow(c.gameObject))).ToList();

        internal static void HierarchyChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (!wasActive && now) Activate(go);
            if (wasActive && !now) Deactivate(go);
        }

        internal static void SetEnabledState(MonoBehaviour mb, bool value)
        {
            mb.onEnableCalled = value;
            Send(mb, value ? "OnEnable" : "OnDisable");
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            }
            return methods[(type, name)] = found;
        }

        // A message by name, private or not, with or without its parameter; an exception is logged
        // and the loop goes on, as in Unity.
        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            MethodInfo method = Find(mb.GetType(), message);
            if (method == null) return;
            Invoke(mb, method, method.GetParameters().Length == 0 ? null : new[] { arg });
        }

        internal static void SendIfRunning(MonoBehaviour mb, string message)
        {
            if (mb && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, message);
        }

        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException, target as Object);
                return null;
            }
        }

        internal static object Call(MonoBehaviour mb, string name, object arg) =>
            Invoke(mb, Find(mb.GetType(), name), new[] { arg });

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!", owner);
                return;
            }
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e, routine.owner);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.yieldFrame = Time.frameCount;
            // Only WaitForSeconds waits longer than a frame. Any other yielded value resumes on
            // the next frame, such as a nested coroutine, WaitForEndOfFrame or WaitForFixedUpdate.
            // Unity waits for that coroutine to finish or for that point in the frame.
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? Time.now + wait.seconds : Time.now;
        }

        internal static void Invoke(MonoBehaviour owner, string name, float delay) =>
            timers.Add((Time.now + delay, () => Invoke(owner, Find(owner.GetType(), name), null), owner));

        internal static void Destroy(Object obj, float delay)
        {
            if (obj is null) return;
            timers.Add((Time.now + delay, () => DestroyNow(obj), null));
        }

        // After Update: coroutines (a frame's wait or WaitForSeconds), then Invoke and Destroy.
        internal static void RunTimers()
        {
            foreach (Routine routine in routines.ToList())
            {
                if (!routines.Contains(routine) || routine.resumeAt > Time.now + 1e-6 || routine.yieldFrame == Time.frameCount) continue;
                if (routine.owner && routine.owner.gameObject.activeInHierarchy) Step(routine);
                else routines.Remove(routine);
            }
            foreach (var timer in timers.Where(t => t.time <= Time.now + 1e-6).ToList())
            {
                timers.Remove(timer);
                if (timer.owner is null || timer.owner) timer.action();
            }
        }

        /// <summary>
        /// No OnDestroy is sent, unlike Unity; a script only gets OnDisable, and only if it was
        /// enabled.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                bool was = go.activeInHierarchy;
                go.transform.parentRef?.children.Remove(go.transform);
                go.transform.parentRef = null;
                if (was)
                {
                    go.inScene = false;
                    Deactivate(go);
                }
                foreach (GameObject g in AllBelow(go))
                {
                    g.destroyed = true;
                    objects.Remove(g);
                    foreach (Component c in g.components) c.destroyed = true;
                    routines.RemoveAll(r => r.owner && r.owner.gameObject == g);
                }
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.onEnableCalled) SetEnabledState(mb, false);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                routines.RemoveAll(r => r.owner == c);
            }
            else obj.destroyed = true;
        }

        internal static GameObject GameObjectOf(Object o) => o as GameObject ?? ((Component)o).gameObject;

        static bool IsStub(Type t) => t.Assembly == typeof(Engine).Assembly;

        // Fields Unity would serialize: all of a built-in component's, and a script's public or
        // [SerializeField] fields.
        static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (Type t = type; t != typeof(Object) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unlike Unity, the field's type isn't checked, so Instantiate also copies
                    // fields of types Unity won't serialize, such as dictionaries or delegates.
                    if (IsStub(t) || ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)))) yield return f;
                }
            }
        }

        // A script's serialized arrays, lists and strings are empty rather than null, as Unity
        // leaves them.
        internal static void SerializedDefaults(Component c)
        {
            if (IsStub(c.GetType())) return;
            foreach (FieldInfo f in Serialized(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }

        // Instantiate's copy: the hierarchy with new components of the same types and their
        // serialized fields copied, references inside it pointed at the copies. Not yet awake.
        internal static GameObject Copy(GameObject source, Transform parent, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            deferDepth++;
            GameObject copy = CopyObject(source, parent, map);
            deferDepth--;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
            {
                foreach (FieldInfo f in Serialized(pair.Key.GetType())) f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            }
            return copy;
        }

        static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.SetActive(false);
            map[source] = go;
            foreach (Component c in source.components)
            {
                map[c] = c is Transform ? go.transform : go.AddComponent(c.GetType());
            }
            if (source.transform is RectTransform && !(go.transform is RectTransform)) go.transform = go.transform.ToRect();
            map[source.transform] = go.transform;
            go.transform.localPos = source.transform.localPos;
            go.transform.localRot = source.transform.localRot;
            go.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform sr) ((RectTransform)go.transform).rect = sr.rect;
            go.transform.parentRef = parent;
            parent?.children.Add(go.transform);
            foreach (Transform child in source.transform.children) CopyObject(child.gameObject, go.transform, map);
            if (source.activeSelf) go.SetActive(true);
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case Array array:
                    var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(Remap(array.GetValue(i), map), i);
                    return newArray;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(Remap(item, map));
                    return newList;
                // Unity's Instantiate leaves a dictionary field at its initial value; here the
                // copy gets a new dictionary holding the same entries.
                case IDictionary dictionary:
                    return Activator.CreateInstance(value.GetType(), dictionary);
                // Instances of [Serializable] classes stay shared with the original here, where
                // Unity gives the copy its own by value.
                default:
                    return value;
            }
        }
    }
}
