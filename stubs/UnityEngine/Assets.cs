// Part of the engine stand-in: assets (Resources, TextAsset, textures, shaders, sounds, meshes) and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    /// <summary>
    /// Loads from the folder Resources next to the program: PATH.bytes / PATH.txt as a TextAsset, PATH.png / .jpg as a
    /// Texture2D, PATH.ogg / .wav / .mp3 as an AudioClip. A missing prefab is a blank placeholder GameObject (kept out of
    /// the scene), with the scripts and inspector values of its view file PATH.prefab where there is one, missing art (Image/..., Sound/...) a blank texture or clip.
    /// </summary>
    public sealed class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] extensions = { ".bytes", ".txt", ".png", ".jpg", ".ogg", ".wav", ".mp3" };

        public static Object Load(string path) => Load(path, typeof(Object));
        /// <summary>
        /// Unity's Resources.Load returns null when there is no asset at the path. This stub still
        /// returns a blank object when no file exists and the asked type is GameObject, a texture,
        /// a clip, a shader or a mesh.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.FullName;
            if (loaded.TryGetValue(key, out Object cached) && cached) return cached;
            string file = null;
            foreach (string ext in extensions)
                if (File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ext))) { file = path + ext; break; }
            Object o = null;
            if (file != null)
            {
                byte[] data = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", file));
                string ext = Path.GetExtension(file);
                if (ext == ".bytes" || ext == ".txt") o = new TextAsset(data);
                else if (ext == ".png" || ext == ".jpg") { var t = new Texture2D(2, 2); t.LoadImage(data); o = t; }
                else o = new AudioClip();
                if (!systemTypeInstance.IsInstanceOfType(o)) o = null;
            }
            else
            {
                Type t = systemTypeInstance;
                if (t == typeof(Object))
                    t = path.StartsWith("Image/") ? typeof(Texture2D) : path.StartsWith("Sound/") ? typeof(AudioClip) : typeof(GameObject);
                string view = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
                if (t == typeof(GameObject) && File.Exists(view))
                {
                    // the view's scripts are on the prefab, wired with its values
                    var g = new GameObject(path, true) { placeholder = true, view = System.Text.Json.JsonDocument.Parse(File.ReadAllText(view)).RootElement };
                    Scene.Describe(g, new HashSet<Type>(), 0);
                    Scene.WireFrom(g, 1, new HashSet<Type>(), 0);
                    o = g;
                }
                else if (t == typeof(GameObject)) o = new GameObject(path, true) { placeholder = true };
                else if (t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(AudioClip) || t == typeof(Shader) || t == typeof(Mesh))
                    o = (Object)Activator.CreateInstance(t == typeof(Texture) ? typeof(Texture2D) : t, true);
            }
            if (o == null) return null;
            o.name = path.Substring(path.LastIndexOf('/') + 1);
            return loaded[key] = o;
        }
        /// <summary>
        /// The operation is already done and nothing is unloaded, while Unity frees unreferenced
        /// assets asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public sealed class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] data) { this.data = data; }
        public byte[] bytes => data;
        public string text => Encoding.UTF8.GetString(data);
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D() : this(2, 2) { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// The format and mipmap arguments are ignored.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        // takes the size from PNG or JPEG data; other data is refused
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = BigEndian(data, 16, 4); height = BigEndian(data, 20, 4);
                return true;
            }
            if (data[0] != 0xFF || data[1] != 0xD8) return false;
            for (int i = 2; i + 8 < data.Length;)
            {
                if (data[i] != 0xFF) return false;
                byte marker = data[i + 1];
                if (marker >= 0xC0 && marker <= 0xC3)
                {
                    height = BigEndian(data, i + 5, 2); width = BigEndian(data, i + 7, 2);
                    return true;
                }
                i += 2 + BigEndian(data, i + 2, 2);
            }
            return false;
        }
        static int BigEndian(byte[] d, int at, int n)
        {
            int v = 0;
            for (int i = 0; i < n; i++) v = (v << 8) | d[at + i];
            return v;
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        internal Shader() { }
        /// <summary>
        /// Any name gives a shader here, even one that is not defined, while Unity's Shader.Find
        /// returns null for an unknown name.
        /// </summary>
        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
        /// <summary>
        /// The length is fixed at one second for every clip; Unity reports the clip's real
        /// duration.
        /// </summary>
        public float length => 1f;
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
    }

    /// <summary>Fetches a URL on a background task: http(s) with HttpClient, file:// or a plain path from disk.</summary>
    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient();
        volatile bool done;
        byte[] data;
        string err;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("http://") || url.StartsWith("https://"))
                    {
                        using (HttpResponseMessage r = await client.GetAsync(url))
                        {
                            if (r.IsSuccessStatusCode) data = await r.Content.ReadAsByteArrayAsync();
                            else err = (int)r.StatusCode + " " + r.ReasonPhrase;
                        }
                    }
                    else data = File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
                }
                catch (Exception e) { err = e.Message; }
                finally { done = true; }
            });
        }
        public string url { get; }
        public bool isDone => done;
        /// <summary>
        /// The progress jumps from 0 to 1, while Unity reports the fraction downloaded.
        /// </summary>
        public float progress => done ? 1 : 0;
        public string error => done ? err : null;
        public byte[] bytes => done && data != null ? data : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public Texture2D texture
        {
            get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; }
        }
    }
}
