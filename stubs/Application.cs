// Stand-in for the Unity engine: addresses are logged, not opened.
namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get { return Engine.sceneName; } }

        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }
}
