/// <summary>
/// In-level popup that pauses the level while it is shown.
/// </summary>
public class PopupPause : UIPopupHandle
{
    void OnEnable()
    {
        GameSetting.OnPauseGame();
        ShowPopup();
    }

    public void Close()
    {
        ClosePopup(GameSetting.UnPauseGame);
    }
}
