/// <summary>
/// Lost-level popup. Leaving it first offers the outfit popup (UIGamePlayHandle.showFashionIngame),
/// which comes back here through BackMap.
/// </summary>
public class GameLost : UIPopupHandle
{
    /// <summary>
    /// Set only while the popup is shown.
    /// </summary>
    public static GameLost intance;

    void OnEnable()
    {
        intance = this;
    }

    void OnDisable()
    {
        intance = null;
    }

    /// <summary>
    /// Flags the loss, so the outfit popup goes on to the map when it closes.
    /// </summary>
    public void ShowGamelose()
    {
        GameSetting.isGameLose = true;
        GameConstan._gameLostShow = true;
        ShowPopup();
    }

    public void OnClickBack()
    {
        AudioManage.instance.PlayButtonClick();
        UIGamePlayHandle.Instance.showFashionIngame();
    }

    /// <summary>
    /// The lost level costs its heart, unless infinite hearts are running, and the map loads.
    /// </summary>
    public void BackMap()
    {
        if (!GameSetting.CheckImmortalHeart())
        {
            GameConstan.AddHeart(-1);
        }
        UIGamePlayHandle.Instance.loading.StartLoading(GameConstan.id_map);
    }
}
