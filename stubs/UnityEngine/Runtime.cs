// Stand-in for Unity's small runtime classes (not the real engine): Time, Random, Debug, PlayerPrefs, Screen,
// Application, attributes, ScriptableObject, TextAsset, Resources and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static int s_Frame;
        public static float time => (float)s_Time;
        public static float deltaTime => Engine.FrameTime;
        /// <summary>
        /// Fixed and frame steps share Engine.FrameTime here, unlike Unity, where fixedDeltaTime is
        /// its own setting (0.02 s by default).
        /// </summary>
        public static float fixedDeltaTime => Engine.FrameTime;
        public static int frameCount => s_Frame;
    }

    public static class Random
    {
        static System.Random s_Random = new System.Random();
        public static void InitState(int seed) => s_Random = new System.Random(seed);
        /// <summary>
        /// NextDouble never returns 1, so this value lies in [0, 1), while Unity's Random.value can
        /// return 1.
        /// </summary>
        public static float value => (float)s_Random.NextDouble();
        public static int Range(int min, int max) => max <= min ? min : s_Random.Next(min, max);
        public static float Range(float min, float max)
        {
            // Max is included: a value is drawn from [0, 1] inclusive.
            double t = s_Random.Next(0, (1 << 24) + 1) / (double)(1 << 24);
            return (float)(min + (max - min) * t);
        }
    }

    public interface ILogger
    {
        void Log(string tag, object message);
        void Log(object message);
        void LogError(string tag, object message);
        void LogWarning(string tag, object message);
    }

    public class Logger : ILogger
    {
        public void Log(string tag, object message) => Debug.Write("", tag + ": " + Debug.Text(message));
        public void Log(object message) => Debug.Log(message);
        public void LogError(string tag, object message) => Debug.Write("[error] ", tag + ": " + Debug.Text(message));
        public void LogWarning(string tag, object message) => Debug.Write("[warning] ", tag + ": " + Debug.Text(message));
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; } = new Logger();
        static readonly object s_Lock = new object();

        internal static string Text(object message) => message == null ? "Null" : message.ToString();
        internal static void Write(string prefix, string text)
        {
            lock (s_Lock) Console.Out.WriteLine(prefix + text);
        }

        public static void Log(object message) => Write("", Text(message));
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Write("[warning] ", Text(message));
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Write("[error] ", Text(message));
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception exception) => Write("[error] ", Text(exception));
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the life of the process, unlike Unity, which saves them
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => s_Values[key] = value;
        public static void SetFloat(string key, float value) => s_Values[key] = value;
        public static void SetString(string key, string value) => s_Values[key] = value ?? "";
        public static int GetInt(string key, int defaultValue = 0) => s_Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => s_Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => s_Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => s_Values.ContainsKey(key);
        public static void DeleteKey(string key) => s_Values.Remove(key);
        public static void DeleteAll() => s_Values.Clear();
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are settable fixed numbers here; in Unity they are read-only and report
        /// the real screen.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static bool fullScreen { get; set; }
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute { }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        /// <summary>
        /// The instance is only constructed; Unity's CreateInstance also calls Awake and OnEnable
        /// on it.
        /// </summary>
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }

    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() => text;
    }

    public static class Resources
    {
        // A TextAsset read from <ContentRoot>/Resources/<path>.<any extension>; null when there is none.
        public static Object Load(string path)
        {
            var full = Path.Combine(Engine.ContentRoot, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            if (files.Length == 0) return null;
            Array.Sort(files, StringComparer.Ordinal);
            return new TextAsset(File.ReadAllText(files[0])) { name = Path.GetFileName(full) };
        }

        /// <summary>
        /// Only text files are read, so any type other than TextAsset gives null, unlike Unity,
        /// which also loads sprites, prefabs and other assets.
        /// </summary>
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        internal static string s_ActiveScene;
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Engine.LoadScene(sceneName, mode);
    }
}
