namespace GoogleMobileAds.Api
{
    using UnityEngine;

    /// <summary>
    /// Details of the purchase required to complete it. This object is passed in
    /// <see cref="GoogleMobileAds.Api.IInAppPurchaseHandler.OnInAppPurchaseFinished"/>
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Finish the purchase, perform this after consuming or saving the purchase.
        /// Calling this function triggers the ad to close.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Get product id which indicates the purchasing status.
        /// </summary>
        /// <returns>Product ID</returns>
        string ProductId { get; }
    }
}
