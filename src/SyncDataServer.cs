using UnityEngine;

/// <summary>
/// Marks this device's data for a push to the game server. The flag is the PlayerPrefs key that
/// APIConfig sets before its push and clears once the server has it; UserDataSyncBehavior pushes
/// while it is 1.
/// </summary>
public class SyncDataServer : Singleton<SyncDataServer>
{
    public void SetNeedDoRequestForceSetupUserInfo(int value)
    {
        PlayerPrefs.SetInt("NeedDoRequestForceSetupUserInfo", value);
    }
}
