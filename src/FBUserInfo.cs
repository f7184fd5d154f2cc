/*
 * Serializable record of a Facebook user id and display name, with copy helpers and a
 * profile-picture URL builder; an empty id stands for no logged-in user.
 */
using UnityEngine;

[System.Serializable]
public class FBUserInfo
{
    public string m_FBID;
    public string m_FBName;

    public FBUserInfo()
    {
        m_FBID = "";
        m_FBName = "";
    }

    public FBUserInfo(string fbID, string fbName)
    {
        m_FBID = fbID;
        m_FBName = fbName;
    }

    public FBUserInfo Clone()
    {
        return new FBUserInfo(m_FBID, m_FBName);
    }

    public void CopyValue(FBUserInfo other)
    {
        m_FBID = other.m_FBID;
        m_FBName = other.m_FBName;
    }

    /// <summary>
    /// Uses size for both height and width, so the default asks for a 128x128 square; returns an
    /// empty string when the id is empty.
    /// </summary>
    public string getAvatarURL(int size = 128)
    {
        string url = "http://graph.facebook.com/"+m_FBID+"/picture?type=square&height="+size+"&width="+size;
        if (m_FBID.Equals(""))
        {
            return "";
        }
        return url;
    }
}
