// Stand-in for the Unity engine, not the engine: components that keep their values and draw,
// sound and solve nothing, saved values, the log and the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    /// <summary>
    /// Physics is not solved: the body keeps its settings and the velocity that forces give it.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public RigidbodyType2D bodyType;
        public Vector2 velocity;

        /// <summary>
        /// A force acts over one physics step of 0.02 s on a mass of 1.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force * 0.02f;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D { }

    /// <summary>
    /// A contact that the host delivers with SendMessage("OnCollisionEnter2D", collision).
    /// </summary>
    public class Collision2D
    {
        public Collision2D(GameObject gameObject, Vector2 relativeVelocity)
        {
            this.gameObject = gameObject;
            this.relativeVelocity = relativeVelocity;
        }

        public GameObject gameObject { get; }
        public Vector2 relativeVelocity { get; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Sprite : Object { }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// No sound is made; Play only marks the source as playing.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    /// <summary>
    /// Saved values, kept in a plain text file (one "key, tab, value" a line) whose path is the
    /// setting PLAYERPREFS_PATH, by default PlayerPrefs.txt in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedPath;
        private static bool changed;

        private static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedPath != Path)
                {
                    loadedPath = Path;
                    values = File.Exists(loadedPath)
                        ? File.ReadAllLines(loadedPath).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
            => Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0)
            => Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;

        public static string GetString(string key, string defaultValue = "")
            => Values.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

        public static void SetFloat(string key, float value) => SetString(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            changed = true;
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(loadedPath);
            changed = false;
        }

        /// <summary>
        /// Writes the file when a value has changed; the engine calls it at the end of each frame.
        /// </summary>
        public static void Save()
        {
            if (!changed) return;
            File.WriteAllLines(Path, Values.Select(p => p.Key + "\t" + p.Value));
            changed = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);

        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public static class Application
    {
        /// <summary>
        /// This machine has no network.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;

        /// <summary>
        /// Prints the address that it would open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit() => Engine.QuitRequested = true;
    }
}
