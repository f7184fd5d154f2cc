using UnityEngine;
using Firebase;
using Firebase.Extensions;
using Firebase.RemoteConfig;
using UnityEngine.UI;
using Assets.SimpleLocalization.Scripts;

#if UNITY_ANDROID 
using Firebase.Analytics;
#elif UNITY_IOS 
using Firebase.Analytics;
#endif

public class FirebaseRemoteConfigTrigger : MonoBehaviour
{
	public bool isFetchedData;
	public bool isFetchedDataError;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		if (isFetchedData)
        {
            MyFirebase.getInstance().OnFetchDataComplete();
			isFetchedData = false;
		}
		if (isFetchedDataError)
		{
			MyFirebase.getInstance().OnFetchDataCompleteWithErrorStatus();
			isFetchedDataError = false;
		}
    }
    void StartDownloadTimeout()
    {
        Debug.Log("StartDownloadTimeout");
        MyFirebase.getInstance().OnFetchDataCompleteWithErrorStatus();
        isFetchedDataError  = false;
    }
}
