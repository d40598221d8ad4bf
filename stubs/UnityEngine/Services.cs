// Stand-in for UnityEngine's player services: Time (a fixed step), Screen (a fixed size),
// Application (the save folder, platform and Quit that the start program gives), Debug (standard
// output), LayerMask and SortingLayer (a name gets the next free index), SceneManager (scenes from
// the start program's table) and Resources (text assets from the Resources folder on disk, prefabs
// from the start program's table, blank art otherwise).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = 1f / 60f;
        public static float time { get { return Engine.FrameCount * deltaTime; } }
        public static float timeScale = 1f;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, XboxOne = 27, Switch = 32,
    }

    public static class Application
    {
        public static string persistentDataPath = ".";
        public static string dataPath = ".";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isEditor { get { return false; } }
        public static int targetFrameRate = -1;
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogException(Exception e) { Console.WriteLine(e); }
    }

    public static class LayerMask
    {
        private static readonly Dictionary<string, int> sLayers = new Dictionary<string, int> { { "Default", 0 } };
        public static int NameToLayer(string layerName) { return nextFreeIndex(sLayers, layerName); }

        /// <summary>A name's index, the next free one when it is named for the first time.</summary>
        internal static int nextFreeIndex(Dictionary<string, int> names, string name)
        {
            if (!names.TryGetValue(name, out int index)) { index = names.Count; names[name] = index; }
            return index;
        }
    }

    public static class SortingLayer
    {
        private static readonly Dictionary<string, int> sLayers = new Dictionary<string, int> { { "Default", 0 } };
        public static int NameToID(string layerName) { return LayerMask.nextFreeIndex(sLayers, layerName); }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>What a path holds: a text file on disk, a prefab of the table, or blank art by the kind its folder names.</summary>
        public static Object Load(string path)
        {
            TextAsset text = loadText(path);
            if (text != null) return text;
            if (Engine.PrefabTable.TryGetValue(path, out Func<GameObject> builder)) return prefab(path, builder);
            if (path.StartsWith("Audio")) return new AudioClip { name = path };
            if (path.StartsWith("graphics") || path.Contains("Texture")) return new Texture2D { name = path };
            if (path.StartsWith("Prefab")) return prefab(path, () => new GameObject(Path.GetFileName(path)));
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset)) return (T)(Object)loadText(path);
            if (typeof(T) == typeof(GameObject)) return Load(path) as T;
            var blank = (T)Activator.CreateInstance(typeof(T), true);
            blank.name = Path.GetFileName(path);
            return blank;
        }

        private static readonly Dictionary<string, GameObject> sPrefabs = new Dictionary<string, GameObject>();
        private static GameObject prefab(string path, Func<GameObject> builder)
        {
            if (!sPrefabs.TryGetValue(path, out GameObject go) || go == null)
            {
                go = Engine.BuildPrefab(builder);
                sPrefabs[path] = go;
            }
            return go;
        }

        private static TextAsset loadText(string path)
        {
            foreach (string ending in new[] { ".txt", "", ".bytes", ".xml" })
            {
                string file = Path.Combine(Engine.ResourcesFolder, path + ending);
                if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            return null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The scene loads when the frame ends, as Unity's does.</summary>
        public static void LoadScene(string sceneName) { Engine.requestScene(sceneName); }
    }
}
