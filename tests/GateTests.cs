/*
 * Runs the same two checks on each of the twelve gates: the button follows the player in and out,
 * buying needs Money of at least preco, saves the weapon and hides the button, and an owned weapon
 * shows no button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Grade sells Arma1, Gradearma2 to Gradearma12 the weapon of their number.
public class GateTests : SceneTest
{
    /// <summary>
    /// One row per n from 1 to 12: Grade with Arma1, otherwise the Gradearma n class found by name
    /// in Grade's assembly with Arma n.
    /// </summary>
    public static IEnumerable<object[]> Gates = Enumerable.Range(1, 12).Select(n =>
        new object[] { n == 1 ? typeof(Grade) : typeof(Grade).Assembly.GetType("Gradearma" + n), "Arma" + n });

    static dynamic Gate(Type type)
    {
        // dynamic, since the twelve classes share no shown base type; the one frame below runs
        // Start before any trigger.
        dynamic gate = Build(type);
        gate.preco = 40;
        Engine.Frame(0.02f);
        return gate;
    }

    [Theory]
    [MemberData(nameof(Gates))]
    public void BuyingTheWeaponOpensTheGate(Type type, string weapon)
    {
        var gate = Gate(type);
        gate.B1.transform.position = new Vector3(0, 5, 0);
        gate.door1.transform.position = new Vector3(2, 0, 1);
        GameObject botao = gate.Botao, go = gate.gameObject;
        var player = Touching("Player");
        Assert.False(botao.activeSelf);

        go.SendMessage("OnTriggerEnter", player);
        Assert.True(botao.activeSelf);
        go.SendMessage("OnTriggerExit", player);
        Assert.False(botao.activeSelf);

        go.SendMessage("OnTriggerEnter", player);
        // Money equal to preco is enough and leaves 0.
        PlayerPrefs.SetInt("Money", 40);
        gate.Comprar1();
        Assert.Equal(1, PlayerPrefs.GetInt(weapon));
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.False(botao.activeSelf);

        Engine.Frame(0.02f);
        // door1 takes B1's y and keeps its own x and z: (2, 0, 1) with y 5 gives (2, 5, 1), one
        // frame after buying.
        Assert.Equal(new Vector3(2, 5, 1), gate.door1.transform.position);
    }

    [Theory]
    [MemberData(nameof(Gates))]
    public void TooLittleMoneyBuysNothingAndABoughtGateShowsNoButton(Type type, string weapon)
    {
        var gate = Gate(type);
        GameObject botao = gate.Botao, go = gate.gameObject;
        var player = Touching("Player");

        go.SendMessage("OnTriggerEnter", player);
        PlayerPrefs.SetInt("Money", 39);
        gate.Comprar1();
        Assert.Equal(0, PlayerPrefs.GetInt(weapon));
        Assert.Equal(39, PlayerPrefs.GetInt("Money"));
        Assert.True(botao.activeSelf);

        go.SendMessage("OnTriggerExit", player);
        PlayerPrefs.SetInt(weapon, 1);
        go.SendMessage("OnTriggerEnter", player);
        Assert.False(botao.activeSelf);
    }
}
