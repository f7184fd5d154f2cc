// Stands in for the Facebook Open Graph scores kit's settings (FacebookSettingsEditor): the app id, the
// OG object and action types, the scores object's name, the posting modes and the leaderboard's layout
// (levels shown, first level, rows per user, number of levels), as set in the Inspector.
using UnityEngine;

public class FacebookSettingsEditor : MonoBehaviour
{
    public bool panelPermAllGameUsers;
    public bool allGameUsers;
    public bool incorpemail;
    public string fbAppID = "";
    public string OGobjectType = "";
    public string OGactionType = "";
    public string OGscoresID = "";
    public int designNoLevels;
    public int designFromLevel;
    public int lbRowfbusers;
    public int totalNoLevels;
}
