// Stand-in for UnityEngine (engine core): Debug (prints to the console), Application, Resources,
// UnityException. Written from the project's callers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }

        public static void Assert(bool condition, object message = null)
        {
            if (!condition)
            {
                LogError("Assertion failed" + (message == null ? "" : ": " + message));
            }
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        LinuxPlayer = 13
    }

    public static class Application
    {
        // Host-settable: the game version and the folder saves go to.
        public static string version { get; set; } = "0.0.0";

        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "persistent-data");

        public static bool isPlaying => true;

        public static bool isEditor => false;

        public static bool isFocused { get; private set; } = true;

        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static void Quit()
        {
            EngineLoop.Quit();
        }

        // Host API: focus gained or lost; sends OnApplicationFocus to the active behaviours.
        public static void SetFocus(bool focused)
        {
            isFocused = focused;
            EngineLoop.SendToAll("OnApplicationFocus", focused);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // Host API: a loader asked first (path, type), then assets registered by path.
        public static Func<string, Type, Object> Loader;

        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
        }

        // Art that is absent comes back as a blank placeholder; absent data assets as null.
        public static T Load<T>(string path) where T : Object
        {
            if (Loader?.Invoke(path, typeof(T)) is T loaded || assets.TryGetValue(path, out Object o) && (loaded = o as T) != null)
            {
                return loaded;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)) || typeof(T).IsAbstract)
            {
                return null;
            }
            var blank = (T)Object.NewInstance(typeof(T));
            blank.name = path;
            assets[path] = blank;
            return blank;
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
