/*
 * Checks that the menu shows the saved Money as "$ n" and that each button loads its scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MoneyFollowsTheSavedValue()
    {
        PlayerPrefs.SetInt("Money", 30);
        var menu = Build<Menu>();
        Engine.Frame(0.02f);
        Assert.Equal("$ 30", menu.Money.text);

        // Changed with no rebuild: the text follows on the next frame, so the saved value is read
        // again after Start.
        PlayerPrefs.SetInt("Money", 45);
        Engine.Frame(0.02f);
        Assert.Equal("$ 45", menu.Money.text);
    }

    [Fact]
    public void ButtonsLoadTheirScenes()
    {
        var buttons = Build<LevelManage>();
        buttons.Play();
        Assert.Equal("Objective", SceneManager.GetActiveScene().name);
        buttons.Shop();
        Assert.Equal("Shop", SceneManager.GetActiveScene().name);
        buttons.Lack();
        Assert.Equal("teste", SceneManager.GetActiveScene().name);
        buttons.Menu();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}
