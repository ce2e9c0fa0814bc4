// Stand-in for the Unity engine (not rebuilt here): the immediate-mode GUI. Drawing draws nothing;
// labels are kept for the frame so the host can read what the screen shows.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public enum EventType
    {
        MouseDown = 0,
        Repaint = 7,
        Used = 12,
    }

    /// <summary>The input event the host hands to OnGUI.</summary>
    public class Event
    {
        public static Event current = new Event();

        public EventType type = EventType.Repaint;
        public int button;
        public int clickCount;
        public Vector2 mousePosition;

        public void Use() { type = EventType.Used; }
    }

    public static class GUI
    {
        internal static readonly List<KeyValuePair<Rect, string>> sLabels = new List<KeyValuePair<Rect, string>>();

        public static void DrawTexture(Rect position, Texture2D image) { }

        public static void Label(Rect position, string text)
        {
            sLabels.Add(new KeyValuePair<Rect, string>(position, text));
        }
    }
}
