/// <summary>
/// Tells the player the account was opened on another device, so this one stopped syncing. OK
/// closes it and lets a level paused for it go on.
/// </summary>
public class WarningSynData : UIPopupHandle
{
    void OnEnable()
    {
        ShowPopup();
    }

    public void OnClickOK()
    {
        ClosePopup(GameSetting.UnPauseGame);
    }
}
