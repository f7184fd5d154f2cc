/// <summary>
/// Gift code popup of the map, opened by UIMapHandle.OnShowGiftCode.
/// </summary>
public class UIGiftCodeHandle : UIPopupHandle
{
    void OnEnable()
    {
        ShowPopup();
    }
}
