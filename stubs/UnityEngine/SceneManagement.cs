// Stand-in for the Unity engine (not Unity's code): scene loading. The scenes are the ones the
// host registered with Engine.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.loading = sceneName;
        }
    }
}
