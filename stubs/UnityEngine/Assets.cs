// Stand-in for Unity's assets and their components: textures, text assets, audio, colliders and
// the legacy particle emitter; Resources reads the game's shipped resources folder and PlayerPrefs
// keeps its values in a file. Nothing is drawn or heard: a sound that plays writes a line.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        // There is no rendered screen to read: the texture keeps its blank pixels.
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying)
                Say("plays " + clip.name);
        }

        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { Say("plays " + clip.name + " once"); }

        void Say(string what)
        {
            Debug.Log("Audio: " + name + " " + what + (mute || AudioListener.volume == 0 ? " (muted)" : ""));
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public static class Resources
    {
        /// <summary>The resources folder that ships beside the game.</summary>
        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// Loads the asset at the path, without extension: a .png as a Texture2D named after its file,
        /// any other file as a TextAsset. A missing one is null.
        /// </summary>
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset))
                return asset;
            string dir = Path.Combine(folder, Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
            if (file == null)
                asset = null;
            else if (Path.GetExtension(file) == ".png")
            {
                // A PNG's width and height are the big-endian ints at bytes 16 and 20.
                byte[] png = File.ReadAllBytes(file);
                asset = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
            }
            else
                asset = new TextAsset { text = File.ReadAllText(file) };
            if (asset != null)
                asset.name = Path.GetFileNameWithoutExtension(file);
            return loaded[path] = asset;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the values are kept in; PLAYERPREFS_FILE sets it.</summary>
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(path))
                        foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
                            values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
                }
                return values;
            }
        }

        internal static void Reload() { values = null; }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(Values)); }
    }
}
