/*
 * xUnit tests that run the game's scripts on the stubs: each builds GameObjects, sends Unity's
 * messages by hand and checks stub counters and flags. Much of the state is static (ad counters,
 * _forEachAdPlugin.Instance, the Unity Ads game id, StartApp flags), so the constructor resets it
 * and the assembly attribute turns off parallel runs, which would let tests overwrite each other's
 * statics. Helpers build pedestrians, cars and ad plugins, and they read the plugin's private
 * BannerView fields by reflection.
 */
using System;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using StartApp;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	public GameTests () {
		// This is cleared because a later plugin's Awake leaves an existing Instance in place, as
		// AdsStartSetsUpEveryNetwork checks.
		_forEachAdPlugin.Instance = null;
		Advertisement.gameId = null;
		Advertisement.viewerSkips = false;
		// xUnit creates a new GameTests for each test, so this reset runs before every one of
		// them.
		Advertisement.shown = InterstitialAd.shown = StartAppWrapper.adsShown = 0;
		StartAppWrapper.initialized = StartAppWrapper.splashShown = StartAppWrapper.adLoaded = AppLovin.initialized = false;
	}

	static GameObject Pedestrian (bool agent) {
		GameObject pedestrian = new GameObject ("Pedestrian");
		pedestrian.AddComponent<Animator> ();
		if (agent) pedestrian.AddComponent<NavMeshAgent> ();
		return pedestrian;
	}

	static bool Walking (GameObject pedestrian) { return pedestrian.GetComponent<Animator> ().GetBool ("IsWalking"); }

	static Vector3 Destination (GameObject pedestrian) { return pedestrian.GetComponent<NavMeshAgent> ().destination; }

	/// <summary>
	/// The fields are set before Awake because setup reads them there; the default "UnityId" is not
	/// all digits, so Unity Ads never becomes ready with it.
	/// </summary>
	static _forEachAdPlugin Ads (GameMode gameMode, string unityAdId = "UnityId") {
		_forEachAdPlugin ads = new GameObject ("Ads").AddComponent<_forEachAdPlugin> ();
		ads.gameMode = gameMode;
		ads.unityAdId = unityAdId;
		ads.gameObject.SendMessage ("Awake");
		return ads;
	}

	static BannerView View (_forEachAdPlugin ads, string field) {
		return (BannerView)typeof (_forEachAdPlugin).GetField (field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (ads);
	}

	[Fact]
	public void WalkSendsEachEntryToTheTargetUntilOneLacksAnAgent () {
		Transform target = new GameObject ("Target").transform;
		target.position = new Vector3 (1, 2, 3);
		// The third entry has no agent: the call throws there, so entries 0 and 1
		// (pedestrians[..2]) walk to the target and entry 3 is never reached.
		GameObject[] pedestrians = { Pedestrian (true), Pedestrian (true), Pedestrian (false), Pedestrian (true) };
		AnimationCOntrol control = new GameObject ("Control").AddComponent<AnimationCOntrol> ();
		control.Animator = pedestrians;
		control.target = target;
		control.gameObject.SendMessage ("Awake");
		Assert.Throws<NullReferenceException> (() => AnimationCOntrol.instance.CharacterControl ());
		Assert.All (pedestrians[..2], p => Assert.True (Walking (p) && Destination (p).Equals (target.position)));
		Assert.False (Walking (pedestrians[3]));
	}

	[Fact]
	public void StopSendsTheAgentsToTheTargetAndLeavesIsWalking () {
		Transform target = new GameObject ("Target").transform;
		target.position = new Vector3 (4, 0, 2);
		GameObject walker = Pedestrian (true), idle = Pedestrian (true);
		walker.GetComponent<Animator> ().SetBool ("IsWalking", true);
		AnimationStop stop = new GameObject ("Stop").AddComponent<AnimationStop> ();
		stop.Animat = new [] { walker, idle };
		stop.target = target;
		stop.gameObject.SendMessage ("Start");
		Assert.True (Destination (walker).Equals (target.position) && Destination (idle).Equals (target.position));
		// AnimationStop moves both agents but leaves IsWalking as it was: true for the walker and
		// unset (false) for the idle one.
		Assert.True (Walking (walker) && !Walking (idle));
	}

	/// <summary>
	/// The collider is on a child whose transform parent is the car, so the station has to search
	/// the parents to reach RCC_CarControllerV3.
	/// </summary>
	static Collider Car (string tag, out RCC_CarControllerV3 vehicle) {
		GameObject car = new GameObject ("Car"), body = new GameObject ("Body");
		car.tag = tag;
		vehicle = car.AddComponent<RCC_CarControllerV3> ();
		body.transform.parent = car.transform;
		return body.AddComponent<Collider> ();
	}

	[Fact]
	public void RefuelFillsOnlyThePlayersCarWhileItStays () {
		RCC_FuelStation station = new GameObject ("Station").AddComponent<RCC_FuelStation> ();
		station.refillSpeed = 5f;
		Collider player = Car ("player", out RCC_CarControllerV3 playerCar), other = Car ("Untagged", out RCC_CarControllerV3 otherCar);
		// An untagged car gets no fuel.
		station.gameObject.SendMessage ("OnTriggerStay", other);
		Assert.Equal (0f, otherCar.fuelTank);
		// 50 stays × 0.02 s × 5 = 5; the check allows 3 decimals because summing 0.1 fifty times
		// in float drifts.
		for (int step = 0; step < 50; step++) station.gameObject.SendMessage ("OnTriggerStay", player);
		Assert.Equal (5f, playerCar.fuelTank, 3);
		station.gameObject.SendMessage ("OnTriggerExit", player);
		// After the exit, a stay by another car adds nothing to the player's tank.
		station.gameObject.SendMessage ("OnTriggerStay", other);
		Assert.Equal (5f, playerCar.fuelTank, 3);
		Assert.Equal (0f, otherCar.fuelTank);
	}

	[Fact]
	public void AdsStartSetsUpEveryNetwork () {
		_forEachAdPlugin test = Ads (GameMode.TEST, "1234567");
		Assert.Same (test, _forEachAdPlugin.Instance);
		Assert.True (AppLovin.initialized);
		Assert.Equal ("true", AppLovin.testAdsEnabled);
		// In TEST mode every Admob id is expected to have this test prefix, which also has the
		// ca-app-pub-digits/digits form that the stub fills.
		Assert.All (new [] { test.bannerLeftAndroid, test.bannerRightAndroid, test.nativeLeftAndriod, test.nativeRightAndriod, test.bannerIOS, test.nativeLeftIOS, test.nativeRightIOS, test.adUnitIdInterstitial },
			id => Assert.StartsWith ("ca-app-pub-3940256099942544/", id));
		Assert.True (test.IsAdmobAvailable ());
		Assert.Equal ("1234567", Advertisement.gameId);
		Assert.True (StartAppWrapper.splashShown);
		AdRequest request = View (test, "bannerLeft").request;
		Assert.Equal (new [] { "game" }, request.keywords);
		// The request is expected to hold five test devices, with the simulator first.
		Assert.Equal (5, request.testDevices.Count);
		Assert.Equal (AdRequest.TestDeviceSimulator, request.testDevices[0]);
		// A second setup keeps the first Instance but still switches AppLovin to "false";
		// production ids such as "BannerLeftAndriod" do not match Admob's form, so they never
		// fill.
		_forEachAdPlugin production = Ads (GameMode.PRODUCTION);
		Assert.Same (test, _forEachAdPlugin.Instance);
		Assert.Equal ("false", AppLovin.testAdsEnabled);
		Assert.Equal ("BannerLeftAndriod", production.bannerLeftAndroid);
		Assert.True (Advertisement.testMode);
	}

	[Fact]
	public void BannersShowAndFollowTheScene () {
		_forEachAdPlugin ads = Ads (GameMode.TEST);
		BannerView top = View (ads, "bannerTop"), left = View (ads, "bannerLeft"), right = View (ads, "bannerRight");
		ads.ShowBanner ();
		Assert.True (top.shown && left.shown && right.shown);
		Assert.Equal (ads.bannerIOS, top.adUnitId);
		// HideBannerExtra hides the side banners in MainMenu and Garage and shows them again in
		// GamePlay, while the top banner stays.
		SceneManager.LoadScene ("MainMenu");
		ads.HideBannerExtra ();
		Assert.True (top.shown && !left.shown && !right.shown);
		SceneManager.LoadScene ("Garage");
		ads.HideBannerExtra ();
		Assert.False (left.shown || right.shown);
		SceneManager.LoadScene ("GamePlay");
		ads.HideBannerExtra ();
		Assert.True (left.shown && right.shown);
	}

	[Fact]
	public void SideRectanglesAreCreatedOnceThenShownAndHidden () {
		_forEachAdPlugin ads = Ads (GameMode.TEST);
		ads.ShowNativeleft ();
		ads.ShowNativeRight ();
		BannerView left = View (ads, "nativeLeft"), right = View (ads, "nativeRight");
		Assert.True (left.shown && right.position == AdPosition.BottomRight);
		ads.HideNativeleft ();
		ads.HideNativeRight ();
		Assert.False (left.shown || right.shown);
		ads.ShowNativeleft ();
		// Showing again reuses the same BannerView instead of creating a new one.
		Assert.Same (left, View (ads, "nativeLeft"));
		Assert.True (left.shown);
	}

	[Fact]
	public void InterstitialFallsBackFromAdmobToUnityToStartApp () {
		// TEST ids fill, so Admob shows the interstitial.
		Ads (GameMode.TEST).ShowInterstital ();
		Assert.Equal (1, InterstitialAd.shown);
		// Production Admob ids fail, and the digits-only id makes Unity Ads ready, so Unity Ads
		// shows it.
		Ads (GameMode.PRODUCTION, "1234567").ShowInterstital ();
		Assert.Equal (1, InterstitialAd.shown);
		Assert.Equal (1, Advertisement.shown);
		// When neither network is ready, StartApp shows nothing on the first call and one ad on
		// the second, because its stub shows only an ad that an earlier loadAd loaded.
		_forEachAdPlugin neither = Ads (GameMode.PRODUCTION);
		neither.ShowInterstital ();
		Assert.Equal (0, StartAppWrapper.adsShown);
		neither.ShowInterstital ();
		Assert.Equal (1, StartAppWrapper.adsShown);
		Assert.Equal (1, Advertisement.shown);
	}

	[Fact]
	public void OnlyARewardedVideoWatchedToTheEndCountsAReward () {
		GameManager manager = new GameObject ("GameManager").AddComponent<GameManager> ();
		manager.gameObject.SendMessage ("Awake");
		_forEachAdPlugin ads = Ads (GameMode.TEST, "1234567");
		Assert.True (ads.IsRewardedAvailable ());
		ads.ShowUnityRewardedVideo ();
		Assert.Equal (1, manager.watchedAds);
		// A skipped video counts no reward.
		Advertisement.viewerSkips = true;
		ads.ShowUnityRewardedVideo ();
		Advertisement.viewerSkips = false;
		// This new plugin re-initializes Unity Ads with the non-digit "UnityId", so the first
		// plugin's rewarded check turns false too: it reads the shared static state.
		Ads (GameMode.TEST);
		Assert.False (ads.IsRewardedAvailable ());
		ads.ShowUnityRewardedVideo ();
		Assert.Equal (1, manager.watchedAds);
	}

	[Fact]
	public void AFailedLeftBannerLoadInitializesStartApp () {
		// TEST banners load, so StartApp stays uninitialized; the failed PRODUCTION left banner,
		// whose failure reaches its handler once the handler is attached, initializes it.
		Ads (GameMode.TEST);
		Assert.False (StartAppWrapper.initialized);
		Assert.False (View (Ads (GameMode.PRODUCTION), "bannerLeft").loaded);
		Assert.True (StartAppWrapper.initialized);
	}
}
