/// <summary>
/// Customer offering a reward for a video, opened on the map by UIMapHandle.onShowCustomerAds.
/// </summary>
public class CustomerAds : UIPopupHandle
{
    void OnEnable()
    {
        ShowPopup();
    }
}
