// Part of the stand-in for the Unity engine: SceneManager with host-registered scene builders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(int index, string name) { buildIndex = index; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
        public bool IsValid() => buildIndex >= 0;
        public bool isLoaded => IsValid();
    }

    public enum LoadSceneMode { Single, Additive }

    /// LoadScene runs immediately: it destroys every object not marked DontDestroyOnLoad (over a snapshot, so
    /// it is safe from inside a callback; the caller's own object is destroyed too but its method returns
    /// normally), calls the builder registered for the index, then raises sceneLoaded (and OnLevelWasLoaded).
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        static Scene active = new Scene(-1, "");

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static int sceneCountInBuildSettings => builders.Count == 0 ? 0 : builders.Keys.Max() + 1;

        public static void RegisterBuilder(int buildIndex, Action build) => builders[buildIndex] = build;
        public static void RegisterBuilder(int buildIndex, string name, Action build)
        {
            builders[buildIndex] = build;
            names[buildIndex] = name;
        }

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(string sceneName) => LoadScene(IndexOf(sceneName), LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(IndexOf(sceneName), mode);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (!builders.TryGetValue(sceneBuildIndex, out Action build))
                throw new InvalidOperationException("No scene builder registered for build index " + sceneBuildIndex + " (SceneManager.RegisterBuilder).");
            Scene old = active;
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in Engine.Objects.ToArray())
                    if (go.transform.parent == null && !go.dontDestroyOnLoad && !go.destroyed) Engine.DestroyNow(go);
                if (old.IsValid()) sceneUnloaded?.Invoke(old);
                active = new Scene(sceneBuildIndex, names.TryGetValue(sceneBuildIndex, out string n) ? n : sceneBuildIndex.ToString());
                Time.LevelLoaded();
            }
            build();
            sceneLoaded?.Invoke(active, mode);
            Engine.Broadcast("OnLevelWasLoaded", sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(IndexOf(sceneName), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            LoadScene(sceneBuildIndex, mode);
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        static int IndexOf(string name)
        {
            foreach (var pair in names) if (pair.Value == name) return pair.Key;
            throw new InvalidOperationException("No scene builder registered under the name '" + name + "' (SceneManager.RegisterBuilder).");
        }

        internal static void Reset() => active = new Scene(-1, "");
    }
}
