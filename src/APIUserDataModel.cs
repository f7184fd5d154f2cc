/// <summary>
/// The player's record as the game server holds it, handed to the sync observers when it differs
/// from this device's data.
/// </summary>
public class APIUserDataModel
{
    public int Coin;
    public int Gem;
    public int Heart;
    public int MaxLevel;
    public int CurrLevel;
    public string TypeUser;
    public string Email;
    public string Birthday;
    public string Address;
    public string LastClientInfo;
    public string TimeLastUpdated;

    public string Items;
    public string Chars;
    public string Avatar_url;
    public string Fullname;
    public string LevelStarPassed;
    public string HeartTimeBar;
    public string UpgradeList;

    public APIUserDataModel(int coin, int gem, int heart, int maxLevel, int currLevel, string type_user, string email, string birthday, string address, string last_client_info, string time_last_updated)
    {
        Coin = coin;
        Gem = gem;
        Heart = heart;
        MaxLevel = maxLevel;
        CurrLevel = currLevel;
        TypeUser = type_user;
        Email = email;
        Birthday = birthday;
        Address = address;
        LastClientInfo = last_client_info;
        TimeLastUpdated = time_last_updated;
    }
}
