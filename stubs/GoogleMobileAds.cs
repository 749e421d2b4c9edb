// A plain stand-in for the Google Mobile Ads plug-in, and not the ad service: there is no network, so an ad
// request loads a blank placeholder ad at once and says so on the console, and an interstitial, having
// nothing to show, closes as soon as it is shown.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Top, Bottom }

	public class BannerView {
		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request) { Console.WriteLine ($"Banner {adUnitId} loaded a placeholder ad at the {position}"); }
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request) {
			loaded = true;
			Console.WriteLine ($"Interstitial {adUnitId} loaded a placeholder ad");
		}

		public bool IsLoaded () => loaded;

		public void Show () {
			Console.WriteLine ($"Interstitial {adUnitId} shown and closed");
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
