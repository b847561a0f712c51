// Stand-in for Unity's scene manager (not Unity's code). A load happens at the end of the frame: the
// old scene's objects go, then sceneLoaded fires so that the host builds the new scene.
using System;

namespace UnityEngine
{
    public sealed class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static string pending, loadingName;
        static AsyncOperation loading;

        /// <summary>For the host: builds the scene that has just loaded.</summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => pending = sceneName;

        /// <summary>Progress rises to 0.9 over frames; then the scene loads and the operation is done.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            loadingName = sceneName;
            return loading = new AsyncOperation();
        }

        internal static void EndFrame()
        {
            if (pending == null && loading != null)
            {
                if (loading.progress < 0.9f)
                {
                    loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                    return;
                }
                pending = loadingName;
                loading.isDone = true;
            }
            if (pending == null)
                return;
            var scene = new Scene { name = pending };
            pending = null;
            loading = null;
            active = scene;
            Engine.Load(() => sceneLoaded?.Invoke(scene));
        }
    }
}
