/*
 * Wraps the Facebook SDK behind a singleton: init, login with read permissions, profile lookup,
 * avatar fetch and link sharing. Login runs DoLoginFB, then OnLoginFBResult stores the id,
 * DoGetUserInfo asks for /me, and OnGetUserInfoCallback stores the name, requests the avatar and
 * raises OnLoginSuccess. Failures at either step raise OnLoginFail with the error text. The id and
 * name are written through UserDataUtils.SetString and read back from PlayerPrefs under the fb_id
 * and fb_name keys.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using System;

public class MyFacebookUtil : MonoBehaviour
{
    #region
    /// <summary>
    /// Public delegate fields rather than events, so assigning with = replaces every existing
    /// subscriber; each call site checks for null first.
    /// </summary>
    public Action<FBUserInfo> OnLoginSuccess;
    public Action<string> OnLoginFail;
    #endregion
    #region
    public static MyFacebookUtil instance;
    /// <summary>
    /// The first instance is kept and survives scene loads; any later copy destroys its GameObject
    /// and returns before DontDestroyOnLoad.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// Lazily builds a GameObject when none exists. AddComponent runs Awake at once, which
    /// registers the new component and marks it DontDestroyOnLoad.
    /// </summary>
    public static MyFacebookUtil getInstance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject();
            obj.name = "MyFacebookUtil";
            instance = obj.AddComponent<MyFacebookUtil>();
        }
        return instance;
    }
    #endregion

    /// <summary>
    /// Seeds GameSetting.userID from the cached id, which may be empty, before the SDK finishes
    /// initialising.
    /// </summary>
    void Start()
    {
        GameSetting.userID = GetFBUserInfo().m_FBID;
        InitFacebook();
    }

    /// <summary>
    /// Judges login only by the cached id, not by FB.IsLoggedIn.
    /// </summary>
    public static bool IsLoginFB()
    {
        FBUserInfo info = GetFBUserInfo();
        return !info.m_FBID.Equals("");
    }

    /// <summary>
    /// Missing keys default to empty strings, so a user who never logged in gets an empty id and
    /// name.
    /// </summary>
    public static FBUserInfo GetFBUserInfo()
    {
        FBUserInfo info = new FBUserInfo();
        info.m_FBID = PlayerPrefs.GetString("fb_id", "");
        info.m_FBName = PlayerPrefs.GetString("fb_name", "");
        Debug.Log("Get user info: " + PlayerPrefs.GetString("fb_name", ""));
        return info;
    }

    public static void SaveFBUserInfo(FBUserInfo user)
    {
        UserDataUtils.SetString("fb_id", user.m_FBID);
        UserDataUtils.SetString("fb_name", user.m_FBName);
        PlayerPrefs.Save();
        Debug.Log("Save user info: " + user.m_FBName);
    }

    public void InitFacebook()
    {
        FB.Init(OnInitComplete, OnHideUnity);
    }

    public void DoLoginFB()
    {
        List<string> permission = new List<string>();
        permission.Add("public_profile");
        permission.Add("email");
        FB.LogInWithReadPermissions(permission, OnLoginFBResult);
    }

    public void DoShareFBLink(string url)
    {
        // Title and description are passed as empty strings; only the link is shared.
        FB.ShareLink(new Uri(url),"","",callback:OnShareCallback);

    }
    /// <summary>
    /// A cancelled share or one with an error is logged as an error; otherwise the post id is
    /// logged when present, and success when it is not.
    /// </summary>
    private void OnShareCallback(IShareResult result)
    {
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareLink Error: " + result.Error);
        }
        else if (!String.IsNullOrEmpty(result.PostId))
        {
            Debug.Log(result.PostId);
        }
        else
        {
            Debug.Log("ShareLink success!");
        }
    }

    /// <summary>
    /// Only the id is stored here; the cached name stays until the /me request returns.
    /// </summary>
    protected void OnLoginFBResult(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            AccessToken token = AccessToken.CurrentAccessToken;
            Debug.Log(token.UserId);
            FBUserInfo fbUser = GetFBUserInfo();
            fbUser.m_FBID = token.UserId;
            GameSetting.userID = token.UserId;
            SaveFBUserInfo(fbUser);

            foreach (string perm in token.Permissions)
            {
                Debug.Log("Permission: " + perm);
            }
            DoGetUserInfo();

            
        }
        else
        {
            Debug.Log(result.Error);
            if (OnLoginFail != null)
            {
                OnLoginFail(result.Error);
            }
        }
    }
    /// <summary>
    /// When not logged in this starts a login, and the success path of that login calls back here.
    /// </summary>
    public void DoGetUserInfo()
    {
        if (FB.IsLoggedIn)
        {
            FB.API("/me", HttpMethod.GET, OnGetUserInfoCallback);
        }
        else
        {
            DoLoginFB();
        }
    }
    /// <summary>
    /// Saves the texture under "Avatar" through MyUtils; errors are only logged and never touch the
    /// login delegates.
    /// </summary>
    void OnGetAvatarCallback(IGraphResult result)
    {
        if (result.Error != null)
        {
            Debug.Log(result.Error);
        }
        else
        {
            Debug.Log("Get avatar success");
            MyUtils.SaveTextureToFile(result.Texture, "Avatar");
        }
    }
    /// <summary>
    /// The notification is posted before the error check, so it fires on failure too; an exception
    /// from it is logged so the callback still runs.
    /// </summary>
    private void OnGetUserInfoCallback(IGraphResult result)
    {
        try
        {
            NotificationCenter.Instance.PostNotification(this, "FacebookLoginSuccess");
        }
        catch(Exception exx)
        {
            Debug.LogError(exx);
        }
        if (result.Error != null)
        {
            Debug.Log(result.Error);
            if (OnLoginFail != null)
            {
                OnLoginFail(result.Error);
            }
        }
        else
        {
            Debug.Log("Get user info success: " + result.RawResult);
            string fbUserName = result.ResultDictionary["name"].ToString();
            FBUserInfo fbUser = GetFBUserInfo();
            fbUser.m_FBName = fbUserName;
            SaveFBUserInfo(fbUser);

            // The avatar is requested only after the name has been saved.
            FB.API("/me/picture?type=square&height=128&width=128", HttpMethod.GET, OnGetAvatarCallback);

            if (OnLoginSuccess != null)
            {
                OnLoginSuccess(fbUser);
            }
        }
    }

    /// <summary>
    /// Only logs the SDK state and any current access token.
    /// </summary>
    private void OnInitComplete()
    {
        Debug.Log("FB init Success");
        Debug.Log(
            string.Format("OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'",
                FB.IsLoggedIn,
                FB.IsInitialized)); if (AccessToken.CurrentAccessToken != null)
        {
            Debug.Log("AccessToken: " + AccessToken.CurrentAccessToken.ToString());
        }
    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Success - Check log for details");
    }
    
    
}
