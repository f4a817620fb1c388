/// <summary>
/// Holds shared values for the game: category and action label strings, a store page address, and
/// small numbers used as counters, switch cases, scales and angles. The string fields are static
/// but neither const nor readonly, so any code can reassign them at runtime and every later reader
/// sees the new text. The int and float members are const and are fixed at compile time.
/// </summary>
public class Constants
{
    public static string GA_CATEGORY_TYPE_GAMEPLAY = "Game_Play";
    public static string GA_CATEGORY_TYPE_ENGAGEMENT = "Engagement";
    public static string GA_CATEGORY_TYPE_MONETIZATION = "Monetization";
    /// <summary>
    /// This label is separate from the CrossPromoX category below; code comparing labels must use
    /// the exact one it means.
    /// </summary>
    public static string GA_CATEGORY_TYPE_CROSSPROMO = "Cross Promotion";
    public static string GA_CATEGORY_TYPE_NETWORKING = "Networking";
    public static string GA_CATEGORY_TYPE_IAP = "IAP";
    public static string GA_CATEGORY_TYPE_CPX = "CrossPromoX";

    public static string GA_ACTION_TYPE_IAP_STORE = "Store";
    public static string GA_ACTION_TYPE_IAP_PURCHASE = "Purchase Dialog";
    public static string GA_ACTION_TYPE_IAP_SUCCESS = "Purchase Successful";

    public static string GA_ACTION_TYPE_SHARE = "Share";

    public static string GA_ACTION_TYPE_AD_REQUESTED = "Ad Requested";
    public static string GA_ACTION_TYPE_AD_SHOWCALL = "Ad Show Call";
    public static string GA_ACTION_TYPE_AD_FAILED = "Ad Failed";
    public static string GA_ACTION_TYPE_AD_SERVED = "Ad Served";
    public static string GA_ACTION_TYPE_AD_CLICKED = "Ad Clicked";

    public static string GA_ACTION_TYPE_BUTTON = "Button";

    /// <summary>
    /// The developer's page in the store, opened by the More Fun buttons.
    /// </summary>
    public static string MORE_FUN_URL_PLAYSTORE = "https://play.google.com/store/apps/developer?id=Example+Studio";

    /// <summary>
    /// Counters and switch cases, so these are constants.
    /// </summary>
    public const int countZero = 0;
    public const int countOne = 1;
    public const int countTwo = 2;
    public const int countThree = 3;
    public const int countFour = 4;
    public const int countFive = 5;

    /// <summary>
    /// Scale and angle values.
    /// </summary>
    public const float valueZero = 0f;
    public const float valueOne = 1f;
    public const float valuePointEight = 0.8f;
}
