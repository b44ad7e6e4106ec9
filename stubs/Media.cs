// A stand-in for Unity's engine: renderers, text, sound (printed), animation and Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name) : this(name, 0f) { }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string name, string text) { this.name = name; this.text = text; }
    }

    public class Material
    {
        public Texture mainTexture;
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
    }

    /// <summary>Its bounds are its object's position and localScale.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public float volume = 1f;
        bool playing;
        float startedAt;

        public bool isPlaying
        {
            get { return playing && (loop || Engine.realTime < startedAt + clip.length); }
        }

        public void Play()
        {
            playing = true;
            startedAt = Engine.realTime;
            // Only prints the clip's name and flags, with no sound made, while Unity plays the
            // clip.
            Console.WriteLine("sound: " + clip.name + (loop ? ", loop" : "") + (mute ? ", muted" : ""));
        }

        public void Stop() { playing = false; }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("sound: " + oneShot.name + (mute ? ", muted" : ""));
        }
    }

    /// <summary>Its clip's events are method names, sent to its object as the clip plays.</summary>
    public class Animation : Behaviour
    {
        public List<string> events = new List<string>();

        public void Play()
        {
            // Sends every event at once when Play is called, while Unity sends each animation
            // event at its own time as the clip plays.
            foreach (string e in events) gameObject.SendMessage(e);
        }
    }

    public static class Resources
    {
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            string dir = Path.Combine(root, Path.GetDirectoryName(path));
            string file = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir))
            {
                if (Path.GetFileNameWithoutExtension(f) != file) continue;
                switch (Path.GetExtension(f))
                {
                    case ".txt": return new TextAsset(file, File.ReadAllText(f));
                    case ".png": return new Texture(file);
                    case ".wav": return new AudioClip(file, WavLength(File.ReadAllBytes(f)));
                }
            }
            return null;
        }

        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            return type.IsInstanceOfType(o) ? o : null;
        }

        /// <summary>Seconds of sound: the data chunk's size over the header's bytes per second.</summary>
        static float WavLength(byte[] wav)
        {
            return (BitConverter.ToInt32(wav, 40)) / (float)BitConverter.ToInt32(wav, 28);
        }
    }
}
