// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI. Nothing is rendered; every frame's
// draws are recorded for the host to read, and a button is pressed by the host's click of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [Serializable]
    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
    }

    // One thing drawn: "texture" (Text holds its name), "label" or "button".
    public struct GUIDraw
    {
        public string Kind;
        public Rect Rect;
        public string Text;
    }

    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;

        // The draws of the last whole frame.
        public static List<GUIDraw> LastFrame = new List<GUIDraw>();
        static List<GUIDraw> current = new List<GUIDraw>();
        static Vector2? click, pendingClick;

        // Host side: a click (GUI coordinates, top left) for the coming frame.
        public static void Click(Vector2 point) { pendingClick = point; }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image != null) current.Add(new GUIDraw { Kind = "texture", Rect = position, Text = image.name });
        }

        public static void Label(Rect position, string text) { Label(position, text, null); }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            current.Add(new GUIDraw { Kind = "label", Rect = position, Text = text });
        }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        // True once a frame, for the first button drawn under the click.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            current.Add(new GUIDraw { Kind = "button", Rect = position, Text = text });
            if (click.HasValue && position.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        internal static void BeginFrame()
        {
            current = new List<GUIDraw>();
            click = pendingClick;
            pendingClick = null;
        }

        internal static void EndFrame() { LastFrame = current; }

        internal static void Clear()
        {
            LastFrame = new List<GUIDraw>();
            current = new List<GUIDraw>();
            click = pendingClick = null;
            depth = 0;
            color = Color.white;
        }
    }
}
