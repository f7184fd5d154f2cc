/// <summary>
/// Tells the player the account was opened on another device, so this one stopped syncing.
/// </summary>
public class WarningSynData : UIPopupHandle
{
    void OnEnable()
    {
        ShowPopup();
    }
}
