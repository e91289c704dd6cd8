/*
 * Declares top or bottom banner placement and the client contract to create, load, show, hide and
 * destroy a banner view.
 */
namespace GoogleMobileAds.Api{
  public enum AdPosition {
      Top,
      Bottom,
  }
}

namespace GoogleMobileAds.Common
{
	interface IGoogleMobileAdsBannerClient
	{
		void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
             GoogleMobileAds.Api.AdPosition position);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
	}
}
