namespace GoogleMobileAds.Common
{
    /// <summary>
    /// I mobile ads client.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize the specified appId.
        /// </summary>
        /// <param name="appId">App identifier.</param>
        void Initialize(string appId);

        /// <summary>
        /// Sets the application volume.
        /// </summary>
        /// <param name="volume">Volume.</param>
        void SetApplicationVolume(float volume);
        
        /// <summary>
        /// Sets the application muted.
        /// </summary>
        /// <param name="muted">If set to <c>true</c> muted.</param>
        void SetApplicationMuted(bool muted);

        /// <summary>
        /// Set a value indicating whether ads shown should be paused when application resigns active.
        /// </summary>
        /// <param name="pause">If set to <c>true</c> pause.</param>
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
