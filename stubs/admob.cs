// Plain stand-in for the admob plugin's ad service, which can't be had here: no network and no
// real ads. It keeps what it is given, loads an interstitial at once and logs the one it shows.
using UnityEngine;

namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public enum AdmobGender
    {
        MALE
    }

    public static class AdmobEvent
    {
        public const string onAdLoaded = "onAdLoaded";
    }

    public class Admob
    {
        static Admob instance;
        public AdmobEventHandler bannerEventHandler, interstitialEventHandler, rewardedVideoEventHandler, nativeBannerEventHandler;
        public string bannerId, interstitialId;
        public AdmobGender gender;
        public string[] keywords;
        bool interstitialLoaded;

        public static Admob Instance()
        {
            if (instance == null) instance = new Admob();
            return instance;
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            this.bannerId = bannerId;
            this.interstitialId = interstitialId;
        }

        public void setGender(AdmobGender gender)
        {
            this.gender = gender;
        }

        public void setKeywords(string[] keywords)
        {
            this.keywords = keywords;
        }

        public void loadInterstitial()
        {
            interstitialLoaded = true;
            if (interstitialEventHandler != null) interstitialEventHandler(AdmobEvent.onAdLoaded, "");
        }

        // A loaded interstitial stays ready.
        public bool isInterstitialReady()
        {
            return interstitialLoaded;
        }

        public void showInterstitial()
        {
            if (interstitialLoaded) Debug.Log("admob: showing interstitial " + interstitialId);
        }
    }
}
