/*
 * Checks ger_intro's timing with frames whose cumulative lengths fall just either side of each
 * switch, and that modo 1 or 2 replaces both captions with "..." while 0 leaves them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class IntroTests : SceneTest
{
    static ger_intro Intro()
    {
        var intro = Build<ger_intro>();
        intro.tomada2.SetActive(false);
        intro.text1.SetActive(false);
        intro.text2.SetActive(false);
        intro.text3.SetActive(false);
        return intro;
    }

    [Fact]
    public void ShotsAndCreditsChangeOnTheirTimes()
    {
        var intro = Intro();
        // A zero-length first frame runs Start, so the clock counts from 0.
        Engine.Frame(0);
        Engine.Frame(0.399f);
        Assert.False(intro.text1.activeSelf);
        // At 0.401 s text1 is on; at 0.399 s it was still off.
        Engine.Frame(0.002f);
        Assert.True(intro.text1.activeSelf);

        // At 7.189 s the first shot still shows, at 7.191 s the second, and at 7.205 s text2 has
        // replaced text1.
        Engine.Frame(6.788f);
        Assert.Equal(new[] { "tomada1", "text1" }, Shown(intro.tomada1, intro.tomada2, intro.text1, intro.text2));
        Engine.Frame(0.002f);
        Assert.Equal(new[] { "tomada2", "text1" }, Shown(intro.tomada1, intro.tomada2, intro.text1, intro.text2));
        Engine.Frame(0.014f);
        Assert.Equal(new[] { "tomada2", "text2" }, Shown(intro.tomada1, intro.tomada2, intro.text1, intro.text2));

        // At 11.235 s the scene is Level and text3 is off; at 11.25 s text3 is on and teste is
        // loaded.
        Engine.Frame(4.03f);
        Assert.False(intro.text3.activeSelf);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Engine.Frame(0.015f);
        Assert.Equal(new[] { "text3" }, Shown(intro.text2, intro.text3));
        Assert.Equal("teste", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData(0, "Caption")]
    [InlineData(1, "...")]
    [InlineData(2, "...")]
    public void OnlyModeOneOrTwoSetsTheCaptions(int modo, string caption)
    {
        PlayerPrefs.SetInt("modo", modo);
        var intro = Intro();
        intro.p1.text = intro.p2.text = "Caption";
        Engine.Frame(0.02f);
        Assert.Equal(caption, intro.p1.text);
        Assert.Equal(caption, intro.p2.text);
    }
}
