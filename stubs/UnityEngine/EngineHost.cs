// Stand-in for the Unity engine's player loop, scenes and physics contacts: the host's part. A host
// (the start program or a test) builds each scene's objects through SceneBuilder and runs frames
// with Frame or Run; Reset clears all engine state between tests. Not the engine itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Makes the objects of the scene with that build index; scenes are not written.</summary>
        public static Action<int> SceneBuilder;

        /// <summary>What the scripts logged, the names of the clips that would sound, the addresses opened.</summary>
        public static readonly List<string> Log = new List<string>(), Sounds = new List<string>(), Urls = new List<string>();

        /// <summary>Exceptions thrown by scripts; the engine logs them and goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static double now;
        internal static int frame, pendingLevel = -1;

        /// <summary>A prefab: kept out of the scene (no Start or Update) until instantiated.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        /// <summary>Registers what Resources.Load returns for that path.</summary>
        public static void AddResource(string path, Object asset) => resources[path] = asset;

        /// <summary>Runs frames of step seconds for the given time.</summary>
        public static void Run(float seconds, float step = 1 / 30f)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame(step);
        }

        /// <summary>
        /// Advances one frame by the given real seconds: pending Starts, Updates, coroutines,
        /// LateUpdates, contacts, rendering, due destroys and a pending scene load, in that order.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            foreach (var op in loads.ToArray())
            {
                // Progress grows by 0.25 each frame whatever the scene, so an async load finishes
                // on its fourth frame and the scene changes at the end of that frame; in Unity,
                // progress follows the real loading.
                op.progress = Math.Min(1f, op.progress + 0.25f);
                if (op.progress < 1) continue;
                loads.Remove(op);
                pendingLevel = op.level;
            }
            var behaviours = Behaviours(true);
            foreach (var m in behaviours.Where(m => !m.started).ToList())
                if (Live(m, true)) { m.started = true; Call(m, "Start"); }
            foreach (var m in behaviours) if (m.started && Live(m, true)) Call(m, "Update");
            foreach (var m in Behaviours(false))
                foreach (var co in m.coroutines.ToArray())
                    if (co.resumeFrame <= frame && co.resumeTime <= now && Live(m, false) && m.coroutines.Contains(co)) Step(m, co);
            foreach (var m in Behaviours(true)) if (m.started && Live(m, true)) Call(m, "LateUpdate");
            Contacts();
            Render();
            var due = destroys.Where(d => d.at <= now).ToList();
            destroys.RemoveAll(d => d.at <= now);
            foreach (var d in due) DestroyNow(d.obj);
            if (pendingLevel < 0) return;
            int level = pendingLevel;
            pendingLevel = -1;
            Unload(false);
            Application.loadedLevel = level;
            SceneBuilder?.Invoke(level);
        }

        /// <summary>Each enabled camera in turn is Camera.current while the objects it would draw get OnWillRenderObject.</summary>
        static void Render()
        {
            foreach (var camera in Components<Camera>().Where(c => c.enabled))
            {
                Camera.current = camera;
                foreach (var g in objects.ToArray())
                    if (g.activeInHierarchy && g.components.OfType<Renderer>().Any(r => r.enabled))
                        Send(g, "OnWillRenderObject", null, false, SendMessageOptions.DontRequireReceiver);
            }
            Camera.current = null;
        }

        /// <summary>Clears every object, setting and record of the engine.</summary>
        public static void Reset()
        {
            Unload(true);
            resources.Clear();
            PlayerPrefs.ints.Clear();
            Log.Clear(); Sounds.Clear(); Urls.Clear(); Exceptions.Clear();
            now = 0; frame = 0; pendingLevel = -1;
            Time.deltaTime = 0; Time.timeScale = 1;
            Application.loadedLevel = 0;
            SceneBuilder = null;
            AudioListener.pause = false;
            Screen.width = 1280; Screen.height = 720;
            Input.mousePosition = Vector3.zero;
            Random.source = new System.Random(1);
        }

        /// <summary>Removes the scene's objects and its settings (the sky).</summary>
        static void Unload(bool prefabsToo)
        {
            RenderSettings.skybox = null;
            foreach (var g in objects.Where(g => g.transform.parentT is null && (prefabsToo || !g.prefab)).ToList()) DestroyNow(g);
            destroys.RemoveAll(d => Object.Dead(d.obj));
            loads.Clear();
            contacts.Clear();
        }

        static bool Live(MonoBehaviour m, bool mustBeEnabled) => !m.destroyed && (m.enabled || !mustBeEnabled) && m.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours(bool enabledOnly) => Components<MonoBehaviour>().Where(m => m.enabled || !enabledOnly).ToList();

        internal static List<T> Components<T>() where T : Component =>
            objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        internal static List<GameObject> Tree(GameObject root)
        {
            var list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++) list.AddRange(list[i].transform.children.Select(t => t.gameObject));
            return list;
        }

        /// <summary>Applies a change of activity or parent, then tells each object that came alive or left.</summary>
        internal static void Change(GameObject root, Action change)
        {
            var tree = Tree(root);
            var was = tree.Select(g => g.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                bool isActive = tree[i].activeInHierarchy;
                if (was[i] == isActive) continue;
                foreach (var c in tree[i].components.ToArray())
                    if (isActive) c.OnActivate(); else c.OnDeactivate();
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                Change(g, () => g.destroyed = true);
                g.transform.parentT?.children.Remove(g.transform);
                foreach (var x in Tree(g))
                {
                    x.destroyed = true;
                    x.components.ForEach(c => c.destroyed = true);
                    objects.Remove(x);
                }
            }
            else if (o is Component c)
            {
                if (c is Transform) return;
                if (c.gameObject.activeInHierarchy) c.OnDeactivate();
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is Component oc)
            {
                var copy = (GameObject)Clone(oc.gameObject, position, rotation);
                return copy.components[oc.gameObject.components.IndexOf(oc)];
            }
            if (!(original is GameObject go))
            {
                var copy = original.Copy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var root = CopyTree(go, null, map);
            root.active = false;
            root.name = go.name + "(Clone)";
            root.transform.localPosition = position ?? go.transform.position;
            root.transform.localRotation = rotation ?? go.transform.rotation;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            root.SetActive(go.active);
            return root;
        }

        static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            var to = new GameObject(from.name) { tag = from.tag, active = from.active };
            to.transform.parentT = parent;
            parent?.children.Add(to.transform);
            to.transform.localPosition = from.transform.localPosition;
            to.transform.localRotation = from.transform.localRotation;
            to.transform.localScale = from.transform.localScale;
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (var c in from.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                to.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in from.transform.children.ToArray()) CopyTree(child.gameObject, to.transform, map);
            return to;
        }

        /// <summary>Copies the fields the engine would save; references into the copied objects point at their copies.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly)
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (!(value is Array a)) return value;
            var b = (Array)a.Clone();
            for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
            return b;
        }

        static MethodInfo Method(Type type, string name, bool withArgument)
        {
            if (methods.TryGetValue((type, name, withArgument), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
            {
                var all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
                found = all.FirstOrDefault(m => m.GetParameters().Length == (withArgument ? 1 : 0)) ?? all.FirstOrDefault();
            }
            return methods[(type, name, withArgument)] = found;
        }

        static object Invoke(MonoBehaviour m, MethodInfo method, object argument)
        {
            try
            {
                return method.Invoke(m, method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                Exceptions.Add(e.InnerException);
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        /// <summary>Calls a script's own method of that name, if it has one.</summary>
        internal static object Call(MonoBehaviour m, string name)
        {
            var method = Method(m.GetType(), name, false);
            return method == null ? null : Invoke(m, method, null);
        }

        /// <summary>SendMessage: every script of an active object with that method gets the call.</summary>
        internal static void Send(GameObject g, string name, object value, bool withValue, SendMessageOptions options)
        {
            bool received = false;
            if (g.activeInHierarchy)
                foreach (var m in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    var method = Method(m.GetType(), name, withValue);
                    if (method == null || m.destroyed) continue;
                    received = true;
                    Invoke(m, method, value);
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void Step(MonoBehaviour m, Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Exceptions.Add(e);
                Debug.LogError(e);
                more = false;
            }
            if (!more) { m.coroutines.Remove(co); return; }
            co.resumeFrame = frame + 1;
            // Any yield other than WaitForSeconds resumes on the next frame, even a yielded
            // Coroutine; in Unity, a yielded Coroutine waits until that coroutine ends.
            co.resumeTime = co.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
        }

        /// <summary>
        /// Each collider is a sphere; touching pairs get OnCollisionEnter, pairs that move apart
        /// OnCollisionExit (not those where a collider was turned off or removed).
        /// </summary>
        static void Contacts()
        {
            // Unlike Unity, a contact needs no Rigidbody, every collider counts as a sphere of its
            // radius, and two colliders on the same object never touch.
            var all = Components<Collider>().Where(c => c.enabled).ToList();
            var live = new HashSet<Collider>(all);
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].gameObject != all[j].gameObject &&
                        Vector3.Distance(all[i].transform.position, all[j].transform.position) <= all[i].radius + all[j].radius)
                        touching.Add((all[i], all[j]));
            var entered = touching.Where(p => !contacts.Contains(p)).ToList();
            var exited = contacts.Where(p => !touching.Contains(p) && live.Contains(p.Item1) && live.Contains(p.Item2)).ToList();
            contacts = touching;
            foreach (var (a, b) in entered) Touch(a, b, "OnCollisionEnter");
            foreach (var (a, b) in exited) Touch(a, b, "OnCollisionExit");
        }

        static void Touch(Collider a, Collider b, string message)
        {
            Send(a.gameObject, message, new Collision(b), true, SendMessageOptions.DontRequireReceiver);
            Send(b.gameObject, message, new Collision(a), true, SendMessageOptions.DontRequireReceiver);
        }
    }

    public static class Time
    {
        public static float time => (float)EngineHost.now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public class AsyncOperation
    {
        internal int level;
        public float progress { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => EngineHost.pendingLevel = index;

        public static AsyncOperation LoadLevelAsync(int index)
        {
            var op = new AsyncOperation { level = index };
            EngineHost.loads.Add(op);
            return op;
        }

        public static void OpenURL(string url)
        {
            EngineHost.Urls.Add(url);
            Debug.Log("OpenURL " + url);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory, and Reset clears them, whereas Unity keeps PlayerPrefs
        /// between runs. Only ints are held.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));

        /// <summary>The asset the host registered there; a blank clip where a missing sound is asked for.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!EngineHost.resources.TryGetValue(path, out var asset))
                return systemTypeInstance == typeof(AudioClip) ? new AudioClip(path) : null;
            if (asset is GameObject g && typeof(Component).IsAssignableFrom(systemTypeInstance)) return g.GetComponent(systemTypeInstance);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Write("" + message);
        public static void LogWarning(object message) => Write("Warning: " + message);
        public static void LogError(object message) => Write("Error: " + message);

        static void Write(string line)
        {
            EngineHost.Log.Add(line);
            Console.WriteLine(line);
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public class Collision
    {
        public readonly Collider collider;
        public Collision(Collider other) { collider = other; }
        public GameObject gameObject => collider.gameObject;
    }

    /// <summary>A sphere of the given radius around its object's position.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 0.5f;

        /// <summary>The engine's rays do not see a collider they start inside.</summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 oc = ray.origin - transform.position;
            float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - radius * radius, disc = b * b - c;
            if (!enabled || !gameObject.activeInHierarchy || c <= 0 || disc < 0) return false;
            float t = -b - (float)Math.Sqrt(disc);
            if (t < 0 || t > maxDistance) return false;
            Vector3 point = ray.origin + ray.direction * t;
            hitInfo = new RaycastHit { point = point, normal = (point - transform.position).normalized, distance = t, collider = this };
            return true;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest collider along the ray.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            bool any = false;
            foreach (var c in EngineHost.Components<Collider>())
                if (c.Raycast(new Ray(origin, direction), out var hit, maxDistance) && (!any || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    any = true;
                }
            return any;
        }
    }
}
