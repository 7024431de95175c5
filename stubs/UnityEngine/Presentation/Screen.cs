// Stand-in for UnityEngine (engine display, device and old input queries): Screen, Resolution,
// Display, QualitySettings, SystemInfo, Cursor and Input. Written from the project's callers; no
// window and no input device: settings keep what was set, the mouse is absent, and a key is held
// only while the host says so (Input.SetKey), as a keyboard would.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum FullScreenMode
    {
        ExclusiveFullScreen,
        FullScreenWindow,
        MaximizedWindow,
        Windowed
    }

    public struct Resolution
    {
        public int width { get; set; }

        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;

        public static int height { get; private set; } = 1080;

        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;

        // The modes the one (pretend) monitor offers, lowest first.
        public static Resolution[] resolutions => new[]
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 }
        };

        public static Resolution currentResolution => new Resolution { width = width, height = height };

        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreenMode = fullscreenMode;
        }
    }

    public class Display
    {
        public static Display[] displays { get; } = { new Display() };
    }

    public static class QualitySettings
    {
        static int level;

        public static event Action<int, int> activeQualityLevelChanged;

        public static int GetQualityLevel() => level;

        public static void SetQualityLevel(int index)
        {
            int previous = level;
            level = index;
            if (previous != index)
            {
                activeQualityLevelChanged?.Invoke(previous, index);
            }
        }
    }

    public static class SystemInfo
    {
        public static string graphicsDeviceName => "Null Device";

        public static string processorType => RuntimeInformation.ProcessArchitecture.ToString();

        public static int processorCount => Environment.ProcessorCount;

        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);

        public static string operatingSystem => RuntimeInformation.OSDescription;

        public static string deviceModel => "Headless";
    }

    public enum CursorMode
    {
        Auto,
        ForceSoftware
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
        }
    }

    public enum KeyCode
    {
        None = 0,
        B = 98,
        K = 107,
        P = 112
    }

    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;

        public static bool mousePresent => false;

        static readonly System.Collections.Generic.Dictionary<KeyCode, int> held = new System.Collections.Generic.Dictionary<KeyCode, int>();

        // Host API: a key pressed (held from this frame on) or released.
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down)
            {
                held.Remove(key);
            }
            else if (!held.ContainsKey(key))
            {
                held[key] = Time.frameCount;
            }
        }

        public static bool GetKey(KeyCode key) => held.ContainsKey(key);

        // True in the frame the key went down.
        public static bool GetKeyDown(KeyCode key) => held.TryGetValue(key, out int frame) && frame == Time.frameCount;
    }
}
