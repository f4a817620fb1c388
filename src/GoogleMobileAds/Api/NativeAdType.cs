/*
 * Lists native ad formats; CustomTemplate is the only value defined here.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
