// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt: nothing goes to a network.
using UnityEngine;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		private static string appId;

		public static bool isSupported {
			get { return true; }
		}
		public static bool isInitialized {
			get { return !string.IsNullOrEmpty(appId); }
		}
		public static bool allowPrecache { get; set; }

		public static void Initialize(string appId, bool testMode) {
			Advertisement.appId = appId;
			Debug.Log("Unity Ads: started with " + appId);
		}

		public static bool isReady() {
			return isInitialized;
		}

		public static void Show() {
			Debug.Log("Unity Ads: video shown");
		}
	}
}
