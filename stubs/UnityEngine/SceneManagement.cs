// Stand-in for UnityEngine.SceneManagement: a scene is what the builder the host registered under its name creates.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single,
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Host: the builder that creates the named scene's objects, as the scene file would.</summary>
        public static void Register(string name, Action builder)
        {
            builders[name] = builder;
        }

        /// <summary>Destroys the scene's objects (not DontDestroyOnLoad ones), builds the named scene and raises sceneLoaded.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action builder))
            {
                throw new ArgumentException($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
            }
            Engine.DestroyScene();
            builder();
            Engine.SceneLoaded();
            sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
        }
    }
}
