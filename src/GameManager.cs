/*
 * Keeps the last awoken GameManager as Instance and counts rewards in watchedAds.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager Instance = null;
	public int watchedAds = 0;

	private void Awake(){
		Instance = this;
	}

	public void WatchedAdd(){
		watchedAds++;
		Debug.Log ("Reward granted, rewarded videos watched: " + watchedAds);
	}
}
