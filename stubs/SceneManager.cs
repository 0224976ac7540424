// Stand-in for Unity's SceneManager, written from the game's callers, not from Unity's source.
// Scenes are the host's build delegates (Host.AddScene).
namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) => Runtime.LoadScene(sceneName);
    }
}
