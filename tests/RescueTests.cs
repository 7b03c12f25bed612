/*
 * Checks Resgate: the rescue count, icons and reward, the star rules for the countdown and the
 * count-up clock, and the ends by death, a lost civilian or time running out, each showing Panel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RescueTests : SceneTest
{
    /// <summary>
    /// Each icon gets a SpriteRenderer, which Build does not add and a rescue colors, and starts
    /// hidden so the checks see which ones Start shows.
    /// </summary>
    static Resgate Mission(int maximo, bool countdown, float tres, float duas, float uma)
    {
        var mission = Build<Resgate>();
        mission.maximo = maximo;
        mission.ResgateTempo = countdown;
        mission.TresEstrelas = tres;
        mission.DuasEstrelas = duas;
        mission.UmaEstrela = uma;
        foreach (var icon in Icons(mission))
        {
            icon.AddComponent<SpriteRenderer>();
            icon.SetActive(false);
        }
        return mission;
    }

    static GameObject[] Icons(Resgate mission)
    {
        return new[] { mission.Refem1, mission.Refem2, mission.Refem3, mission.Refem4, mission.Refem5 };
    }

    static string[] Stars(Resgate mission)
    {
        return Shown(mission.Panel, mission.Estrela_1, mission.Estrela_2, mission.Estrela_3);
    }

    [Fact]
    public void RescuingEveryCivilianPaysForTheTimeLeftAndSavesTheStars()
    {
        PlayerPrefs.SetInt("Money", 10);
        var mission = Mission(2, true, 15, 10, 5);
        mission.DinheiroFase = 50;
        Engine.Frame(0);
        Assert.Equal("Mission: Save 2 Civil", mission.Civil.text);
        // With maximo 2, only the first two icons show.
        Assert.Equal(new[] { "Refem1", "Refem2" }, Shown(Icons(mission)));
        Assert.True(mission.TextoResgatou.activeSelf);

        Run(2.5f);
        Assert.Equal("17", mission.Tempo.text);
        Assert.Equal("17", mission.TempoPanel.text);

        var civilian = Touching("Resgatado");
        mission.gameObject.SendMessage("OnTriggerEnter", civilian);
        Assert.Equal(100f, mission.Refem1.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal("1 Civil Rescued", mission.Civil.text);
        // The touched civilian is hidden, and with one of two rescued no panel shows yet.
        Assert.False(civilian.gameObject.activeSelf);
        Assert.Empty(Stars(mission));

        mission.gameObject.SendMessage("OnTriggerEnter", Touching("Resgatado"));
        Assert.Equal(100f, mission.Refem2.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal("2 Civilians Rescued", mission.Civil.text);
        // The reward shown, 850, is added to the 10 already saved: 860.
        Assert.Equal(860, PlayerPrefs.GetInt("Money"));
        Assert.Equal("$ 850", mission.Money.text);
        // Stars and completion are saved under Level_ followed by the property.
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "star_1", "star_2", "star_3", "completed" }.Select(p => PlayerPrefs.GetInt("Level_" + p)));
        Assert.Equal(new[] { "Panel", "Estrela_1", "Estrela_2", "Estrela_3" }, Stars(mission));
        Assert.Equal(0, Time.timeScale);
    }

    // The countdown gives more stars for more time left, the count-up clock for less time taken.
    [Theory]
    [InlineData(true, 15f, 3)]
    [InlineData(true, 10f, 2)]
    [InlineData(true, 5f, 1)]
    [InlineData(true, 0.5f, 1)]
    [InlineData(false, 5f, 3)]
    [InlineData(false, 15f, 2)]
    [InlineData(false, 25f, 1)]
    [InlineData(false, 40f, 1)]
    public void StarsFollowTheClockThresholds(bool countdown, float time, int stars)
    {
        // Countdown thresholds fall (15, 10, 5) and reward time left at or above them; count-up
        // ones rise (10, 20, 30) and reward time taken below them. Past the last one, as with 0.5
        // s left or 40 s taken, there is still one star.
        var mission = countdown ? Mission(1, true, 15, 10, 5) : Mission(1, false, 10, 20, 30);
        mission.time = time;
        // Frame(0) lets Start run without moving the set time.
        Engine.Frame(0);
        mission.gameObject.SendMessage("OnTriggerEnter", Touching("Resgatado"));

        Assert.Equal(stars, Stars(mission).Count(name => name.StartsWith("Estrela")));
        // Star k is saved as 1 for each k up to the count: two stars give 1, 1, 0.
        Assert.Equal(new[] { 1, 2, 3 }.Select(k => k <= stars ? 1 : 0), new[] { 1, 2, 3 }.Select(k => PlayerPrefs.GetInt("Level_star_" + k)));
        Assert.Equal(1, PlayerPrefs.GetInt("Level_completed"));
        Assert.True(mission.Panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("Morto", "YOU ARE DEAD")]
    [InlineData("Refem", "CIVIL DEAD")]
    public void DeathOrALostCivilianEndsTheMissionAndFreezesTimeASecondLater(string flag, string message)
    {
        var mission = Mission(1, true, 15, 10, 5);
        Engine.Frame(0);
        // Set after Start: the end shows at 0.5 s with timeScale still 1, which drops to 0 only
        // between 1.0 and 1.6 s.
        PlayerPrefs.SetInt(flag, 1);
        Engine.Frame(0.5f);
        Assert.Equal(message, mission.NomeTime.text);
        Assert.Equal(new[] { "Panel" }, Stars(mission));
        Assert.Equal(1, Time.timeScale);

        Engine.Frame(0.5f);
        Assert.Equal(1, Time.timeScale);
        Engine.Frame(0.6f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("20", mission.Tempo.text);
        // The flag is cleared back to 0.
        Assert.Equal(0, PlayerPrefs.GetInt(flag));
    }

    [Fact]
    public void TheClockReachingZeroIsTimeOver()
    {
        var mission = Mission(1, true, 15, 10, 5);
        mission.time = 1;
        Engine.Frame(0);
        // With time 1, after 0.6 s the panel clock reads 0 and there is no message yet; at 1.2 s
        // TIME OVER appears.
        Engine.Frame(0.6f);
        Assert.Equal("0", mission.TempoPanel.text);
        // It is null because the Text that Build adds starts with no text.
        Assert.Null(mission.NomeTime.text);

        Engine.Frame(0.6f);
        Assert.Equal("TIME OVER", mission.NomeTime.text);
        Assert.Equal("", mission.TempoPanel.text);
        Assert.Equal(new[] { "Panel" }, Stars(mission));
        Assert.True(mission.Resgatou);
    }
}
