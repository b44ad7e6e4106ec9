// A stand-in for Unity's engine: immediate-mode GUI (IMGUI) with input on MouseDown, KeyDown and ScrollWheel,
// and a record of every control drawn during Repaint, for Engine.Look and Engine.Tap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum EventType { MouseDown, KeyDown, ScrollWheel, Repaint }

    public class Event
    {
        public EventType type { get; internal set; }
        public static Event current { get; } = new Event();
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public RectOffset margin = new RectOffset();
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle { name = "label" };
        public GUIStyle[] customStyles = new GUIStyle[0];

        /// <summary>
        /// Only the label style and the custom styles are searched here, while Unity's skin also
        /// holds button, box, toggle and its other built-in styles under their names.
        /// </summary>
        public GUIStyle FindStyle(string styleName)
        {
            return styleName == label.name ? label : customStyles.FirstOrDefault(s => s.name == styleName);
        }

        public GUIStyle GetStyle(string styleName)
        {
            GUIStyle style = FindStyle(styleName);
            if (style == null) Debug.LogError("Unable to find style '" + styleName + "' in skin");
            return style ?? new GUIStyle();
        }
    }

    /// <summary>The GUI's state for one pass: clipping and offsets of groups, scroll views and layout areas.</summary>
    internal static class Gui
    {
        internal class Control
        {
            internal string kind, text, controlName, state;
            internal Rect rect;
            internal bool disabled;

            public override string ToString()
            {
                return kind + (text != null ? " \"" + text.Replace("\n", "\\n") + "\"" : "") + (controlName != null ? " #" + controlName : "")
                    + (state != null ? " " + state : "") + (disabled ? " disabled" : "") + " " + rect;
            }
        }

        internal class Clip
        {
            internal Vector2 offset;
            internal Rect screen;
        }

        internal class Layout
        {
            internal float y, width;
            internal int scrollId = -1;
        }

        internal static readonly List<Control> recorded = new List<Control>();
        static readonly List<Control> drawing = new List<Control>();
        internal static readonly Stack<Clip> clips = new Stack<Clip>();
        internal static readonly Stack<Layout> layouts = new Stack<Layout>();
        internal static readonly Dictionary<int, float> scrollHeights = new Dictionary<int, float>();
        internal static int controlId, scrollCount, focus;
        internal static bool used;
        internal static string nextName;
        internal static Rect lastRect;

        internal static void Pass(EventType type, IEnumerable<MonoBehaviour> behaviours)
        {
            Event.current.type = type;
            controlId = scrollCount = 0;
            used = false;
            drawing.Clear();
            foreach (MonoBehaviour mb in behaviours)
            {
                if (Messages.Find(mb.GetType(), "OnGUI") == null) continue;
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
                GUI.enabled = true;
                GUI.color = Color.white;
                clips.Clear();
                clips.Push(new Clip { screen = new Rect(0, 0, Screen.width, Screen.height) });
                layouts.Clear();
                layouts.Push(new Layout { width = Screen.width });
                Messages.Call(mb, "OnGUI");
            }
            if (type == EventType.MouseDown && !used) focus = 0;
            if (type == EventType.Repaint)
            {
                recorded.Clear();
                recorded.AddRange(drawing);
            }
        }

        static float Scale { get { return GUI.matrix.scale.y == 0 ? 1 : GUI.matrix.scale.y; } }

        /// <summary>A rect in the current GUI space, on the screen (y down) and clipped.</summary>
        internal static Rect ToScreen(Rect r)
        {
            Clip c = clips.Peek();
            float s = Scale;
            Rect a = new Rect((r.x + c.offset.x) * s, (r.y + c.offset.y) * s, r.width * s, r.height * s);
            float x0 = Math.Max(a.x, c.screen.x), y0 = Math.Max(a.y, c.screen.y);
            float x1 = Math.Min(a.x + a.width, c.screen.x + c.screen.width), y1 = Math.Min(a.y + a.height, c.screen.y + c.screen.height);
            return new Rect(x0, y0, Math.Max(0, x1 - x0), Math.Max(0, y1 - y0));
        }

        static Vector2 Mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

        internal static bool Under(Rect screen) { return screen.width > 0 && screen.height > 0 && screen.Contains(Mouse); }

        /// <summary>Records a control on Repaint; true where a MouseDown lands on it, it takes the mouse and no control took it yet.</summary>
        internal static bool Draw(string kind, string text, Rect r, string state = null, bool takesMouse = true)
        {
            controlId++;
            string controlName = nextName;
            nextName = null;
            Rect screen = ToScreen(r);
            if (Event.current.type == EventType.Repaint)
            {
                if (screen.width > 0 && screen.height > 0)
                    drawing.Add(new Control { kind = kind, text = text, controlName = controlName, state = state, rect = screen, disabled = !GUI.enabled });
                return false;
            }
            if (Event.current.type != EventType.MouseDown || !takesMouse || used || !GUI.enabled || !Under(screen)) return false;
            used = true;
            return true;
        }

        internal static void Push(Rect r, Vector2 shift)
        {
            Clip c = clips.Peek();
            clips.Push(new Clip { offset = new Vector2(c.offset.x + r.x + shift.x, c.offset.y + r.y + shift.y), screen = ToScreen(r) });
        }

        internal static Vector2 Scrolled(Vector2 scroll, Rect screen, float contentHeight, float height)
        {
            if (Event.current.type == EventType.ScrollWheel && Under(screen))
                scroll.y = Math.Clamp(scroll.y + Input.scrollDelta, 0, Math.Max(0, contentHeight - height));
            return scroll;
        }

        /// <summary>The next rect of a vertical layout, as wide as its area.</summary>
        internal static Rect Next(float height)
        {
            Layout l = layouts.Peek();
            lastRect = new Rect(0, l.y, l.width, height);
            l.y += height;
            return lastRect;
        }
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Matrix4x4 matrix;
        public static bool enabled = true;
        public static Color color = Color.white;
        public static int depth;

        public static void SetNextControlName(string name) { Gui.nextName = name; }

        /// <summary>
        /// In this stub the button returns true on the MouseDown that lands on it, while Unity's
        /// button returns true when the mouse is released over it after being pressed on it.
        /// </summary>
        public static bool Button(Rect position, string text) { return Gui.Draw("button", text, position); }

        public static void Box(Rect position, string text) { Gui.Draw("box", text, position, null, false); }

        public static void DrawTexture(Rect position, Texture image) { Gui.Draw("texture", image?.name, position, null, false); }

        /// <summary>
        /// The text comes back unchanged because no key edits it here, while Unity's text area
        /// edits it while it has the keyboard focus.
        /// </summary>
        public static string TextArea(Rect position, string text)
        {
            Gui.Draw("text", text, position, null, false);
            return text;
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            // The value flips on the MouseDown here, while Unity's toggle flips when the mouse is
            // released over it.
            return Gui.Draw("toggle", text, position, value ? "on" : "off") ? !value : value;
        }

        /// <summary>Takes the keyboard focus on MouseDown; with it, KeyDown types a character or deletes one.</summary>
        public static string TextField(Rect position, string text)
        {
            if (Gui.Draw("field", text, position)) Gui.focus = Gui.controlId;
            if (Event.current.type != EventType.KeyDown || Gui.focus != Gui.controlId) return text;
            string key = Input.keyDown;
            if (key == "backspace") return text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
            if (key == "space") return text + " ";
            return key.Length == 1 ? text + key : text;
        }

        /// <summary>
        /// The style is ignored here, while Unity draws the cells with it.
        /// </summary>
        public static int SelectionGrid(Rect position, int selected, Texture[] images, int xCount, GUIStyle style)
        {
            int rows = (images.Length + xCount - 1) / xCount;
            float w = position.width / xCount, h = position.height / rows;
            for (int i = 0; i < images.Length; i++)
            {
                Rect cell = new Rect(position.x + i % xCount * w, position.y + i / xCount * h, w, h);
                if (Gui.Draw("cell", images[i].name, cell, i == selected ? "selected" : null)) selected = i;
            }
            return selected;
        }

        public static void BeginGroup(Rect position) { Gui.Push(position, Vector2.zero); }

        public static void EndGroup() { Gui.clips.Pop(); }

        /// <summary>
        /// No scrollbars are drawn here and both show flags are ignored, while Unity draws a
        /// scrollbar where a flag asks for one or the content overflows.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            scrollPosition = Gui.Scrolled(scrollPosition, Gui.ToScreen(position), viewRect.height, position.height);
            Gui.Push(position, new Vector2(-scrollPosition.x - viewRect.x, -scrollPosition.y - viewRect.y));
            return scrollPosition;
        }

        public static void EndScrollView() { Gui.clips.Pop(); }
    }

    public class GUILayoutOption
    {
        internal float width = -1, height = -1;
    }

    /// <summary>A vertical layout: a label is 20 units high for each line of its text, a box 100.</summary>
    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption { width = width }; }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption { height = height }; }

        public static void BeginArea(Rect screenRect)
        {
            Gui.Push(screenRect, Vector2.zero);
            Gui.layouts.Push(new Gui.Layout { width = screenRect.width });
        }

        public static void EndArea()
        {
            Gui.layouts.Pop();
            Gui.clips.Pop();
        }

        /// <summary>
        /// Both do nothing here because this layout already stacks every control vertically, while
        /// Unity opens a nested group that EndVertical closes.
        /// </summary>
        public static void BeginVertical() { }
        public static void EndVertical() { }

        public static void Label(string text, GUIStyle style)
        {
            // The height is a fixed 20 for each line whatever the style's font, while Unity
            // measures the text with the style.
            Gui.Draw("label", text, Gui.Next(20 * text.Split('\n').Length), style.name, false);
        }

        public static void Box(Texture image)
        {
            Gui.Draw("box", image?.name, Gui.Next(100), null, false);
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            float width = options.Max(o => o.width), height = options.Max(o => o.height);
            Rect position = Gui.Next(height);
            position.width = width;
            int id = Gui.scrollCount++;
            Gui.scrollHeights.TryGetValue(id, out float contentHeight);
            scrollPosition = Gui.Scrolled(scrollPosition, Gui.ToScreen(position), contentHeight, height);
            Gui.Push(position, new Vector2(-scrollPosition.x, -scrollPosition.y));
            Gui.layouts.Push(new Gui.Layout { width = width, scrollId = id });
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            Gui.Layout l = Gui.layouts.Pop();
            Gui.scrollHeights[l.scrollId] = l.y;
            Gui.clips.Pop();
        }
    }

    public static class GUILayoutUtility
    {
        public static Rect GetLastRect() { return Gui.lastRect; }
    }
}
