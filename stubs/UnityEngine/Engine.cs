// Stand-in for the Unity engine (not rebuilt here): the engine's static services. The platform and
// the core count are this machine's, and settable where a test plays a phone.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = MachinePlatform();

        internal static RuntimePlatform MachinePlatform()
        {
            if (OperatingSystem.IsWindows())
            {
                return RuntimePlatform.WindowsPlayer;
            }
            return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        }
    }

    public static class SystemInfo
    {
        public static int processorCount { get; set; } = Environment.ProcessorCount;
    }

    /// <summary>The phone's vibrator: it counts the vibrations.</summary>
    public static class iPhoneUtils
    {
        public static int VibrateCount { get; private set; }

        public static void Vibrate() { VibrateCount++; }
    }

    /// <summary>What the Unity host does around the scripts; not part of Unity's API.</summary>
    public static class Host
    {
        /// <summary>Starts from an empty scene with the engine's settings as on a new start.</summary>
        public static void NewScene()
        {
            GameObject.sScene.Clear();
            Time.timeScale = 1f;
            Application.platform = Application.MachinePlatform();
            SystemInfo.processorCount = Environment.ProcessorCount;
        }
    }
}
