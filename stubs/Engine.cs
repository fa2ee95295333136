// Stand-in for the Unity engine's player loop: the host (example/, tests) opens a scene through
// its scene builder and runs simulated frames. Messages, coroutines, 2D circle triggers and level
// loads follow Unity's order. Not Unity; no renderer and no physics beyond circle overlaps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        /// <summary>The host's scene builder: makes the named scene's objects and prefabs.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Exceptions thrown by scripts; Unity logs them and goes on.</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroys = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        internal static int frame;
        internal static string pendingLoad;
        internal static AsyncOperation pendingAsync;
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static float fixedAccumulator;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Clears the scene, time and input, as a new start of the player does.</summary>
        public static void Reset()
        {
            objects.Clear(); destroys.Clear(); coroutines.Clear(); contacts.Clear(); errors.Clear();
            pendingLoad = null; pendingAsync = null; fixedAccumulator = 0; frame = 0;
            Time.time = 0; Time.timeScale = 1; Input.axes.Clear(); Input.click = false;
            Application.loadedLevelName = null;
        }

        /// <summary>Replaces the scene's objects with the named scene, as a level load does.</summary>
        public static void LoadScene(string name)
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); coroutines.Clear(); contacts.Clear();
            building = true;
            try { SceneBuilder(name); } finally { building = false; }
            Application.loadedLevelName = name;
            foreach (var o in objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToList()) o.Awaken();
        }

        /// <summary>Runs simulated frames for the given simulated (unscaled) seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            float dt = FrameTime * Time.timeScale;
            Time.time += dt;
            foreach (var b in Live())
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            for (fixedAccumulator += dt; fixedAccumulator >= Time.fixedDeltaTime; fixedAccumulator -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                Call("FixedUpdate");
                Physics();
            }
            Time.deltaTime = dt;
            Call("Update");
            foreach (var c in coroutines.ToList())
                if (!c.done && c.Ready()) c.Step();
            coroutines.RemoveAll(c => c.done);
            foreach (var go in destroys.ToList())
            {
                StopCoroutines(go);
                foreach (var o in go.Tree().ToList())
                {
                    o.destroyed = true;
                    objects.Remove(o);
                }
            }
            foreach (var go in destroys) go.transform.parent = null;
            destroys.Clear();
            Input.click = false;
            if (pendingLoad != null)
            {
                var name = pendingLoad;
                pendingLoad = null;
                LoadScene(name);
                if (pendingAsync != null) pendingAsync.isDone = true;
                pendingAsync = null;
            }
        }

        /// <summary>Sends OnApplicationQuit and writes the prefs, as closing the player does.</summary>
        public static void Quit()
        {
            foreach (var b in Live()) Send(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        static List<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Call(string message)
        {
            foreach (var b in Live())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
        }

        internal static void StopCoroutines(GameObject go)
        {
            var tree = go.Tree().ToList();
            foreach (var c in coroutines)
                if (tree.Contains(c.owner.gameObject)) c.done = true;
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var m))
                messages[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null) is IEnumerator routine)
                    b.StartCoroutine(routine);
            }
            catch (Exception e) { Fail(e, b.GetType().Name + "." + message); }
        }

        internal static void Fail(Exception e, string where)
        {
            errors.Add(e);
            Debug.Log(e.GetType().Name + ": " + e.Message + " (" + where + ")");
        }

        static void Physics()
        {
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody2D>()).ToList())
            {
                // Bodies move only by velocity and force, with no gravity or drag, unlike Unity,
                // where a dynamic Rigidbody2D falls under gravity by default.
                body.velocity = body.velocity + body.force * Time.fixedDeltaTime;
                body.force = new Vector2(0, 0);
                body.transform.position += (Vector3)body.velocity * Time.fixedDeltaTime;
            }
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position + (Vector3)a.offset - b.transform.position - (Vector3)b.offset;
                    // Any two enabled colliders in range raise trigger messages here, even when
                    // neither object has a Rigidbody2D, unlike Unity, which needs a Rigidbody2D on
                    // one of them.
                    if (d.x * d.x + d.y * d.y < (a.radius + b.radius) * (a.radius + b.radius) && !Related(a.transform, b.transform) && !Related(b.transform, a.transform))
                        now.Add((a, b));
                }
            foreach (var pair in now)
            {
                string message = contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Message(pair.Item1, message, pair.Item2);
                Message(pair.Item2, message, pair.Item1);
            }
            // Pairs that stop overlapping are dropped without a message, unlike Unity, which sends
            // OnTriggerExit2D.
            contacts = now;
        }

        static bool Related(Transform a, Transform b)
        {
            for (var t = a; t != null; t = t.parent)
                if (t == b) return true;
            return false;
        }

        static void Message(Collider2D to, string message, Collider2D other)
        {
            if (!to.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
            foreach (var b in to.GetComponents<MonoBehaviour>()) Send(b, message, other);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        int yieldFrame;
        float resumeAt;
        AsyncOperation waitLoad;

        /// <summary>
        /// A coroutine on an inactive object only waits here and goes on once the object is active
        /// again, unlike Unity, where deactivating the object stops its coroutines.
        /// </summary>
        internal bool Ready() =>
            Engine.frame > yieldFrame && Time.time >= resumeAt && (waitLoad == null || waitLoad.isDone) && owner.gameObject.activeInHierarchy;

        internal void Step()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Engine.Fail(e, owner.GetType().Name + " coroutine"); more = false; }
            if (!more) { done = true; return; }
            yieldFrame = Engine.frame;
            resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            waitLoad = routine.Current as AsyncOperation;
        }
    }
}
