/*
 * Declares the two internal contracts between the public banner API and a platform implementation:
 * IAdListener lists the ad lifecycle events a client raises, and IGoogleMobileAdsBannerClient
 * lists the banner operations a platform must provide.
 */
#region

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
	internal interface IAdListener
	{
		void FireAdLoaded();
        
		void FireAdFailedToLoad(string message);
      
		void FireAdOpened();
        
		void FireAdClosing();
       
		void FireAdClosed();
        
		void FireAdLeftApplication();
	}

	// Interface between the public API and the underlying platform specific
	// implementation.
	internal interface IGoogleMobileAdsBannerClient
	{
		void CreateBannerView(string adUnitId, AdSize adSize,
			AdPosition position);

		void LoadAd(AdRequest request);

		void ShowBannerView();

		void HideBannerView();

		void DestroyBannerView();
	}
}
