// Stand-in for Unity's SceneManagement, written for this project; not Unity's code. A scene is a
// plain file, Scenes/<name>.json beside the program (format in AssetFiles.cs). Loads and unloads
// take effect at the start of the next frame; a single-mode load first destroys every object not
// marked DontDestroyOnLoad.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    internal sealed class SceneData
    {
        private static int nextHandle;

        internal readonly int handle = ++nextHandle;
        internal readonly string name;
        internal readonly int buildIndex;
        internal readonly List<GameObject> roots = new List<GameObject>();
        internal bool loaded;

        internal SceneData(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }
    }

    public struct Scene
    {
        internal readonly SceneData data;

        internal Scene(SceneData data)
        {
            this.data = data;
        }

        public string name => data?.name;
        public int buildIndex => data?.buildIndex ?? -1;
        public bool isLoaded => data != null && data.loaded;
        public int handle => data?.handle ?? 0;
        public bool IsValid() => data != null;
        public int rootCount => data?.roots.Count ?? 0;
        /// <summary>
        /// An invalid scene gives an empty array here, but Unity throws an ArgumentException when
        /// asked for the roots of a scene that is not loaded.
        /// </summary>
        public GameObject[] GetRootGameObjects() => data?.roots.ToArray() ?? new GameObject[0];
        public static bool operator ==(Scene a, Scene b) => a.data == b.data;
        public static bool operator !=(Scene a, Scene b) => a.data != b.data;
        public override bool Equals(object other) => other is Scene s && s == this;
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        internal static string[] buildScenes = new string[0];
        internal static float lastLoadTime;
        private static readonly List<SceneData> scenes = new List<SceneData>();
        private static readonly SceneData dontDestroyOnLoad = new SceneData("DontDestroyOnLoad", -1) { loaded = true };
        private static readonly List<(AsyncOperation operation, string scene, LoadSceneMode mode, bool load)> pending =
            new List<(AsyncOperation, string, LoadSceneMode, bool)>();
        private static SceneData activeScene;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static int sceneCount => scenes.Count;
        public static int sceneCountInBuildSettings => buildScenes.Length;

        internal static SceneData ActiveSceneData
        {
            get
            {
                if (activeScene == null)
                {
                    activeScene = new SceneData("Untitled", -1) { loaded = true };
                    scenes.Add(activeScene);
                }
                return activeScene;
            }
        }

        internal static IEnumerable<GameObject> AllLiveObjects()
        {
            foreach (SceneData scene in scenes.Concat(new[] { dontDestroyOnLoad }).ToList())
            {
                foreach (GameObject root in scene.roots.ToList())
                {
                    foreach (GameObject go in Walk(root))
                    {
                        yield return go;
                    }
                }
            }
        }

        private static IEnumerable<GameObject> Walk(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
            {
                foreach (GameObject descendant in Walk(child.gameObject))
                {
                    yield return descendant;
                }
            }
        }

        internal static void AddRoot(GameObject go, SceneData scene)
        {
            go.sceneData = scene;
            scene.roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            go.sceneData?.roots.Remove(go);
            go.sceneData = null;
        }

        internal static void MoveToDontDestroyOnLoad(GameObject root)
        {
            if (root.sceneData != null && root.transform.parent == null && root.sceneData != dontDestroyOnLoad)
            {
                RemoveRoot(root);
                AddRoot(root, dontDestroyOnLoad);
            }
        }

        public static Scene GetActiveScene() => new Scene(ActiveSceneData);

        public static bool SetActiveScene(Scene scene)
        {
            if (scene.data == null || !scene.data.loaded)
            {
                return false;
            }
            activeScene = scene.data;
            return true;
        }

        public static Scene GetSceneAt(int index) => new Scene(scenes[index]);

        public static Scene GetSceneByName(string name) => new Scene(scenes.FirstOrDefault(s => s.name == name));

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            LoadSceneAsync(sceneName, mode);
        }

        public static void LoadScene(int buildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            // A build index outside buildScenes throws IndexOutOfRangeException here, where Unity
            // logs an error and loads nothing. LoadSceneAsync with an index below does the same.
            LoadSceneAsync(buildScenes[buildIndex], mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var operation = new AsyncOperation();
            pending.Add((operation, sceneName, mode, true));
            return operation;
        }

        public static AsyncOperation LoadSceneAsync(int buildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return LoadSceneAsync(buildScenes[buildIndex], mode);
        }

        /// <summary>
        /// Unity returns null and logs an error when the named scene is not loaded or is the only
        /// scene loaded. This stub always returns an operation, which completes even when no scene
        /// has the name and which does unload the last scene.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation();
            pending.Add((operation, sceneName, LoadSceneMode.Additive, false));
            return operation;
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            // The scene is found again by name, so with two loaded scenes of one name the first in
            // load order is unloaded, whereas Unity unloads the scene passed.
            return UnloadSceneAsync(scene.name);
        }

        internal static void ProcessOperations()
        {
            var due = pending.ToList();
            pending.Clear();
            foreach ((AsyncOperation operation, string scene, LoadSceneMode mode, bool load) in due)
            {
                if (load)
                {
                    Load(scene, mode);
                }
                else
                {
                    SceneData data = scenes.FirstOrDefault(s => s.name == scene);
                    if (data != null)
                    {
                        Unload(data);
                    }
                }
                operation.Complete();
            }
        }

        private static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData old in scenes.ToList())
                {
                    Unload(old);
                }
            }
            var data = new SceneData(name, System.Array.IndexOf(buildScenes, name));
            scenes.Add(data);
            AssetFiles.LoadScene(Path.Combine(System.AppContext.BaseDirectory, "Scenes", name + ".json"), data);
            data.loaded = true;
            if (mode == LoadSceneMode.Single || activeScene == null || !activeScene.loaded)
            {
                activeScene = data;
            }
            lastLoadTime = Time.time;
            foreach (GameObject root in data.roots.ToList())
            {
                if (root.activeInHierarchy)
                {
                    EngineLoop.Activate(root);
                }
            }
            sceneLoaded?.Invoke(new Scene(data), mode);
        }

        private static void Unload(SceneData data)
        {
            foreach (GameObject root in data.roots.ToList())
            {
                EngineLoop.DestroyNow(root);
            }
            data.loaded = false;
            scenes.Remove(data);
            if (activeScene == data)
            {
                activeScene = scenes.FirstOrDefault();
            }
            sceneUnloaded?.Invoke(new Scene(data));
        }
    }
}
