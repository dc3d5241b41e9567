// Stand-in for the Unity engine's scene manager (scenes are built by builders the host registers); a plain stand-in, not the engine itself.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The load happens at the start of the next frame (Engine.Step).
        public static void LoadScene(string sceneName)
        {
            if (Engine.HasScene(sceneName)) Engine.pendingScene = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
        }
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
