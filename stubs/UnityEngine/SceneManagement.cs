// Stand-in for Unity's SceneManager, not Unity itself: a load reloads the scene at the end of the
// frame, from the code that Host.scenes holds for that name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.activeScene };
        }

        public static void LoadScene(string sceneName)
        {
            Host.pendingScene = sceneName;
        }
    }
}
