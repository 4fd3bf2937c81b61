// Stand-in for the Unity engine (not the engine itself): screen, input, time, scenes, saved
// settings and the device, with only the members that the scripts call. Engine.cs drives them.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    /// <summary>The touches and keys that the host gave for this frame.</summary>
    public static class Input
    {
        public static int touchCount { get { return Engine.touches.Count; } }
        public static Touch GetTouch(int index) { return Engine.touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    /// <summary>time and deltaTime are scaled by timeScale; in FixedUpdate they are the fixed step's.</summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get { return (float)(Engine.inFixedStep ? Engine.fixedTime : Engine.time); } }
        public static float deltaTime { get { return Engine.inFixedStep ? fixedDeltaTime : Engine.deltaTime; } }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>Loads at the end of the frame, through the builder registered for that name.</summary>
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
        public static bool CanStreamedLevelBeLoaded(string levelName) { return Engine.scenes.ContainsKey(levelName); }
        public static void Quit() { Engine.quitCalled = true; }
    }

    /// <summary>Kept in the file that the host names (a line "key&lt;TAB&gt;value" each), or in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return int.TryParse(GetString(key, null), out value) ? value : defaultValue;
        }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static void SetString(string key, string value)
        {
            values[key] = value;
            if (file == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(file, lines);
        }
    }

    public static class Handheld
    {
        /// <summary>No motor here: each call is counted in Engine.vibrations.</summary>
        public static void Vibrate() { Engine.vibrations++; }
    }

    public static class SystemInfo
    {
        public static bool supportsVibration;
    }
}
