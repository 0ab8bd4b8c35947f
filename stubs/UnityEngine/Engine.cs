// Stand-in for the Unity engine, not the engine itself: time, input, saved prefs, scene loading and
// the log. Scenes are not loaded from files: the host builds what a scene holds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        G,
        P,
        Escape
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Input
    {
        internal static KeyCode[] sDown = new KeyCode[0];

        // True during the one frame the key went down.
        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(sDown, key) >= 0;
        }
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> sInts = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return sInts.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            sInts[key] = value;
        }

        public static void DeleteAll()
        {
            sInts.Clear();
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }

        // The stand-in's own: Quit is recorded here.
        public static bool quitRequested { get; internal set; }

        public static void LoadLevel(string name)
        {
            Unload();
            loadedLevelName = name;
            loadedLevel = -1;
        }

        public static void LoadLevel(int index)
        {
            Unload();
            loadedLevelName = null;
            loadedLevel = index;
        }

        public static void Quit()
        {
            quitRequested = true;
        }

        // Destroys every object not kept by DontDestroyOnLoad.
        private static void Unload()
        {
            foreach (GameObject go in GameObject.sAll.ToArray())
            {
                if (go && !go.mKept && go.transform.parent == null)
                    Object.Destroy(go);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message, Object context = null)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message, Object context = null)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message, Object context = null)
        {
            Console.WriteLine("Error: " + message);
        }
    }
}
