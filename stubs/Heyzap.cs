// Stand-in for the Heyzap SDK, an ad service that is not rebuilt: nothing goes to a network.
using UnityEngine;

namespace Heyzap {

	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;
		internal static string publisherId;

		public static void start(string publisherId, int options) {
			HeyzapAds.publisherId = publisherId;
			Debug.Log("Heyzap: started with " + publisherId);
		}
	}

	public static class HZInterstitialAd {
		public static bool isAvailable() {
			return !string.IsNullOrEmpty(HeyzapAds.publisherId);
		}

		public static void show() {
			Debug.Log("Heyzap: interstitial shown");
		}
	}
}
