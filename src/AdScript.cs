using UnityEngine;
using GoogleMobileAds.Api;

public class AdScript : MonoBehaviour {

	//The BannerView object contains the ad.
	// Use this for initialization
	void Start () 
	{


		//Attach a BannerView object to the scene using MobileAds.
		showBannerAd();
		
	}

	private void showBannerAd()
	{
		
		
		//Attach a BannerView object to the scene using MobileAds.
		//Create a banner in the top of the screen.
		
		string adUnitId = "YOUR_ADMOB_TOP_BANNER_UNIT_ID";
		AdRequest request = new AdRequest.Builder().Build();
		
		BannerView bannerView;
		
		// Requested at Start with no delay. The banner view is held only in this local, as with
		// the bottom banner.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		
		//Load the ad's content.
		bannerView.LoadAd(request);
	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
