using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class Ads : MonoBehaviour {

	private InterstitialAd interstitial;
	
	// Use this for initialization
	bool hasShownAdOneTime;
	void Start()
	{
		RequestInterstitialAds();
		StartCoroutine(ShowInterstitialAdAfterDelay ());
	}
	
	IEnumerator ShowInterstitialAdAfterDelay()
	{
		yield return new WaitForSeconds (5f);
		showInterstitialAdOnce();
	}
	void showInterstitialAdOnce()
	{
	if (!hasShownAdOneTime) 
        { 
            hasShownAdOneTime = true;
            Invoke("showInterstitialAd", 3.0f);
        }
	}
	public void showInterstitialAd()

	{
		// This check is extremely important, part 2.
		if(this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
			UnityEngine.Debug.Log("SHOW AD XXX");
		}
	}

	private void RequestInterstitialAds()
	{
		string AdId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
		
		#if UNITY_ANDROID
		string adUnitId = AdId;
		#elif UNITY_IPHONE
		string adUnitId = AdId;
		#else
		string adUnitId = AdId;
		#endif
		
		
		// This is part 1, so we can load the ads.
		this.interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		
		
		this.interstitial.OnAdClosed += Interstitial_OnAdClosed;
		
		// Load the interstitial with the request.
		this.interstitial.LoadAd(request);
		UnityEngine.Debug.Log("AD LOADED XXX");
	}


	// I'll just leave this overhere, unless we use somewhere else.
	void Interstitial_OnAdClosed (object sender, EventArgs e)
	{
	}
}
