// Stand-in for UnityEngine.SceneManagement: scenes are built by builders the host registers.
using UnityEngine.Host;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is built at the end of the frame, after the current one is destroyed
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}
