// Stand-in for the Unity engine's services and built-in components (UnityEngine): time, random,
// saved prefs, input, level loading, camera, and the components the scenes carry. Not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => min <= max ? rng.Next(min, max) : rng.Next(max, min);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in memory; Save writes them to a file that the next start reads.</summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.prefs";
        static Dictionary<string, object> data;
        static Dictionary<string, object> Data => data ??= Load();

        static Dictionary<string, object> Load()
        {
            var d = new Dictionary<string, object>();
            if (File.Exists(path))
                foreach (var l in File.ReadAllLines(path).Select(l => l.Split('\t')))
                    d[l[0]] = l[1] == "i" ? int.Parse(l[2], CultureInfo.InvariantCulture) : (object)float.Parse(l[2], CultureInfo.InvariantCulture);
            return d;
        }

        public static void Save() =>
            File.WriteAllLines(path, Data.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "f") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));

        /// <summary>Forgets the keys in memory and reads the file again, as a new start does.</summary>
        public static void Reload() => data = null;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteAll() => Data.Clear();
        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => Data[key] = value;
        public static void SetFloat(string key, float value) => Data[key] = value;
    }

    /// <summary>The host sets the axes and a click; a click lasts one frame.</summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool click;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static bool GetMouseButtonDown(int button) => button == 0 && click;
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static void LoadLevel(string name) => Engine.pendingLoad = name;
        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return Engine.pendingAsync = new AsyncOperation();
        }
    }

    public class AsyncOperation
    {
        public bool isDone;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>An orthographic camera on a portrait screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5.333f;
        public float pixelWidth = 1080, pixelHeight = 1920;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(
            (p.x / pixelWidth * 2 - 1) * orthographicSize * pixelWidth / pixelHeight,
            (p.y / pixelHeight * 2 - 1) * orthographicSize, p.z);
    }

    /// <summary>Remembers the state played and the bools set; animates nothing.</summary>
    public class Animator : Behaviour
    {
        public string state;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    /// <summary>A blank placeholder for the game's art.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>Plays nothing; remembers that Play was called.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    /// <summary>A circle trigger of the given radius on the object's x and y, plus offset.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public Vector2 offset;
    }

    /// <summary>Forces added in a step act on the velocity at the physics step (mass 1).</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;
        public void AddForce(Vector2 f) => force = force + f;
    }
}
