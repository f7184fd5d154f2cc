using Firebase.RemoteConfig;
using UnityEngine;

/// <summary>
/// Receives the remote-config fetch result: fetched values are activated; after an error the
/// defaults stay.
/// </summary>
public class MyFirebase
{
    private static MyFirebase instance;

    public static MyFirebase getInstance()
    {
        if (instance == null)
        {
            instance = new MyFirebase();
        }
        return instance;
    }

    public void OnFetchDataComplete()
    {
        FirebaseRemoteConfig.DefaultInstance.ActivateAsync();
    }

    public void OnFetchDataCompleteWithErrorStatus()
    {
        Debug.Log("Remote config fetch failed: the defaults stay");
    }
}
