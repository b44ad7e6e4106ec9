// A stand-in for Unity's engine: the host's handle on it (levels, the frame, typed input, the screen as text).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
        public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
        public static bool Quit;

        public static string PrefsFile
        {
            get { return PlayerPrefs.file; }
            set { PlayerPrefs.Open(value); }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        internal static string pendingLevel;
        internal static float realTime;

        public static void Load(string level)
        {
            if (!Levels.TryGetValue(level, out Action builder))
            {
                Debug.LogError("Level '" + level + "' couldn't be loaded");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.kept) Remove(go);
            Application.loadedLevelName = level;
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
                if (go.active)
                    foreach (Component c in go.components.ToArray()) Messages.Awake(c);
            Console.WriteLine("scene " + level);
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            go.transform.parent = null;
            objects.Remove(go);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (go.active && !c.destroyed && c is MonoBehaviour mb) yield return mb;
        }

        public static void Frame()
        {
            // Each frame moves a fixed 1/30 s scaled by timeScale, whereas Unity measures the real
            // time between frames.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            realTime += FrameTime;
            foreach (MonoBehaviour mb in Live())
            {
                Messages.Awake(mb);
                if (!mb.started && mb.gameObject.active)
                {
                    mb.started = true;
                    Messages.Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in Live())
                if (mb.started) Messages.Call(mb, "Update");
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner.destroyed || co.owner.gameObject.destroyed) coroutines.Remove(co);
                else if (co.Due && !co.Step()) coroutines.Remove(co);
            foreach (MonoBehaviour mb in Live())
                if (mb.started) Messages.Call(mb, "LateUpdate");
            if (Input.guiEvent != EventType.Repaint) Gui.Pass(Input.guiEvent, Live().Where(mb => mb.started));
            Gui.Pass(EventType.Repaint, Live().Where(mb => mb.started));
            foreach (Object o in toDestroy.ToArray())
                if (o is GameObject go) Remove(go);
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            toDestroy.Clear();
            Input.EndFrame();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Mathf.Max(1, (int)Math.Round(seconds / FrameTime)); i++) Frame();
        }

        /// <summary>Presses the mouse on the nth thing named name: an object, else a GUI control.</summary>
        public static bool Tap(string name, int nth = 1)
        {
            Vector2? point = Find(name, nth);
            if (point == null) return false;
            Press(point.Value);
            return true;
        }

        public static void Tap()
        {
            Press(Middle);
        }

        static Vector2 Middle { get { return new Vector2(Screen.width / 2, Screen.height / 2); } }

        static Vector2? Find(string name, int nth)
        {
            foreach (GameObject go in objects.ToArray())
            {
                TextMesh text = go.GetComponent<TextMesh>();
                if (!go.active || (go.name != name && text?.text != name)) continue;
                bool visible = go.GetComponent<Collider>() != null || go.renderer != null;
                if (visible && Camera.main != null && --nth == 0)
                    return Camera.main.WorldToScreenPoint(go.transform.position);
            }
            foreach (Gui.Control c in Gui.recorded)
                if ((c.text == name || c.controlName == name) && --nth == 0)
                    return new Vector2(c.rect.x + c.rect.width / 2, Screen.height - (c.rect.y + c.rect.height / 2));
            return null;
        }

        static void Press(Vector2 point)
        {
            Input.Down(point);
            Frame();
            Input.Up();
            Frame();
            Frame();
        }

        public static void Key(string name)
        {
            Input.keyDown = name;
            Input.guiEvent = EventType.KeyDown;
            Frame();
            Frame();
        }

        public static void Type(string text)
        {
            foreach (char c in text) Key(c.ToString());
        }

        public static void Scroll(float dy)
        {
            Input.mousePosition = Middle;
            Input.scrollDelta = dy;
            Input.guiEvent = EventType.ScrollWheel;
            Frame();
        }

        /// <summary>Presses in the middle, moves dy pixels (up is positive) over five frames and releases.</summary>
        public static void Drag(float dy)
        {
            Vector2 point = Middle;
            Input.Down(point);
            Frame();
            for (int i = 1; i <= 5; i++)
            {
                Input.Move(new Vector2(point.x, point.y + dy * i / 5));
                Frame();
            }
            Input.Up();
            Frame();
        }

        public static string Look()
        {
            StringBuilder s = new StringBuilder("level " + Application.loadedLevelName + "\n");
            foreach (GameObject go in objects)
            {
                if (!go.active) continue;
                s.Append("  " + go.name);
                TextMesh text = go.GetComponent<TextMesh>();
                if (text != null) s.Append(" \"" + text.text.Replace("\n", "\\n") + "\"");
                Renderer r = go.renderer;
                if (r != null)
                {
                    Material m = r.material;
                    if (m.mainTexture != null) s.Append(" [" + m.mainTexture.name + "]");
                    if (m.mainTextureOffset != Vector2.zero) s.Append(" offset " + m.mainTextureOffset);
                    if (m.color != Color.white) s.Append(" colour " + m.color);
                    if (!r.enabled) s.Append(" hidden");
                    s.Append(" at " + go.transform.position);
                }
                s.Append("\n");
            }
            foreach (Gui.Control c in Gui.recorded) s.Append("  gui " + c + "\n");
            if (Time.timeScale == 0) s.Append("  paused\n");
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is AudioSource a && a.isPlaying && a.clip != null)
                        s.Append("  playing " + a.clip.name + (a.mute ? ", muted" : "") + "\n");
            return s.ToString();
        }

        /// <summary>Empties the world and the stored values, for a test to start from nothing.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Remove(go);
            coroutines.Clear();
            toDestroy.Clear();
            pendingLevel = null;
            Time.time = 0f;
            Time.timeScale = 1f;
            Quit = false;
            Platform = RuntimePlatform.LinuxPlayer;
            PlayerPrefs.Open(null);
            Input.EndFrame();
            Gui.recorded.Clear();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer,
        WindowsEditor, IPhonePlayer, Android, LinuxPlayer
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static RuntimePlatform platform { get { return Engine.Platform; } }
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        /// <summary>
        /// This only sets a flag that the host's loop checks, whereas Unity's Application.Quit ends
        /// the player.
        /// </summary>
        public static void Quit() { Engine.Quit = true; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 960 by 640 pixels here, whereas Unity reports the real window or
        /// display size.
        /// </summary>
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("error: " + message); }
        /// <summary>
        /// This only prints a line; in Unity, Debug.Break pauses the editor.
        /// </summary>
        public static void Break() { Console.WriteLine("paused (Debug.Break)"); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static int seed { set { generator = new System.Random(value); } }
        /// <summary>
        /// This lies in [0, 1), since NextDouble never returns 1, whereas Unity's Random.value can
        /// return 1.
        /// </summary>
        public static float value { get { return (float)generator.NextDouble(); } }
        public static int Range(int min, int max) { return generator.Next(min, max); }
        /// <summary>
        /// This never returns max itself, whereas Unity's float Random.Range includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (max - min) * value; }
    }
}
