// Stand-in for Unity's player loop, input, time, scenes and player preferences, not Unity itself:
// Engine runs one frame at a time for the console host and prints what would be shown or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new();
        public static bool quitting;
        internal static readonly GameObject scene = new(null, null);
        internal static KeyCode[] keys = { };
        private static readonly List<Component> _changed = new();

        public static void Frame(float time, params KeyCode[] keysDown)
        {
            // Time.time is whatever the caller passes to Frame, so time moves only when told,
            // while Unity advances it every frame by itself.
            Time.time = time;
            keys = keysDown;
            Awaken(scene);
            List<MonoBehaviour> behaviours = Behaviours(scene);
            Each(behaviours, StartOnce);
            Each(behaviours, behaviour => behaviour.Call("Update"));
            Each(behaviours, behaviour => behaviour.ResumeCoroutines());
            foreach (Component component in _changed.Distinct().Where(c => c.Looks != null))
            {
                Show(component, component.Looks);
            }

            _changed.Clear();
        }

        internal static void Awaken(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in Behaviours(gameObject).Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
        }

        internal static IEnumerable<GameObject> Live(GameObject gameObject)
        {
            return gameObject.activeInHierarchy
                ? gameObject.transform.children.SelectMany(child => Live(child.gameObject)).Prepend(gameObject)
                : Enumerable.Empty<GameObject>();
        }

        internal static void Reveal(GameObject gameObject)
        {
            _changed.AddRange(Live(gameObject).SelectMany(o => o.components));
        }

        internal static void Changed(Component component)
        {
            _changed.Add(component);
        }

        internal static void Show(Component component, string looks)
        {
            Show(component.gameObject, $"{Path(component.gameObject)}: {looks}");
        }

        internal static void Show(GameObject gameObject, string line)
        {
            if (gameObject.activeInHierarchy)
            {
                Console.WriteLine(line);
            }
        }

        internal static string Path(GameObject gameObject)
        {
            Transform parent = gameObject.transform.parent;
            return parent == null || parent == scene.transform
                ? gameObject.name
                : Path(parent.gameObject) + "/" + gameObject.name;
        }

        private static List<MonoBehaviour> Behaviours(GameObject gameObject)
        {
            return Live(gameObject).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        private static void Each(List<MonoBehaviour> behaviours, Action<MonoBehaviour> action)
        {
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
            {
                action(behaviour);
            }
        }

        private static void StartOnce(MonoBehaviour behaviour)
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
        }
    }

    public enum KeyCode
    {
        Escape,
        M,
        X,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Quit only sets a flag for the host to read, while Unity's Application.Quit ends the
            // player.
            Engine.quitting = true;
        }
    }

    public static class PlayerPrefs
    {
        public static string path = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify),
            "Voyage",
            "prefs.txt");

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // Each SetInt rewrites the whole text file at once, whereas Unity writes preferences
            // to disk on Save or on quit.
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
            File.WriteAllLines(path, prefs.Select(pref => $"{pref.Key}={pref.Value}"));
        }

        private static Dictionary<string, int> Read()
        {
            return File.Exists(path)
                ? File.ReadLines(path).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // The old roots are detached and the new scene is built inside this call, whereas
            // Unity completes a LoadScene in the next frame.
            foreach (Transform root in Engine.scene.transform.children.ToList())
            {
                Object.Destroy(root.gameObject);
            }

            Engine.scenes[sceneName]();
        }
    }
}
