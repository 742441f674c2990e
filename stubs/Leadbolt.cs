// Stand-in for the Leadbolt SDK's component, an ad service that is not rebuilt: nothing goes to a network.
using UnityEngine;

// A cached ad is used up by its show and comes back with the next cache call.
public class Leadbolt : MonoBehaviour {
	private string appKey;
	private bool interstitialCached;
	private bool videoCached;

	public void Init(string appKey) {
		this.appKey = appKey;
		Debug.Log("Leadbolt: started with " + appKey);
	}

	public void cacheInterstitialAd() {
		interstitialCached = Cache("interstitial");
	}
	public void cacheVideoAd() {
		videoCached = Cache("video");
	}
	public bool showInterstitialAd() {
		return Show(ref interstitialCached, "interstitial");
	}
	public bool showVideoAd() {
		return Show(ref videoCached, "video");
	}

	private bool Cache(string ad) {
		if (string.IsNullOrEmpty(appKey)) {
			return false;
		}
		Debug.Log("Leadbolt: " + ad + " cached");
		return true;
	}
	private static bool Show(ref bool cached, string ad) {
		if (cached) {
			Debug.Log("Leadbolt: " + ad + " shown");
		}
		bool shown = cached;
		cached = false;
		return shown;
	}
}
