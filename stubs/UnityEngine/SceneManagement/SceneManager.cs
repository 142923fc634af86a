// Plain stand-in for Unity's SceneManager (UnityEngine.SceneManagement): a scene load destroys the scene's objects and asks the host to build the named scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Like Unity, a load asked for during a frame happens once the frame is over.
        public static void LoadScene(string sceneName)
        {
            if (Host.inFrame)
            {
                Host.pendingScene = sceneName;
            }
            else
            {
                Host.LoadScene(sceneName);
            }
        }
    }
}
