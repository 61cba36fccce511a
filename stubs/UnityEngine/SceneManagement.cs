// Stand-in for the Unity engine's scene manager, not Unity's code: the host builds each scene (Engine.build_scene).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.active_scene };

        /// <summary>As in the engine, the scene is loaded at the start of the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(sceneBuildIndex);
    }
}
