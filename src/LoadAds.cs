using UnityEngine;

/// <summary>
/// The ad-loading overlay. It removes itself after the given time; GameSetting.popupLoadAds then
/// reads as null and a new overlay may open.
/// </summary>
public class LoadAds : MonoBehaviour
{
    public void SefDestroyLoad(float seconds)
    {
        Destroy(gameObject, seconds);
    }
}
