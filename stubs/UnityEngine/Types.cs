// Stand-in for the Unity engine (not Unity itself): value types, time, input, screen, resources,
// audio, player prefs and the application, with only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        /// <summary>
        /// Exact component comparison in this stub; Unity's Vector3 == treats vectors within a tiny
        /// distance as equal, so values differing only by float rounding compare unequal here.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public enum KeyCode { None, Escape }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Time
    {
        internal static float unscaled;
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get { return unscaled * timeScale; } }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        /// <summary>The host releases a key; GetKeyUp is true for it during the next frame.</summary>
        public static void Release(KeyCode key) { released.Add(key); }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
        internal static void EndFrame() { released.Clear(); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 720;
        public static int height { get; private set; } = 1280;
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            // Width and height change at once in this stub, whereas Unity applies a new resolution
            // at the end of the frame.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        internal static void LogException(Exception e)
        {
            Player.Errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }

    public static class Random
    {
        static readonly System.Random rnd = new System.Random();
        public static float value { get { return (float)rnd.NextDouble(); } }
        public static int Range(int min, int max) { return max <= min ? min : rnd.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
    }

    /// <summary>Missing art and sound: blank placeholders named after their resource path.</summary>
    public class Sprite : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>The game's Resources folder, copied beside the build.</summary>
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset)) {
                var file = Directory.Exists(Folder) ? Directory.GetFiles(Path.Combine(Folder, Path.GetDirectoryName(path)), Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                return file == null ? null : (T)(Object)new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            if (typeof(T) == typeof(GameObject) || typeof(Component).IsAssignableFrom(typeof(T))) {
                GameObject prefab;
                // Every path gives an object here, made once per path and reused, where Unity's
                // Resources.Load returns null for a path with no asset.
                if (!prefabs.TryGetValue(path, out prefab)) {
                    prefab = new GameObject(Path.GetFileName(path), false);
                    prefabs[path] = prefab;
                }
                return prefab is T t ? t : prefab.GetComponent<T>();
            }
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = path;
            return asset;
        }
    }

    public class AudioSource : Behaviour
    {
        float vol = 1f;
        public float volume { get { return vol; } set { vol = Math.Clamp(value, 0f, 1f); } }
        public AudioClip clip { get; set; }
        /// <summary>
        /// Play and PlayOneShot do nothing in this stub, while Unity's start the clip playing.
        /// </summary>
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;
        public string LastTrigger { get; private set; }
        /// <summary>
        /// Only the trigger name is recorded here; Unity's Animator uses it to drive state
        /// transitions, which this stub has none of.
        /// </summary>
        public void SetTrigger(string name) { LastTrigger = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Prefs
        {
            get {
                if (prefs == null) { Reload(); }
                return prefs;
            }
        }

        /// <summary>Reads the saved prefs from the file again (a restart of the player).</summary>
        public static void Reload()
        {
            prefs = new Dictionary<string, string>();
            if (!File.Exists(FilePath)) { return; }
            foreach (var line in File.ReadAllLines(FilePath)) {
                var kv = line.Split('\t');
                if (kv.Length == 2) { prefs[Unescape(kv[0])] = Unescape(kv[1]); }
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++) {
                if (s[i] == '\\' && i + 1 < s.Length) {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                } else {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v; return Prefs.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Prefs[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Prefs.Select(kv => Escape(kv.Key) + "\t" + Escape(kv.Value)));
        }
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>The game build's version (the game assembly's version).</summary>
        public static string version
        {
            get {
                var game = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "Game");
                return game == null ? "1.0.0" : game.GetName().Version.ToString(3);
            }
        }

        /// <summary>The host's save folder: UNITY_DATA_PATH, else ~/.local/share/IdleRpg.</summary>
        public static string persistentDataPath
        {
            get {
                return dataPath ?? Environment.GetEnvironmentVariable("UNITY_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "IdleRpg");
            }
            set { dataPath = value; }
        }

        public static void Quit() { Player.QuitRequested = true; }

        /// <summary>Prints the address for the user to open.</summary>
        public static void OpenURL(string url) { Console.WriteLine("open: " + url); }

        /// <summary>Writes a blank placeholder PNG (1x1, transparent) of that name under persistentDataPath.</summary>
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
        }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>The namespace ColorCtrl names; none of its members are called.</summary>
    public static class Assert { }
}
