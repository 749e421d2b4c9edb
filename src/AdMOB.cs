using System.Collections;

using UnityEngine;

using GoogleMobileAds.Api;

public class AdMOB : MonoBehaviour {

	//The BannerView object contains the ad.
	// Use this for initialization
	void Start () 
	{
		StartCoroutine (ShowBannerAdAfterDelay ());
	}

	IEnumerator ShowBannerAdAfterDelay()
	{
		// Waits two seconds after Start before the bottom banner is requested, while the top
		// banner loads at once.
		yield return new WaitForSeconds (2);

		showBannerAd ();

	}

	private void showBannerAd()
	{
		//Attach a BannerView object to the scene using MobileAds.

		string adUnitId = "YOUR_ADMOB_BOTTOM_BANNER_UNIT_ID";
		
		AdRequest request = new AdRequest.Builder().Build();

		BannerView bannerView;

		// The banner view is held only in this local.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

		//Load the ad's content.
		bannerView.LoadAd(request);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
