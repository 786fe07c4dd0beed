/*
 * Sets up and fronts the game's ads. Awake registers a static Instance, prepares request settings
 * and ad unit ids, creates AdMob banners, loads an AdMob interstitial, initializes Unity Ads and
 * shows a StartApp splash. Callers then show or hide banners and the lazily created
 * medium-rectangle views, and request interstitials, which fall back from AdMob to Unity Ads to
 * StartApp. Rewarded Unity videos report completion to GameManager.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class _forEachAdPlugin : MonoBehaviour {
	public static  _forEachAdPlugin Instance = null;

	/// <summary>
	/// Order matters here: testDevices and the TEST-mode ids must be set before InitAds and LoadAll
	/// build requests, or the first ads would use Inspector ids and no test devices.
	/// </summary>
	private void Awake(){
		InitInstance ();
		_appLovin.InitAppLovin (gameMode);
		AddTestDevices ();
		SetupTestIds (); 
		InitAds ();
		LoadAll ();
		InitStartApp ();
		Debug.Log("Awake");
	}

	void InitStartApp(){
		//for start app
		StartApp.StartAppWrapper.showSplash();
	}

	[Header("Environment")]
	public GameMode gameMode;

	//Ads
	private InterstitialAd interstitial;
	private BannerView bannerTop, bannerLeft, bannerRight, nativeLeft, nativeRight;
	/// <summary>
	/// Set after the first bannerLeft load failure so StartApp is initialized only once.
	/// </summary>
	private bool startAppBannerShown = false;
	private List<string> testDevices = new List<string>();

	[Header("Admob")]
	[Space(1)]
	[Header("----------------------------------------------------------------")]

	// configibale ad ids
	[Header("Android")]
	[Header("----------------------------------------------------------------")]
	public string bannerLeftAndroid = "BannerLeftAndriod";
	public string bannerRightAndroid = "BannerRightAndriod";
	public string nativeLeftAndriod = "NativeLeftAndriod";
	public string nativeRightAndriod = "NativeRightAndriod";
	[Header("iOS")]
	public string bannerIOS = "BannerIOS";
	public string nativeLeftIOS = "NativeLeftIOS";
	public string nativeRightIOS = "NativeRightIOS";
	[Header("Interstitial")]
	public string adUnitIdInterstitial = "AdmobInterstitial";
	[Header("Unity3D")]
	[Space(1)]
	[Header("----------------------------------------------------------------")]
	public string unityAdId = "UnityId";
	/// <summary>
	/// Unity Ads placement used by the rewarded-video check and show; being private, it is not set
	/// from the Inspector.
	/// </summary>
	string placementId = "rewardedVideo";

	//ids
	private void AddTestDevices(){
		testDevices = new List<string>(){
			"056D0F2F7293E7B6413C75587DC66F84",
			"AA5368BACE4D3FEBE1C13093411C8B00",
			"42CFFCCFFD66A3800631A73BC2563F80",
			"35834AA66EBA4E79A0D662D5B721E0C7"
		};
	}

	private void SetupTestIds(){
		// PRODUCTION keeps the Inspector values; TEST overwrites every AdMob id, so Inspector
		// edits have no effect in TEST mode.
		switch (gameMode){
		case GameMode.PRODUCTION:
			break;
		case GameMode.TEST:
			//android test ids
			bannerLeftAndroid = "ca-app-pub-3940256099942544/6300978111";
			bannerRightAndroid = "ca-app-pub-3940256099942544/6300978111";
			nativeLeftAndriod = "ca-app-pub-3940256099942544/6300978111";
			nativeRightAndriod = "ca-app-pub-3940256099942544/6300978111";
			//ios test ids
			bannerIOS = "ca-app-pub-3940256099942544/2934735716";
			nativeLeftIOS = "ca-app-pub-3940256099942544/2934735716";
			nativeRightIOS = "ca-app-pub-3940256099942544/2934735716";
			//interstitial
			adUnitIdInterstitial = "ca-app-pub-3940256099942544/1033173712";
			break;
		}
	}

	//Banner

	private void InitAds(){
		// If one banner creation throws, the later ones are skipped and their fields stay null,
		// which the show and hide methods' null checks tolerate.
		try {
			InitBannerTop ();
			InitBannerLeft ();
			InitBannerRight ();
		} catch {
		}
	}

	/// <summary>
	/// Every AdMob banner and interstitial request is built here, so the keyword, targeting flags
	/// and extras apply to all of them.
	/// </summary>
	private AdRequest GetRequest(){
		AdRequest.Builder builder =  new AdRequest.Builder()
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new System.DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF");
		return AddTestDevicesToBuilder (builder);
	}

	//returns AdRequest built with appropriate test devices.
	private AdRequest AddTestDevicesToBuilder(AdRequest.Builder builder){
		// With a non-empty list the simulator and each listed device are added; in the Awake order
		// the list already has entries before any request is built.
		if(testDevices != null && testDevices.Count > 0){
			builder = builder.AddTestDevice(AdRequest.TestDeviceSimulator);
			foreach (string device in testDevices){
				builder = builder.AddTestDevice(device);
			}
		}
		return builder.Build ();
	}

	private void InitBannerTop(){
		Debug.Log ("Banner Top For IOS");
		// Uses the iOS id at the top edge whatever the platform.
		bannerTop = new BannerView (bannerIOS, AdSize.Banner, AdPosition.Top);
		AdRequest request = GetRequest ();
		bannerTop.LoadAd (request);
	}

	private void InitBannerLeft(){
		Debug.Log ("Banner Left For Andriod");
		bannerLeft = new BannerView (bannerLeftAndroid, AdSize.Banner, AdPosition.TopLeft);
		AdRequest request = GetRequest ();
		bannerLeft.LoadAd (request);
		// Only this banner carries the failure handler.
		bannerLeft.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
	}

	private void InitBannerRight(){
		Debug.Log ("Banner Right For Andriod");
		bannerRight = new BannerView (bannerRightAndroid, AdSize.Banner, AdPosition.TopRight);

		AdRequest request = GetRequest ();
		bannerRight.LoadAd (request);
	}

	private void InitNativeLeft(){
		// Created on first show and reused afterwards, so each view issues a single request.
		if (nativeLeft == null) {
			Debug.Log ("Native Left For Andriod");
			nativeLeft = new BannerView (nativeLeftAndriod, AdSize.MediumRectangle, AdPosition.BottomLeft);
			AdRequest request = GetRequest ();
			nativeLeft.LoadAd (request);
		}
	}

	private void InitNativeRight(){
		if (nativeRight == null) {
			Debug.Log ("Native Right For Andriod");
			nativeRight = new BannerView (nativeRightAndriod, AdSize.MediumRectangle, AdPosition.BottomRight);
			AdRequest request = GetRequest ();
			nativeRight.LoadAd (request);
		}
	}

	public void ShowBanner(){
		if (bannerTop != null) {
			Debug.Log ("Banner Top Show for IOS");
			bannerTop.Show ();
		}
		if (bannerLeft != null) {
			Debug.Log ("Banner Left Show for Andriod");
			bannerLeft.Show ();
		}
		if (bannerRight != null) {
			Debug.Log ("Banner Right Show for Andriod");
			bannerRight.Show ();
		}
		Debug.Log ("Show Banner called");
	}

	public void HideBannerExtra(){
		Scene scene = SceneManager.GetActiveScene();
		// MainMenu hides the side banners and GamePlay shows them; any other scene leaves them as
		// they are, and the top banner is not touched here.
		if (scene.name == "MainMenu") {
			HideBannerRight ();
			HideBannerLeft ();
		} else if (scene.name == "GamePlay") {
			ShowBannerRight();
			ShowBannerLeft();
		}
	}

	public void HideBannerRight(){
		if (bannerRight != null) {
			bannerRight.Hide ();
		}
	}

	public void HideBannerLeft(){
		if (bannerLeft != null) {
			bannerLeft.Hide ();
		}
	}

	public void ShowBannerRight(){
		if (bannerRight != null) {
			bannerRight.Show ();
		}
	}

	public void ShowBannerLeft(){
		if (bannerLeft != null) {
			bannerLeft.Show ();
		}
	}

	public void ShowNativeleft(){
		InitNativeLeft ();
		if (nativeLeft != null) {
			nativeLeft.Show();
		}
	}

	public void ShowNativeRight(){
		InitNativeRight ();
		if (nativeRight != null) {
			nativeRight.Show();
		}
	}

	public void HideNativeleft(){
		if (nativeLeft != null) {
			nativeLeft.Hide();
		}
	}

	public void HideNativeRight(){
		if (nativeRight != null) {
			nativeRight.Hide();
		}
	}

	//Start Admob and Unity3D Ads

	public void  LoadAll(){
		// If loading the interstitial throws, Unity Ads initialization is skipped and the error is
		// swallowed.
		try {
			LoadInterstitialAdmob ();
			InitializeUnityAd ();
		}
		catch{
		}
	}

	private void InitInstance(){
		// Only the first awakened instance is kept; later ones still run all of Awake's setup but
		// are not reachable through Instance.
		if (Instance == null){
			Instance = this;
		}
	}

	//Interstitial

	public void LoadInterstitialAdmob(){
		// Each call replaces the previous interstitial with a fresh object and a new request.
		this.interstitial = new InterstitialAd(adUnitIdInterstitial);
		AdRequest request = GetRequest ();
		this.interstitial.LoadAd(request);
		Debug.Log ("LoadInterstitialAdmob called");
	}

	public void ShowInterstitialAdmob(){
		// Shows only when already loaded; otherwise nothing appears and no reload is started.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
		Debug.Log ("ShowInterstitialAdmob called");
	}

	public bool IsAdmobAvailable(){
		return  interstitial.IsLoaded ();
	}


	// For Unity3D ads

	private void InitializeUnityAd(){
		Debug.Log("InitializeUnityAd Called.");
		// The second argument turns on Unity Ads test mode.
		Advertisement.Initialize(unityAdId, true);
	}

	public bool IsRewardedAvailable(){
		return Advertisement.IsReady(placementId);
	}

	public void ShowInterstitialUnity(){
		// Uses the default placement, not placementId.
		if (Advertisement.IsReady ()) {
			Advertisement.Show();
		}
	}

	public void ShowInterstital(){
		// Fallback order: a loaded AdMob interstitial, then a ready default Unity placement, then
		// StartApp, which is tried without any readiness check.
		if (IsAdmobAvailable ()) {
			ShowInterstitialAdmob ();
		} else if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else {
			ShowAndriodStartAppInterstitial();
		}
	}

	void ShowAndriodStartAppInterstitial(){
		StartApp.StartAppWrapper.showAd(); // show the ad
		// Loading right after showing keeps a StartApp ad queued for the next fallback.
		StartApp.StartAppWrapper.loadAd(); // load the next ad
	}

	//rewarded videos

	public void ShowUnityRewardedVideo(){
		Debug.Log ("In ShowRewardedVideo ad");
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		// Reads placementId through the static Instance rather than this object.
		Advertisement.Show(Instance.placementId, options);
	}

	void HandleShowResult(ShowResult result)
	{
		// Only a finished video rewards the player through GameManager; skipped and failed results
		// are just logged.
		if (result == ShowResult.Finished) {
			Debug.Log ("Video completed -");
			GameManager.Instance.WatchedAdd ();
		} else if (result == ShowResult.Skipped) {
			Debug.LogWarning ("Video was skipped - Do NOT reward the player");

		} else if (result == ShowResult.Failed) {
			Debug.LogError ("Video failed to show");
		}
	}

	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Admob banner not available");
		// This handler is attached only to bannerLeft; its first failed load initializes StartApp as
		// the banner fallback.
		if (!startAppBannerShown) {
			StartApp.StartAppWrapper.init();
			startAppBannerShown = true;
		}
	}

}
