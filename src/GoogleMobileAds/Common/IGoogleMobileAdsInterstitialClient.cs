/*
 * Contract for an interstitial client: create by ad unit id, load, query loaded, show, destroy.
 */
namespace GoogleMobileAds.Common
{
	interface IGoogleMobileAdsInterstitialClient
	{
		void CreateInterstitialAd(string adUnitId);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        bool IsLoaded();
        void ShowInterstitial();
        void DestroyInterstitial();
	}
}
