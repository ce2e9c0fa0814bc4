// Stand-in for the Unity engine (not rebuilt here): the engine's static services. The platform and
// the core count are this machine's, and settable where a test plays a phone.
using System;
using System.Collections.Generic;
using System.Reflection;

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

        /// <summary>How often the application was asked to quit.</summary>
        public static int QuitCount { get; private set; }

        public static void Quit() { QuitCount++; }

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

        /// <summary>
        /// One frame: Awake for behaviours not yet awake (their fields set as the inspector would),
        /// then Update, then OnGUI with a repaint event.
        /// </summary>
        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.mAwake)
                {
                    behaviour.mAwake = true;
                    Send(behaviour, "Awake");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Send(behaviour, "Update");
            }
            GUI.sLabels.Clear();
            SendGui(EventType.Repaint, new Vector2(), 0, 0);
        }

        /// <summary>A mouse press at a screen point: button 0 left, 1 right; clickCount 2 is a double click.</summary>
        public static void Click(float x, float y, int button, int clickCount)
        {
            SendGui(EventType.MouseDown, new Vector2(x, y), button, clickCount);
        }

        /// <summary>The text of the last label drawn over a screen point in the last frame, or null.</summary>
        public static string LabelAt(float x, float y)
        {
            string text = null;
            foreach (var label in GUI.sLabels)
            {
                if (label.Key.Contains(new Vector2(x, y)))
                {
                    text = label.Value;
                }
            }
            return text;
        }

        static void SendGui(EventType type, Vector2 position, int button, int clickCount)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Event.current = new Event { type = type, mousePosition = position, button = button, clickCount = clickCount };
                Send(behaviour, "OnGUI");
            }
            Event.current = new Event();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.sScene)
            {
                foreach (Component component in go.Components)
                {
                    if (component is MonoBehaviour)
                    {
                        list.Add((MonoBehaviour)component);
                    }
                }
            }
            return list;
        }

        /// <summary>Calls a message method such as Awake, public or not, declared on the type or a base.</summary>
        static void Send(MonoBehaviour behaviour, string message)
        {
            const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, FLAGS, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(behaviour, null);
                    return;
                }
            }
        }
    }
}
