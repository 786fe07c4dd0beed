// Stand-in for Unity Ads (UnityEngine.Advertisements). No network: once initialized with a game id of
// digits, the placements "video" and "rewardedVideo" are ready; the host sets whether the viewer skips.
using System;
using System.Text.RegularExpressions;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static string gameId;
		public static bool testMode, viewerSkips;
		public static int shown;

		public static void Initialize (string gameId, bool testMode) {
			Advertisement.gameId = gameId;
			Advertisement.testMode = testMode;
		}

		public static bool IsReady () { return IsReady ("video"); }

		public static bool IsReady (string placementId) {
			return gameId != null && Regex.IsMatch (gameId, @"^\d+$") && (placementId == "video" || placementId == "rewardedVideo");
		}

		public static void Show () { Show ("video", null); }

		public static void Show (string placementId, ShowOptions options) {
			ShowResult result = !IsReady (placementId) ? ShowResult.Failed : viewerSkips ? ShowResult.Skipped : ShowResult.Finished;
			if (result != ShowResult.Failed) shown++;
			if (options != null && options.resultCallback != null) options.resultCallback (result);
		}
	}
}
