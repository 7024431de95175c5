// Stand-in for UnityEngine.SceneManagement: scenes are registered by the host (build index, name, and a
// method that builds the scene's objects); loading one destroys the previous scene's objects except
// the DontDestroyOnLoad ones. Also AsyncOperation. Written from the project's callers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }

        /// <summary>
        /// Reads 0.9 from the moment the load is queued until it is done. In Unity, progress climbs
        /// from 0 toward 0.9 while the scene loads.
        /// </summary>
        public float progress => isDone ? 1f : 0.9f;

        public bool allowSceneActivation { get; set; } = true;

        /// <summary>
        /// A handler added after Complete never runs here. Unity calls a handler that is registered
        /// after completion straight away.
        /// </summary>
        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            isDone = true;
            completed?.Invoke(this);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal const int DontDestroyId = -2;
        static readonly List<(int index, string name, Action build)> scenes = new List<(int, string, Action)>();
        static readonly List<(int index, AsyncOperation op)> pending = new List<(int, AsyncOperation)>();
        static Scene active = new Scene { name = "", buildIndex = -1 };
        static int loads;

        internal static int ActiveId { get; private set; }

        // Host API: a scene the game can load, with the method that creates its objects.
        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            scenes.RemoveAll(s => s.index == buildIndex);
            scenes.Add((buildIndex, name, build));
        }

        public static Scene GetActiveScene() => active;

        static int IndexOf(string name)
        {
            int i = scenes.FindIndex(s => s.name == name);
            return i < 0 ? -1 : scenes[i].index;
        }

        // Takes effect at the start of the next frame, as in the engine.
        public static void LoadScene(int sceneBuildIndex)
        {
            LoadSceneAsync(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (!scenes.Exists(s => s.index == sceneBuildIndex))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been registered.");
                return null;
            }
            var op = new AsyncOperation();
            pending.Add((sceneBuildIndex, op));
            return op;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(IndexOf(sceneName));
        }

        internal static void ProcessPending()
        {
            while (pending.Count > 0 && pending[0].op.allowSceneActivation)
            {
                var (index, op) = pending[0];
                pending.RemoveAt(0);
                Load(index);
                op.Complete();
            }
        }

        static void Load(int index)
        {
            int i = scenes.FindIndex(s => s.index == index);
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go.sceneId != DontDestroyId && go.transform.parent is null)
                {
                    Object.DestroyImmediate(go);
                }
            }
            ActiveId = ++loads;
            active = new Scene { name = scenes[i].name, buildIndex = index };
            scenes[i].build();
        }
    }
}
