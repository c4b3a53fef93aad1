namespace GoogleMobileAds.Api
{
    using UnityEngine;

    /// <summary>
    /// Gender options for targeting in the MobileAds network.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// No gender specified.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    }
}
