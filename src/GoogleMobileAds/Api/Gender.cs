namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender enum.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Enum value representing that the gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Enum value representing male.
        /// </summary>
        Male,

        /// <summary>
        /// Enum value representing female.
        /// </summary>
        Female,
    }
}
