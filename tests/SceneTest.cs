using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs, a fresh scene named "Level" and time running.
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Level");
        Time.timeScale = 1;
    }

    protected static T Build<T>() where T : MonoBehaviour, new()
    {
        return (T)Build(typeof(T));
    }

    // The script on an object of its own, each GameObject and component field set as the Inspector would.
    protected static MonoBehaviour Build(Type type)
    {
        var add = typeof(GameObject).GetMethod("AddComponent");
        var script = add.MakeGenericMethod(type).Invoke(new GameObject(type.Name), null);
        foreach (var field in type.GetFields().Where(f => typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
        {
            var go = new GameObject(field.Name);
            field.SetValue(script, field.FieldType == typeof(GameObject) ? go : add.MakeGenericMethod(field.FieldType).Invoke(go, null));
        }
        return (MonoBehaviour)script;
    }

    protected static Collider Touching(string tag)
    {
        return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
    }

    protected static void Run(float seconds)
    {
        for (var i = 0; i < Math.Round(seconds / 0.01f); i++)
            Engine.Frame(0.01f);
    }

    protected static string[] Shown(params GameObject[] objects)
    {
        return objects.Where(go => go.activeSelf).Select(go => go.name).ToArray();
    }
}
