using ExternalModules.UpLTV;

/// <summary>
/// Asks before the shop's rewarded video. A watched video gives the coins or the gems of the tab
/// the shop shows, through ShopController.
/// </summary>
public class WarningAds : UIPopupHandle
{
    void OnEnable()
    {
        ShowPopup();
    }

    public void OnClickWatch()
    {
        ClosePopup();
        Singleton<UpLtvController>.Instance.showRewardVideo((b) =>
        {
            if (!b || !ShopController.Instance)
            {
                return;
            }
            if (ShopController.Instance.tabGem.activeSelf)
            {
                ShopController.Instance.OnCheckRewardAdGems();
            }
            else
            {
                ShopController.Instance.OnCheckRewardAdCoins();
            }
        }, "ShopWatchVideo");
    }

    public void Close()
    {
        ClosePopup();
    }
}
