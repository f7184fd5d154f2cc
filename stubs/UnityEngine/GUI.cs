// Stands in for Unity's immediate-mode GUI: nothing is drawn. EngineHost calls OnGUI once a frame; a host
// or test presses a button by its label (GUI.Press), and GUI.Button with that label answers true during
// the next frame's OnGUI. A window runs its function, as Unity does when it lays the window out.
namespace UnityEngine
{
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static GUISkin skin;
        public static int depth;
        internal static string pressed;
        /// <summary>A tap on the IMGUI button with that label, seen by the next frame's OnGUI.</summary>
        public static void Press(string label) => pressed = label;
        public static bool Button(Rect position, string text) => text == pressed;
        public static void Label(Rect position, string text) { }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            func(id);
            return clientRect;
        }
    }
}
