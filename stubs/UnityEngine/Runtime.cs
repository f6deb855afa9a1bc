// Stand-in for Unity's runtime statics (Time, Input, Debug, PlayerPrefs, Screen, Cursor,
// QualitySettings, Application), WaitForSeconds and the attributes scripts carry. They hold the
// state the host sets or the scripts leave; Debug writes to the console and to Host.Log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each Advance counts one frame, scales the host's step by timeScale into deltaTime and adds
    /// it to the clock. Input copies the held keys into this frame's set in BeginFrame and keeps
    /// the previous set. Each Reset brings its class back to start-up values.
    /// </summary>
    public static class Time
    {
        internal static double now;
        internal static int frameCount;

        public static float deltaTime { get; private set; }
        /// <summary>
        /// This is fixed at Unity's default and cannot be set, unlike Unity.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float time => (float)now;
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float seconds)
        {
            frameCount++;
            deltaTime = seconds * timeScale;
            now += deltaTime;
        }

        internal static void Reset()
        {
            now = 0;
            frameCount = 0;
            deltaTime = 0;
            timeScale = 1f;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message?.ToString() ?? "Null");

        /// <summary>
        /// The context is ignored, and the line gets an "Error: " prefix that Unity does not add.
        /// </summary>
        public static void LogError(object message, Object context) => Write("Error: " + message);

        static void Write(string line)
        {
            Host.Log.Add(line);
            Console.WriteLine(line);
        }
    }

    public enum KeyCode
    {
        C,
        E,
        Q,
        F1,
        Escape,
        LeftShift,
        RightShift,
        Space
    }

    // Keys by Unity's names; the host holds and releases them, and a key is down or up only in the
    // first frame after the change.
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static HashSet<string> lastFrame = new HashSet<string>(), thisFrame = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static void Set(string name, bool down)
        {
            if (down) held.Add(name);
            else held.Remove(name);
        }

        internal static void BeginFrame()
        {
            lastFrame = thisFrame;
            thisFrame = new HashSet<string>(held);
        }

        internal static void Reset()
        {
            held.Clear();
            lastFrame.Clear();
            thisFrame.Clear();
            axes.Clear();
        }

        static string Name(KeyCode key) => key switch
        {
            KeyCode.LeftShift => "left shift",
            KeyCode.RightShift => "right shift",
            _ => key.ToString().ToLowerInvariant()
        };

        static bool Down(string name) => thisFrame.Contains(name) && !lastFrame.Contains(name);

        public static bool GetKey(KeyCode key) => thisFrame.Contains(Name(key));
        public static bool GetKeyDown(KeyCode key) => Down(Name(key));
        public static bool GetKeyDown(string name) => Down(name);
        public static bool GetKeyUp(KeyCode key) => lastFrame.Contains(Name(key)) && !thisFrame.Contains(Name(key));
        /// <summary>
        /// Any button name but "Jump" gives false here, where Unity reads the Input Manager and
        /// throws for an undefined button.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && Down("space");
        public static bool GetMouseButtonDown(int button) => Down("mouse " + button);

        static float Pair(string plus, string alt, string minus, string altMinus) =>
            (thisFrame.Contains(plus) || thisFrame.Contains(alt) ? 1f : 0f) - (thisFrame.Contains(minus) || thisFrame.Contains(altMinus) ? 1f : 0f);

        public static float GetAxisRaw(string axisName)
        {
            if (axisName == "Horizontal") return Pair("d", "right", "a", "left");
            if (axisName == "Vertical") return Pair("w", "up", "s", "down");
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        /// <summary>
        /// There is no smoothing, so a held key gives 1 at once, unlike Unity's gradual GetAxis. An
        /// axis that is not defined gives 0 here, where Unity throws.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// Values live only in memory and are never saved to disk, unlike Unity.
        /// </summary>
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
    }

    public static class Screen
    {
        internal static Resolution[] all;

        static Screen()
        {
            Reset();
        }

        public static Resolution[] resolutions => all;
        public static Resolution currentResolution { get; private set; }
        public static bool fullScreen { get; set; }

        /// <summary>
        /// This only stores the values and changes no window.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution(width, height);
            fullScreen = fullscreen;
        }

        // A plain monitor: three modes, the largest current, full screen.
        internal static void Reset()
        {
            all = new[] { new Resolution(1280, 720), new Resolution(1600, 900), new Resolution(1920, 1080) };
            SetResolution(1920, 1080, true);
        }
    }

    public static class QualitySettings
    {
        internal static int level;

        public static void SetQualityLevel(int index) => level = index;
    }

    public static class Application
    {
        internal static bool quitRequested;

        public static void Quit() => quitRequested = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}
