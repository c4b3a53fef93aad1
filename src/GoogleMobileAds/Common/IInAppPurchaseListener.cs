namespace GoogleMobileAds.Common
{
    using UnityEngine;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Ad callback handlers specific to Unity.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Unity/C++ callback for OnInAppPurchaseFinished. Passes in a native
        /// InAppPurchaseResult object. Note that all calls to IInAppPurchaseResult
        /// object must be made from the main Unity thread.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Unity/C++ callback for IsValidPurchase
        /// </summary>
        bool FireIsValidPurchase(string sku);
    }
}
