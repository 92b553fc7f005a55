// Stand-in for the Unity engine, not the engine: time, logging, application, resources, saved
// prefs, randomness, animation parameters, audio state, input, camera and 2D picking. It draws
// nothing, plays nothing and simulates no physics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Debug
    {
        /// <summary>
        /// Nothing is printed here. Unity writes the message to its console and log.
        /// </summary>
        public static void Log(object message) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum SystemLanguage { English = 10, Spanish = 34, Unknown = 42 }

    public static class Application
    {
        /// <summary>Set by Quit; the stand-in records it and exits nothing.</summary>
        public static bool QuitCalled { get; private set; }
        public static readonly List<string> OpenedURLs = new List<string>();
        public static SystemLanguage systemLanguage { get; } = FromCulture(CultureInfo.CurrentUICulture);

        public static void Quit() => QuitCalled = true;
        public static void OpenURL(string url) => OpenedURLs.Add(url);
        internal static void Reset() { QuitCalled = false; OpenedURLs.Clear(); }

        private static SystemLanguage FromCulture(CultureInfo culture)
        {
            switch (culture.TwoLetterISOLanguageName)
            {
                case "es": return SystemLanguage.Spanish;
                case "en": case "iv": return SystemLanguage.English;
                default: return SystemLanguage.Unknown;
            }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        /// <summary>A prefab the host registered under the path, or a text file shipped in Resources/.</summary>
        public static Object Load(string path)
        {
            if (Engine.prefabs.TryGetValue(path, out Object prefab)) return prefab;
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string ext in new[] { ".xml", ".txt", ".json", ".bytes" })
            {
                string file = Path.Combine(root, path + ext);
                if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }

    /// <summary>Saved prefs in a text file (UNITY_PLAYERPREFS names it), re-read on each access.</summary>
    public static class PlayerPrefs
    {
        private static string FilePath => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") is string p && p.Length > 0
            ? p : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AdventureGame", "playerprefs.txt");

        private static Dictionary<string, string> Read()
        {
            var values = new Dictionary<string, string>();
            if (!File.Exists(FilePath)) return values;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
            }
            return values;
        }

        private static void Write(string key, string value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            var lines = new List<string>();
            foreach (var kv in values) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
            File.WriteAllLines(FilePath, lines);
        }

        public static bool HasKey(string key) => Read().ContainsKey(key);
        /// <summary>
        /// Each set writes the file at once and needs no Save call. Unity keeps prefs in memory
        /// until they are saved or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));

        public static int GetInt(string key, int defaultValue = 0) =>
            Read().TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
    }

    public static class Random
    {
        private static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public struct Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public const float Rad2Deg = 57.29578f;
        public static float Abs(float f) => Math.Abs(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    /// <summary>Keeps the parameters set, readable back; plays no clip.</summary>
    public class Animator : Behaviour
    {
        private Dictionary<string, object> parameters = new Dictionary<string, object>();
        public bool isInitialized => awoken && gameObject.activeInHierarchy;
        public void SetBool(string name, bool value) => Live()[name] = value;
        public void SetInteger(string name, int value) => Live()[name] = value;

        /// <summary>As in Unity, a destroyed Animator still referenced from a script throws when used.</summary>
        private Dictionary<string, object> Live() => destroyed
            ? throw new MissingReferenceException("The object of type 'Animator' has been destroyed but you are still trying to access it.")
            : parameters;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        internal override void ResetClone() { base.ResetClone(); parameters = new Dictionary<string, object>(parameters); }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    /// <summary>Audio state only: clip, playing from Play to Stop, volume clamped, one-shots remembered.</summary>
    public class AudioSource : Behaviour
    {
        private float volumeValue = 1;
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public bool loop { get; set; }
        public float pitch { get; set; } = 1;
        public float volume { get => volumeValue; set => volumeValue = Mathf.Clamp(value, 0, 1); }
        public List<AudioClip> OneShots { get; private set; } = new List<AudioClip>();
        /// <summary>
        /// Unlike Unity, isPlaying stays true until Stop, even for a clip that does not loop,
        /// because no clip ever ends here.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// The volume scale is ignored and nothing plays.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => OneShots.Add(clip);
        internal override void ResetClone() { base.ResetClone(); OneShots = new List<AudioClip>(); }
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class Collider2D : Behaviour { }

    /// <summary>A box around the object's position (plus offset), of size scaled by the object's scale.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public Vector2 offset { get; set; }

        internal bool Contains(Vector2 point)
        {
            Vector3 c = transform.position, s = transform.localScale;
            float hw = Math.Abs(size.x * s.x) / 2, hh = Math.Abs(size.y * s.y) / 2;
            // Rotation is ignored here. In Unity the box turns with the object.
            return Math.Abs(point.x - (c.x + offset.x)) <= hw && Math.Abs(point.y - (c.y + offset.y)) <= hh;
        }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
    }

    /// <summary>A 2D camera whose screen coordinates are world coordinates.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (!go.asset && go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c) return c;
                return null;
            }
        }

        /// <summary>
        /// Unity projects the point through the camera. Here screen and world points are the same.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(ScreenToWorldPoint(pos), new Vector3(0, 0, 1));
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3 }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    /// <summary>The mouse, as the host sets it; presses and releases count from the previous frame.</summary>
    public static class Input
    {
        private static bool held, wasHeld;
        private static Vector3 lastPosition;
        public static bool mousePresent => true;
        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// No touch input exists in this stub, so the count is always zero. Unity reports the
        /// touches that are present.
        /// </summary>
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");

        public static void SetMouseButton(bool down) => held = down;
        /// <summary>
        /// Only the left button (0) is modelled. Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;

        public static float GetAxisRaw(string axisName)
        {
            if (axisName == "Mouse X") return mousePosition.x - lastPosition.x;
            if (axisName == "Mouse Y") return mousePosition.y - lastPosition.y;
            // Every other axis reads 0 here. Unity's default Horizontal and Vertical axes follow
            // the keyboard.
            return 0;
        }

        internal static void EndFrame() { wasHeld = held; lastPosition = mousePosition; }
        internal static void Reset() { held = wasHeld = false; mousePosition = lastPosition = Vector3.zero; }
    }

    public struct LayerMask
    {
        private static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            if (i >= 0) return i;
            while (names.Count < 8) names.Add("");
            names.Add(layerName);
            return names.Count - 1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    public struct Ray
    {
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform { get; set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
    }

    public static class Physics
    {
        /// <summary>There are no 3D colliders in the stand-in: nothing is hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            return false;
        }
    }

    public static class Physics2D
    {
        /// <summary>The first active, enabled box collider on the mask's layers that contains the origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.asset || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.components)
                    if (c is BoxCollider2D box && box.enabled && box.Contains(origin)) return new RaycastHit2D { collider = box };
            }
            return default;
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Keeps the exposed floats set, readable back.</summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) => floats.TryGetValue(name, out value);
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
        /// <summary>Replaces the scene's objects (all but DontDestroyOnLoad ones) at the next frame.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        /// <summary>
        /// A pending load's name is returned at once. Unity reports the old scene until the load
        /// completes.
        /// </summary>
        public static Scene GetActiveScene() => new Scene { name = Engine.pendingScene ?? Engine.activeScene };
    }
}
