namespace GoogleMobileAds.Api
{
    using UnityEngine;

    /// <summary>
    /// Describes the different positions that banners can be displayed at on
    /// screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Banner is displayed at the top of the screen, horizontally centered.
        /// </summary>
        Top,

        /// <summary>
        /// Banner is displayed at the bottom of the screen, horizontally
        /// centered.
        /// </summary>
        Bottom,

        /// <summary>
        /// Banner is displayed at the top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Banner is displayed at the top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Banner is displayed at the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Banner is displayed at the bottom right of the screen.
        /// </summary>
        BottomRight
    }
}
