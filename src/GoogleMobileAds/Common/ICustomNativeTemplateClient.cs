namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    // Custom Native Ad interface, which lets the publisher retrieve information from a native
    // custom ad.  This is typically used to get information from a native custom ad.
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the ID of the template this custom native ad was built from.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns the image asset stored under the given asset name, as raw bytes.
        /// </summary>
        byte[] GetImageByteArray(string key);

        // Returns a list of available asset names.
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns the text asset stored under the given asset name.
        /// </summary>
        string GetText(string key);

        // Indicates to the Google Mobile Ads SDK that a native ad was clicked.
        void PerformClick(string assetName);

        // Tells the Google Mobile Ads SDK to log an impression with the current native ad.
        void RecordImpression();
    }
}
