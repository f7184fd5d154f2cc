/*
 * Sends game events to Firebase Analytics. The three level events take a name-to-value dictionary,
 * which ToParameters turns into typed parameters. The boost, ad, purchase and starter-pack events
 * build fixed parameters straight from their arguments. Each public method makes one Firebase call
 * and keeps no state.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;

/// <summary>
/// The game's analytics: each call logs one Firebase event (or sets one user property) with its values
/// as event parameters.
/// </summary>
public static class MyFirebaseTracking
{
    /// <summary>
    /// The dictionary must not be null, because ToParameters enumerates it.
    /// </summary>
    public static void LevelStart(Dictionary<string, object> parameters)
    {
        FirebaseAnalytics.LogEvent("level_start", ToParameters(parameters));
    }

    public static void EndLevel(Dictionary<string, object> parameters)
    {
        FirebaseAnalytics.LogEvent("level_end", ToParameters(parameters));
    }

    public static void LevelComplete(Dictionary<string, object> parameters)
    {
        FirebaseAnalytics.LogEvent("level_complete", ToParameters(parameters));
    }

    public static void UseBoost(int boostId)
    {
        FirebaseAnalytics.LogEvent("use_boost", new Parameter("boost_id", boostId));
    }

    public static void ViewAdsInterstitial(string place)
    {
        FirebaseAnalytics.LogEvent("view_ads_interstitial", new Parameter("place", place));
    }

    public static void ClickViewRewardAds(string place)
    {
        FirebaseAnalytics.LogEvent("click_view_reward_ads", new Parameter("place", place));
    }

    public static void BuyItemSucessfully(string itemId, string itemType, string productName, bool isIAP, float price, int isOffer, int quantity)
    {
        // isIAP goes as 1 or 0, since a parameter here is built from text or a number. price
        // widens from float to a double parameter.
        FirebaseAnalytics.LogEvent("buy_item_successfully", new Parameter("item_id", itemId), new Parameter("item_type", itemType),
            new Parameter("product_name", productName), new Parameter("is_iap", isIAP ? 1 : 0), new Parameter("price", price),
            new Parameter("is_offer", isOffer), new Parameter("quantity", quantity));
    }

    public static void ClickBuyItem(string itemId, string itemType, bool isIAP)
    {
        FirebaseAnalytics.LogEvent("click_buy_item", new Parameter("item_id", itemId), new Parameter("item_type", itemType), new Parameter("is_iap", isIAP ? 1 : 0));
    }

    public static void ShowStarterPack()
    {
        FirebaseAnalytics.LogEvent("show_starter_pack");
    }

    public static void SetUserProperties(string name, string value)
    {
        FirebaseAnalytics.SetUserProperty(name, value);
    }

    /// <summary>
    /// Whole numbers go as long parameters, other numbers as double, the rest as text.
    /// </summary>
    static Parameter[] ToParameters(Dictionary<string, object> values)
    {
        // Values are checked as int or long first, then float or double. For example, 5 goes as
        // long 5, 1.5f as double 1.5, and true as the text "True". A short also goes as text, and
        // a null value gives the empty text.
        return values.Select(v => v.Value is int || v.Value is long ? new Parameter(v.Key, System.Convert.ToInt64(v.Value))
            : v.Value is float || v.Value is double ? new Parameter(v.Key, System.Convert.ToDouble(v.Value))
            : new Parameter(v.Key, v.Value + "")).ToArray();
    }
}
