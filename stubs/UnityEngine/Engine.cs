// Stand-in for the Unity engine, not the engine: the frame loop, coroutines, invokes, destroys and
// scene loading that Unity runs, driven by the host one frame at a time (see shared/ENGINE.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: it registers scenes, holds buttons and runs frames.
    /// </summary>
    public static class Engine
    {
        internal class Repeat
        {
            public MonoBehaviour owner;
            public string method;
            public double next;
            public float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly List<(Object obj, double at)> timedDestroys = new List<(Object, double)>();
        private static readonly List<Object> destroys = new List<Object>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly HashSet<string> held = new HashSet<string>();
        private static HashSet<string> heldLastFrame = new HashSet<string>();
        internal static HashSet<string> released = new HashSet<string>();
        internal static string pendingScene;
        internal static string activeScene = "";
        internal static double time;
        private static int frame;

        /// <summary>
        /// Set by Application.Quit: the host ends its loop.
        /// </summary>
        public static bool QuitRequested;

        /// <summary>
        /// What makes the objects of the scene of that name when it loads.
        /// </summary>
        public static void RegisterScene(string name, Action make) => scenes[name] = make;

        /// <summary>
        /// Holds or lets go of an input button such as "Fire1".
        /// </summary>
        public static void Hold(string button, bool down)
        {
            if (down) held.Add(button); else held.Remove(button);
        }

        internal static bool IsHeld(string button) => held.Contains(button);

        /// <summary>
        /// A template outside the running scene: it gets no lifecycle and no tag search finds it.
        /// </summary>
        public static GameObject Prefab(string name) => new GameObject(name) { template = true };

        /// <summary>
        /// Clears the scene, the scenes registered, the input and the time, as on a new start.
        /// </summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList()) Kill(g);
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            timedDestroys.Clear();
            destroys.Clear();
            scenes.Clear();
            held.Clear();
            heldLastFrame.Clear();
            released.Clear();
            pendingScene = null;
            activeScene = "";
            time = 0;
            frame = 0;
            QuitRequested = false;
            Time.timeScale = 1;
            AudioListener.pause = false;
        }

        /// <summary>
        /// Runs frames of the given length in seconds.
        /// </summary>
        public static void Frames(int count, float seconds = 1f / 60)
        {
            for (int i = 0; i < count; i++) Frame(seconds);
        }

        /// <summary>
        /// One frame: Start, Update, coroutines and invokes that are due, then destroys and a
        /// pending scene load.
        /// </summary>
        public static void Frame(float seconds = 1f / 60)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            released = new HashSet<string>(heldLastFrame.Except(held));
            heldLastFrame = new HashSet<string>(held);

            // Only Start and Update are called here; Unity also runs FixedUpdate and LateUpdate,
            // which this stub never calls.
            foreach (var b in Behaviours())
            {
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (var b in Behaviours().Where(b => b.started))
            {
                if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (routines.Contains(r) && r.frame < frame && time >= r.until) Step(r);
            }
            foreach (var r in invokes.ToList())
            {
                if (r.owner.destroyed) invokes.Remove(r);
                else if (time >= r.next)
                {
                    r.next += r.rate;
                    Call(r.owner, r.method);
                }
            }
            foreach (var d in timedDestroys.ToList())
            {
                if (time >= d.at)
                {
                    timedDestroys.Remove(d);
                    destroys.Add(d.obj);
                }
            }
            foreach (var d in destroys.ToList()) Kill(d);
            destroys.Clear();
            if (pendingScene != null) LoadPendingScene();
            PlayerPrefs.Save();
        }

        private static List<MonoBehaviour> Behaviours()
            => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        private static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.persistent).ToList()) Kill(g);
            activeScene = name;
            // A name with no registered scene still clears the current scene and becomes the
            // active name with nothing made, where Unity logs an error and keeps the current
            // scene.
            if (scenes.TryGetValue(name, out var make)) make();
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            if (t > 0) timedDestroys.Add((obj, time + t));
            else destroys.Add(obj);
        }

        /// <summary>
        /// Destroying only sets flags and detaches; OnDisable and OnDestroy are never called as
        /// Unity calls them. Destroying a Transform is ignored silently, where Unity logs an error.
        /// </summary>
        private static void Kill(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
                g.transform.parent = null;
                foreach (var c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Transform)
            {
                return;
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static void Activate(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Wake(b);
            foreach (var child in g.transform.children.ToList())
            {
                if (child.gameObject.activeSelf) Activate(child.gameObject);
            }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed) Call(b, "OnEnable");
        }

        internal static void StopInactiveRoutines()
            => routines.RemoveAll(r => r.owner.destroyed || !r.owner.gameObject.activeInHierarchy);

        /// <summary>
        /// Calls a lifecycle method; an exception is logged and the frame goes on.
        /// </summary>
        internal static void Call(MonoBehaviour b, string method)
        {
            var m = Find(b.GetType(), method);
            if (m == null || m.GetParameters().Length > 0) return;
            try
            {
                Run(b, m, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// SendMessage: calls the method on every MonoBehaviour of the object, whatever its access.
        /// </summary>
        internal static void Send(GameObject g, string method, object value)
        {
            if (!g.activeInHierarchy) return;
            bool received = false;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                var m = Find(b.GetType(), method);
                if (m == null) continue;
                received = true;
                Run(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!received) Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        private static void Run(MonoBehaviour b, MethodInfo m, object[] args)
        {
            if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine) StartCoroutine(b, routine);
        }

        private static MethodInfo Find(Type type, string method)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                if (m != null) return m;
            }
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Coroutine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
            return r;
        }

        /// <summary>
        /// Runs the routine to its next yield: null waits a frame, WaitForSeconds scaled seconds.
        /// </summary>
        private static void Step(Coroutine r)
        {
            try
            {
                if (!r.routine.MoveNext())
                {
                    routines.Remove(r);
                    return;
                }
                r.frame = frame;
                // Any other yielded value, a Coroutine from StartCoroutine included, resumes on
                // the next frame, whereas Unity waits for a yielded coroutine to finish.
                r.until = r.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
            }
            catch (Exception e)
            {
                routines.Remove(r);
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// Copies a GameObject with its components, their fields and its children; references
        /// inside the copied hierarchy point at the copies.
        /// </summary>
        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component))
            {
                for (var t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Private fields are copied unless marked NonSerialized, while Unity's
                        // Instantiate copies only serialized fields and leaves other private
                        // fields at their initial values.
                        if ((f.Attributes & (FieldAttributes.NotSerialized | FieldAttributes.InitOnly)) == 0) f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy) Activate(copy);
            return (T)map[original];
        }

        private static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag };
            g.SetActive(source.activeSelf);
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (var c in source.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                g.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                Copy(child.gameObject, map).transform.parent = g.transform;
            }
            return g;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (value is Object[] array)
            {
                var result = (Object[])array.Clone();
                for (int i = 0; i < result.Length; i++) result[i] = (Object)Remap(result[i], map);
                return result;
            }
            return value;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Input
    {
        /// <summary>
        /// Any held name counts, whereas Unity throws an ArgumentException for a button not set up
        /// in the Input Manager.
        /// </summary>
        public static bool GetButton(string buttonName) => Engine.IsHeld(buttonName);

        /// <summary>
        /// True in the one frame after the button was let go.
        /// </summary>
        public static bool GetButtonUp(string buttonName) => Engine.released.Contains(buttonName);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double until;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The load happens at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
