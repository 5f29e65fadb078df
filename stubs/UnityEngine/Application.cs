// Stand-in for the Unity engine (not Unity's code): the application, screen, input, saved
// preferences, resources, logging and random numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        // From the environment variable PERSISTENT_DATA_PATH, else a folder in the working directory.
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.GetFullPath("PersistentData"); }
        }

        // LinuxPlayer unless the environment variable UNITY_PLATFORM names another.
        public static RuntimePlatform platform
        {
            get {
                RuntimePlatform p;
                return Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out p) ? p : RuntimePlatform.LinuxPlayer;
            }
        }

        // No renderer here: the screenshot is a blank placeholder image (a 1x1 white PNG).
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC"));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 720 by 1280 until SetResolution changes them, unlike Unity, where these report
        /// the real screen and cannot be set.
        /// </summary>
        public static int width = 720;
        public static int height = 1280;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Input
    {
        internal static bool touched;
        public static Vector3 mousePosition;

        // True in the frame of a touch.
        public static bool GetButtonDown(string buttonName)
        {
            // Any name other than Fire1 gives false here, and only a host touch sets it.
            return touched && buttonName == "Fire1";
        }

        // Host side: a touch at this pixel in the next frame.
        public static void Touch(float x, float y)
        {
            touched = true;
            mousePosition = new Vector3(x, y, 0f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Resources
    {
        static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            GameObject prefab;
            return prefabs.TryGetValue(path, out prefab) ? prefab : null;
        }

        // Host side: the prefab that Load returns under this name.
        public static void Register(string path, GameObject prefab)
        {
            prefabs[path] = prefab.MakePrefab();
        }
    }

    // Kept in a plain text file in Application.persistentDataPath, a line a key: type, key, value.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, object> Prefs
        {
            get {
                if (prefs != null)
                    return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(FilePath)) {
                    foreach (string[] line in File.ReadAllLines(FilePath).Select(l => l.Split('\t'))) {
                        if (line[0] == "int")
                            prefs[line[1]] = int.Parse(line[2], CultureInfo.InvariantCulture);
                        else if (line[0] == "float")
                            prefs[line[1]] = float.Parse(line[2], CultureInfo.InvariantCulture);
                        else
                            prefs[line[1]] = line[2];
                    }
                }
                return prefs;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Get(key, defaultValue);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Prefs[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            // Nothing reaches the file until Save; Unity also writes the preferences by itself on
            // quit, which this stub does not.
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Prefs.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
                + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }
}
