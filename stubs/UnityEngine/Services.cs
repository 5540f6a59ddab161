// Stand-in for the UnityEngine services: time, input, screen, application and scene loading, PlayerPrefs
// and the log. What a player would see of them is a printed line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // A frame lasts 1/60 s; deltaTime is that times timeScale and time sums it.
    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1f;
    }

    public enum KeyCode { Space, UpArrow }

    // The host sets what is held; Down and Up are true only in the frame of the change.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static bool mouse, mouseBefore;
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();

        internal static void Advance()
        {
            mouseBefore = mouse;
            mouse = mouseHeld;
            keysBefore = keys;
            keys = new HashSet<KeyCode>(keysHeld);
        }

        public static bool GetMouseButton(int button) { return button == 0 && mouse; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouse && !mouseBefore; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !mouse && mouseBefore; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && keysBefore.Contains(key); }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string absoluteURL = "";

        // The scene is replaced at the end of the frame.
        public static void LoadLevel(int index) { Engine.sceneToLoad = index; }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            var operation = new AsyncOperation { scene = index };
            Engine.asyncLoads.Add(operation);
            return operation;
        }

        public static void OpenURL(string url) { Console.WriteLine("[open] " + url); }
    }

    // Switches to its scene on the first frame that allowSceneActivation is true.
    public class AsyncOperation
    {
        internal int scene;
        public bool allowSceneActivation = true;
    }

    // Keys kept in a file, one "key=value" a line.
    public static class PlayerPrefs
    {
        static string file = "game.prefs";
        static Dictionary<string, string> keys;

        public static string path { get { return file; } set { file = value; keys = null; } }

        static Dictionary<string, string> Keys
        {
            get
            {
                if (keys == null)
                    keys = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                return keys;
            }
        }

        public static bool HasKey(string key) { return Keys.ContainsKey(key); }
        public static int GetInt(string key) { return HasKey(key) ? int.Parse(Keys[key], CultureInfo.InvariantCulture) : 0; }
        public static float GetFloat(string key) { return HasKey(key) ? float.Parse(Keys[key], CultureInfo.InvariantCulture) : 0f; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

        static void Set(string key, string value)
        {
            Keys[key] = value;
            File.WriteAllLines(file, keys.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }
}
