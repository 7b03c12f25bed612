/*
 * Checks Controlador_patentes over the saved Patente and Experiencia: a first run saves rank 0,
 * experience past the threshold raises the rank by one and keeps the excess, and rank 13 keeps
 * both.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RankTests : SceneTest
{
    static GameObject[] Badges(Controlador_patentes ranks)
    {
        // The badges are the public Pt fields; the checks expect only the current rank's to be
        // active.
        return typeof(Controlador_patentes).GetFields().Where(f => f.Name.StartsWith("Pt")).Select(f => (GameObject)f.GetValue(ranks)).ToArray();
    }

    [Fact]
    public void FirstRunSavesRankZeroAndShowsOnlyTheFirstBadge()
    {
        var ranks = Build<Controlador_patentes>();
        ranks.XpForLevel = 300;
        Engine.Frame(0.02f);

        Assert.True(PlayerPrefs.HasKey("Patente"));
        Assert.Equal(0, PlayerPrefs.GetInt("Patente"));
        Assert.Equal(new[] { "Pt" }, Shown(Badges(ranks)));
        Assert.Equal(1, ranks.Patentes.GetInteger("Patente"));
    }

    [Fact]
    public void ExperiencePastTheThresholdRaisesTheRankAndKeepsTheRest()
    {
        PlayerPrefs.SetInt("Patente", 1);
        PlayerPrefs.SetFloat("Experiencia", 500);
        var ranks = Build<Controlador_patentes>();
        Engine.Frame(0.02f);

        // XP shows experience over threshold: 500 over 450 at rank 1, so the rank becomes 2 and
        // 500 - 450 = 50 is kept.
        Assert.Equal("500/450", ranks.XP.text);
        Assert.Equal(2, PlayerPrefs.GetInt("Patente"));
        Assert.Equal(50, PlayerPrefs.GetFloat("Experiencia"));
        Assert.Equal(new[] { "Pt2" }, Shown(Badges(ranks)));
        Assert.Equal(2, ranks.Patentes.GetInteger("Patente"));

        // The next frame shows rank 2's threshold, 675, and the bar fills 50 / 675.
        Engine.Frame(0.02f);
        Assert.Equal("50/675", ranks.XP.text);
        Assert.Equal(50f / 675, ranks.BarraXP.fillAmount);
    }

    [Fact]
    public void TheTopRankKeepsItsBadgeAndExperience()
    {
        PlayerPrefs.SetInt("Patente", 13);
        PlayerPrefs.SetFloat("Experiencia", 80000);
        var ranks = Build<Controlador_patentes>();
        Engine.Frame(0.02f);

        Assert.Equal(13, PlayerPrefs.GetInt("Patente"));
        Assert.Equal(80000, PlayerPrefs.GetFloat("Experiencia"));
        Assert.Equal(new[] { "Pt13" }, Shown(Badges(ranks)));
    }
}
