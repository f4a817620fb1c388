namespace GoogleMobileAds.Api
{
    // This enum allows the publisher to specify their user's gender in order get
    // ad results potentially more relevant to that gender. Please only set these
    // if you are certain of their gender. You can find out more about targeting
    // using gender here:
    // https://developers.google.com/mobile-ads-sdk/docs/admob/targeting#gender
    public enum Gender
    {
        /// <summary>
        /// Unknown has value 0, so it is what an unset Gender field holds.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
