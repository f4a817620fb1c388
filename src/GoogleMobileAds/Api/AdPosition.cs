namespace GoogleMobileAds.Api
{
    // These correspond to the kGADAdPosition values defined in GADDynamicAdPosition.h
    public enum AdPosition
    {
        /// <summary>
        /// Values 0 to 6 follow the native order, so members must not be reordered.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
