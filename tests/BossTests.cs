/*
 * Checks DetectDrummy: a Player collider changes nothing, a Grade one hides Drummy and shows
 * Drummy2 and BOSS, and FimDaFase restores timeScale and loads teste.
 */
using MadLevelManager;
using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
    [Fact]
    public void OnlyAGradeColliderSwapsDrummyForTheBoss()
    {
        var boss = Build<DetectDrummy>();
        boss.Drummy2.SetActive(false);
        boss.BOSS.SetActive(false);
        Engine.Frame(0.02f);

        boss.gameObject.SendMessage("OnTriggerEnter", Touching("Player"));
        Assert.Equal(new[] { "Drummy" }, Shown(boss.Drummy, boss.Drummy2, boss.BOSS));

        boss.gameObject.SendMessage("OnTriggerEnter", Touching("Grade"));
        Assert.Equal(new[] { "Drummy2", "BOSS" }, Shown(boss.Drummy, boss.Drummy2, boss.BOSS));
        // Find skips inactive objects, and Destroy also removes one from the scene, so null means
        // Drummy is gone.
        Assert.Null(GameObject.Find("Drummy"));
    }

    [Fact]
    public void EndOfStageRestoresTimeAndLoadsTeste()
    {
        Time.timeScale = 0;
        Build<DetectDrummy>().FimDaFase();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("teste", MadLevel.currentLevelName);
    }
}
