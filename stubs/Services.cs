// Stand-ins for Unity's Debug, Time, PlayerPrefs and Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Kept in one JSON file, written on every change, so the next start reads the save back. The
    /// file is FilePath: the PLAYERPREFS_FILE variable, or playerprefs.json in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";
        private static Dictionary<string, string> values;

        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                values = null;
            }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(filePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(filePath))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        // Each value is kept with its kind, so a key read as another kind gives the default.
        private static string Get(string key, char kind) =>
            Values.TryGetValue(key, out var value) && value[0] == kind ? value.Substring(2) : null;

        private static void Set(string key, char kind, string value)
        {
            Values[key] = kind + ":" + value;
            File.WriteAllText(filePath, JsonSerializer.Serialize(values));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) =>
            Get(key, 'i') is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) =>
            Get(key, 'f') is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;

        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));

        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));

        public static void SetString(string key, string value) => Set(key, 's', value);

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(filePath);
        }
    }

    /// <summary>
    /// The assets under the Resources folders, registered by path with Add; a missing path gives
    /// null. A component type is looked up on the registered object.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Add(string path, Object asset) => assets[path] = asset;

        public static T Load<T>(string path) where T : Object
        {
            if (!assets.TryGetValue(path, out var asset)) return null;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(typeof(T))) return go.GetComponent<T>();
            return asset as T;
        }

        /// <summary>
        /// Nothing to free: unreferenced assets go with the garbage collector.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }
}
