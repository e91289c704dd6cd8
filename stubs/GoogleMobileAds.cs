// Stand-in for the ad service: the request and size types, and an interstitial client that shows no
// real ad. It keeps whether an ad is loaded and prints that one is shown.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}
	
	public class AdRequest
	{
	}
}

namespace GoogleMobileAds.Common
{
	class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		string adUnitId;
		bool loaded;
		
		public void CreateInterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}
		
		public void LoadAd(GoogleMobileAds.Api.AdRequest request)
		{
			loaded = true;
		}
		
		public bool IsLoaded()
		{
			return loaded;
		}
		
		public void ShowInterstitial()
		{
			loaded = false;
			System.Console.WriteLine("Interstitial ad shown for " + adUnitId);
		}
		
		public void DestroyInterstitial()
		{
			loaded = false;
		}
	}
}
