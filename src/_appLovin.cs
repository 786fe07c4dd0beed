/*
 * Starts AppLovin and passes test mode as the string "true" or "false".
 */
using UnityEngine;

public static class _appLovin {
	public static void InitAppLovin(GameMode gameMode){
		AppLovin.InitializeSdk ();
		AppLovin.SetTestAdsEnabled (gameMode == GameMode.TEST ? "true" : "false");
		Debug.Log ("InitAppLovin called");
	}
}
