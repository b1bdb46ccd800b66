// Stand-in for the Unity engine (UnityEngine): Time, Random, Debug, Input, Screen, Application and
// PlayerPrefs (kept in a file under persistentDataPath and read back on the next start).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Runtime.now; } }

        /// <summary>A fixed step: one frame is one FixedUpdate.</summary>
        public static float deltaTime { get { return Runtime.Step; } }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }

        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum KeyCode { None, Escape, R, Alpha1 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        /// <summary>
        /// True in the same frame as GetKeyDown for any key the host pressed; Unity's GetKeyUp is
        /// true only in the frame the key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 by 480; Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// Always LinuxPlayer here; Unity reports the platform the player really runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>Settable by the host; PlayerPrefs live in a file under it.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        /// <summary>No browser: prints the address.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            Console.WriteLine("Authorization granted: " + mode);
            return new AsyncOperation { isDone = true };
        }

        /// <summary>
        /// Always true, and the request finishes at once; in Unity the user is asked and may
        /// refuse.
        /// </summary>
        public static bool HasUserAuthorization(UserAuthorization mode) { return true; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null || loadedFrom != Application.persistentDataPath)
                {
                    loadedFrom = Application.persistentDataPath;
                    prefs = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        internal static void Forget() { prefs = null; }

        static string Read(string key, char type)
        {
            return Prefs.TryGetValue(key, out string v) && v[0] == type ? v.Substring(2) : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Read(key, 'i');
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v = Read(key, 'f');
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Read(key, 's') ?? defaultValue;
        }

        public static void SetInt(string key, int value) { Prefs[key] = "i:" + value.ToString(CultureInfo.InvariantCulture); }

        public static void SetFloat(string key, float value) { Prefs[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture); }

        public static void SetString(string key, string value) { Prefs[key] = "s:" + value; }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

        public static void DeleteKey(string key) { Prefs.Remove(key); }

        public static void DeleteAll() { Prefs.Clear(); }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }
    }
}
