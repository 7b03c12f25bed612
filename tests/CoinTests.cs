/*
 * Checks Moedas: a Player collider adds Coin to the saved Money, leaves a sound copy where the
 * coin was and hides the coin, while any other tag does nothing.
 */
using UnityEngine;
using Xunit;

public class CoinTests : SceneTest
{
    [Fact]
    public void ThePlayerTakesTheCoin()
    {
        PlayerPrefs.SetInt("Money", 10);
        var coin = Build<Moedas>();
        coin.Coin = 25;
        coin.transform.position = new Vector3(3, 1, 0);
        Engine.Frame(0.02f);

        coin.gameObject.SendMessage("OnTriggerEnter", Touching("Player"));
        Assert.Equal(35, PlayerPrefs.GetInt("Money"));
        Assert.Equal(new Vector3(3, 1, 0), GameObject.Find("CoinAudio(Clone)").transform.position);
        Assert.False(coin.gameObject.activeSelf);
    }

    [Fact]
    public void AnotherTagLeavesTheCoin()
    {
        var coin = Build<Moedas>();
        coin.Coin = 25;
        Engine.Frame(0.02f);

        coin.gameObject.SendMessage("OnTriggerEnter", Touching("Enemy"));
        // No Money was saved and a missing key reads 0, so 0 means nothing was added.
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.Null(GameObject.Find("CoinAudio(Clone)"));
        Assert.True(coin.gameObject.activeSelf);
    }
}
