// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): the frame loop, scenes,
// time, input, saved settings and the console. EngineHost is not Unity API: it is what a host
// program (the example, the tests) uses to play the engine's part.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal const float FixedStep = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly PriorityQueue<Object, double> doomed = new PriorityQueue<Object, double>();
        static readonly List<Component> starting = new List<Component>();
        static readonly List<(Component owner, Action call)> fixedUpdates = new List<(Component, Action)>();
        static readonly List<(Component owner, Action call)> updates = new List<(Component, Action)>();
        static readonly List<(Component owner, Action call)> lateUpdates = new List<(Component, Action)>();
        internal static readonly List<MonoBehaviour> running = new List<MonoBehaviour>();
        internal static int? pendingScene;
        internal static int frameCount;
        static double fixedDue;

        /// <summary>A GameObject kept out of the scene: it gets no messages, Instantiate gives live copies.</summary>
        public static GameObject MakePrefab(string name) => prefabs[name] = new GameObject(name, true);

        /// <summary>Held until set again.</summary>
        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        /// <summary>Down for the next frame.</summary>
        public static void PressKey(KeyCode key) => Input.down.Add(key);

        /// <summary>Drops every object, kept ones too, and what was waiting for the end of a frame.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) go.Kill();
            doomed.Clear();
            pendingScene = null;
            Input.axes.Clear();
            Input.down.Clear();
            RemoveDestroyed();
        }

        /// <summary>
        /// One frame of that length: the fixed steps it holds, Update, coroutines, LateUpdate, then
        /// the destroys that are due and a scene load.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            float scaled = seconds * Time.timeScale;
            Time.now += scaled;
            for (fixedDue += scaled; fixedDue > FixedStep - 1e-6; fixedDue -= FixedStep)
            {
                Time.deltaTime = FixedStep;
                Each(fixedUpdates);
            }
            Time.deltaTime = scaled;
            Each(updates);
            for (int i = 0, n = running.Count; i < n; i++) running[i].ResumeRoutines();
            Each(lateUpdates);

            while (doomed.TryPeek(out Object obj, out double due) && due <= Time.now + 1e-9)
            {
                doomed.Dequeue();
                (obj as GameObject)?.Kill();
            }
            if (pendingScene is int index)
            {
                pendingScene = null;
                foreach (GameObject go in objects.ToArray())
                    if (!go.kept) go.Kill();
                RemoveDestroyed();
                SceneManager.Loaded(index);
            }
            RemoveDestroyed();
            Input.down.Clear();
        }

        internal static void Woken(Component c, Action fixedUpdate, Action update, Action lateUpdate)
        {
            if (!c.started) starting.Add(c);
            if (fixedUpdate != null) fixedUpdates.Add((c, fixedUpdate));
            if (update != null) updates.Add((c, update));
            if (lateUpdate != null) lateUpdates.Add((c, lateUpdate));
        }

        // Start comes before a component's first update; those on inactive objects wait.
        static void Each(List<(Component owner, Action call)> calls)
        {
            if (starting.Count > 0)
            {
                Component[] due = starting.ToArray();
                starting.Clear();
                foreach (Component c in due)
                    if (!c.destroyed && !c.gameObject.activeSelf) starting.Add(c);
                    else if (!c.destroyed)
                    {
                        c.started = true;
                        c.Message("Start");
                    }
            }
            for (int i = 0, n = calls.Count; i < n; i++)
            {
                (Component c, Action call) = calls[i];
                if (c.destroyed || !c.started || !c.gameObject.activeSelf) continue;
                try
                {
                    call();
                }
                catch (Exception e)
                {
                    Report(e);
                }
            }
        }

        static void RemoveDestroyed()
        {
            objects.RemoveAll(go => go.destroyed);
            starting.RemoveAll(c => c.destroyed);
            fixedUpdates.RemoveAll(e => e.owner.destroyed);
            updates.RemoveAll(e => e.owner.destroyed);
            lateUpdates.RemoveAll(e => e.owner.destroyed);
            running.RemoveAll(m => m.destroyed);
        }

        internal static void DestroyLater(Object obj, float t) => doomed.Enqueue(obj, Time.now + t);

        /// <summary>As Unity's console: the exception is printed and the frame goes on.</summary>
        internal static void Report(Exception e)
        {
            while (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    /// <summary>
    /// Only Escape is defined, unlike Unity's full key list, so other key names fail to parse.
    /// </summary>
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>
        /// Returns the set value at once, unlike Unity, whose keyboard axes ease toward it.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    /// <summary>Kept for the run.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, unlike Unity, which saves them between runs.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only raises quitting, unlike a built Unity player, which also closes the application.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        /// <summary>
        /// Prints to standard output, where Unity writes to its console and log file.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>
        /// NextDouble stays below 1, so maxInclusive is never returned, unlike Unity, whose float
        /// Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive > minInclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;
    }

    /// <summary>The prefabs that the host made, by name.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object =>
            EngineHost.prefabs.TryGetValue(path, out GameObject go) ? go as T : null;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => active;

        /// <summary>At the end of the frame: every object not kept by DontDestroyOnLoad goes.</summary>
        public static void LoadScene(int sceneBuildIndex) => EngineHost.pendingScene = sceneBuildIndex;

        internal static void Loaded(int index)
        {
            active = new Scene { buildIndex = index };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
