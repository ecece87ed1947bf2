// A plain stand-in for the engine, not the engine: the frame loop that the engine runs, the
// host's side of it (its input, its log of sounds, addresses and quits), time, input, prefs,
// resources and scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static string pendingScene;

        /// <summary>What was played, opened and quit since the host last took it.</summary>
        public static readonly List<string> Log = new List<string>();
        public static bool QuitRequested { get; internal set; }

        /// <summary>The exceptions that scripts threw, which the engine logs and goes past.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeInHierarchy); } }

        /// <summary>A prefab that the host holds: it and its children do not run until copied.</summary>
        public static GameObject Asset(string name)
        {
            return new GameObject(name) { asset = true };
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name && !o.asset);
        }

        /// <summary>
        /// One frame, in the engine's order: a pending scene load, the host's input, Start of
        /// each script that has not started, Update of each, then the Destroy calls take effect.
        /// </summary>
        public static void Frame(Action input = null)
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            if (pendingScene != null) LoadPending();
            input?.Invoke();
            foreach (MonoBehaviour mb in Running().Where(m => !m.started).ToList())
            {
                if (mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                mb.started = true;
                mb.Message("Start");
            }
            foreach (MonoBehaviour mb in Running().Where(m => m.started).ToList())
            {
                if (mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                mb.Message("Update");
            }
            foreach (Object o in destroyQueue.ToList())
            {
                if (o is GameObject go) go.DestroyNow();
                else if (o is Component c && !c.destroyed)
                {
                    if (c.awoken) (c as MonoBehaviour)?.Message("OnDestroy");
                    c.destroyed = true;
                    c.owner.components.Remove(c);
                }
            }
            destroyQueue.Clear();
            Input.keysDown.Clear();
            Input.mouseDown = false;
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return Objects.SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList()) go.DestroyNow();
            SceneManager.active = new Scene { name = name };
            SceneManager.Loaded(SceneManager.active);
        }

        /// <summary>Back to no objects, no scene and no time, for a new run in the same process.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) go.DestroyNow();
            objects.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            Log.Clear();
            Errors.Clear();
            QuitRequested = false;
            SceneManager.active = new Scene { name = "" };
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return 1f / 30f; } }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Return, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown;

        /// <summary>The host's side: a key press for the frame that comes.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        /// <summary>The host's side: a press of the left mouse button for the frame that comes.</summary>
        public static void PressMouse() { mouseDown = true; }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool anyKeyDown { get { return mouseDown || keysDown.Count > 0; } }
    }

    public static class Application
    {
        // Prints the address through the host's log and opens nothing.
        public static void OpenURL(string url)
        {
            Engine.Log.Add("open " + url);
        }

        public static void Quit()
        {
            Engine.Log.Add("quit");
            Engine.QuitRequested = true;
            PlayerPrefs.Save();
        }
    }

    /// <summary>Kept in a file beside the program between runs, saved at quit as the engine does.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath { get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        // The project's Resources folder is copied beside the program.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (typeof(T) != typeof(TextAsset) || !File.Exists(file)) return null;
            return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = path };
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        internal static Scene active = new Scene { name = "" };

        /// <summary>Raised when a scene has loaded; the host builds the scene it names.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        // The load takes place at the start of the next frame: every object but those kept with
        // DontDestroyOnLoad goes, then the host builds the new scene.
        public static void LoadScene(string name) { Engine.pendingScene = name; }

        internal static void Loaded(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }
    }
}
