// Stand-in for Flurry Analytics (FlurryAnalytics), an analytics service that is not rebuilt:
// it prints the session it starts and every hit it is handed; nothing goes to a network.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FlurryAnalytics {

	public class Flurry {
		public static readonly Flurry Instance = new Flurry();

		public void StartSession(string iOSApiKey, string androidApiKey) {
			Debug.Log("Flurry: session started with " + androidApiKey);
		}
		public void LogEvent(string eventName) {
			Debug.Log("Flurry: event " + eventName);
		}
		public void LogEvent(string eventName, Dictionary<string, string> parameters) {
			Debug.Log("Flurry: event " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
		}
	}

	public static class FlurryAndroid {
		public static void SetLogEnabled(bool enabled) {
		}
	}
}
