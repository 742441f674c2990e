// Stand-in for the Chartboost SDK (ChartboostSDK), an ad service that is not rebuilt: nothing goes to a network.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {

	public enum CBLocation {
		Default
	}

	public static class Chartboost {
		public static void init(string appId, string appSignature) {
			CBExternal.init(appId, appSignature);
		}
	}

	// A cached ad is used up by its show and comes back with the next cache call.
	public static class CBExternal {
		public static bool initialized { get; private set; }
		private static readonly HashSet<string> cached = new HashSet<string>();

		public static void init(string appId, string appSignature) {
			initialized = !string.IsNullOrEmpty(appId);
			Debug.Log("Chartboost: started with " + appId);
		}

		public static void cacheInterstitial(CBLocation location) {
			Cache("interstitial at " + location);
		}
		public static bool hasInterstitial(CBLocation location) {
			return cached.Contains("interstitial at " + location);
		}
		public static void showInterstitial(CBLocation location) {
			Show("interstitial at " + location);
		}

		public static void cacheMoreApps(CBLocation location) {
			Cache("more apps at " + location);
		}
		public static bool hasMoreApps(CBLocation location) {
			return cached.Contains("more apps at " + location);
		}
		public static void showMoreApps(CBLocation location) {
			Show("more apps at " + location);
		}

		private static void Cache(string ad) {
			if (initialized && cached.Add(ad)) {
				Debug.Log("Chartboost: " + ad + " cached");
			}
		}
		private static void Show(string ad) {
			if (cached.Remove(ad)) {
				Debug.Log("Chartboost: " + ad + " shown");
			}
		}
	}
}
