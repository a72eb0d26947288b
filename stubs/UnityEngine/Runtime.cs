// Stand-in for Unity's runtime services: Time, Debug, Random, Resources, PlayerPrefs, Screen,
// Camera, sprites and the coroutine yield types. Not Unity; plain versions that the scripts can run on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>time and deltaTime follow timeScale; unscaledTime and realtimeSinceStartup do not.</summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            unscaledTime += seconds;
            realtimeSinceStartup += seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
            timeScale = 1f;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();

        /// <summary>From here on the draws are those of System.Random with this seed.</summary>
        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        /// <summary>The max is exclusive.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : _random.Next(minInclusive, maxExclusive);
        }

        /// <summary>The max is inclusive.</summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)_random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    /// <summary>A sprite is a blank placeholder: there is no art here.</summary>
    public sealed class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

        /// <summary>Host call: puts a prefab under its path, as a build ships one in a Resources
        /// folder. It leaves the scene, so it never wakes; Load gives it, or its component, and
        /// Instantiate makes the live copies.</summary>
        public static void Register(string path, GameObject prefab)
        {
            Engine.RemoveRoot(prefab);
            _prefabs[path] = prefab;
        }

        /// <summary>Any sprite or audio path gives a blank sprite or clip; a registered prefab is
        /// given as it is; a text asset is read from the Resources folder shipped beside the
        /// program.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite))
            {
                return (T)(Object)new Sprite { name = path };
            }
            GameObject prefab;
            if (_prefabs.TryGetValue(path, out prefab))
            {
                return typeof(T) == typeof(GameObject) ? (T)(Object)prefab : (T)(Object)prefab.GetComponent(typeof(T));
            }
            if (typeof(T) == typeof(AudioClip))
            {
                return (T)(Object)new AudioClip { name = path };
            }
            if (typeof(T) == typeof(TextAsset))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
                if (files.Length > 0)
                {
                    return (T)(Object)new TextAsset { name = path, text = File.ReadAllText(files[0]) };
                }
            }
            return null;
        }
    }

    /// <summary>An int and string store kept in a file, so that it lasts between runs.</summary>
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static string _path;
        private static Store _store = new Store();

        internal static void Open(string path)
        {
            _path = path;
            _store = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
        }

        public static int GetInt(string key, int defaultValue)
        {
            return _store.Ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _store.Ints[key] = value;
            Save();
        }

        public static string GetString(string key, string defaultValue)
        {
            return _store.Strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            _store.Strings[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            _store = new Store();
            Save();
        }

        public static void Save()
        {
            if (_path != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
                File.WriteAllText(_path, JsonSerializer.Serialize(_store));
            }
        }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        /// <summary>A desktop monitor's dots per inch.</summary>
        public static float dpi { get { return 96f; } }
    }

    public static class Application
    {
        /// <summary>The program's own version, as the player settings would give it.</summary>
        public static string version
        {
            get { return typeof(Application).Assembly.GetName().Version.ToString(3); }
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Object.FindObjectOfType<Camera>(); }
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }
}
