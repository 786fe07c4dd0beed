// The start: plays Unity's part in a scene "GamePlay" and prints what each script did.
// Its one optional argument is the ads' GameMode (TEST when none).
using System;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

// Gives two pedestrians to AnimationCOntrol and then AnimationStop, fills a tagged car at a fuel
// station, and runs the ad plugin's banner, interstitial and rewarded calls, printing stub flags
// and counters after each stage. Unity's messages are sent by hand in Unity's order: Awake before
// a static instance is read, and trigger stays before the exit. GameManager is woken before the
// ads so that a finished rewarded video has an Instance to credit.
SceneManager.LoadScene ("GamePlay");

GameObject target = new GameObject ("Target"), stopPoint = new GameObject ("StopPoint");
target.transform.position = new Vector3 (10, 0, 5);
stopPoint.transform.position = new Vector3 (2, 0, 1);
// Each pedestrian needs a NavMeshAgent, because the tests show CharacterControl stopping with a
// NullReferenceException at the first entry that lacks one.
GameObject[] pedestrians = { new GameObject ("Pedestrian 1"), new GameObject ("Pedestrian 2") };
foreach (GameObject pedestrian in pedestrians) {
	pedestrian.AddComponent<Animator> ();
	pedestrian.AddComponent<NavMeshAgent> ();
}
void PrintPedestrians (string after) {
	foreach (GameObject pedestrian in pedestrians)
		Console.WriteLine (after + ": " + pedestrian.name + " walking " + pedestrian.GetComponent<Animator> ().GetBool ("IsWalking") + ", destination " + pedestrian.GetComponent<NavMeshAgent> ().destination);
}
AnimationCOntrol control = new GameObject ("AnimationControl").AddComponent<AnimationCOntrol> ();
control.Animator = pedestrians;
control.target = target.transform;
// Awake goes first because the next call reaches the script only through its static instance.
control.gameObject.SendMessage ("Awake");
AnimationCOntrol.instance.CharacterControl ();
PrintPedestrians ("AnimationCOntrol");
AnimationStop stop = new GameObject ("AnimationStop").AddComponent<AnimationStop> ();
stop.Animat = pedestrians;
stop.target = stopPoint.transform;
stop.gameObject.SendMessage ("Start");
PrintPedestrians ("AnimationStop");

GameObject car = new GameObject ("Car"), carBody = new GameObject ("CarBody");
// Only a car tagged "player" is filled, and the collider sits on a child, so the station has to
// look up through the parents to find the controller.
car.tag = "player";
RCC_CarControllerV3 vehicle = car.AddComponent<RCC_CarControllerV3> ();
carBody.transform.parent = car.transform;
Collider carCollider = carBody.AddComponent<Collider> ();
GameObject station = new GameObject ("FuelStation");
station.AddComponent<RCC_FuelStation> ().refillSpeed = 5f;
Console.WriteLine ("Fuel before: " + vehicle.fuelTank);
// Each stay adds refillSpeed times the 0.02 s deltaTime, so 50 stays × 0.02 × 5 = 5 units.
for (int step = 0; step < 50; step++)
	station.SendMessage ("OnTriggerStay", carCollider);
station.SendMessage ("OnTriggerExit", carCollider);
Console.WriteLine ("Fuel after one second at refillSpeed 5: " + vehicle.fuelTank);

new GameObject ("GameManager").AddComponent<GameManager> ().gameObject.SendMessage ("Awake");
_forEachAdPlugin ads = new GameObject ("Ads").AddComponent<_forEachAdPlugin> ();
// Enum.Parse is case-sensitive and throws on an unknown name such as "test".
ads.gameMode = args.Length > 0 ? Enum.Parse<GameMode> (args[0]) : GameMode.TEST;
// The Unity Ads stub is ready only for a game id made of digits.
ads.unityAdId = "1234567";
ads.gameObject.SendMessage ("Awake");
ads.ShowBanner ();
ads.HideBannerExtra ();
ads.ShowNativeleft ();
// These fields are private, so they are read by reflection; a misspelt name gives a null FieldInfo
// and a NullReferenceException.
foreach (string field in new [] { "bannerTop", "bannerLeft", "bannerRight", "nativeLeft" }) {
	BannerView view = (BannerView)typeof (_forEachAdPlugin).GetField (field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (ads);
	Console.WriteLine (field + " " + view.adUnitId + ": " + (view.loaded ? "loaded" : "failed") + ", " + (view.shown ? "shown" : "not shown"));
}
Console.WriteLine ("StartApp initialized: " + StartApp.StartAppWrapper.initialized);
ads.ShowInterstital ();
Console.WriteLine ("Interstitial shown through Admob " + InterstitialAd.shown + ", Unity Ads " + Advertisement.shown + ", StartApp " + StartApp.StartAppWrapper.adsShown);
ads.ShowUnityRewardedVideo ();
Console.WriteLine ("Rewards counted: " + GameManager.Instance.watchedAds);
