#region

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    // Interface between the public API and the underlying platform specific
    // implementation.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Call this before LoadAd. Each native instance is created for a single ad unit id.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Check this before ShowInterstitial, because showing before a load completes has nothing
        /// to display.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        /// <summary>
        /// Passes the in-app purchase handler and its Android signature key to the native client.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener,
                                    string androidPublicKey);
    }
}
