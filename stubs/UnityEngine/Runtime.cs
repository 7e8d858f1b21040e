// A stand-in for the Unity engine: game time, stored preferences, the screen and async operations.
using System.Collections.Generic;

namespace UnityEngine {

    public static class Time {

        public static float time { get; internal set; }

        public static float deltaTime => fixedDeltaTime;

        public static float fixedDeltaTime => 0.02f;
    }

    /// <summary>
    /// Kept in memory for as long as the program runs.
    /// </summary>
    public static class PlayerPrefs {

        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => _values.TryGetValue(key, out var value) ? (int)value : defaultValue;

        public static void SetInt(string key, int value) => _values[key] = value;

        public static string GetString(string key, string defaultValue = "") => _values.TryGetValue(key, out var value) ? (string)value : defaultValue;

        public static void SetString(string key, string value) => _values[key] = value;

        public static void DeleteAll() => _values.Clear();
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen {

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
    }

    /// <summary>
    /// A scene load that completes in the first frame in which its activation is allowed.
    /// </summary>
    public class AsyncOperation {

        internal readonly string scene;

        internal AsyncOperation(string scene) {
            this.scene = scene;
        }

        public bool allowSceneActivation { get; set; } = true;

        public bool isDone { get; internal set; }
    }
}
