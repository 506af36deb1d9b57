// Stand-in for the Unity 4 services: Application, SystemInfo, Debug, PlayerPrefs, Resources, Time, Screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath { get; internal set; } = ".";
        /// <summary>
        /// Always false here, whereas Unity gives true when running inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static void OpenURL(string url) { EngineDriver.OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
        public static void Quit() { EngineDriver.QuitRequested = true; Debug.Log("Application.Quit"); }
    }

    public static class SystemInfo
    {
        static string _id;
        // This machine's id (/etc/machine-id), else a hash of its name.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (_id != null) return _id;
                try { _id = File.ReadAllText("/etc/machine-id").Trim(); } catch (Exception) { }
                if (string.IsNullOrEmpty(_id))
                    _id = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).Substring(0, 32).ToLowerInvariant();
                return _id;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
        /// <summary>
        /// Writes to standard output like Log, with an Error: prefix, unlike Unity, which logs the
        /// message at error level.
        /// </summary>
        public static void LogError(object message) { Console.Out.WriteLine("Error: " + message); }
    }

    // Kept in playerprefs.txt in persistentDataPath: Save writes it, EngineDriver.Reset reads it.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { prefs.Remove(key); }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, prefs.Select(p => Uri.EscapeDataString(p.Key) + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s")
                + "\t" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }
        internal static void Load()
        {
            prefs.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (var parts in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
            {
                string key = Uri.UnescapeDataString(parts[0]), value = Uri.UnescapeDataString(parts[2]);
                prefs[key] = parts[1] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
                    : parts[1] == "f" ? (object)float.Parse(value, CultureInfo.InvariantCulture) : value;
            }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
        public override string ToString() { return text; }
    }

    // Files under the output's Resources/ (any extension): a TextAsset when a text is asked for; else a blank object
    // of the asked type (a component on a new inactive GameObject) for the placeholder; null when nothing is there.
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance ?? typeof(Object);
            string key = path + "|" + type.FullName, name = Path.GetFileName(path);
            if (cache.TryGetValue(key, out var found) && found) return found;
            var dir = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name) : null;
            if (file == null || type.IsAbstract) return null;
            var asset = type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(File.ReadAllText(file))
                : typeof(Component).IsAssignableFrom(type) ? new GameObject(name) { selfActive = false }.AddComponent(type)
                : type == typeof(GameObject) ? new GameObject(name) { selfActive = false } : (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return cache[key] = asset;
        }
    }

    public static class Time
    {
        internal static double t;
        /// <summary>
        /// Advances only in EngineDriver.RunFrame, by FrameStep per frame, and not with wall-clock
        /// time as in Unity.
        /// </summary>
        public static float time { get { return (float)t; } }
        /// <summary>
        /// A fixed step set through EngineDriver.FrameStep, unlike Unity, where it is the measured
        /// time since the last frame.
        /// </summary>
        public static float deltaTime { get { return EngineDriver.FrameStep; } }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 720;
        public static int height { get; internal set; } = 1280;
    }
}
