/*
 * Runs admobdemo for three frames and reads the shared Admob singleton and the console log: the
 * first frame sets it up, registers all four handlers and loads an interstitial, the second shows
 * it and sets Mostrou, and the third logs nothing more.
 */
using System;
using System.IO;
using admob;
using Xunit;

public class AdTests : SceneTest
{
    [Fact]
    public void AsksForAnInterstitialUntilOneIsReadyThenShowsIt()
    {
        var console = Console.Out;
        var log = new StringWriter();
        // Debug.Log and the event handler both write to the console, so it is captured here and
        // put back in finally.
        Console.SetOut(log);
        try
        {
            var demo = Build<admobdemo>();
            UnityEngine.Engine.Frame(0.02f);
            var ad = Admob.Instance();
            Assert.Equal("ca-app-pub-0000000000000000/0000000000", ad.interstitialId);
            Assert.Equal("ca-app-pub-0000000000000000/0000000000", ad.bannerId);
            Assert.Equal(AdmobGender.MALE, ad.gender);
            Assert.Equal(new[] { "Shooting", "Game", "War", "Shoot", "Action" }, ad.keywords);
            Assert.All(new Delegate[] { ad.bannerEventHandler, ad.interstitialEventHandler, ad.rewardedVideoEventHandler, ad.nativeBannerEventHandler }, Assert.NotNull);
            Assert.Contains("handler onAdmobEvent---onAdLoaded", log.ToString());
            Assert.True(ad.isInterstitialReady());
            Assert.False(demo.Mostrou);

            // The log's length here marks where the second frame's output begins.
            var asked = log.ToString().Length;
            UnityEngine.Engine.Frame(0.02f);
            Assert.True(demo.Mostrou);
            Assert.Contains("admob: showing interstitial", log.ToString().Substring(asked));
            var shown = log.ToString().Length;
            UnityEngine.Engine.Frame(0.02f);
            Assert.Equal(shown, log.ToString().Length);
        }
        finally
        {
            Console.SetOut(console);
        }
    }
}
