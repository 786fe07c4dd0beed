// Stand-in for the Google Mobile Ads (Admob) Unity plugin. No network: a load fills when the unit id
// has Admob's form ca-app-pub-<digits>/<digits>, and fails otherwise.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GoogleMobileAds.Common { }

namespace GoogleMobileAds.Api {
	public enum Gender { Male }

	public enum AdPosition { Top, TopLeft, TopRight, BottomLeft, BottomRight }

	public class AdSize {
		/// <summary>
		/// These sizes carry no width or height, unlike the plugin's, where Banner is 320 by 50.
		/// </summary>
		public static readonly AdSize Banner = new AdSize (), MediumRectangle = new AdSize ();
	}

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";
		public List<string> keywords = new List<string> (), testDevices = new List<string> ();

		public class Builder {
			AdRequest request = new AdRequest ();

			public Builder AddKeyword (string keyword) { request.keywords.Add (keyword); return this; }
			/// <summary>
			/// These four builder calls drop their arguments here, while the plugin's builder
			/// records them in the request.
			/// </summary>
			public Builder SetGender (Gender gender) { return this; }
			public Builder SetBirthday (DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment (bool tag) { return this; }
			public Builder AddExtra (string key, string value) { return this; }
			public Builder AddTestDevice (string deviceId) { request.testDevices.Add (deviceId); return this; }
			public AdRequest Build () { return request; }
		}

		internal static bool Fills (string adUnitId) { return Regex.IsMatch (adUnitId, @"^ca-app-pub-\d+/\d+$"); }
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class BannerView {
		public string adUnitId;
		public AdPosition position;
		public AdRequest request;
		public bool loaded, shown;
		EventHandler<AdFailedToLoadEventArgs> failed;
		AdFailedToLoadEventArgs unheard;

		public BannerView (string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		// The network answers after LoadAd returns: a failure waits for a handler to hear it.
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad {
			add { failed += value; Answer (); }
			remove { failed -= value; }
		}

		public void LoadAd (AdRequest request) {
			this.request = request;
			loaded = AdRequest.Fills (adUnitId);
			if (!loaded) unheard = new AdFailedToLoadEventArgs { Message = "No fill" };
		}

		void Answer () {
			if (unheard == null || failed == null) return;
			AdFailedToLoadEventArgs args = unheard;
			unheard = null;
			failed (this, args);
		}

		public void Show () { shown = loaded; }
		public void Hide () { shown = false; }
	}

	public class InterstitialAd {
		public static int shown;
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request) { loaded = AdRequest.Fills (adUnitId); }
		public bool IsLoaded () { return loaded; }
		public void Show () { if (loaded) shown++; }
	}
}
