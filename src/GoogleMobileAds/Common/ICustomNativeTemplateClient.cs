namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for client that loads custom native template ads.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the ID of the template in use.
        /// </summary>
        /// <returns>The Id.</returns>
        string GetTemplateId();

        /// <summary>
        /// Returns an image in byte array as associated with a particular key in the native ad.
        /// </summary>
        /// <returns>The image as byte array.</returns>
        /// <param name="key">The key associated with an image asset.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns a list of all the image and string keys in the native ad.
        /// </summary>
        /// <returns>All the image and string asset keys.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns a string asset associated with a particular key in the native ad.
        /// </summary>
        /// <returns>The text as a string.</returns>
        /// <param name="key">The key associated with a text asset.</param>
        string GetText(string key);

        /// <summary>
        /// Performs a click action on the underlying native ad.
        /// </summary>
        /// <param name="assetName">The key associated with the asset that has been
        ///                         clicked on.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression on the underlying native ad.
        /// </summary>
        void RecordImpression();
    };
}
