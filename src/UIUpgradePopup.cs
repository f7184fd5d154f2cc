using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared part of the four kitchen upgrade screens. Each shows its own coin and gem labels and
/// keeps the map's top bar hidden while open. Instance is set only while the screen is shown, so
/// callers test it for null to know whether that screen is open.
/// </summary>
public class UIUpgradePopup<T> : UIPopupHandle where T : UIUpgradePopup<T>
{
    public static T Instance { get; private set; }
    public Text txtCoins, txtGems;

    /// <summary>
    /// InfoUpgrade blocks card taps while an upgrade plays; a screen shown anew takes taps again.
    /// </summary>
    void OnEnable()
    {
        Instance = (T)this;
        ShowBalance();
        ShowPopup();
        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.HideTopBar();
        }
        CheckRecomend();
    }

    void OnDisable()
    {
        Instance = null;
    }

    /// <summary>
    /// Marks the card to upgrade next. InfoUpgrade calls it when an upgrade has finished playing,
    /// so card taps are taken again from here.
    /// </summary>
    public virtual void CheckRecomend()
    {
        GameSetting.isClickUpgrade = false;
    }

    /// <summary>
    /// True when a card with this recommendation index, whose next rank opens at levelUnlock, comes
    /// before the best so far. Index 0 means no recommendation; lower indexes come first.
    /// </summary>
    protected static bool IsBetterRecommend(int index, int levelUnlock, int bestIndex)
    {
        return index > 0 && levelUnlock <= PlayerPrefs.GetInt("Levels") && (bestIndex == 0 || index < bestIndex);
    }

    protected void ShowBalance()
    {
        txtCoins.text = GameConstan.GetCoin().ToString();
        txtGems.text = GameConstan.GetGem().ToString();
    }

    /// <summary>
    /// isShowShop is true when the shop opens next. The shop then brings the top bar back itself
    /// when it closes, as no upgrade screen is open by then.
    /// </summary>
    public void HidePopup(bool isShowShop)
    {
        ClosePopup(() =>
        {
            if (!isShowShop && TopBarMap.Instance)
            {
                TopBarMap.Instance.ShowTopBar();
            }
        });
    }
}
