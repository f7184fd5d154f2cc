/// <summary>
/// Gift code popup of the map, opened from its button.
/// </summary>
public class UIGiftCodeHandle : UIPopupHandle
{
    void OnEnable()
    {
        ShowPopup();
    }

    public void Close()
    {
        ClosePopup();
    }
}
