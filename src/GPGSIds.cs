/// <summary>
/// Holds fourteen achievement identifiers as string constants in a static class, which cannot be
/// instantiated. Because each is const, its value is copied into calling assemblies when they
/// compile, so changing a value needs those callers rebuilt. Each identifier string repeats its
/// field's name in upper case after an ACHIEVEMENT_ID prefix.
/// </summary>
public static class GPGSIds
{
    public const string achievement_coffee_master = "ACHIEVEMENT_ID_COFFEE_MASTER";
    public const string achievement_burger_chef = "ACHIEVEMENT_ID_BURGER_CHEF";
    public const string achievement_shrimp_master = "ACHIEVEMENT_ID_SHRIMP_MASTER";
    public const string achievement_use_5combo = "ACHIEVEMENT_ID_USE_5COMBO";
    public const string achievement_more_customer = "ACHIEVEMENT_ID_MORE_CUSTOMER";
    public const string achievement_time_is_money = "ACHIEVEMENT_ID_TIME_IS_MONEY";
    public const string achievement_use_4combo = "ACHIEVEMENT_ID_USE_4COMBO";
    public const string achievement_french_fries_master = "ACHIEVEMENT_ID_FRENCH_FRIES_MASTER";
    public const string achievement_fish_master = "ACHIEVEMENT_ID_FISH_MASTER";
    public const string achievement_server_300_customer = "ACHIEVEMENT_ID_SERVER_300_CUSTOMER";
    public const string achievement_use_3combo = "ACHIEVEMENT_ID_USE_3COMBO";
    public const string achievement_like_cooking_fun = "ACHIEVEMENT_ID_LIKE_COOKING_FUN";
    public const string achievement_hotdog_lover = "ACHIEVEMENT_ID_HOTDOG_LOVER";
    public const string achievement_some_one_like_you = "ACHIEVEMENT_ID_SOME_ONE_LIKE_YOU";
}
