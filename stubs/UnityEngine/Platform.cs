// Stand-in for the engine: time, screen, application, input, saved preferences, logging and the
// Android bridge. The host sets the screen, the pointer, keys and internet reachability.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.deltaTime;
        public static float unscaledTime => Engine.time;
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
        public static float dpi = 480;
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string version => "1.0";
        public static string identifier => "com.sample.dollspa";
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>PERSISTENT_DATA_PATH, when set, gives each run its own data folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), identifier);
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        static bool buttonUp;
        static KeyCode keyDown;
        public static bool multiTouchEnabled = true;
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        /// <summary>Host: the press or release is seen in the one frame that follows.</summary>
        public static void Release() => buttonUp = true;
        public static void Press(KeyCode key) => keyDown = key;
        internal static void EndFrame() { buttonUp = false; keyDown = KeyCode.None; }
    }

    /// <summary>Ints and strings kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string File => Path.Combine(Application.persistentDataPath, "prefs.txt");
        static Dictionary<string, string> Values => values ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString();
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void Save() => System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    /// <summary>Enough of the Android bridge to build an intent and start it, which prints it.</summary>
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> parts = new List<string>();
        internal string text;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity") Console.WriteLine("startActivity " + args[0]);
        }
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "putExtra") parts.Add($"{args[0]}={args[1]}");
            else parts.Add($"{methodName.Replace("set", "").ToLowerInvariant()}={args[0]}");
            return (T)(object)this;
        }
        public override string ToString() => text ?? className + " { " + string.Join("; ", parts) + " }";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>Static strings give the Android constant names: ACTION_SEND is android.intent.action.SEND.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string))
            {
                string[] p = fieldName.Split('_', 2);
                return (T)(object)$"android.intent.{p[0].ToLowerInvariant()}.{p[1]}";
            }
            return (T)(object)new AndroidJavaObject(fieldName);
        }
        public T CallStatic<T>(string methodName, params object[] args) =>
            (T)(object)new AndroidJavaObject(methodName) { text = args[0].ToString() };
    }
}
