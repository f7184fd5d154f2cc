using System;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Play Games sign-in. A signed-in player's display name is kept under "UserName", which the menu
/// checks before signing in again.
/// </summary>
public class GGPlayServices : Singleton<GGPlayServices>
{
    public void InitGGPlayServices()
    {
        PlayGamesPlatform.Activate();
    }

    public void SignInGGP()
    {
        SignIn(null);
    }

    /// <summary>
    /// The callback gets whether sign-in succeeded.
    /// </summary>
    public void InitAndSigningToGGPlayService(Action<bool> callback)
    {
        InitGGPlayServices();
        SignIn(callback);
    }

    void SignIn(Action<bool> callback)
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                PlayerPrefs.SetString("UserName", PlayGamesPlatform.Instance.GetUserDisplayName());
            }
            if (callback != null)
            {
                callback(success);
            }
        });
    }
}
