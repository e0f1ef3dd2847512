namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enum specifying type of ad loaded for Native ad formats.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Enum value representing a custom native ad template format, see
        /// <a href="https://developers.google.com/admob/android/native-custom">
        /// "Custom native ads" for Android</a> and
        /// <a href="https://developers.google.com/admob/ios/native-custom-targeting">
        /// "Custom native ads" for iOS</a>
        /// </summary>
        CustomTemplate
    };
}
