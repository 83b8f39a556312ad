// Stand-in for Unity's Time, Debug, Application, SystemInfo, Screen, Input, PlayerPrefs, GUILayout, Physics and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get { return (float)Player.Now; } }

        internal static void Reset()
        {
            time = deltaTime = 0;
            frameCount = 0;
        }

        /// <summary>Frame time follows the clock; one step is at most a third of a second, as in Unity.</summary>
        internal static void NextFrame(double now)
        {
            deltaTime = (float)Math.Min(now - time, 1 / 3.0);
            time += deltaTime;
            frameCount++;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    /// <summary>Prints to standard output; warnings and errors carry a prefix.</summary>
    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message, ""); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, ""); }
        public static void LogError(object message) { Write(LogType.Error, message, ""); }
        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }
        /// <summary>
        /// Draws nothing and ignores every argument in this stub; Unity draws the line in the Scene
        /// view for the given duration.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine((type == LogType.Log ? "" : type + ": ") + text + (stackTrace == "" ? "" : "\n" + stackTrace));
            Application.Log(text, stackTrace, type);
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Always reports a local network here, whatever the machine's real connection; Unity
        /// reports the device's current state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static RuntimePlatform platform
        {
            get
            {
                // Gives only the three desktop player values, never an editor or mobile one.
                return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
                    : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>UNITY_PERSISTENT_DATA_PATH, or a folder per program under the user's local data folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
                        "UnityPlayer", (Assembly.GetEntryAssembly() ?? typeof(Application).Assembly).GetName().Name);
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Only logs the address here; Unity opens it with the system's default handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        public static void Quit() { Player.Quitting = true; }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            var handler = logMessageReceived;
            if (handler != null)
            {
                handler(condition, stackTrace, type);
            }
        }
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class SystemInfo
    {
        /// <summary>
        /// Both values are fixed in this stub, unlike Unity, which reports the running device.
        /// </summary>
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string deviceModel { get { return "PC"; } }

        /// <summary>UNITY_DEVICE_ID, or a hash of the machine and user names.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                var id = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
                return string.IsNullOrEmpty(id)
                    ? Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant()
                    : id;
            }
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 whatever the display, unlike Unity, which reports the current
        /// window or screen size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        BackQuote = 96, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2, Joystick1Button0 = 350
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    /// <summary>No pointer or touches; a key given to the player is down for one frame and up the next.</summary>
    public static class Input
    {
        static HashSet<KeyCode> _pending = new HashSet<KeyCode>(), _down = new HashSet<KeyCode>(), _up = new HashSet<KeyCode>();

        internal static void Press(KeyCode key) { _pending.Add(key); }

        internal static void NextFrame()
        {
            _up = _down;
            _down = _pending;
            _pending = new HashSet<KeyCode>();
        }

        public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
        public static bool GetKey(KeyCode key) { return _down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return _up.Contains(key); }
        /// <summary>
        /// Returns 0 for any name, set up or not; Unity reads the configured axis and throws an
        /// ArgumentException for a name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return 0; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
    }

    /// <summary>
    /// Kept in a JSON file, written on every change: FilePath if set, else UNITY_PLAYERPREFS, else
    /// PlayerPrefs.json in persistentDataPath.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly object _lock = new object();
        static string _path;
        static Dictionary<string, string[]> _prefs;

        public static string FilePath
        {
            get
            {
                var env = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
                return _path ?? (string.IsNullOrEmpty(env) ? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json") : env);
            }
            set
            {
                lock (_lock)
                {
                    _path = value;
                    _prefs = null;
                }
            }
        }

        static Dictionary<string, string[]> Prefs
        {
            get
            {
                if (_prefs == null)
                {
                    var path = FilePath;
                    _prefs = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path)) : new Dictionary<string, string[]>();
                }
                return _prefs;
            }
        }

        static string Get(string key, string type)
        {
            lock (_lock)
            {
                string[] v;
                return Prefs.TryGetValue(key, out v) && v[0] == type ? v[1] : null;
            }
        }

        static void Set(string key, string type, string value)
        {
            lock (_lock)
            {
                Prefs[key] = new[] { type, value };
                Save();
            }
        }

        public static void Save()
        {
            lock (_lock)
            {
                var path = FilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                File.WriteAllText(path, JsonSerializer.Serialize(Prefs));
            }
        }

        public static bool HasKey(string key) { lock (_lock) { return Prefs.ContainsKey(key); } }

        public static void DeleteKey(string key)
        {
            lock (_lock)
            {
                Prefs.Remove(key);
                Save();
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { var v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v); }
        public static float GetFloat(string key, float defaultValue = 0) { var v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, "string") ?? defaultValue; }
        public static void SetInt(string key, int value) { Set(key, "int", value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "string", value); }
    }

    public sealed class GUILayoutOption { }

    /// <summary>Draws nothing; a button returns true once, on the OnGUI pass after the player's "press" of its text.</summary>
    public static class GUILayout
    {
        static string _pressed, _current;

        internal static void Press(string text) { _pressed = text; }

        internal static void BeginPass()
        {
            _current = _pressed;
            _pressed = null;
        }

        internal static void EndPass() { _current = null; }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            if (_current != text)
            {
                return false;
            }
            _current = null;
            return true;
        }

        /// <summary>
        /// The height is ignored and the option carries nothing, and BeginScrollView hands back the
        /// position it was given, as nothing is laid out or scrolled here.
        /// </summary>
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) : this()
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public float distance { get; set; }
    }

    /// <summary>
    /// Rays meet the enabled BoxColliders of active objects on the mask's layers, as boxes along the world's
    /// axes. A box that holds the ray's origin is not hit, as in Unity.
    /// </summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, float maxDistance)
        {
            RaycastHit hit;
            return Raycast(ray, out hit, maxDistance);
        }

        /// <summary>
        /// The default mask of -1 includes every layer, the one-ray overload above included, unlike
        /// Unity, whose default skips the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
        {
            hitInfo = default(RaycastHit);
            foreach (var go in Engine.all.ToArray())
            {
                foreach (var box in go.components.OfType<BoxCollider>())
                {
                    Vector3 o = ray.origin - box.transform.TransformPoint(box.center), d = ray.direction, h = Vector3.Scale(box.size, box.transform.lossyScale) / 2;
                    float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                    Slab(o.x, d.x, h.x, ref enter, ref exit);
                    Slab(o.y, d.y, h.y, ref enter, ref exit);
                    Slab(o.z, d.z, h.z, ref enter, ref exit);
                    if (go.activeInHierarchy && box.enabled && (layerMask >> go.layer & 1) != 0 && enter <= exit && enter > 0
                        && enter <= maxDistance && (!hitInfo.collider || enter < hitInfo.distance))
                    {
                        hitInfo = new RaycastHit { collider = box, distance = enter, point = ray.origin + d * enter };
                    }
                }
            }
            return hitInfo.collider;
        }

        /// <summary>Narrows the ray's span inside the box to the span between the box's two faces on one axis.</summary>
        static void Slab(float origin, float direction, float half, ref float enter, ref float exit)
        {
            half = Math.Abs(half);
            if (direction == 0)
            {
                exit = Math.Abs(origin) > half ? float.NegativeInfinity : exit;
                return;
            }
            float a = (-half - origin) / direction, b = (half - origin) / direction;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// Discards both bounds, whereas Unity keeps them in the attribute's public min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>AddComponent adds the required components first.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }
}
