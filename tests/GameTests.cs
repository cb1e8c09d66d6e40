/*
 * Plays the game through Game's commands and swipes, then asserts on what the stubs print (ad
 * calls, sounds, links, gizmo lines), on the screen line each command returns and on fields of the
 * scene's components. Each test loads its own scene first. Many tests also set PlayerPrefs keys or
 * Engine.platform before loading, since the game reads them as it starts. Output captures console
 * text around any call.
 */
using UnityEngine;
using Xunit;

// Engine, PlayerPrefs and GameConstants state is static: the tests run one at a time, each from a fresh scene load.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Restores the real console in finally, so a throwing action doesn't leave later tests writing
	/// into the buffer.
	/// </summary>
	static string Output(Action act) {
		var screen = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { act(); } finally { Console.SetOut(screen); }
		return output.ToString();
	}

	static string Run(string command) => Output(() => Game.Command(command));

	/// <summary>The barracks or coin of a hurdle on the track.</summary>
	static Transform Part(string tag, int spawner = 0) =>
		Game.spawners[spawner].currentObject.transform.GetComponentsInChildren<Transform>().First(t => t.gameObject.tag == tag);

	/// <summary>
	/// Swipes right when the part lies at positive x in its hurdle, so the engine ends up in that
	/// part's lane whichever hurdle was spawned.
	/// </summary>
	static void SwipeTo(string tag) => Game.Swipe(Part(tag).localPosition.x > 0);

	[Fact]
	public void MenuStartSetsUpAdsAndAlternatesTheLaunchVideo() {
		PlayerPrefs.SetInt("vid_flag", 0);
		var first = Output(() => Game.Load(0));
		foreach (var call in new[] { "AdMob: load Banner", "AdMob: show banner", "Unity Ads: initialize", "AdColony: configure", "Unity Ads: show" })
			Assert.Contains(call, first);
		Assert.Contains("AdColony: show", Output(() => Game.Load(0)));
	}

	[Fact]
	public void OffAndroidNoAdIsSetUp() {
		Game.Load(1);
		// Switched after the track loaded, so the menu built by 'menu' starts off Android.
		Engine.platform = RuntimePlatform.WindowsEditor;
		Assert.DoesNotMatch("AdMob|initialize|configure", Run("menu"));
	}

	[Fact]
	public void PlayLoadsTheTrack() {
		Game.Load(0);
		Assert.Contains("sound click", Run("play"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ExitDialogOpensClosesAndQuits() {
		Game.Load(0);
		Game.Command("exit");
		Assert.True(Game.menu.ExitDialoge.activeSelf);
		Game.Command("no");
		Assert.False(Game.menu.ExitDialoge.activeSelf);
		Game.Command("yes");
		Assert.True(Engine.quit);
		Engine.quit = false;
	}

	[Theory, InlineData("rate", "click\nopen market://"), InlineData("more", "click\nopen https://play.google.com/store/apps/developer")]
	public void LinksOpenWithAClick(string button, string page) {
		Game.Load(0);
		Assert.Contains(page, Run(button));
	}

	[Fact]
	public void TrainDrivesTowardsItsWaypointLevel() {
		Game.Load(1);
		Game.Command("run 20");
		Assert.Equal(1, Game.train.counter);
		Assert.Equal("(0.00, 0.00, 17.85)", Game.train.transform.position.ToString());
	}

	[Fact]
	public void TrainWrapsFromTheLastWaypointToTheFirst() {
		Game.Load(1);
		Game.train.counter = 3;
		// One unit past the last waypoint (100, 0): one frame must turn the counter back to 0 and
		// face the train along -x toward (0, 0).
		Game.train.transform.position = new Vector3(101, 0, 0);
		Game.Command("run 1");
		Assert.Equal(0, Game.train.counter);
		Assert.Equal(-1, Game.train.transform.forward.x, 3);
	}

	[Fact]
	public void SwipesMoveEveryCarBetweenTheLanes() {
		Game.Load(1);
		Game.Swipe(true);
		Game.Command("run 10");
		Assert.All(Game.lanes.lineswitch, l => Assert.True(l.transform.localPosition.x > 1));
		Game.Swipe(false);
		Game.Command("run 10");
		Assert.All(Game.lanes.lineswitch, l => Assert.True(l.transform.localPosition.x < -1));
	}

	[Fact]
	public void PassedHurdleIsReplacedOnceAfterRespawntime() {
		Game.Load(1);
		SwipeTo("Coins");
		var spawner = Game.spawners[0];
		var first = spawner.currentObject;
		// Waits up to 50 frames for isTrigger to be set. The next 50 frames are the 1-second
		// respawntime at 0.02 s a frame, so the first hurdle stays until one frame more.
		for (int i = 0; i < 50 && !first.GetComponent<HurdleManager>().isTrigger; i++) Game.Command("run 1");
		Game.Command("run 50");
		Assert.Same(first, spawner.currentObject);
		Game.Command("run 1");
		Assert.False(first);
		var second = spawner.currentObject;
		Game.Command("run 5");
		Assert.Same(second, spawner.currentObject);
	}

	[Fact]
	public void ScoreCountsFramesAndCoinsAreCollected() {
		Game.Load(1);
		SwipeTo("Coins");
		var coin = Part("Coins");
		Assert.Contains("sound coin", Run("run 40"));
		Assert.False(coin.gameObject);
		Assert.Equal(1, Game.engine.totalstars);
		// 44 = the load frame + the 3 swipe frames + 40 run frames, one point per frame.
		Assert.Equal(44, Game.engine._totalsession);
	}

	static string Crash() {
		Part("Barracks").position = Game.engine.transform.position;
		return Run("run 1");
	}

	[Fact]
	public void CrashShowsTheScoreAndTheNextMenuItsInterstitial() {
		PlayerPrefs.SetInt("Best_Score", 0);
		Game.Load(1);
		SwipeTo("Barracks");
		var output = Run("run 40");
		var score = Game.engine._totalsession;
		Assert.Contains($"sound blast\nAdMob: load interstitial\nscene 1; open: GameOverDialog; Score {score}, Coins 0, Best {score};", output);
		Assert.Contains("AdMob: show interstitial", Run("menu"));
	}

	[Fact]
	public void RestartKeepsTheHighestBestScore() {
		PlayerPrefs.SetInt("Best_Score", 0);
		Game.Load(1);
		Game.Command("run 10");
		// 12 = load frame + 10 + the crash frame. After restart only the restart frame and the
		// crash frame count, giving 2, and the best stays 12.
		Assert.Contains("Score 12, Coins 0, Best 12", Crash());
		Game.Command("restart");
		Assert.Contains("Score 2, Coins 0, Best 12", Crash());
	}

	[Theory, InlineData(false), InlineData(true)]
	public void NothingMovesOrCountsWhilePausedOrAfterACrash(bool crash) {
		Game.Load(1);
		Game.Command("run 5");
		var frozen = crash ? Crash() : Run("pause");
		var hurdle = Game.spawners[1].currentObject;
		hurdle.GetComponent<HurdleManager>().isTrigger = true;
		// The second spawner's coin and barracks are put on the engine and its hurdle marked
		// passed, so any script that still ran would collect, crash or respawn.
		Part("Coins", 1).position = Part("Barracks", 1).position = Game.engine.transform.position;
		Game.Swipe(true);
		// [^2] is the last screen line, since the output ends in a newline. Appending the score
		// means the screen and the score must both stay as they were.
		Assert.Equal(frozen.Split('\n')[^2] + Game.engine._totalsession, Run("run 60").TrimEnd() + Game.engine._totalsession);
		Assert.Same(hurdle, Game.spawners[1].currentObject);
	}

	[Fact]
	public void PauseAndResume() {
		Game.Load(1);
		Assert.Contains("open: PauseDialog", Run("pause"));
		var position = Game.train.transform.position;
		Assert.Contains("open: ;", Run("resume"));
		Assert.NotEqual(position, Game.train.transform.position);
	}

	[Fact]
	public void MenuLeavesUnpaused() {
		Game.Load(1);
		Game.Command("pause");
		Game.Command("menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(GameConstants.isGamepaused);
	}

	[Fact]
	public void TrackGizmoJoinsEachWaypointToTheNext() {
		Game.Load(1);
		Assert.StartsWith("line (0.00, 0.00, 0.00) to (0.00, 0.00, 100.00), red\nline (0.00, 0.00, 100.00) to (100.00, 0.00, 100.00), red\n"
			+ "line (100.00, 0.00, 100.00) to (100.00, 0.00, 0.00), red\nscene 1", Run("gizmos"));
	}

	static string Ads(int level) => Output(() => AdsTest.Toggle_ads(level));

	[Fact]
	public void ToggleAdsNeverRepeatsANetwork() {
		Engine.platform = RuntimePlatform.Android;
		AdsTest.ResetToggles();
		// Joined with '|', the five calls must give AdMob, nothing, Leadbolt, nothing, AdMob; an
		// empty output shows as '||'.
		Assert.Matches("^AdMob[^|]*[|][|]Leadbolt[^|]*[|][|]AdMob", string.Join("|", new[] { 2, 4, 3, 5, 2 }.Select(Ads)));
		AdsTest.ResetToggles();
		Assert.StartsWith("AdMob", Ads(2));
		Engine.platform = RuntimePlatform.WindowsEditor;
		AdsTest.ResetToggles();
		Assert.Empty(Ads(2));
	}

	[Fact]
	public void NetworkCallsReachTheirNetworks() {
		// The cast lets + combine the method groups into one delegate that runs them in order.
		// MoveNext runs each coroutine only to its first yield.
		var output = Output((Action)AdsTest.ShowAlertAd + AdsTest.ShowLeadboltIntertestial + AdsTest.ShowLeadboltAudioAD
			+ AdsTest.InitializeChartboost + AdsTest.ShowChatboost + (() => AdsTest.InitializeUnityAds(true))
			+ (() => AdsTest.displayunityads().MoveNext()) + AdsTest.InitializeAdsColony + (() => AdsTest.DisplayColonyAds().MoveNext()));
		Assert.Matches("Leadbolt: load display.*\n.*display.*\n.*Leadbolt: load audio.*\nChartboost: cache.*\nChartboost: show.*\n"
			+ "Unity Ads: initialize.*\nUnity Ads: show.*\nAdColony: configure.*\nAdColony: show", output);
	}
}
