/*
 * Sets up the admob plugin singleton on Start, wiring a logging handler for banner, interstitial,
 * rewarded video and native banner events before initialising it with two ad unit strings, a
 * gender and keywords. Each frame until Mostrou becomes true, Update shows an interstitial if one
 * is ready or asks for a load otherwise, and the interstitial handler also shows one as soon as a
 * load event arrives.
 */
using UnityEngine;

public class admobdemo : MonoBehaviour
{
	private admob.Admob ad;
	/// <summary>
	/// Once true, Update stops polling, so setting it in the Inspector skips the interstitial
	/// entirely.
	/// </summary>
	public bool Mostrou;

	void Start ()
	{
		Debug.Log ("start unity demo-------------");
		initAdmob (); 
	}
	void Update ()
	{
		if (Mostrou == false) {
			if (ad.isInterstitialReady ()) {
				Mostrou = true;
				ad.showInterstitial ();
			} else {
				ad.loadInterstitial ();
			}
		}
	}

	private void initAdmob ()
	{


		ad = admob.Admob.Instance ();
		ad.bannerEventHandler += onBannerEvent;
		ad.interstitialEventHandler += onInterstitialEvent;
		ad.rewardedVideoEventHandler += onRewardedVideoEvent;
		ad.nativeBannerEventHandler += onNativeBannerEvent;

		ad.initAdmob ("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/0000000000");
		ad.setGender (admob.AdmobGender.MALE);
		string[] strs = new string[] {"Shooting", "Game", "War", "Shoot", "Action"};

		ad.setKeywords (strs);

		Debug.Log ("admob inited -------------");

	}

	private void onInterstitialEvent (string eventName, string msg)
	{
		Debug.Log ("handler onAdmobEvent---" + eventName + "   " + msg);
		if (eventName == admob.AdmobEvent.onAdLoaded) {
			admob.Admob.Instance ().showInterstitial ();
		}
	}

	private void onBannerEvent (string eventName, string msg)
	{
		Debug.Log ("handler onAdmobBannerEvent---" + eventName + "   " + msg);

	}


	private void onRewardedVideoEvent (string eventName, string msg)
	{
		Debug.Log ("handler onRewardedVideoEvent---" + eventName + "   " + msg);

	}

	private void onNativeBannerEvent (string eventName, string msg)
	{
		Debug.Log ("handler onAdmobNativeBannerEvent---" + eventName + "   " + msg);

	}
}
