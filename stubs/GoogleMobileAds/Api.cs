// Stand-in for the Google Mobile Ads SDK (AdMob): no network; an interstitial is ready once loaded and used up when shown.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}
	public enum AdSize { Banner }
	public enum AdPosition { TopLeft }

	public class InterstitialAd {
		bool loaded;

		public InterstitialAd (string adUnitId) {
		}
		public void LoadAd (AdRequest request) {
			loaded = true;
		}
		public bool IsLoaded () {
			return loaded;
		}
		public void Show () {
			if (loaded)
				Console.WriteLine ("AdMob: interstitial shown");
			loaded = false;
		}
	}

	public class BannerView {
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
		}
		public void LoadAd (AdRequest request) {
			Console.WriteLine ("AdMob: banner shown");
		}
		public void Destroy () {
			Console.WriteLine ("AdMob: banner removed");
		}
	}
}
