// A stand-in for the Unity engine: scene loading, through the host's table of scenes.
namespace UnityEngine.SceneManagement {

    public static class SceneManager {

        public static void LoadScene(string sceneName) {
            Engine.Load(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) {
            Engine.Builder(sceneName);
            return Engine.pending = new AsyncOperation(sceneName);
        }
    }
}
