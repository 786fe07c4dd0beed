// Stand-in for the StartApp SDK's Unity wrapper: showAd shows only an ad that an earlier loadAd loaded.
namespace StartApp {
	public static class StartAppWrapper {
		public static bool initialized, splashShown, adLoaded;
		public static int adsShown;

		public static void init () { initialized = true; }
		public static void showSplash () { splashShown = true; }
		public static void loadAd () { adLoaded = true; }

		public static void showAd () {
			if (!adLoaded) return;
			adLoaded = false;
			adsShown++;
		}
	}
}
