// Stand-in for the Unity engine's static services (Unity 4 API): time, input, screen, saved
// settings, scenes, logging and resources. Input and time are fed by the frame loop in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime => deltaTime;
        /// <summary>Scaled time since the start.</summary>
        public static float time { get; internal set; }
        /// <summary>Real time since the start, whatever the time scale.</summary>
        public static float realtimeSinceStartup { get; internal set; }
    }

    public enum KeyCode { None = 0, P = 112 }

    public static class Input
    {
        internal static bool down, up;
        internal static KeyCode key;
        internal static float mouseX, mouseY;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && k == key;
        public static float GetAxisRaw(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 1280;
        public static bool showCursor = true;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>The scene changes once the current frame is over.</summary>
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Assets by name from the Resources folder beside the program: a sound from an audio
    /// file, an empty prefab from a .prefab file; null when there is no such file.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset)) return asset;
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            return loaded[path] = file.EndsWith(".prefab") ? Engine.Prefab(path) : new AudioClip { name = path };
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class HideInInspector : Attribute { }
}
