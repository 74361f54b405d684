// Stand-in for the Unity engine, not Unity itself: immediate-mode GUI calls are recorded for the frame
// by PlayerLoop, which also answers the buttons from the host's pointer; nothing is rendered.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static void Box(Rect position, string text, GUIStyle style) => PlayerLoop.Draw("Box", position, text, style);
        public static void Label(Rect position, string text) => PlayerLoop.Draw("Label", position, text, null);
        public static void Label(Rect position, string text, GUIStyle style) => PlayerLoop.Draw("Label", position, text, style);

        /// <summary>True for a pending click inside the rect; the first button drawn there uses the click up.</summary>
        public static bool Button(Rect position, string text, GUIStyle style) => PlayerLoop.Draw("Button", position, text, style);

        /// <summary>True while the pointer is held inside the rect.</summary>
        public static bool RepeatButton(Rect position, string text, GUIStyle style) => PlayerLoop.Draw("RepeatButton", position, text, style);
    }
}
