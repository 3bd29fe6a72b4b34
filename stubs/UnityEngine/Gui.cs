// Stand-in for the Unity engine, not the engine itself: the immediate-mode GUI. Each pass of OnGUI runs
// for one input event; what the repaint pass draws is recorded, a line a draw, as the frame's screen.
using System;

namespace UnityEngine
{
    public enum EventType { MouseDown, MouseUp, MouseDrag, Repaint }

    public class Event
    {
        public static Event current;
        public EventType type;
        // y down, from the top left.
        public Vector2 mousePosition;
    }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle { public GUIStyleState normal = new GUIStyleState(); }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
        public GUIStyle verticalSlider = new GUIStyle();
        public GUIStyle verticalSliderThumb = new GUIStyle();
    }

    public static class GUI
    {
        public static Color color = Color.white;
        public static GUISkin skin = new GUISkin();

        static void Draw(string what, Rect r)
        {
            if (Event.current.type == EventType.Repaint)
                Host.Draws.Add($"{what} {r}" + (color.a < 1 ? $" alpha {color.a:0.##}" : ""));
        }

        static string Quote(string text) { return "\"" + text.Replace("\n", "\\n") + "\""; }

        public static void DrawTexture(Rect position, Texture image) { Draw("texture " + image?.name, position); }
        public static void Label(Rect position, string text) { Draw("label " + Quote(text), position); }
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
        public static void Box(Rect position, string text) { Draw("box " + Quote(text), position); }
        public static void Box(Rect position, Texture image) { Draw("box " + image?.name, position); }

        // True on a MouseUp inside its rect after a MouseDown that began inside it.
        static bool Clicked(Rect position)
        {
            return Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition) && position.Contains(Host.pressedAt);
        }

        public static bool Button(Rect position, string text)
        {
            Draw("button" + (text.Trim() == "" ? "" : " " + Quote(text)), position);
            return Clicked(position);
        }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            Draw("button " + image?.name, position);
            return Clicked(position);
        }

        // While the pointer is dragged inside its rect the value follows its y, the top value at the top.
        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            var e = Event.current;
            if (e.type == EventType.MouseDrag && position.Contains(e.mousePosition))
                value = topValue + (bottomValue - topValue) * (e.mousePosition.y - position.y) / position.height;
            Draw($"slider {value:0.##}", position);
            return value;
        }
    }

    public static class GUILayout
    {
        // Laid at the top left.
        public static float VerticalSlider(float value, float topValue, float bottomValue)
        {
            return GUI.VerticalSlider(new Rect(0, 0, 20, 100), value, topValue, bottomValue);
        }
    }
}
