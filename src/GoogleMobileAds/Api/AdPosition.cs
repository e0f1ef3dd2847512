namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of the ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Enum value representing the top position.
        /// </summary>
        Top,

        /// <summary>
        /// Enum value representing the bottom position.
        /// </summary>
        Bottom,

        /// <summary>
        /// Enum value representing the top left position.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Enum value representing the top right position.
        /// </summary>
        TopRight,

        /// <summary>
        /// Enum value representing the bottom left position.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Enum value representing the bottom right position.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Enum value representing the center position.
        /// </summary>
        Center,
    }
}
