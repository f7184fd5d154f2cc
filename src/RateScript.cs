/// <summary>
/// Rate-the-game popup after a win. Later loads the map, as GameWin does when no popup is due.
/// </summary>
public class RateScript : UIPopupHandle
{
    public void ShowRate()
    {
        ShowPopup();
    }

    public void OnClickLater()
    {
        ClosePopup(() =>
        {
            UIGamePlayHandle.Instance.loading.StartLoading(GameConstan.id_map);
        });
    }
}
