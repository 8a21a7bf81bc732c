// Stand-in for the Unity engine's runtime services (Application, Resources, Input, Time,
// PlayerPrefs, Debug). Input and time come from the frames that Host runs; PlayerPrefs are kept
// for the run; Debug.Log writes the line to the console.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Application
    {
        internal static string pendingLevel;

        public static string loadedLevelName { get; internal set; }

        public static string persistentDataPath
        {
            get
            {
                // Unity gives a fixed per-platform folder; this stub uses a game-data folder under
                // the system temp directory and creates it on each read.
                string path = Path.Combine(Path.GetTempPath(), "game-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// The scene is loaded at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            pendingLevel = name;
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Only logs the address; Unity opens it.
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object found;
            return registered.TryGetValue(path, out found) ? found : null;
        }
    }

    public static class Input
    {
        internal static bool held;
        internal static bool down;
        internal static bool up;
        internal static KeyCode key;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 is ever reported here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode code) { return code != KeyCode.None && key == code; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }

        /// <summary>
        /// Empty here: Unity writes the prefs to disk, while this stub keeps them in memory only.
        /// </summary>
        public static void Save()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            Host.Log.Add(line);
            if (Host.Echo) Console.WriteLine(line);
        }
    }
}
