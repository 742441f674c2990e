// Stand-in for the AdColony SDK, an ad service that is not rebuilt: nothing goes to a network.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony {
	public static Action<bool> OnVideoFinished;
	private static readonly HashSet<string> zones = new HashSet<string>();

	public static void Configure(string appVersion, string appId, string[] zoneIds) {
		Debug.Log("AdColony: started with " + appId + " (" + appVersion + ")");
		if (!string.IsNullOrEmpty(appId)) {
			zones.UnionWith(zoneIds);
		}
	}

	public static bool IsVideoAvailable(string zoneId) {
		return !string.IsNullOrEmpty(zoneId) && zones.Contains(zoneId);
	}

	public static void ShowVideoAd(string zoneId) {
		Debug.Log("AdColony: video shown in zone " + zoneId);
		// Finishes at once; real videos end later.
		OnVideoFinished(true);
	}
}
