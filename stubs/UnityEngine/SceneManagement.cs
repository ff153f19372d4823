// Part of the stand-in for the Unity engine: SceneManager with host-registered scene builders.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(int index, string name) { buildIndex = index; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
    }

    public enum LoadSceneMode { Single, Additive }

    /// LoadScene runs at once: it destroys every object not marked DontDestroyOnLoad (over a snapshot, so it is
    /// safe from inside a callback; a caller on a destroyed object finishes its method normally), calls the
    /// builder registered for the index, then raises sceneLoaded and sends OnLevelWasLoaded.
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        static Scene active = new Scene(-1, "");

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// The host's builder for a build index: creates that scene's objects.
        public static void RegisterBuilder(int buildIndex, Action build) => builders[buildIndex] = build;
        /// The same, with the scene's name (Scene.name).
        public static void RegisterBuilder(int buildIndex, string name, Action build)
        {
            builders[buildIndex] = build;
            names[buildIndex] = name;
        }

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            if (!builders.TryGetValue(sceneBuildIndex, out Action build))
                throw new InvalidOperationException("No scene builder registered for build index " + sceneBuildIndex + " (SceneManager.RegisterBuilder).");
            foreach (GameObject go in Engine.Objects.ToArray())
                if (go.transform.parent == null && !go.dontDestroyOnLoad && !go.destroyed) Engine.DestroyNow(go);
            active = new Scene(sceneBuildIndex, names.TryGetValue(sceneBuildIndex, out string name) ? name : sceneBuildIndex.ToString());
            build();
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            Engine.Broadcast("OnLevelWasLoaded", sceneBuildIndex);
        }

        internal static void Reset() => active = new Scene(-1, "");
    }
}
