// Plain stand-in for Unity's scene manager (UnityEngine.SceneManagement), part of the engine
// stand-in: scenes are names, and loading one ends the scripts of the scene before.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string loaded = "";

        public static Scene GetActiveScene()
        {
            return new Scene { name = loaded };
        }

        public static void LoadScene(string sceneName)
        {
            loaded = sceneName;
            Engine.Unload();
        }
    }
}
