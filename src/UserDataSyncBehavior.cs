using System;
using Newtonsoft.Json;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// The account sync with the game server, through APIConfig. DoRelogin logs the Facebook user in and
/// lets APIConfig merge: local data the server lacks is pushed; a richer server copy is kept under
/// IS_NEED_CHOICE_SYNC for the player to choose (the start screen then opens the sync scene), and
/// nothing is pushed while APIConfig's NEED_CHOICE_DATA_SYNC is 1.
/// StartSync pushes every SYNC_INTERVAL seconds while SyncDataServer has marked changes; a push that
/// the server refuses because another device logged in since posts "HasAnotherDeviceLogined".
/// </summary>
public class UserDataSyncBehavior : Singleton<UserDataSyncBehavior>
{
    public const float SYNC_INTERVAL = 10f;
    private bool isLogined;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        NotificationCenter.Instance.AddObserver(this, "DetectInfoAfterLogin");
    }

    public bool CheckIsLogined()
    {
        return isLogined;
    }

    public void DoRelogin(Action<RequestResult> callback)
    {
        APIConfig.getInstance().RequestLoginAndGetUserInfoSync((result) =>
        {
            isLogined = result.request_state;
            if (isLogined)
            {
                PlayerPrefs.SetString("SYNC_USERNAME", MyFacebookUtil.GetFBUserInfo().m_FBID);
            }
            if (callback != null)
            {
                callback(result);
            }
        });
    }

    /// <summary>
    /// Posted by APIConfig when the server's coins, gems or level are above this device's.
    /// </summary>
    public void DetectInfoAfterLogin(NotificationCenter.Notification notification)
    {
        APIUserDataModel serverData = (APIUserDataModel)notification.data["data"];
        PlayerPrefs.SetString("IS_NEED_CHOICE_SYNC", JsonConvert.SerializeObject(serverData));
    }

    public void StartSync()
    {
        if (!IsInvoking("SyncData"))
        {
            InvokeRepeating("SyncData", 0f, SYNC_INTERVAL);
        }
    }

    public void StopInvokeSyncData()
    {
        CancelInvoke("SyncData");
    }

    void SyncData()
    {
        if (PlayerPrefs.GetInt("NeedDoRequestForceSetupUserInfo", 0) != 1 || PlayerPrefs.GetInt("NEED_CHOICE_DATA_SYNC", 0) == 1)
        {
            return;
        }
        APIConfig.getInstance().RequestForceSetUserInfo((result) =>
        {
            if (result.request_state && JSON.Parse(result.request_data)["status"].AsInt == 2)
            {
                isLogined = false;
                NotificationCenter.Instance.PostNotification(this, "HasAnotherDeviceLogined");
            }
        });
    }
}
