// Stand-in for the Unity Ads SDK: no network; an ad is ready once initialized and used up when shown.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool ready;

		public static void Initialize (string gameId) {
			ready = true;
		}
		public static bool IsReady () {
			return ready;
		}
		public static void Show () {
			if (ready)
				Console.WriteLine ("Unity Ads: ad shown");
			ready = false;
		}
	}
}
