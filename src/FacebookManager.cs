using UnityEngine;

/// <summary>
/// The leaderboard panel's Facebook holder; ObjTitle is the panel title shown with the scores.
/// </summary>
public class FacebookManager : MonoBehaviour
{
    public static FacebookManager instance;
    public GameObject ObjTitle;

    void Awake()
    {
        instance = this;
    }
}
