/*
 * Shows either the cached Facebook user (name label plus remote avatar) or a login button. It
 * reads the stored user through MyFacebookUtil.GetFBUserInfo on Start, and again each time the
 * singleton raises OnLoginSuccess; OnDestroy removes that handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class FBUserUI : MonoBehaviour {

    public Text m_LbUserName;
    public RemoteImage m_ImgAvatar;
    public Button m_BtnLogin;


    void Start()
    {
        LoadFBUserInfoFromCache();
        // getInstance creates the MyFacebookUtil singleton if none exists yet, so subscribing here
        // never finds it missing.
        MyFacebookUtil.getInstance().OnLoginSuccess += OnLoginSuccess;
    }

    void OnDestroy()
    {
        MyFacebookUtil.getInstance().OnLoginSuccess -= OnLoginSuccess;
    }
        
    void OnClickLogin()
    {
        MyFacebookUtil.getInstance().DoLoginFB();
    }

    void OnLoginSuccess(FBUserInfo user)
    {
        LoadFBUserInfoFromCache();
    }

    /// <summary>
    /// The button is hidden first and shown again only when the cached id is empty.
    /// </summary>
    void LoadFBUserInfoFromCache()
    {
        FBUserInfo info = MyFacebookUtil.GetFBUserInfo();
        m_LbUserName.text = info.m_FBName;
        m_BtnLogin.gameObject.SetActive(false);

        if (!info.m_FBID.Equals(""))
        {
            m_BtnLogin.gameObject.SetActive(false);
            m_LbUserName.gameObject.SetActive(true);
            m_ImgAvatar.gameObject.SetActive(true);
            m_ImgAvatar.LoadImageFromURL(info.getAvatarURL(128), 10);
        }
        else
        {
            m_LbUserName.gameObject.SetActive(false);
            m_ImgAvatar.gameObject.SetActive(false);
            m_BtnLogin.gameObject.SetActive(true);
        }
    }
}
