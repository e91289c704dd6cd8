/*
 * Keeps one interstitial ad ready. Awake creates the client for the unit id set before it wakes
 * and loads an ad, and each show loads the next one at once. ShowInterstitialBanner shows nothing
 * while no ad is loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdMob : MonoBehaviour 
{
	public static AdMob Instance;
	
	public string interstitialUnitId;
	
	IGoogleMobileAdsInterstitialClient interstitial;
	
	void Awake()
	{
		Instance = this;
		interstitial = new InterstitialClient();
		interstitial.CreateInterstitialAd(interstitialUnitId);
		interstitial.LoadAd(new AdRequest());
	}
	
	public void ShowInterstitialBanner()
	{
		if(interstitial.IsLoaded())
		{
			interstitial.ShowInterstitial();
			interstitial.LoadAd(new AdRequest());
		}
	}
}
