// Stand-in for UnityEngine.SceneManagement: LoadScene is carried out at the end of the frame; the
// old scene's objects go (except DontDestroyOnLoad ones), then sceneLoaded lets the scene content
// build the new scene.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        static Scene s_active;

        public static void LoadScene(string sceneName) { Host.RequestScene(sceneName); }

        internal static void Loaded(string sceneName)
        {
            s_active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(s_active, LoadSceneMode.Single);
        }
    }
}
