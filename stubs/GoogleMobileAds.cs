// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), AdMob's ad service, which is not rebuilt:
// nothing goes to a network.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public enum AdSize {
		Banner,
		IABBanner,
		Leaderboard,
		MediumRectangle,
		SmartBanner
	}

	public enum AdPosition {
		Top,
		Bottom
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class AdRequest {
		public class Builder {
			/// <summary>
			/// The key and value are ignored in this stub, unlike the SDK, which adds them to the
			/// request as extras.
			/// </summary>
			public Builder AddExtra(string key, string value) {
				return this;
			}
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	// An ad loads at once with a non-empty ad unit id, and fails to load without one.
	public abstract class AdView {
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;
		protected readonly string adUnitId;
		protected bool loaded;

		protected AdView(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			loaded = !string.IsNullOrEmpty(adUnitId);
			if (loaded) {
				Debug.Log("AdMob: " + this + " loaded with " + adUnitId);
				AdLoaded?.Invoke(this, EventArgs.Empty);
			} else {
				AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
			}
		}

		protected void Open() {
			AdOpened?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : AdView {
		private readonly AdSize size;
		private readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) {
			this.size = size;
			this.position = position;
		}

		/// <summary>
		/// This stub only logs, while the SDK puts the banner on screen.
		/// </summary>
		public void Show() {
			Debug.Log("AdMob: banner shown");
		}
		public void Hide() {
			Debug.Log("AdMob: banner hidden");
		}
		public override string ToString() {
			return "banner " + size + " at " + position;
		}
	}

	public class InterstitialAd : AdView {
		public InterstitialAd(string adUnitId) : base(adUnitId) {
		}

		public bool IsLoaded() {
			return loaded;
		}
		public void Show() {
			if (loaded) {
				Debug.Log("AdMob: interstitial shown");
				Open();
			}
		}
		public void Destroy() {
			loaded = false;
		}
		public override string ToString() {
			return "interstitial";
		}
	}
}
