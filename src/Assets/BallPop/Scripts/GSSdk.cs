/*
 * Sets up a game's ads and analytics from inspector settings and a server reply. On the first
 * initialize call, the component picks store-specific IDs (Amazon or Google), optionally requests
 * an AdMob banner, starts analytics, and starts getJSON, which posts the bundle identifier and
 * store name to serverUrl. The reply is parsed after a delay into adSequences, each a rotation of
 * ad networks with a failover, and every network named there is then initialised. If the request
 * fails, the inspector sequences are used instead. Game code calls ShowSequence, which shows the
 * next network in a sequence and falls back to its failover when that network has nothing ready.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using Heyzap;
using ChartboostSDK;
using SimpleJSON;
using FlurryAnalytics;

public class GSSdk : MonoBehaviour {

	//--------------------------------------------------------------------------
	[Header("GSSDK Version 1.4.0")]
	public string serverUrl;
	/// <summary>
	/// Ad rotations indexed by the sequenceId passed to ShowSequence; the server reply overwrites
	/// the first entries, up to its totalSequences.
	/// </summary>
	public AdSequence[] adSequences;
	public bool admobBanner;
	public AdPosition admobBannerPosition;

	[Tooltip("Android Store")]
	public AndroidStore androidStore = AndroidStore.Google;

	/// <summary>
	/// Set at the end of the first initialize pass, so later calls skip the store setup, the server
	/// request and the analytics start.
	/// </summary>
	private bool initialized = false;

	//--------------------------------------------------------------------------
	[Tooltip("The application name. This value should be modified in the Unity Player Settings.")]
	public string productName;

	[Tooltip("The application identifier. Example value: com.company.app.")]
	public string bundleIdentifier;

	[Tooltip("The application version. Example value: 1.2")]
	public string bundleVersion;

	[Tooltip("Support Email Address")]
	public string supportEmail;

	[Header("Google Play")]
	public string gpMoreFunURL;
	[Tooltip("Google Play: Rate Us URL")]
	private string gpRateUsURL = "https://play.google.com/store/apps/details?id=";
	[Tooltip("Google Play: Admob Banner ID")]
	public string gpAdmobBannerID;
	[Tooltip("Google Play: Admob Interstitial ID")]
	public string gpAdmobInterstitialID;
	[Tooltip("Google Play: Leadbolt App Key")]
	public string gpLeadboltAppKey;
	[Tooltip("Google Play: Heyzap ID")]
	public string gpHeyzapID;
	[Tooltip("Google Play: Chartboost ID")]
	public string gpChartboostID;
	[Tooltip("Google Play: Chartboost Signature")]
	public string gpChartboostSignature;
	[Tooltip("Google Play: AdColony App ID")]
	public string gpAdColonyAppID;
	[Tooltip("Google Play: AdColony Zone ID")]
	public string gpAdColonyZoneID;
	[Tooltip("Google Play: Unity Ads ID")]
	public string gpUnityAdsID;
	//--------------------------------------------------------------------------
	[Header("Amazon Store")]
	public string amAdmobBannerID;
	[Tooltip("Amazon Store: Admob Interstitial ID")]
	public string amAdmobInterstitialID;
	private string amRateUsURL = "http://www.amazon.com/gp/mas/dl/android?p=";
	[Tooltip("Amazon Store: Leadbolt App Key")]
	public string amLeadboltAppKey;
	[Tooltip("Amazon Store: Heyzap ID")]
	public string amHeyzapID;
	[Tooltip("Amazon Store: Chartboost ID")]
	public string amChartboostID;
	[Tooltip("Amazon Store: Chartboost Signature")]
	public string amChartboostSignature;
	[Tooltip("Amazon Store: AdColony App ID")]
	public string amAdColonyAppID;
	[Tooltip("Amazon Store: AdColony Zone ID")]
	public string amAdColonyZoneID;
	[Tooltip("Amazon Store: Unity Ads ID")]
	public string amUnityAdsID;

	//--------------------------------------------------------------------------
	[Header("Apple Store")]
	public string aSMoreFunURL;
	[Tooltip("Apple Store: Rate Us URL")]
	public string aSRateUsURL;
	[Tooltip("Apple IOS: Admob Banner ID")]
	public string aSAdmobBannerID;
	[Tooltip("Apple IOS: Admob Interstitial ID")]
	public string aSAdmobInterstitialID;
	[Tooltip("Apple IOS: Leadbolt App Key")]
	public string aSLeadboltAppKey;
	[Tooltip("Apple IOS: Heyzap ID")]
	public string aSHeyzapID;
	[Tooltip("Apple IOS: Chartboost ID")]
	public string aSChartboostID;
	[Tooltip("Apple IOS: Chartboost Signature")]
	public string aSChartboostSignature;
	[Tooltip("Apple IOS: AdColony App ID")]
	public string aSAdColonyAppID;
	[Tooltip("Apple IOS: AdColony Zone ID")]
	public string aSAdColonyZoneID;
	[Tooltip("Apple IOS: Unity Ads ID")]
	public string aSUnityAdsID;
	//--------------------------------------------------------------------------
	[Header("Google Analytics")]
	public string gPAnalyticsTrackingCode;	
	[Tooltip ("Apple Store: Analyitcs tracking code.")]
	public string aSAnalyticsTrackingCode;
	//--------------------------------------------------------------------------
	[Header("Analytics Type")]
	public Analytics analytics = Analytics.Google;
	[Header("Flurry Analytics")]
	public string gpFlurryAppKey;
	public string aSFlurryAppKey;
	//--------------------------------------------------------------------------
	private string moreFunURL;
	private string rateUsURL;
	private string admobBannerID;
	private string admobInterstitialID;
	private string heyzapID;
	private string chartboostID;
	private string chartboostSignature;
	private string adColonyAppID;
	private string adColonyZoneID;
	private string unityAdsID;

	public BannerSize admobBannerSize = BannerSize.SmartBanner;

	private AdMob adMob = new AdMob();

	private string leadboltAppKey;
	/// <summary>
	/// Once-only guards for the matching initialise methods, whereas Chartboost and Unity Ads
	/// instead ask their SDKs whether they are already initialised.
	/// </summary>
	private bool initAdmobBanner = false;
	private bool initAdmobInterstitial = false;
	private bool initLeadbolt = false;
	private bool initHeyzap = false;

	private string store;

	private static GSSdk _instance;
	public GoogleAnalyticsV4 googleAnalytics;
	public Leadbolt leadbolt;

	private string flurryAppKey;

	/// <summary>
	/// Set from the server's isHideAds flag in parseJSON; while true, the networks listed in the
	/// sequences are not initialised.
	/// </summary>
	private bool isHideAds;
	/// <summary>
	/// Raw server reply, handed from getJSON to parseJSON.
	/// </summary>
	private string strJSON;

	//--------------------------------------------------------------------------
	public IEnumerator getJSON() {
		Debug.Log ("getJSON Cliked");
		// The server sees the bundle identifier and the store name, so initialize must set store
		// before starting this coroutine.
		WWWForm form = new WWWForm();
		form.AddField("package",bundleIdentifier);
		form.AddField("os",store);
		  
		Debug.Log ("GSSDK-SVR-Response: " + serverUrl);
		WWW w = new WWW(serverUrl,form);
		yield return w;

		// error 
		if (w.error != null) {
			// On a failed request the inspector-configured sequences stay as they are, and each
			// network in them plus each failover is initialised directly.
			Debug.Log ("GSSDK-SVR-Response: Null");

			for (int i = 0; i < adSequences.Length; i++) {
				AdSequence seq = adSequences [i];

				foreach (AdNetwork _adNetwork in seq.adSequence) {
					Debug.Log ("ENUM:" + _adNetwork);
					initAdNetwork (_adNetwork);

				}

				initAdNetwork (seq.failOver);	

			}
		} else {
			// The text is kept in strJSON because parseJSON takes no argument and reads it from
			// there.
			strJSON = w.text;
			w.Dispose ();
			Debug.Log("GSSDK-SVR-Response: " + strJSON);
			StartCoroutine (parseJSON ());
		}
				 
	}

	//--------------------------------------------------------------------------
	private IEnumerator parseJSON(){

		Debug.Log ("parseJSON Cliked");

		// Parsing runs two seconds after the reply arrives, so the sequences keep their inspector
		// values until then.
		yield return new WaitForSeconds (2f);

		var N = JSON.Parse(strJSON);

		string package = N["package"].Value;
		int totalSequences = N ["totalSequences"].AsInt;
		int _isHideAds = N ["isHideAds"].AsInt;

		// Hiding also clears bannerView, and ShowBanner does nothing without a banner view, so the
		// banner stays hidden for the rest of the session.
		if (_isHideAds == 1) {
			isHideAds = true;
			HideBanner ();
			adMob.bannerView = null;
		} else {
			isHideAds = false;
		}

		Debug.Log ("GSSDK-PARSE-package: " + package);
		Debug.Log ("GSSDK-PARSE-totalSequences: " + totalSequences);

		// Only as many sequences as are configured can be filled; for example, a reply with
		// totalSequences 5 and three configured sequences updates indices 0 to 2. Sequences past
		// totalSequences keep their inspector values.
		if (adSequences.Length < totalSequences) {
			totalSequences = adSequences.Length;
		}

		for (int i = 0; i < totalSequences; i++) {

			var seqDetail = N ["sequences"] [i];

			var seqID = seqDetail ["seqID"];
			int isFirstSkip = seqDetail ["isFirstSkip"].AsInt;
			int failOverAdID = seqDetail ["failOverAdID"].AsInt;

			AdSequence currSequence = adSequences [i];

			// Setting FailOver Ad
			currSequence.failOver = getAdNetwork(failOverAdID);

			if(isFirstSkip == 0){
				currSequence.skipFirst = false;
			}
			else{
				currSequence.skipFirst = true;
			}

			Debug.Log ("GSSDK-PARSE-SEQ-DETAIL -  seqID : " + seqID + " isFirstSkip:" + isFirstSkip 
				+ " FailOverAdID:" + failOverAdID);

			var adsDetail = seqDetail ["adsDetail"];

			Debug.Log ("GSSDK-PARSE-AD-DETAIL -  Array count : " + adsDetail.Count );

			// The rotation is replaced with one entry per ad detail, and Count is reset so
			// ShowSequence starts again at the first entry.
			currSequence.adSequence = new AdNetwork[adsDetail.Count];
			currSequence.Count = 0;

			for (int j = 0; j < adsDetail.Count; j++) {
			
				var adDetail = adsDetail [j];

				int adID = 0;
				int adOrder = 0;

				// An entry without adID is stored as -1 cast to AdNetwork.
				if (adDetail ["adID"] != null) {
					adID = adDetail ["adID"].AsInt;
					adOrder = adDetail ["adOrder"].AsInt;

				} else {
					adID = -1;
					adOrder = -1;
				}
				// Entries are cast straight to AdNetwork, unlike the failover, so the server's
				// adID must use the enum's own numeric values.
				currSequence.adSequence[j] = (AdNetwork) adID;
					
				Debug.Log ("GSSDK-PARSE-AD-DETAIL -  adID : " + adID + " Ad Order:" + adOrder);
				Debug.Log ("GSSDK-PARSE-AD-DETAIL -  adID1 : " + currSequence.adSequence [j]);

			}			

		}

		// Runs after all sequences are rebuilt, so it initialises the networks named by the
		// server; initAdNetwork ignores EMPTY.
		if (!isHideAds) {

			for (int i = 0; i < adSequences.Length; i++) {
				AdSequence seq = adSequences [i];

				foreach (AdNetwork _adNetwork in seq.adSequence) {
					Debug.Log ("ENUM:" + _adNetwork);
					initAdNetwork (_adNetwork);

				}


				initAdNetwork (seq.failOver);

			}
		}
	}
	//--------------------------------------------------------------------------
	private AdNetwork getAdNetwork(int adNetwork){

		// Translates the server's numeric failover IDs into AdNetwork values; any ID not listed
		// maps to EMPTY, which shows nothing.
		switch (adNetwork) {

		case (0):
			return AdNetwork.ADMOBINTERSTITIAL;

		case (2):
			return AdNetwork.LEADBOLTINTERSTITIAL;

		case (4):
			return AdNetwork.LEADBOLTVIDEO;

		case (5):
			return AdNetwork.CHARTBOOST;

		case (6):
			return AdNetwork.CHARTBOOSTMOREAPPS;

		case (7):
			return AdNetwork.HEYZAP;

		case (9):
			return AdNetwork.ADCOLONY;

		case (10):
			return AdNetwork.UNITYADS;

		default:
			return AdNetwork.EMPTY;
		}
	}
		

	public void Start() {
		// Start re-runs initialize after Awake, but the initialized flag makes that second call do
		// only the per-call resets.
		_instance = this;
		initialize();	
		DontDestroyOnLoad( this.gameObject );
	}
		
	//--------------------------------------------------------------------------
	void Awake(){

		// The first instance keeps itself across scene loads; any later copy whose Awake runs
		// after it destroys its own GameObject.
		if(_instance == null){
			
			_instance = this;
			initialize ();

			DontDestroyOnLoad( this );

		}else if(this != _instance){
			Destroy (this.gameObject);		
		}
	}

	//--------------------------------------------------------------------------
	public static GSSdk Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(GSSdk)) as GSSdk;
				if (_instance && _instance.gameObject) {
					DontDestroyOnLoad (_instance.gameObject);
				}
				
			}
			// Every access runs initialize, which resets isHideAds to false and reassigns the
			// Google tracking code; the rest of initialize runs only once.
			if (_instance != null) {
				_instance.initialize ();
			}

			return _instance;
		}
	}

	//--------------------------------------------------------------------------
	public void LogScreen(string title)
	{
		switch (analytics) {
		case Analytics.Flurry:
			// The store name prefixes the title, so with the Google store a screen called Menu is
			// logged as google: Menu.
			Flurry.Instance.LogEvent (store + ": " + title);
			break;
		case Analytics.Google:
			if (googleAnalytics) {
				googleAnalytics.LogScreen (store + ": " + title);
			}
			break;

		}
	}
	//--------------------------------------------------------------------------
	public void LogEvent(string category, string label, string action, long value)
	{
		switch (analytics) {
		case Analytics.Flurry:
			// The Flurry event is always named event, with the store, category, label and value in
			// its parameters.
			Flurry.Instance.LogEvent ("event", new System.Collections.Generic.Dictionary<string, string> () {
				{ "platform", store },
				{ "category", category },
				{ "label", label },
				{ "value", value.ToString() }
			});
				
			break;
		case Analytics.Google:
			if (googleAnalytics) {
				googleAnalytics.LogEvent (category, label, action, value);
			}
			break;

		}
	}
	//--------------------------------------------------------------------------
	public string MoreFunURL()
	{
		return moreFunURL;
	}

	//--------------------------------------------------------------------------
	public string SupportEmail()
	{
		return supportEmail;
	}

	//--------------------------------------------------------------------------
	public string RateUsURL()
	{
		return rateUsURL;
	}

	//--------------------------------------------------------------------------

	private void initialize()
	{

		// googleAnalytics is dereferenced before any check, so it must be assigned in the
		// inspector before the first initialize call.
		googleAnalytics.otherTrackingCode = gPAnalyticsTrackingCode;
		isHideAds = false;



		Debug.Log ("initialize called...");

		if (initialized == false) {

			googleAnalytics.androidTrackingCode = gPAnalyticsTrackingCode;
			googleAnalytics.IOSTrackingCode = aSAnalyticsTrackingCode;
			googleAnalytics.productName = productName;
			googleAnalytics.bundleVersion = bundleVersion;
			googleAnalytics.bundleIdentifier = bundleIdentifier;

			flurryAppKey = gpFlurryAppKey;

			// With Amazon, the more-fun link is derived from the rate-us link plus &showAll=1;
			// with Google, the more-fun link comes straight from gpMoreFunURL.
			if (androidStore == AndroidStore.Amazon) {
				store = "amazon";
				rateUsURL = amRateUsURL + bundleIdentifier;
				moreFunURL = rateUsURL + "&showAll=1";
				admobBannerID = amAdmobBannerID;
				admobInterstitialID = amAdmobInterstitialID;
				leadboltAppKey = amLeadboltAppKey;
				heyzapID = amHeyzapID;
				chartboostID = amChartboostID;
				chartboostSignature = amChartboostSignature;
				adColonyAppID = amAdColonyAppID;
				adColonyZoneID = amAdColonyZoneID;
				unityAdsID = amUnityAdsID;
			} else {
				store = "google";
				moreFunURL = gpMoreFunURL;
				rateUsURL = gpRateUsURL + bundleIdentifier;
				admobBannerID = gpAdmobBannerID;
				admobInterstitialID = gpAdmobInterstitialID;
				leadboltAppKey = gpLeadboltAppKey;
				heyzapID = gpHeyzapID;
				chartboostID = gpChartboostID;
				chartboostSignature = gpChartboostSignature;
				adColonyAppID = gpAdColonyAppID;
				adColonyZoneID = gpAdColonyZoneID;
				unityAdsID = gpUnityAdsID;
			}

			// The coroutine runs up to its first yield and then returns, so analytics start before
			// the server reply is handled.
			StartCoroutine (getJSON ());


			// isHideAds was reset above, so the banner is requested whenever admobBanner is set; a
			// later reply can still hide it in parseJSON.
			if (!isHideAds) {		
				if (admobBanner) {
					initializeAdmobBanner ();
				}

			}

			switch (analytics) {
			case Analytics.Flurry:
				FlurryAndroid.SetLogEnabled (true);
				// Flurry gets both the iOS and the Android key.
				Flurry.Instance.StartSession (aSFlurryAppKey, gpFlurryAppKey);
				break;
			case Analytics.Google:
				googleAnalytics.InitializeTracker ();
				googleAnalytics.StartSession ();
				break;
			}
			initialized = true;

		}
		
	}
	//--------------------------------------------------------------------------
	private void initAdNetwork(AdNetwork adNetwork){

		// Each case makes a network ready to show. Chartboost and Leadbolt also start caching
		// their ad type, and EMPTY needs no setup.
		switch (adNetwork) {
		case AdNetwork.EMPTY:
			break;
		case AdNetwork.ADMOBINTERSTITIAL:
			initializeAdmobInterstitial ();
			break;
		case AdNetwork.CHARTBOOST:
			initializeChartboost ();
			cacheChartboost ();
			break;
		case AdNetwork.CHARTBOOSTMOREAPPS:
			initializeChartboost ();
			cacheChartboostMoreApps ();
			break;
		case AdNetwork.LEADBOLTINTERSTITIAL:
			initializeLeadbolt();
			CacheLeadBoltInterstitial();
			break;
		case AdNetwork.LEADBOLTVIDEO:
			CacheLeadBoltVideo ();
			initializeLeadbolt ();
			break;
		case AdNetwork.HEYZAP:
			initializeHeyzap ();
			break;	
		case AdNetwork.ADCOLONY:
			initializeAdColony ();
			break;	
		case AdNetwork.UNITYADS:
			initializeUnityAds ();
			break;	
		}

	}

	//--------------------------------------------------------------------------
	public void ShowSequence (int sequenceId){

		// A sequence with an empty rotation is ignored, because the index below would otherwise
		// fail.
		if (adSequences.Length - 1 >= sequenceId && adSequences [sequenceId].adSequence.Length > 0) {
			
			AdSequence currSequence = adSequences [sequenceId];
			AdNetwork currNetwork = currSequence.adSequence [currSequence.Count];

			// When skipFirst is set and IsFirst reports true, nothing is shown and Count stays
			// where it is.
			if(!currSequence.skipFirst || !currSequence.IsFirst){

				// Count advances before the ad is tried, so a failed network is not retried on the
				// next call; with three entries and Count 2, entry 2 is shown and Count wraps to
				// 0.
				currSequence.Count = (currSequence.Count + 1) % currSequence.adSequence.Length;
				Debug.Log(currSequence.Count);

				Debug.Log(currNetwork);
				if (!showAdNetwork (currNetwork)) {
								
						ShowFailover (currNetwork, currSequence.failOver);
				}

			}	

		}
	}
	//--------------------------------------------------------------------------

	public bool showAdNetwork(AdNetwork currNetwork){
		
		// Starts as true so that EMPTY counts as shown and triggers no failover; every other case
		// returns its network's own result.
		bool adShown = true;

		switch (currNetwork) {
		case AdNetwork.EMPTY: //Do Nothing for now
			break;
		case AdNetwork.ADMOBINTERSTITIAL:				
			adShown = ShowAdmobInterstitial ();
			break;
		case AdNetwork.CHARTBOOST:
			
			adShown = ShowChartboostInterstitial ();				
			break;
		case AdNetwork.CHARTBOOSTMOREAPPS:
			adShown = ShowChartboostMoreApps ();
			break;
		case AdNetwork.LEADBOLTINTERSTITIAL:
			adShown = ShowLeadBoltInterstitial ();
			break;
		case AdNetwork.LEADBOLTVIDEO:
			adShown = ShowLeadBoltVideo ();
			break;
		case AdNetwork.HEYZAP:
			adShown = ShowHeyzapIntersitial ();
			break;	
		case AdNetwork.ADCOLONY:
			adShown = ShowAdColonyInterstitial ();
			break;	
		case AdNetwork.UNITYADS:
			adShown = ShowUnityAds();
			break;	
		}

		return adShown;
	}
	//--------------------------------------------------------------------------
	public void initializeAdmobBanner()
	{
		// The guard is set even when no size matches, so the banner is requested at most once per
		// session.
		if (initAdmobBanner == false) {
			switch (admobBannerSize) {
			case BannerSize.Banner:
				adMob.RequestBanner (admobBannerID, AdSize.Banner, admobBannerPosition);
				break;
			case BannerSize.IABBanner:
				adMob.RequestBanner (admobBannerID, AdSize.IABBanner, admobBannerPosition);
				break;
			case BannerSize.Leaderboard:
				adMob.RequestBanner (admobBannerID, AdSize.Leaderboard, admobBannerPosition);
				break;
			case BannerSize.MediumRectangle:
				adMob.RequestBanner (admobBannerID, AdSize.MediumRectangle, admobBannerPosition);
				break;
			case BannerSize.SmartBanner:
				adMob.RequestBanner (admobBannerID, AdSize.SmartBanner, admobBannerPosition);
				break;
			}
			initAdmobBanner = true;
		}
	}
	//--------------------------------------------------------------------------
	private void initializeAdmobInterstitial()
	{
		if (initAdmobInterstitial == false) {
			adMob.RequestInterstitial (admobInterstitialID);
			initAdmobInterstitial = true;
		}
	}
	//--------------------------------------------------------------------------
	private bool ShowAdmobInterstitial()
	{
		bool adShown = true;

		// Requests the interstitial first if the sequences never did, then shows it.
		initializeAdmobInterstitial ();
		adShown = adMob.ShowInterstitial ();
		
		return adShown;
	}
	//--------------------------------------------------------------------------
	void initializeChartboost()
	{
		if (!CBExternal.initialized) {
			Chartboost.init(chartboostID, chartboostSignature);
			// A first interstitial is cached right after init so that a later
			// ShowChartboostInterstitial can find one ready.
			CBExternal.cacheInterstitial (CBLocation.Default);
			Debug.Log("Chartboost initialized. key: " + chartboostID);
		}
	}
	//--------------------------------------------------------------------------
	void cacheChartboost()
	{
		if (!CBExternal.initialized) {
			CBExternal.init (chartboostID, chartboostSignature); 
			Debug.Log("Chartboost initialized. key: " + chartboostID);
		}
	}
	//--------------------------------------------------------------------------
	void cacheChartboostMoreApps()
	{
		if (!CBExternal.initialized) {
			CBExternal.init (chartboostID, chartboostSignature); 
			Debug.Log("Chartboost initialized. key: " + chartboostID);
		} 
		// More-apps content is cached on every call, whether or not Chartboost was initialised
		// here.
		CBExternal.cacheMoreApps (CBLocation.Default);
	}
	//--------------------------------------------------------------------------
	bool ShowChartboostInterstitial()
	{
		bool adShown = true;
		initializeChartboost ();
		if(CBExternal.hasInterstitial (CBLocation.Default)) { 
			CBExternal.showInterstitial (CBLocation.Default);
			Debug.Log("Chartboost show interstitial called.");
			
		} else { 
			// With nothing cached, a new load is requested and false is returned, so ShowSequence
			// moves on to the failover.
			adShown = false;
			CBExternal.cacheInterstitial (CBLocation.Default);
			Debug.Log("Chartboost interstitial not cached.");
		}
		return adShown;

	}
	//--------------------------------------------------------------------------
	bool ShowChartboostMoreApps()
	{
		bool adShown = true;
		initializeChartboost ();
		if(CBExternal.hasMoreApps (CBLocation.Default)) { 
			CBExternal.showMoreApps (CBLocation.Default);
			Debug.Log("Chartboost show more apps called.");

		} else { 
			adShown = false;
			// As with the interstitial, a missing more-apps page is requested for next time, and
			// the caller falls back to the failover.
			CBExternal.cacheMoreApps (CBLocation.Default);
			Debug.Log("Chartboost more apps not cached.");
		}
		return adShown;
	}

	//--------------------------------------------------------------------------
	void initializeHeyzap()
	{
		if (!initHeyzap) {
			HeyzapAds.start (heyzapID, HeyzapAds.FLAG_NO_OPTIONS);
			initHeyzap = true;
		}
	}

	//--------------------------------------------------------------------------
	bool ShowHeyzapIntersitial()
	{
		initializeHeyzap ();
		// Only an already loaded interstitial is shown; false sends ShowSequence to the failover.
		if (HZInterstitialAd.isAvailable ()) {
			HZInterstitialAd.show ();
		} else {
			return false;
		}
		return true;
	}

	//--------------------------------------------------------------------------
	void initializeUnityAds()
	{
		// Initialises only on platforms Unity Ads supports, and only once per session, with
		// precaching allowed.
		if(UnityEngine.Advertisements.Advertisement.isSupported && !UnityEngine.Advertisements.Advertisement.isInitialized)
		{
			UnityEngine.Advertisements.Advertisement.allowPrecache = true;
			UnityEngine.Advertisements.Advertisement.Initialize(unityAdsID, false);
		}
	}
	
	//--------------------------------------------------------------------------
	bool ShowUnityAds()
	{
		bool adShown = true;
		initializeUnityAds ();
		// isReady reports whether an ad can play now; false lets the caller fall back.
		if(UnityEngine.Advertisements.Advertisement.isSupported && UnityEngine.Advertisements.Advertisement.isReady()) {
			UnityEngine.Advertisements.Advertisement.Show();
		}else{
			adShown = false;
		}
		return adShown;
	}
	//------------------------------------------------------------------------------
	private void initializeLeadbolt(){
		if (!initLeadbolt) {		
			Debug.Log ("Leadbolt app key: " + leadboltAppKey);
			// An exception from the Leadbolt init is logged and swallowed. The guard is still set,
			// so the init is not attempted again.
			try {
				leadbolt.Init (leadboltAppKey);
			} catch (System.Exception e) {
				Debug.Log ("Leadbolt Exception: " + e.Message + " " + e.StackTrace);
			}

			initLeadbolt = true;
		}
	}
	//--------------------------------------------------------------------------
	private bool CacheLeadBoltInterstitial()
	{		
		initializeLeadbolt ();

		// Caching needs the leadbolt reference assigned in the inspector; without it the call is
		// skipped but still reports true.
		if (leadbolt != null) {
			leadbolt.cacheInterstitialAd();
		}

		return true;
	}
	//--------------------------------------------------------------------------
	private bool CacheLeadBoltVideo()
	{		
		initializeLeadbolt ();

		if (leadbolt != null) {
			leadbolt.cacheVideoAd();
		}
		return true;
	}

	//--------------------------------------------------------------------------
	private bool ShowLeadBoltInterstitial()
	{		
		initializeLeadbolt ();

		if (leadbolt != null) {
			// The Leadbolt component's own result decides whether ShowSequence falls back to the
			// failover.
			return leadbolt.showInterstitialAd();
		}
		return false;
	}

	//--------------------------------------------------------------------------
	private bool ShowLeadBoltVideo()
	{		
		initializeLeadbolt ();

		if (leadbolt != null) {
			return leadbolt.showVideoAd();
		}
		return false;
	}
	//--------------------------------------------------------------------------

	//--------------------------------------------------------------------------
	public void HideBanner()
	{

		// Only an existing banner view is hidden; before the banner is requested, or after
		// parseJSON clears it, this does nothing.
		if (adMob != null) {
			if (adMob.bannerView != null) {
				adMob.bannerView.Hide ();
			}	
		}

	}

	//--------------------------------------------------------------------------
	public void ShowBanner()
	{
		if (adMob != null) {
			// Needs an existing banner view; initializeAdmobBanner is guarded, so it makes no
			// second request here.
			if (adMob.bannerView != null) {
				initializeAdmobBanner ();
				adMob.bannerView.Show ();
			}	
		}

	}

	//--------------------------------------------------------------------------
	public void initializeAdColony()
	{
		// No once-only guard, so each call sets the callback again and reconfigures with the app
		// version, store and the single zone.
		AdColony.OnVideoFinished = OnAdColongVideoFinished;

		AdColony.Configure ("version:" + bundleVersion + ",store:" + store, adColonyAppID, new string[] {adColonyZoneID});
		Debug.Log ("AdColony Configured");
	}
	//--------------------------------------------------------------------------
	private bool ShowAdColonyInterstitial ()
	{
		if (AdColony.IsVideoAvailable (adColonyZoneID)) {
			Debug.Log ("Play AdColony Video");
			AdColony.ShowVideoAd (adColonyZoneID);
		} else {
			// A missing video triggers a fresh configure for next time and returns false so the
			// failover is tried.
			initializeAdColony ();
			Debug.Log ("AdColony: Video Not Available");
			return false;
		}

		return true;
	}
	//--------------------------------------------------------------------------
	private void OnAdColongVideoFinished(bool ad_was_shown){
		Debug.Log ("AdColony: On Video Finished");
	}
	//--------------------------------------------------------------------------
	private void ShowFailover(AdNetwork current, AdNetwork failOver)
	{
		// The failover is skipped when it is the same network that just failed, and its own result
		// is ignored, so nothing further is tried.
		if (current != failOver) {
			showAdNetwork (failOver);
		}
	}
}
