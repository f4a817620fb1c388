/// <summary>
/// Shared analytics event names. Spaces and letter case are part of each value.
/// </summary>
public class Constants
{
    public static string GA_CATEGORY_TYPE_GAMEPLAY = "Game_Play";
    public static string GA_CATEGORY_TYPE_ENGAGEMENT = "Engagement";
    public static string GA_CATEGORY_TYPE_MONETIZATION = "Monetization";
    public static string GA_CATEGORY_TYPE_CROSSPROMO = "Cross Promotion";
    public static string GA_CATEGORY_TYPE_NETWORKING = "Networking";
    public static string GA_CATEGORY_TYPE_IAP = "IAP";
    public static string GA_CATEGORY_TYPE_CPX = "CrossPromoX";

    /// <summary>
    /// Action names for the in-app purchase flow: store opened, purchase dialog, success.
    /// </summary>
    public static string GA_ACTION_TYPE_IAP_STORE = "Store";
    public static string GA_ACTION_TYPE_IAP_PURCHASE = "Purchase Dialog";
    public static string GA_ACTION_TYPE_IAP_SUCCESS = "Purchase Successful";

    public static string GA_ACTION_TYPE_SHARE = "Share";

    /// <summary>
    /// Action names for the stages of an ad, from request to click.
    /// </summary>
    public static string GA_ACTION_TYPE_AD_REQUESTED = "Ad Requested";
    public static string GA_ACTION_TYPE_AD_SHOWCALL = "Ad Show Call";
    public static string GA_ACTION_TYPE_AD_FAILED = "Ad Failed";
    public static string GA_ACTION_TYPE_AD_SERVED = "Ad Served";
    public static string GA_ACTION_TYPE_AD_CLICKED = "Ad Clicked";

    public static string GA_ACTION_TYPE_BUTTON = "Button";
}
