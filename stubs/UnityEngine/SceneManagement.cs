// Stand-in for Unity's SceneManager: scenes are the host's builders in a build list (Host.AddScene).
// A load replaces the scene's objects, all but those kept with DontDestroyOnLoad, at the start of
// the next frame, then raises sceneLoaded before the new objects' Start.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        internal string name;
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        internal static Scene? pending;
        internal static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => Queue(buildList.FindIndex(s => s.name == sceneName), sceneName);

        public static void LoadScene(int sceneBuildIndex) => Queue(sceneBuildIndex, "build index " + sceneBuildIndex);

        static void Queue(int index, string requested)
        {
            if (index < 0 || index >= buildList.Count)
            {
                Debug.LogError("Scene '" + requested + "' couldn't be loaded because it has not been added to the build settings", null);
                return;
            }
            pending = new Scene { buildIndex = index, name = buildList[index].name };
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            Scene scene = pending.Value;
            pending = null;
            foreach (GameObject g in Engine.Live().Where(g => g.transform.parentRef == null && g.inScene && !g.keepOnLoad).ToList()) Engine.DestroyNow(g);
            active = scene;
            Host.Build(buildList[scene.buildIndex].build);
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            buildList.Clear();
            pending = null;
            active = default;
            sceneLoaded = null;
        }
    }
}
