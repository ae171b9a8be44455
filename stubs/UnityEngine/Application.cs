// Part of the engine stand-in: Application (platform, data folder, levels, quit), the scene registry, Debug and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    /// <summary>Scenes are not written: each scene name is registered with the script types of its root objects.</summary>
    public static class SceneRegistry
    {
        internal static readonly Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>();
        internal static readonly Dictionary<string, System.Text.Json.JsonElement> views = new Dictionary<string, System.Text.Json.JsonElement>();
        public static void Register(string sceneName, params Type[] rootScripts) => scenes[sceneName] = rootScripts;
        /// <summary>view: JSON, each root object's view by its script's name, as a prefab's view file gives it.</summary>
        public static void Register(string sceneName, string view, params Type[] rootScripts)
        {
            Register(sceneName, rootScripts);
            views[sceneName] = System.Text.Json.JsonDocument.Parse(view).RootElement;
        }
    }

    public sealed class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isPlaying => true;
        public static string loadedLevelName { get; private set; } = "";
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>Set by Quit(); the start reads it and stops (the stand-in does not end the process).</summary>
        public static bool isQuitting { get; private set; }

        /// <summary>The data folder: the GAME_DATA_DIR environment variable, else ./data; made on use.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "data"));
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        // the level is changed at the end of the frame; an asynchronous load ends a frame later, the old scene shown meanwhile
        public static void LoadLevel(string name) => Pend(name, 0);
        public static AsyncOperation LoadLevelAsync(string levelName) => Pend(levelName, 1);
        static AsyncOperation Pend(string levelName, int frames)
        {
            if (levelName == null || !SceneRegistry.scenes.ContainsKey(levelName))
            {
                Debug.LogError("Level '" + levelName + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            PlayerLoop.pendingLevel = levelName;
            PlayerLoop.pendingFrame = Time.frameCount + frames;
            return PlayerLoop.pendingLoad = PlayerLoop.pendingLoad ?? new AsyncOperation();
        }
        // destroy what DontDestroyOnLoad did not keep; make one object per registered root script, wired, then awake
        internal static void Load(string name)
        {
            foreach (GameObject g in Scene.roots.ToArray()) if (!g.keep) Scene.DestroyNow(g);
            loadedLevelName = name;
            var made = new List<GameObject>();
            SceneRegistry.views.TryGetValue(name, out System.Text.Json.JsonElement views);
            foreach (Type t in SceneRegistry.scenes[name])
            {
                made.Add(new GameObject(t.Name));
                made[made.Count - 1].Add(t, false);
                if (views.ValueKind == System.Text.Json.JsonValueKind.Object && views.TryGetProperty(t.Name, out System.Text.Json.JsonElement view))
                {
                    made[made.Count - 1].view = view;
                    Scene.Describe(made[made.Count - 1], new HashSet<Type> { t }, 0);
                }
            }
            for (int i = 0; i < made.Count; i++) Scene.WireFrom(made[i], 1, new HashSet<Type> { SceneRegistry.scenes[name][i] }, 0);
            foreach (GameObject g in made) Scene.WakeTree(g);
        }

        public static void Quit() { Debug.Log("Application.Quit"); isQuitting = true; }
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public sealed class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    /// <summary>Saved as key=value lines in prefs.txt in the data folder, written on every change.</summary>
    public sealed class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string File => Path.Combine(Application.persistentDataPath, "prefs.txt");
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (System.IO.File.Exists(File))
                    foreach (string line in System.IO.File.ReadAllLines(File, Encoding.UTF8))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                return values;
            }
        }
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int n) ? n : defaultValue;
        public static int GetInt(string key) => GetInt(key, 0);
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); Save(); }
        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Values) sb.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
            System.IO.File.WriteAllText(File, sb.ToString(), Encoding.UTF8);
        }
    }
}
