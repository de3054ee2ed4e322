// Stand-in for the Chartboost SDK: no network; an interstitial is ready once cached and used up when shown.
using System;
using System.Collections.Generic;

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class Chartboost {
		static HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static void cacheInterstitial (CBLocation location) {
			cached.Add (location);
		}
		public static bool hasInterstitial (CBLocation location) {
			return cached.Contains (location);
		}
		public static void showInterstitial (CBLocation location) {
			if (cached.Remove (location))
				Console.WriteLine ("Chartboost: interstitial shown");
		}
	}
}
