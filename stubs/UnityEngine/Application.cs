// Stand-in for the Unity engine: application, level loading, saved values, log, time and input.
// Scene files are not written: loading a level removes every object not kept and sets its name.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isEditor => false;

        public static string loadedLevelName => SceneManager.loaded;

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);

        public static void OpenURL(string url)
        {
            Host.openedURL = url;
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        internal static double now;

        public static float time => (float)now;

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        internal static bool held, down;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>True in the frame of the press only.</summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButton(int button) => button == 0 && held;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string pending, loaded = "";

        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
