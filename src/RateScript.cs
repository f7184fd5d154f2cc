/// <summary>
/// Rate-the-game popup after a win. Rating opens the store page and is remembered under "Rate", so
/// GameWin does not offer it again. Either way the map loads next, as GameWin does when no popup is
/// due.
/// </summary>
public class RateScript : UIPopupHandle
{
    public void ShowRate()
    {
        ShowPopup();
    }

    public void OnClickRate()
    {
        AudioManage.instance.PlayButtonClick();
        UserDataUtils.SetString("Rate", "OK");
        UnityEngine.Application.OpenURL(GameConstan.URL_UPDATE);
        OnClickLater();
    }

    public void OnClickLater()
    {
        ClosePopup(() =>
        {
            UIGamePlayHandle.Instance.loading.StartLoading(GameConstan.id_map);
        });
    }
}
