namespace GoogleMobileAds.Api
{
    using UnityEngine;

    /// <summary>
    /// Handler for `InAppPurchaseOrder`. The application will provide this object,
    /// please make sure there is an instance existed when you are going to load
    /// in app purchase ads.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// In-app purchase callback invoked when in-app purchase was finished
        /// </summary>
        /// <param name="result">
        /// Contains the information of the purchase. This object can be used to
        /// finish the purchase.
        /// </param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// In-app purchase is provided. Used to check if the SKU is available for
        /// current user.
        /// </summary>
        /// <param name="sku">An unique string identifies a virtual item</param>
        /// <returns>true if the purchase is allowed</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Android public key used for signature verification.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
