/// <summary>
/// Outfit popup, opened on the map and offered after a lost level. Closed after a loss, it goes on
/// back to the map as the lost screen would.
/// </summary>
public class UIDecorateHandle : UIPopupHandle
{
    void OnEnable()
    {
        ShowPopup();
    }

    public void Close()
    {
        ClosePopup(() =>
        {
            if (GameConstan._gameLostShow && GameLost.intance)
            {
                GameConstan._gameLostShow = false;
                GameLost.intance.BackMap();
            }
        });
    }
}
