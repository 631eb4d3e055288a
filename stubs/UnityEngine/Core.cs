// Stand-in for the Unity engine's runtime services (UnityEngine): Time, Input, Screen, SystemInfo,
// Application, Debug, PlayerPrefs (kept in a file under persistentDataPath), scene loading,
// coroutine yield types and script attributes. The host sets input and device values through
// UnityHost.Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityHost;

namespace UnityEngine
{
    /// <summary>
    /// Holds engine-wide values that the host sets or advances. Advance steps every clock by one
    /// frame. Input reads the key, button and axis sets kept in UnityHost.Engine. Scene loads go to
    /// Engine.RequestLoad. PlayerPrefs keep values as JSON and write them to prefs.json under
    /// persistentDataPath on Save.
    /// </summary>
    public static class Time
    {
        public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup, timeSinceLevelLoad, unscaledTime;
        public static float timeScale = 1f, fixedDeltaTime = 0.02f, maximumDeltaTime = 0.33f, smoothDeltaTime;
        public static int frameCount;
        /// <summary>
        /// Equals time here, unlike Unity, where fixedTime moves in fixedDeltaTime steps.
        /// </summary>
        public static float fixedTime => time;
        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = timeSinceLevelLoad = unscaledTime = 0;
            timeScale = 1; frameCount = 0;
        }
        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            // deltaTime is neither clamped by maximumDeltaTime nor smoothed, unlike Unity.
            // Example: step 0.1 with timeScale 0.5 gives deltaTime 0.05 and unscaledDeltaTime 0.1.
            deltaTime = smoothDeltaTime = step * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
            unscaledTime += step;
            realtimeSinceStartup += step;
        }
    }

    public enum KeyCode
    {
        None, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, LeftShift = 304, LeftControl = 306,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        public static bool multiTouchEnabled = true;
        public static readonly List<Touch> touchList = new List<Touch>();
        public static int touchCount => touchList.Count;
        public static Touch[] touches => touchList.ToArray();
        public static Touch GetTouch(int i) => touchList[i];
        internal static void Reset() { mousePosition = Vector3.zero; acceleration = Vector3.zero; touchList.Clear(); }

        internal static string KeyName(KeyCode k)
        {
            switch (k)
            {
                case KeyCode.Mouse0: return "mouse 0";
                case KeyCode.Mouse1: return "mouse 1";
                case KeyCode.Mouse2: return "mouse 2";
                case KeyCode.UpArrow: return "up";
                case KeyCode.DownArrow: return "down";
                case KeyCode.LeftArrow: return "left";
                case KeyCode.RightArrow: return "right";
                case KeyCode.LeftShift: return "left shift";
                case KeyCode.LeftControl: return "left ctrl";
            }
            if (k >= KeyCode.Alpha0 && k <= KeyCode.Alpha9) return ((int)k - 48).ToString();
            return k.ToString().ToLowerInvariant();
        }
        public static bool GetKeyDown(string key) => Engine.keysDown.Contains(key.ToLowerInvariant());
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(KeyName(key));
        public static bool GetKey(string key) => Engine.keysHeld.Contains(key.ToLowerInvariant());
        public static bool GetKey(KeyCode key) => GetKey(KeyName(key));
        public static bool GetKeyUp(string key) => Engine.keysUp.Contains(key.ToLowerInvariant());
        public static bool GetKeyUp(KeyCode key) => GetKeyUp(KeyName(key));
        public static bool GetMouseButtonDown(int b) => GetKeyDown("mouse " + b);
        public static bool GetMouseButton(int b) => GetKey("mouse " + b);
        public static bool GetMouseButtonUp(int b) => GetKeyUp("mouse " + b);
        /// <summary>
        /// Buttons are looked up as key names, unlike Unity, which maps virtual buttons set up in
        /// the Input Manager.
        /// </summary>
        public static bool GetButtonDown(string name) => GetKeyDown(name);
        public static bool GetButton(string name) => GetKey(name);
        public static bool GetButtonUp(string name) => GetKeyUp(name);
        public static bool anyKeyDown => Engine.keysDown.Count > 0;
        public static bool anyKey => Engine.keysHeld.Count > 0;
        public static float GetAxis(string name) => Engine.axes.TryGetValue(name, out float v) ? v : 0f;
        /// <summary>
        /// Returns the same value as GetAxis, unlike Unity, whose raw value skips smoothing.
        /// </summary>
        public static float GetAxisRaw(string name) => GetAxis(name);
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

    public static class Screen
    {
        public static int width = 1334, height = 750;
        public static float dpi = 326;
        public static bool fullScreen = true;
        public static int sleepTimeout;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier = "host-device-0001";
        public static string deviceModel = "Host";
        public static string deviceName = "Host";
        public static string operatingSystem = "Linux";
        public static string graphicsDeviceName = "Host GPU";
        public static int systemMemorySize = 4096;
        public static int graphicsMemorySize = 1024;
        public static int processorCount = 4;
        public static DeviceType deviceType = DeviceType.Handheld;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum SystemLanguage { English = 10, Unknown = 43 }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string persistentDataPath = Path.GetTempPath();
        public static string temporaryCachePath => Path.GetTempPath();
        public static string dataPath => AppContext.BaseDirectory;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static bool isPlaying => true;
        public static string version = "1.0";
        public static string bundleIdentifier = "com.host.game";
        public static string identifier => bundleIdentifier;
        public static string productName = "Game";
        public static string companyName = "Company";
        public static string unityVersion = "5.6.0";
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int levelCount = 93;

        public static int loadedLevel => int.TryParse(Engine.CurrentScene, out int i) ? i : -1;
        public static string loadedLevelName => Engine.CurrentScene;
        public static void LoadLevel(int index) => Engine.RequestLoad(index);
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        /// <summary>
        /// The load is requested at once, and the returned operation is always done with progress
        /// 1, unlike Unity's asynchronous load.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation(); }
        public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
        public static void OpenURL(string url) => Engine.Print("OpenURL: " + url);
        /// <summary>
        /// Only prints a line and exits nothing, unlike a Unity player.
        /// </summary>
        public static void Quit() => Engine.Print("Quit");
    }

    public static class Debug
    {
        public static bool isDebugBuild = true;
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        /// <summary>
        /// Warnings and errors print the same way as plain logs, without the level that Unity
        /// records.
        /// </summary>
        public static void LogWarning(object message) => Log(message);
        public static void LogWarning(object message, Object context) => Log(message);
        public static void LogError(object message) => Log(message);
        public static void LogError(object message, Object context) => Log(message);
        public static void LogErrorFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogException(Exception ex) => Log(ex);
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c, float d) { }
        public static void DrawRay(Vector3 a, Vector3 d) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c, float t) { }
        public static void Break() { }
    }

    /// <summary>Key-value prefs kept in memory and written to persistentDataPath/prefs.json on Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
        static string File => Path.Combine(Application.persistentDataPath, "prefs.json");

        internal static void Reload()
        {
            values = System.IO.File.Exists(File)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File))
                : new Dictionary<string, JsonElement>();
        }
        static void Set(string key, object v) => values[key] = JsonSerializer.SerializeToElement(v);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) =>
            values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) =>
            values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) =>
            values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(values));
        }
        /// <summary>The stored keys (host side: lets the game's prefs wrapper list what it holds).</summary>
        public static IEnumerable<string> Keys => values.Keys.ToList();
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : System.Collections.IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal System.Collections.IEnumerator Routine;
        internal string MethodName;
        internal bool Done;
        internal Coroutine Inner;
        internal object Wait;
        internal float WaitStart, WaitStartReal;
        internal int WaitFrame;
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone => true;
        public float progress => 1f;
        public bool allowSceneActivation = true;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t, Type t1) { m_Type0 = t; m_Type1 = t1; }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name;
        public int buildIndex;
        public bool isLoaded => true;
    }

    public static class SceneManager
    {
        public static void LoadScene(int index) => Engine.RequestLoad(index);
        public static void LoadScene(string name) => Engine.RequestLoad(name);
        /// <summary>
        /// The mode is ignored, so an additive load is requested like a single one, unlike Unity.
        /// </summary>
        public static void LoadScene(int index, LoadSceneMode mode) => Engine.RequestLoad(index);
        public static void LoadScene(string name, LoadSceneMode mode) => Engine.RequestLoad(name);
        public static AsyncOperation LoadSceneAsync(int index) { LoadScene(index); return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(string name) { LoadScene(name); return new AsyncOperation(); }
        public static Scene GetActiveScene() => new Scene { name = Engine.CurrentScene, buildIndex = Application.loadedLevel };
    }
}
