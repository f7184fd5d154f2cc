// Stands in for Unity's UnityEngine.SceneManagement and AsyncOperation: a load records the scene asked
// for and, at the end of the frame, destroys the old scene's objects (except those kept with
// DontDestroyOnLoad). Scenes themselves are not written: the host or a test builds what it needs.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation = true;
        bool done;
        public bool isDone => done || Finished();
        /// <summary>A scene load holds at 0.9 until allowSceneActivation lets it finish, as the game's loaders wait for.</summary>
        public float progress => isDone ? 1f : 0.9f;
        internal void Complete() => done = true;
        /// <summary>Whether work of another kind than a scene load (a web request) has finished.</summary>
        internal virtual bool Finished() => false;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => EngineHost.RequestScene(sceneBuildIndex, null);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            EngineHost.RequestScene(sceneBuildIndex, op);
            return op;
        }
    }
}
