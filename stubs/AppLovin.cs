// Stand-in for the AppLovin SDK's Unity class: keeps what the game's _appLovin sets.
public static class AppLovin {
	public static bool initialized;
	public static string testAdsEnabled;

	public static void InitializeSdk () { initialized = true; }
	public static void SetTestAdsEnabled (string enabled) { testAdsEnabled = enabled; }
}
