/*
 * Static helpers that set up and trigger several ad SDKs from shared ID fields. MainMenuScene
 * initializes Unity Ads and AdColony and starts one of the two display coroutines. Toggle_ads
 * switches interstitials between AdMob and Leadbolt using flags kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class AdsTest {

	public static string UnityAdsId="YOUR_UNITY_ADS_GAME_ID";
	public static string LeadboltIntertestialID=string.Empty;
	public static string LeatboltAudioAd=string.Empty;
	public static string LeatboltAlertID=string.Empty;
	public static string AppID="YOUR_ADCOLONY_APP_ID";
	public static string Appversion=string.Empty;
	public static string ZoneID="YOUR_ADCOLONY_ZONE_ID";
	// Use this for initialization
	void Start () {
	
	}


	public static void ShowAlertAd()
	{
		AdController.initAdWithSectionId(LeatboltAlertID , AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}

	public static void InitializeChartboost()
	{
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public static void ShowChatboost()
	{
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public static void InitializeAdsColony()
	{
		AdColony.Configure(
			Appversion,  // Version of your app
			AppID,
			ZoneID);
	}

	public static void InitializeUnityAds(bool testmode)
	{
		UnityEngine.Advertisements.Advertisement.Initialize(UnityAdsId,testmode);
	}

	/// <summary>
	/// Clearing both flags lets the next Toggle_ads call show an ad whatever the level's parity.
	/// </summary>
	public static  void ResetToggles()
	{
		PlayerPrefs.SetInt("togle_Leatbolt",0);
		PlayerPrefs.SetInt("togle_Admob",0);
	}
	/// <summary>
	/// Runs only on Android. Example: level 4 is even, so with togle_Admob at 0 an AdMob
	/// interstitial loads and togle_Admob becomes 1; level 6 then does nothing until an odd level
	/// shows Leadbolt, which resets togle_Admob to 0.
	/// </summary>
	public static void Toggle_ads(int levelnumber)
	{
		if(Application.platform ==RuntimePlatform.Android)
		{
			if((levelnumber%2)==0)
			{
				if(PlayerPrefs.GetInt("togle_Admob")==0)
				{
					AdmobAd.Instance().LoadInterstitialAd(false);
					PlayerPrefs.SetInt("togle_Admob",1);
					PlayerPrefs.SetInt("togle_Leatbolt",0);
					Debug.Log("Admob Called");
				}
			}
			else
			{
				if(PlayerPrefs.GetInt("togle_Leatbolt")==0)
				{
					ShowLeadboltIntertestial();
					PlayerPrefs.SetInt("togle_Leatbolt",1);
					PlayerPrefs.SetInt("togle_Admob",0);
					Debug.Log("LeatBolt Called");
				}
			}
		}
	}
	public static void ShowLeadboltIntertestial()
	{
		AdController.initAdWithSectionId(LeadboltIntertestialID,AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}

	public static void ShowLeadboltAudioAD()
	{
		AdController.initAdWithSectionId(LeatboltAudioAd,AdController.TYPE_AUDIO);
		AdController.loadAudioAd();
	}

	/// <summary>
	/// Polls once per frame until an ad is ready, then shows it; it needs StartCoroutine on a
	/// MonoBehaviour because this class is not one.
	/// </summary>
	public static IEnumerator displayunityads()
	{
		while(!UnityEngine.Advertisements.Advertisement.IsReady())
			yield return null;
		UnityEngine.Advertisements.Advertisement.Show();
	}


	/// <summary>
	/// Uses the same polling pattern, but for the AdColony video in ZoneID.
	/// </summary>
	public static IEnumerator DisplayColonyAds()
	{
		while(!AdColony.IsVideoAvailable(ZoneID))
			yield return null;
		AdColony.ShowVideoAd(ZoneID);
	}
}
