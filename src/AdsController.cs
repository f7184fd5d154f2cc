using UnityEngine;

/// <summary>
/// The menu scene's ads holder. isDebugAndroid marks a tester's device (set by the menu's test
/// button check).
/// </summary>
public class AdsController : MonoBehaviour
{
    public static AdsController instance;
    public bool isDebugAndroid;

    void Awake()
    {
        instance = this;
    }
}
