/*
 * Wraps Google Mobile Ads banner and interstitial objects. RequestBanner creates and loads one
 * banner, and its handlers only log. RequestInterstitial stores the ad unit ID and starts a load.
 * ShowInterstitial displays that ad at most once per load. The close and load-failure handlers
 * reload through ReinitializeIterstitial, which clears the shown flag, until repeated failures
 * stop interstitials for good.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

//------------------------------------------------------------------------------
public class AdMob
{
	/// <summary>
	/// Public so callers can control the banner directly; each RequestBanner call assigns a new
	/// instance here.
	/// </summary>
	public BannerView bannerView;
	private InterstitialAd interstitial;
	/// <summary>
	/// Set when Show is called and cleared by every reload, so one loaded interstitial is shown at
	/// most once.
	/// </summary>
	private bool interstitialShowed;
	/// <summary>
	/// Once true, ShowInterstitial returns false for the rest of this object's life.
	/// </summary>
	private bool interstitialStopped;
	/// <summary>
	/// Counts interstitial load failures across reloads.
	/// </summary>
	private int interstitialFailedCounter;
	/// <summary>
	/// Kept so reloads reuse the same ad unit.
	/// </summary>
	private string interstitialID;
	//------------------------------------------------------------------------------
	public AdMob()
	{
	}
	//------------------------------------------------------------------------------
	public void RequestBanner(string adID, AdSize adSize, AdPosition adPosition)
	{
		// Create a banner with the given size and position.
		bannerView = new BannerView(adID, adSize, adPosition);

		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Loading starts right away, with the same request extras as interstitials.
		bannerView.LoadAd (createAdRequest ());
	}
	//------------------------------------------------------------------------------
	public void RequestInterstitial (string adID)
	{
		// Create an interstitial.
		interstitialID = adID;
		interstitial = new InterstitialAd (adID);

		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		interstitial.LoadAd(createAdRequest ());
		interstitialShowed = false;
	}

	//------------------------------------------------------------------------------
	public void ReinitializeIterstitial()
	{
		// Requires an earlier RequestInterstitial call, since interstitial is null until then; the
		// old ad is destroyed before a new one replaces it.
		interstitial.Destroy ();
		RequestInterstitial (interstitialID);
		interstitialShowed = false;
	}

	//------------------------------------------------------------------------------
	private AdRequest createAdRequest()
	{
		// Every banner and interstitial request carries the same color_bg extra.
		AdRequest request = new AdRequest.Builder().AddExtra("color_bg", "9B30FF").Build();
		return request;
	}
	//------------------------------------------------------------------------------
	public bool ShowInterstitial(){

		// Both "already shown" and "stopped" fall to the else branch, so its log message covers
		// both cases.
		if (!interstitialShowed && !interstitialStopped) {
			// Returns false without retrying when not loaded; callers must ask again later.
			if (interstitial.IsLoaded ())
			{                    
				interstitial.Show ();
				interstitialShowed = true;
				return true;
			} 
			else
			{
				Debug.Log("Interstitial is not ready yet.");
				return false;	
			}
		}
		else 
		{
			Debug.Log ("Interstitial already showed");
			return false;
		}
	}
	//------------------------------------------------------------------------------
	#region Banner callback handlers

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		Debug.Log("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		Debug.Log("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		Debug.Log("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		Debug.Log("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		Debug.Log("HandleAdLeftApplication event received");
	}
	#endregion

	//------------------------------------------------------------------------------

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		Debug.Log("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		Debug.Log (args.ToString ());
		// The post-increment compares the old count. Failures seen with counts 0 through 19
		// trigger 20 reloads, and the 21st failure sets interstitialStopped instead of reloading.
		if(interstitialFailedCounter++ < 20)
		{
			ReinitializeIterstitial();
		}
		else
		{
			interstitialStopped = true;
		}
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		Debug.Log ("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		Debug.Log ("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		Debug.Log ("HandleInterstitialClosed event received");
		// Reloading after close prepares the next ad and clears interstitialShowed, so
		// ShowInterstitial can succeed again once it loads.
		ReinitializeIterstitial ();
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		Debug.Log ("HandleInterstitialLeftApplication event received");
	}
	#endregion
	//------------------------------------------------------------------------------
}
