// Stand-in for Google Analytics' component (GoogleAnalyticsV4), an analytics service that is not rebuilt:
// it prints the session it starts and every hit it is handed; nothing goes to a network.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {
	public string androidTrackingCode;
	public string IOSTrackingCode;
	public string otherTrackingCode;
	public string productName;
	public string bundleIdentifier;
	public string bundleVersion;

	public void InitializeTracker() {
		Debug.Log("Google Analytics: tracker " + androidTrackingCode + " for " + productName + " " + bundleIdentifier + " " + bundleVersion);
	}
	public void StartSession() {
		Debug.Log("Google Analytics: session started");
	}
	public void LogScreen(string title) {
		Debug.Log("Google Analytics: screen " + title);
	}
	public void LogEvent(string category, string label, string action, long value) {
		Debug.Log("Google Analytics: event " + category + ", " + label + ", " + action + ", " + value);
	}
}
