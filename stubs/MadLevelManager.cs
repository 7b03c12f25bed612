// Small working replacement of the Mad Level Manager asset, which can't be had here: levels are
// scenes loaded through the engine stand-in, and a level's properties are kept in PlayerPrefs
// under the level's name and the property.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public static string currentLevelName { get { return SceneManager.GetActiveScene().name; } }

        public static void LoadLevelByName(string levelName)
        {
            SceneManager.LoadScene(levelName);
        }
    }

    public static class MadLevelProfile
    {
        public static void SetLevelBoolean(string levelName, string property, bool value)
        {
            PlayerPrefs.SetInt(levelName + "_" + property, value ? 1 : 0);
        }

        public static void SetCompleted(string levelName, bool completed)
        {
            SetLevelBoolean(levelName, "completed", completed);
        }
    }
}
