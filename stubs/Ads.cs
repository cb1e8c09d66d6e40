// Stand-in for the ad SDKs that the game calls (AdMob, Leadbolt, Chartboost, AdColony, Unity Ads): ad services are
// not rebuilt here. No ad is served; each call prints what it was asked to do, and each keeps the state that its
// callers rely on: a loaded interstitial, an initialized service, configured zones.

public class AdmobAd {
	public enum BannerAdType { Banner }
	public enum AdLayout { Horizontalcenter }
	static AdmobAd instance = new AdmobAd();
	bool interstitial;

	public static AdmobAd Instance() => instance;
	public void LoadBannerAd(BannerAdType type, AdLayout layout) => Console.WriteLine($"AdMob: load {type} ad, {layout}");
	public void ShowBannerAd() => Console.WriteLine("AdMob: show banner");

	public void LoadInterstitialAd(bool display) {
		Console.WriteLine("AdMob: load interstitial");
		interstitial = true;
		if (display) ShowInterstitialAd();
	}

	public void ShowInterstitialAd() {
		Console.WriteLine(interstitial ? "AdMob: show interstitial" : "AdMob: no interstitial loaded");
		interstitial = false;
	}
}

/// <summary>Leadbolt.</summary>
public class AdController {
	public const string TYPE_DISPLAY = "display", TYPE_AUDIO = "audio";
	static string section, type;

	public static void initAdWithSectionId(string sectionId, string adType) {
		section = sectionId;
		type = adType;
	}
	public static void loadAd() => Console.WriteLine($"Leadbolt: load {type} ad, section '{section}'");
	public static void loadAudioAd() => loadAd();
}

public class AdColony {
	static List<string> zones = new();

	public static void Configure(string version, string appId, params string[] zoneIds) {
		zones.AddRange(zoneIds);
		Console.WriteLine($"AdColony: configure app '{appId}' version '{version}', zones {string.Join(", ", zoneIds)}");
	}
	public static bool IsVideoAvailable(string zoneId) => zones.Contains(zoneId);
	public static void ShowVideoAd(string zoneId) => Console.WriteLine($"AdColony: show video in zone '{zoneId}'");
}

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) => Console.WriteLine($"Chartboost: cache interstitial at {location}");
		public static void showInterstitial(CBLocation location) => Console.WriteLine($"Chartboost: show interstitial at {location}");
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		public static void Initialize(string gameId, bool testMode) {
			initialized = true;
			Console.WriteLine($"Unity Ads: initialize game '{gameId}', test mode {testMode}");
		}
		public static bool IsReady() => initialized;
		public static void Show() => Console.WriteLine("Unity Ads: show video");
	}
}
