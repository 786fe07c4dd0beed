// The start: plays Unity's part for the game's scripts. It loads the scene "GamePlay", builds its
// objects, sets their Inspector fields, sends the engine's messages, presses the game's buttons and
// prints what each script did. Its one optional argument is the ads' GameMode (TEST when none).
using System;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

SceneManager.LoadScene ("GamePlay");

// Pedestrians: AnimationCOntrol walks them to the target, AnimationStop then sends them to a stop point.
GameObject target = new GameObject ("Target"), stopPoint = new GameObject ("StopPoint");
target.transform.position = new Vector3 (10, 0, 5);
stopPoint.transform.position = new Vector3 (2, 0, 1);
GameObject[] pedestrians = { new GameObject ("Pedestrian 1"), new GameObject ("Pedestrian 2") };
foreach (GameObject pedestrian in pedestrians) {
	pedestrian.AddComponent<Animator> ();
	pedestrian.AddComponent<NavMeshAgent> ();
}
AnimationCOntrol control = new GameObject ("AnimationControl").AddComponent<AnimationCOntrol> ();
control.Animator = pedestrians;
control.target = target.transform;
control.gameObject.SendMessage ("Awake");
AnimationCOntrol.instance.CharacterControl ();
foreach (GameObject pedestrian in pedestrians)
	Console.WriteLine (pedestrian.name + " walking: " + pedestrian.GetComponent<Animator> ().GetBool ("IsWalking") + ", destination " + pedestrian.GetComponent<NavMeshAgent> ().destination);
AnimationStop stop = new GameObject ("AnimationStop").AddComponent<AnimationStop> ();
stop.Animat = pedestrians;
stop.target = stopPoint.transform;
stop.gameObject.SendMessage ("Start");
foreach (GameObject pedestrian in pedestrians)
	Console.WriteLine (pedestrian.name + " after AnimationStop walking: " + pedestrian.GetComponent<Animator> ().GetBool ("IsWalking") + ", destination " + pedestrian.GetComponent<NavMeshAgent> ().destination);

// The player's car, its collider on a child, stands in the fuel station for one second of physics.
GameObject car = new GameObject ("Car"), carBody = new GameObject ("CarBody");
car.tag = "player";
RCC_CarControllerV3 vehicle = car.AddComponent<RCC_CarControllerV3> ();
carBody.transform.parent = car.transform;
Collider carCollider = carBody.AddComponent<Collider> ();
GameObject station = new GameObject ("FuelStation");
station.AddComponent<RCC_FuelStation> ().refillSpeed = 5f;
Console.WriteLine ("Fuel before: " + vehicle.fuelTank);
for (int step = 0; step < 50; step++)
	station.SendMessage ("OnTriggerStay", carCollider);
station.SendMessage ("OnTriggerExit", carCollider);
Console.WriteLine ("Fuel after 50 fixed steps at refillSpeed 5: " + vehicle.fuelTank);

// Ads.
new GameObject ("GameManager").AddComponent<GameManager> ().gameObject.SendMessage ("Awake");
_forEachAdPlugin ads = new GameObject ("Ads").AddComponent<_forEachAdPlugin> ();
ads.gameMode = args.Length > 0 ? Enum.Parse<GameMode> (args[0]) : GameMode.TEST;
ads.unityAdId = "1234567";
ads.gameObject.SendMessage ("Awake");
Console.WriteLine ("GameMode " + ads.gameMode + ": AppLovin initialized " + AppLovin.initialized + ", test ads " + AppLovin.testAdsEnabled + "; StartApp splash " + StartApp.StartAppWrapper.splashShown);
ads.ShowBanner ();
ads.HideBannerExtra ();
ads.ShowNativeleft ();
foreach (string field in new [] { "bannerTop", "bannerLeft", "bannerRight", "nativeLeft" }) {
	BannerView view = (BannerView)typeof (_forEachAdPlugin).GetField (field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (ads);
	Console.WriteLine (field + " (" + view.adUnitId + "): " + (view.loaded ? "" : "failed to load, ") + (view.shown ? "shown" : "not shown"));
}
Console.WriteLine ("StartApp initialized as the banner fallback: " + StartApp.StartAppWrapper.initialized);
ads.ShowInterstital ();
Console.WriteLine ("Interstitial shown through Admob: " + InterstitialAd.shown + ", Unity Ads: " + Advertisement.shown + ", StartApp: " + StartApp.StartAppWrapper.adsShown);
ads.ShowUnityRewardedVideo ();
Console.WriteLine ("Rewards counted: " + GameManager.Instance.watchedAds);
