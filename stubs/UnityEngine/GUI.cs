// Stands in for Unity's immediate-mode GUI: nothing is drawn and no button is ever pressed; a window runs
// its function, as Unity does when it lays the window out.
namespace UnityEngine
{
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static GUISkin skin;
        public static int depth;
        public static bool Button(Rect position, string text) => false;
        public static void Label(Rect position, string text) { }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            func(id);
            return clientRect;
        }
    }
}
