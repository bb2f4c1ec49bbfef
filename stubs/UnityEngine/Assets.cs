// Part of a plain stand-in for the Unity engine: assets, Resources, PlayerPrefs, Debug, Application and SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        internal Material() { }
        public Material(Material source)
        {
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
        }
        public float GetFloat(string propertyName) => floats.TryGetValue(propertyName, out var v) ? v : 0f;
        public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<(string, Type), Object> blanks = new Dictionary<(string, Type), Object>();

        // Tests put small prefabs (or any asset) in memory under a path; a GameObject becomes an asset (no messages).
        public static void Register(string path, Object asset)
        {
            registered[path] = asset;
            if (asset is GameObject go) EngineLoop.MakeAsset(go);
        }

        // A text file under <app>/Resources/<path>.<any extension>; else a registered object;
        // else a blank prefab, sprite, material or clip named after the path's last segment; else null.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                var dir = Path.GetDirectoryName(full);
                if (Directory.Exists(dir))
                {
                    var files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
                    Array.Sort(files, StringComparer.Ordinal);
                    if (files.Length > 0) return (T)(Object)new TextAsset(File.ReadAllText(files[0])) { name = Path.GetFileName(full) };
                }
            }
            if (registered.TryGetValue(path, out var o) && o is T t) return t;
            if (blanks.TryGetValue((path, typeof(T)), out var b)) return (T)b;
            // Unity's Resources.Load returns null when nothing exists at the path; this stub
            // instead makes a blank GameObject, Sprite, Material or AudioClip, cached per path and
            // type so that later loads return the same object.
            Object blank = null;
            var name = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(T) == typeof(GameObject)) { var go = new GameObject(name); EngineLoop.MakeAsset(go); blank = go; }
            else if (typeof(T) == typeof(Sprite)) blank = new Sprite();
            else if (typeof(T) == typeof(Material)) blank = new Material();
            else if (typeof(T) == typeof(AudioClip)) blank = new AudioClip();
            if (blank == null) return null;
            blank.name = name;
            blanks[(path, typeof(T))] = blank;
            return (T)blank;
        }
        /// <summary>
        /// Does nothing here, unlike Unity, which frees the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        internal static void Reset() { registered.Clear(); blanks.Clear(); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();
        /// <summary>
        /// Save does nothing, and values live only in a static dictionary for this process, unlike
        /// Unity, which keeps them on disk between runs.
        /// </summary>
        public static void Save() { }
    }

    public enum LogType { Error, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogException(Exception exception) => Write(exception, LogType.Exception);
        static void Write(object message, LogType type)
        {
            var e = message as Exception;
            var text = e != null ? e.GetType().Name + ": " + e.Message : message?.ToString() ?? "Null";
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.RaiseLog(text, e?.StackTrace ?? "", type);
        }
    }

    public enum SystemLanguage { Chinese, English, ChineseSimplified, ChineseTraditional }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
        /// <summary>
        /// Always English here, unlike Unity, which reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.English;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "00000000-0000-0000-0000-000000000000";
    }
}
