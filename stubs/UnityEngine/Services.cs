// Stand-in for Unity's static services: Time, Input (KeyCode), Event, PlayerPrefs, Debug,
// SystemInfo, Application, and the inspector attributes. Time steps and key states come from the
// frame driver (UnityEngine.Host.Engine).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.Host;

namespace UnityEngine
{
    public static class Time
    {
        internal const float Step = 1f / 60f;

        public static float timeScale = 1f;
        /// <summary>
        /// Fixed at a sixtieth of a second times timeScale, e.g. about 0.0167 at scale 1; Unity
        /// measures the real time of the last frame.
        /// </summary>
        public static float deltaTime { get { return Step * timeScale; } }
        public static float unscaledDeltaTime { get { return Step; } }
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return Engine.held.Contains(key) && !Engine.previouslyHeld.Contains(key); }

        // The Input Manager's default buttons
        public static bool GetButtonDown(string buttonName)
        {
            // One key per button; Unity's default Input Manager also maps joystick buttons to
            // these names.
            switch (buttonName)
            {
                case "Cancel": return GetKeyDown(KeyCode.Escape);
                case "Submit": return GetKeyDown(KeyCode.Return);
                case "Jump": return GetKeyDown(KeyCode.Space);
                default: throw new System.ArgumentException("Input Button " + buttonName + " is not setup.");
            }
        }
    }

    // The GUI event of a frame: the key pressed in it, or none
    public sealed class Event
    {
        public KeyCode keyCode = KeyCode.None;

        public static Event current { get; internal set; }

        public bool isKey { get { return keyCode != KeyCode.None; } }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        // The host names a file to keep the values in; without one they last for the run
        internal static void Load(string file)
        {
            values.Clear();
            path = file;
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                if (parts[1] == "int") values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                else if (parts[1] == "float") values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                else values[parts[0]] = parts[2];
            }
        }

        public static void Save()
        {
            if (path == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                lines.Add(pair.Key + "\t" + type + "\t" + System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(path, lines);
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            // Writes the whole file on every set, while Unity keeps changes in memory until Save
            // is called or the application quits.
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Report(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Reported as a plain message with no error level kept, unlike Unity.
        /// </summary>
        public static void LogError(object message) { Log(message); }
    }

    public static class SystemInfo
    {
        public static string deviceName { get { return System.Environment.MachineName; } }
        public static string deviceModel { get { return "PC"; } }
    }

    public static class Application
    {
        public static void Quit() { Engine.Quit(); }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute { }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt
    }
}
