/*
 * Runs GSSdk through xunit tests that assert on console text. ConsoleTests sends the console to a
 * buffer, so each test can read what GSSdk and the ad and analytics classes print through
 * Debug.Log. StartSdk builds a fresh scene with fixed ids and two sequences as the Inspector would
 * hold them. GSSdkTests starts one GSSdkServer on a free loopback port that every test shares. It
 * then checks store links, ad rotation, each network's show, the banner, analytics and the
 * sequences the server sends.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// GSSdk and the SDKs keep static state, and Debug.Log writes to the console: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test captures what GSSdk and the stand-ins print, and destroys its scene when done.
public abstract class ConsoleTests : IDisposable {
	/// <summary>
	/// The real console writer, kept so that Dispose can put it back.
	/// </summary>
	private readonly TextWriter console = Console.Out;
	private readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Null until StartSdk runs. Its bool test reads false when the scene is null or destroyed.
	/// </summary>
	private GameObject scene;

	protected ConsoleTests() {
		// Debug.Log writes through Console.WriteLine, so everything printed from here on lands in
		// the buffer.
		Console.SetOut(output);
	}

	public void Dispose() {
		Console.SetOut(console);
		// Once the scene is destroyed, its components read false, so FindObjectOfType skips them
		// and their queued coroutines no longer run.
		if (scene) {
			UnityEngine.Object.Destroy(scene);
		}
	}

	protected string Output {
		get { return output.ToString(); }
	}

	// The lines in which a stand-in says that it showed an ad.
	protected string[] Shown() {
		// Matches any line that contains " shown", so a banner's show would count as well. The
		// order is the order of printing.
		return Output.Split(Environment.NewLine).Where(line => line.Contains(" shown")).ToArray();
	}

	// A GSSdk filled in as a BallPop scene would, then woken, and its coroutines run unless asked to wait;
	// serverUrl left empty leaves the Inspector's sequences.
	protected GSSdk StartSdk(Action<GSSdk> fill, bool runCoroutines = true) {
		// A second call in the same test replaces the scene, and the earlier GSSdk's components
		// read false from then on.
		if (scene) {
			UnityEngine.Object.Destroy(scene);
		}
		scene = new GameObject("BallPop");
		// The scene is inactive here, so AddComponent wakes nothing: Awake and Start wait until
		// fill has run and the scene is activated.
		scene.SetActive(false);
		GSSdk sdk = scene.AddComponent<GSSdk>();
		sdk.googleAnalytics = scene.AddComponent<GoogleAnalyticsV4>();
		sdk.leadbolt = scene.AddComponent<Leadbolt>();
		sdk.bundleIdentifier = "com.example.ballpop";
		sdk.supportEmail = "support@example.com";
		sdk.gpMoreFunURL = "https://example.com/more";
		sdk.gpLeadboltAppKey = "lb-key";
		sdk.gpHeyzapID = "hz-id";
		// Sequence 0 leaves skipFirst at its default, under which the rotation test shows a
		// skipped first call. Sequence 1 sets it false.
		sdk.adSequences = new AdSequence[] {
			new AdSequence { adSequence = new AdNetwork[] { AdNetwork.ADMOBINTERSTITIAL, AdNetwork.HEYZAP }, failOver = AdNetwork.LEADBOLTINTERSTITIAL },
			new AdSequence { adSequence = new AdNetwork[] { AdNetwork.LEADBOLTVIDEO }, skipFirst = false }
		};
		fill(sdk);
		scene.SetActive(true);
		// With false, coroutines begun at start-up stay queued after their first yield, so a test
		// can act before GSSdk applies the server's answer.
		if (runCoroutines) {
			MonoBehaviour.RunCoroutines();
		}
		return sdk;
	}
}

public class GSSdkTests : ConsoleTests {
	/// <summary>
	/// Set up once for the class, so a single server on a background thread serves every test.
	/// </summary>
	private static readonly string serverUrl = StartServer();

	private static string StartServer() {
		// Port 0 lets the system pick a free port. The listener is stopped at once so that
		// HttpListener can bind that port.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		// Reads the apps file beside the test binaries. The server tests' expected sequences come
		// from it.
		GSSdkServer.Start(url, Path.Combine(AppContext.BaseDirectory, "apps.json"));
		return url;
	}

	[Fact]
	public void StoreLinksFollowTheStore() {
		// An empty fill keeps the Google Play store, so the rate link uses the Play URL and the
		// more-fun link uses gpMoreFunURL.
		GSSdk google = StartSdk(sdk => { });
		Assert.Same(google, GSSdk.Instance);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.ballpop", GSSdk.Instance.RateUsURL());
		Assert.Equal("https://example.com/more", GSSdk.Instance.MoreFunURL());
		Assert.Equal("support@example.com", GSSdk.Instance.SupportEmail());

		// After a second scene is built, the new GSSdk is the Instance, as the Same check shows.
		GSSdk amazon = StartSdk(sdk => sdk.androidStore = AndroidStore.Amazon);
		Assert.Same(amazon, GSSdk.Instance);
		Assert.Equal("http://www.amazon.com/gp/mas/dl/android?p=com.example.ballpop", GSSdk.Instance.RateUsURL());
		Assert.Equal("http://www.amazon.com/gp/mas/dl/android?p=com.example.ballpop&showAll=1", GSSdk.Instance.MoreFunURL());
	}

	[Fact]
	public void ShowSequenceSkipsTheFirstCallThenRotatesWithFailOver() {
		GSSdk sdk = StartSdk(s => { });
		// Sequence 1 has skipFirst false, so its first call shows the Leadbolt video. Sequence 0's
		// first call is then skipped and shows nothing.
		sdk.ShowSequence(1);
		sdk.ShowSequence(0);
		sdk.ShowSequence(0); // the AdMob interstitial has no id: its fail-over shows
		// The third call moves on to Heyzap, whose id is set.
		sdk.ShowSequence(0);
		Assert.Equal(new[] { "Leadbolt: video shown", "Leadbolt: interstitial shown", "Heyzap: interstitial shown" }, Shown());
	}

	[Fact]
	public void ShowAdNetworkShowsEachNetworksAd() {
		GSSdk sdk = StartSdk(s => {
			s.gpAdmobInterstitialID = "ai-id";
			s.gpChartboostID = "cb-id";
			s.gpAdColonyAppID = "ac-app";
			s.gpAdColonyZoneID = "ac-zone";
			s.gpUnityAdsID = "ua-id";
			// With every network in sequence 0 and each id set, each network is expected to show
			// once below.
			s.adSequences[0].adSequence = (AdNetwork[])Enum.GetValues(typeof(AdNetwork));
		});
		foreach (AdNetwork network in Enum.GetValues(typeof(AdNetwork))) {
			Assert.True(sdk.showAdNetwork(network));
		}
		Assert.Equal(new[] {
			"AdMob: interstitial shown", "Leadbolt: interstitial shown", "Leadbolt: video shown", "Chartboost: interstitial at Default shown",
			"Chartboost: more apps at Default shown", "Heyzap: interstitial shown", "AdColony: video shown in zone ac-zone", "Unity Ads: video shown"
		}, Shown());
		Assert.False(sdk.showAdNetwork(AdNetwork.LEADBOLTINTERSTITIAL)); // used up, not cached again
		Assert.False(sdk.showAdNetwork(AdNetwork.LEADBOLTVIDEO));
	}

	[Fact]
	public void BannerIsRequestedAtStartUpAndHiddenAndShown() {
		GSSdk sdk = StartSdk(s => {
			s.admobBanner = true;
			s.gpAdmobBannerID = "ab-id";
			s.admobBannerSize = BannerSize.Leaderboard;
			s.admobBannerPosition = GoogleMobileAds.Api.AdPosition.Bottom;
		});
		// Start-up alone, with admobBanner set, loads the banner at the chosen size and position.
		Assert.Contains("AdMob: banner Leaderboard at Bottom loaded with ab-id", Output);
		sdk.HideBanner();
		sdk.ShowBanner();
		// EndsWith requires that the hide and then the show are the last two lines.
		Assert.EndsWith("AdMob: banner hidden" + Environment.NewLine + "AdMob: banner shown" + Environment.NewLine, Output);
	}

	[Fact]
	public void AnalyticsReachGoogleOrFlurry() {
		GSSdk google = StartSdk(s => { });
		// The screen reaches Google Analytics with the store as a prefix, "google: Menu".
		google.LogScreen("Menu");
		google.LogEvent("Game", "Level", "Start", 3);
		Assert.Contains("Google Analytics: session started", Output);
		Assert.Contains("Google Analytics: screen google: Menu", Output);
		Assert.Contains("Google Analytics: event Game, Level, Start, 3", Output);

		GSSdk flurry = StartSdk(s => {
			s.analytics = Analytics.Flurry;
			s.androidStore = AndroidStore.Amazon;
			// The key comes from the gp field even though the store is Amazon, and the Flurry
			// session starts with it.
			s.gpFlurryAppKey = "fl-key";
		});
		flurry.LogScreen("Menu");
		flurry.LogEvent("Game", "Level", "Start", 3);
		Assert.Contains("Flurry: session started with fl-key", Output);
		Assert.Contains("Flurry: event amazon: Menu", Output);
		// Flurry gets an event named "event" whose parameters are platform, category, label and
		// value. The action, Start, is not among them.
		Assert.Contains("Flurry: event event platform=amazon, category=Game, label=Level, value=3", Output);
	}

	[Fact]
	public void ServerSequencesReplaceTheInspectorsAndTheirNetworksStart() {
		GSSdk sdk = StartSdk(s => {
			s.serverUrl = serverUrl;
			s.gpUnityAdsID = "ua-id";
		});
		// The server's list replaces StartSdk's ADMOBINTERSTITIAL and HEYZAP in sequence 0.
		Assert.Equal(new[] { AdNetwork.HEYZAP, AdNetwork.ADMOBINTERSTITIAL, AdNetwork.CHARTBOOST }, sdk.adSequences[0].adSequence);
		Assert.Equal(AdNetwork.CHARTBOOSTMOREAPPS, sdk.adSequences[1].failOver);
		// No Inspector sequence holds UNITYADS, so this line shows that the networks started came
		// from the server's sequences.
		Assert.Contains("ENUM:UNITYADS", Output);
		Assert.Contains("Heyzap: started with hz-id", Output);
		for (int i = 0; i < 3; i++) {
			sdk.ShowSequence(0); // skips its first call; the AdMob interstitial has no id: its fail-over shows
		}
		// Sequence 1 skips nothing here: its two calls show Unity Ads and then the Leadbolt video.
		sdk.ShowSequence(1);
		sdk.ShowSequence(1);
		Assert.Equal(new[] { "Heyzap: interstitial shown", "Leadbolt: interstitial shown", "Unity Ads: video shown", "Leadbolt: video shown" }, Shown());
	}

	[Fact]
	public void ServerSequencesShorterOrWithoutAdsReplaceTheInspectorsFromTheirStart() {
		GSSdk sdk = StartSdk(s => {
			s.serverUrl = serverUrl;
			s.bundleIdentifier = "com.example.ballpop.lite";
			s.gpAdmobInterstitialID = "ai-id";
		}, false);
		// This first call is skipped under the Inspector's sequence 0.
		sdk.ShowSequence(0);
		sdk.ShowSequence(0); // before the answer: the Inspector's first network
		// The server's answer is applied only now. For this bundle it holds a sequence 1 with no
		// networks.
		MonoBehaviour.RunCoroutines();
		Assert.Empty(sdk.adSequences[1].adSequence);
		// After the replacement the Heyzap interstitial shows. Sequence 1, now empty, shows
		// nothing.
		sdk.ShowSequence(0);
		sdk.ShowSequence(1);
		Assert.Equal(new[] { "AdMob: interstitial shown", "Heyzap: interstitial shown" }, Shown());
	}

	[Fact]
	public void ServerHidingAdsAppliesSequencesStartsNoNetworkAndDropsTheBanner() {
		GSSdk sdk = StartSdk(s => {
			s.serverUrl = serverUrl;
			s.bundleIdentifier = "com.example.ballpop.noads";
			s.admobBanner = true;
			s.gpAdmobBannerID = "ab-id";
		});
		// For this bundle the server hides ads, yet its sequences still replace the Inspector's,
		// with skipFirst false.
		Assert.Equal(new[] { AdNetwork.LEADBOLTINTERSTITIAL, AdNetwork.ADMOBINTERSTITIAL }, sdk.adSequences[0].adSequence);
		Assert.False(sdk.adSequences[0].skipFirst);
		// No ENUM: line and no "started with" line: no ad network starts when the server hides
		// ads.
		Assert.DoesNotContain("ENUM:", Output);
		Assert.DoesNotContain("started with", Output);
		Assert.Contains("AdMob: banner hidden", Output); // requested before the answer, hidden by it
		sdk.ShowBanner();
		// Once the server's answer has hidden the banner, ShowBanner does not bring it back.
		Assert.DoesNotContain("AdMob: banner shown", Output);
	}

	[Fact]
	public void AppUnknownToTheServerStartsTheInspectorsNetworks() {
		StartSdk(s => {
			s.serverUrl = serverUrl;
			s.bundleIdentifier = "com.example.unknown";
		});
		// The server's 404 reaches GSSdk as a null response. GSSdk then starts the Inspector's
		// networks, which include Heyzap and the Leadbolt video cache.
		Assert.Contains("GSSDK-SVR-Response: Null", Output);
		Assert.Contains("ENUM:HEYZAP", Output);
		Assert.Contains("Heyzap: started with hz-id", Output);
		Assert.Contains("Leadbolt: video cached", Output);
	}
}
