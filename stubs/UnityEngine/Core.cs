// Stand-in for Unity's value types and static services (not Unity code): vectors, colours, time,
// input, randomness, the application, the screen, player prefs and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0f) { }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        /// <summary>
        /// This stub's identity has no components at all. Unity's identity is the rotation with w =
        /// 1 and x, y, z = 0.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1f);
    }

    public static class Mathf
    {
        public static float Ceil(float f) => (float)Math.Ceiling(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
        /// <summary>
        /// NextDouble stays below 1, so the upper bound is never returned here, though Unity's
        /// float Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        /// <summary>
        /// Only Escape is known here, and it reads Engine.Escape rather than any device key state,
        /// as Unity does.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && Engine.Escape;
    }

    public enum SystemLanguage { English = 10, Japanese = 22, Korean = 23 }

    public static class Application
    {
        public static int targetFrameRate;

        public static SystemLanguage systemLanguage
        {
            get
            {
                // The language comes from the LANG environment variable, and any value not
                // starting with ko or ja gives English. Unity asks the device instead.
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("ko")) return SystemLanguage.Korean;
                if (lang.StartsWith("ja")) return SystemLanguage.Japanese;
                return SystemLanguage.English;
            }
        }

        public static void OpenURL(string url) => Engine.Print("open " + url);

        public static void Quit()
        {
            Engine.Pause();
            Engine.Print("quit");
            Engine.Quit = true;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    /// <summary>A 1080x1920 portrait phone, unless a test sets another size.</summary>
    public static class Screen
    {
        /// <summary>
        /// These are plain settable fields here; in Unity, Screen.width and Screen.height are
        /// read-only properties of the display.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Handheld
    {
        public static void Vibrate() => Engine.Print("vibrate");
    }

    /// <summary>Values kept in a file beside the program, written by Save() and on quit.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string File => Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.tsv");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (System.IO.File.Exists(File))
                    foreach (var line in System.IO.File.ReadAllLines(File))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        internal static void Forget() => values = null;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value;

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            System.IO.File.Delete(File);
        }

        public static void Save() => System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + p.Value));
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    /// <summary>Assets by path: art and sound are blank placeholders named by their path, a
    /// ScriptableObject is read from Resources/PATH.tsv, a prefab comes from Engine.Prefabs.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(ScriptableObject).IsAssignableFrom(typeof(T))) return (T)LoadData(typeof(T), path);
            if (!cache.TryGetValue(typeof(T).Name + path, out var asset))
            {
                asset = (Object)Activator.CreateInstance(typeof(T));
                asset.name = path;
                cache[typeof(T).Name + path] = asset;
            }
            return (T)asset;
        }

        public static Object Load(string path) => Engine.Prefabs.TryGetValue(path, out var make) ? make() : null;

        /// <summary>
        /// This always returns 64 placeholders, named path_0 to path_63, whatever exists. Unity
        /// returns only the assets found under the path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
            => Enumerable.Range(0, 64).Select(i => Load<T>(path + "_" + i)).ToArray();

        static Object LoadData(Type type, string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".tsv");
            if (!System.IO.File.Exists(file)) return null;
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = path;
            var listField = type.GetFields().First(f => f.FieldType.IsGenericType);
            var list = (System.Collections.IList)listField.GetValue(asset);
            var itemType = listField.FieldType.GetGenericArguments()[0];
            var fields = itemType.GetFields().OrderBy(f => f.MetadataToken).ToArray();
            foreach (var line in System.IO.File.ReadAllLines(file))
            {
                var cells = line.Split('\t');
                var item = Activator.CreateInstance(itemType);
                for (int i = 0; i < fields.Length; i++)
                {
                    string cell = i < cells.Length ? cells[i].Replace("\\n", "\n") : "";
                    fields[i].SetValue(item, fields[i].FieldType == typeof(int) ? int.Parse(cell, CultureInfo.InvariantCulture) : (object)cell);
                }
                list.Add(item);
            }
            return asset;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool ignoreListenerVolume;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Print("play " + clip?.name);
        }

        public void Stop()
        {
            if (isPlaying) Engine.Print("stop " + clip?.name);
            isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public struct AnimatorStateInfo
    {
        public float length;
        public float normalizedTime;
    }

    /// <summary>Plays one clip from the moment its object becomes active; its events are sent with
    /// SendMessage to its own object.</summary>
    public class Animator : Behaviour
    {
        public float length = 0.5f;
        public readonly List<(float time, string method, object arg)> events = new List<(float, string, object)>();
        float t;

        internal override void OnEnabled() => t = 0f;

        internal void Advance(float dt)
        {
            float before = t;
            t += dt;
            foreach (var e in events.ToList())
                if (e.time > before + 1e-6f && e.time <= t + 1e-6f)
                    gameObject.SendMessage(e.method, e.arg);
        }

        /// <summary>
        /// layerIndex is ignored, as the stub has one clip; normalizedTime is simply the elapsed
        /// time divided by length.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => new AnimatorStateInfo { length = length, normalizedTime = t / length };
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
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
        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveScene };

        public static void LoadScene(string sceneName)
        {
            Engine.PendingScene = sceneName;
            Engine.PendingDue = 0;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            // The load runs in the background and the scene comes in at the end of the next frame.
            Engine.PendingScene = sceneName;
            Engine.PendingDue = Engine.FrameCount + 1;
            var op = new AsyncOperation();
            Engine.PendingOps.Add(op);
            return op;
        }
    }
}
