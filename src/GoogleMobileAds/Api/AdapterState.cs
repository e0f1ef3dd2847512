namespace GoogleMobileAds.Api
{

    /// <summary>
    /// Adapter state enum.
    /// </summary>
    public enum AdapterState
    {
        /// <summary>
        /// Enum value representing that adapter is not ready.
        /// </summary>
		NotReady,

        /// <summary>
        /// Enum value representing that adapter is ready.
        /// </summary>
		Ready
	}
}
