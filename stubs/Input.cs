// A stand-in for Unity's engine: mouse, keys and touches, as Engine.Tap, Key, Type, Scroll and Drag feed them.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled { get; set; }
        internal static bool down, up, held;
        internal static string keyDown;
        internal static float scrollDelta;
        internal static EventType guiEvent = EventType.Repaint;
        static TouchPhase? touchPhase;

        internal static void Down(Vector2 point)
        {
            mousePosition = point;
            down = held = true;
            guiEvent = EventType.MouseDown;
            touchPhase = TouchPhase.Began;
        }

        internal static void Move(Vector2 point)
        {
            mousePosition = point;
            touchPhase = TouchPhase.Moved;
        }

        internal static void Up()
        {
            up = true;
            held = false;
            touchPhase = TouchPhase.Ended;
        }

        internal static void EndFrame()
        {
            down = up = false;
            keyDown = null;
            scrollDelta = 0;
            guiEvent = EventType.Repaint;
            touchPhase = held ? TouchPhase.Stationary : (TouchPhase?)null;
        }

        /// <summary>
        /// The button number is ignored, so every button reads as the one mouse, unlike Unity,
        /// which tracks the left, right and middle buttons separately.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return down; }
        public static bool GetMouseButtonUp(int button) { return up; }
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetKeyDown(string name) { return keyDown != null && keyDown == name; }
        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }

        static bool Touching { get { return Application.platform == RuntimePlatform.Android && touchPhase != null; } }
        public static int touchCount { get { return Touching ? 1 : 0; } }

        /// <summary>
        /// The index is ignored and the one touch is always finger 0 at the mouse position, while
        /// Unity gives a touch for each finger.
        /// </summary>
        public static Touch GetTouch(int index)
        {
            return new Touch { fingerId = 0, position = mousePosition, phase = touchPhase.Value };
        }
    }
}
