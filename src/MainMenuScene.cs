/*
 * Runs the main menu. On Android it shows an AdMob banner and interstitial and initializes Unity
 * Ads and AdColony; then, on every platform, it starts one video-ad coroutine. The UI button
 * handlers play a click sound and then load the game scene, open store pages, or show and hide the
 * exit dialog before quitting.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScene : MonoBehaviour {
	public GameObject Play,Exit;
	public Camera ControllerCamera;
	private RaycastHit hit;
	public AudioClip click;
	public GameObject ExitDialoge;
	public GameObject Yes,No;
	private bool isActive;
	public GameObject Mainmenu;
	public GameObject MoreApps;
	public static bool IsgameStarted = false;
	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.Android) {

			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Banner,AdmobAd.AdLayout.Horizontalcenter);
			AdmobAd.Instance().ShowBannerAd();
			AdmobAd.Instance().ShowInterstitialAd();
			AdsTest.InitializeUnityAds (false);
			AdsTest.InitializeAdsColony ();
		}
		SetRefrences ();
	}
	
	// Update is called once per frame
	void Update () {
}
	public void MoreAppsLink()
	{
		GetComponent<AudioSource>().PlayOneShot(click);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		Debug.Log ("Called");
	}
	public void Playbutton()
	{
		GetComponent<AudioSource>().PlayOneShot(click);
		
		Application.LoadLevel(1);	
	}
	public void Exitbutton()
	{
		
		ExitDialoge.SetActive(true);
		isActive=true;
		GetComponent<AudioSource>().PlayOneShot(click);
		  
	}
	public void Onyesclick()
	{
		GetComponent<AudioSource>().PlayOneShot(click);
		Application.Quit();
	}
	public void On_noClick()
	{
		isActive =false;
		GetComponent<AudioSource>().PlayOneShot(click);
		ExitDialoge.SetActive(false);
	}
	public void Button_Rateus()
	{
		GetComponent<AudioSource>().PlayOneShot(click);
		Application.OpenURL("market://details?id=com.example.bullet.train.driving");
	}
	
	/// <summary>
	/// Alternates video networks on each menu load through the stored vid_flag. A value of 0, which
	/// is also what an unsaved key returns, starts the Unity Ads coroutine and stores 1. A value of
	/// 1 starts AdColony and stores 0, so the next menu load switches back.
	/// </summary>
	void SetRefrences()
	{
		if(PlayerPrefs.GetInt("vid_flag")==0)
		{
			StartCoroutine(AdsTest.displayunityads());
			PlayerPrefs.SetInt("vid_flag",1);
		}
		else
		{
			StartCoroutine(AdsTest.DisplayColonyAds());
			PlayerPrefs.SetInt("vid_flag",0);
		}
	}

}
