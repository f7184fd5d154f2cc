using UnityEngine.UI;

/// <summary>
/// Booster shop popup of a level. It holds BuyBosster and its own coin and gem labels, which the
/// purchases refresh.
/// </summary>
public class BoostShopController : UIPopupHandle
{
    /// <summary>
    /// Set only while the shop is shown.
    /// </summary>
    public static BoostShopController Instance { get; private set; }
    public Text txtCoins, txtGems;

    void OnEnable()
    {
        Instance = this;
        UpdateCoinGemShop();
        ShowPopup();
    }

    void OnDisable()
    {
        Instance = null;
    }

    /// <summary>
    /// With playEffectCount the labels count from what they show to the balance over one second,
    /// as ShopController.UpdateCoinGemShop does; otherwise they are set at once.
    /// </summary>
    public void UpdateCoinGemShop(bool playEffectCount = false)
    {
        if (playEffectCount)
        {
            GameSupport.GameSupportUI.OnPlayCountEffect(int.Parse(txtCoins.text), GameConstan.GetCoin(), 1f, txtCoins);
            GameSupport.GameSupportUI.OnPlayCountEffect(int.Parse(txtGems.text), GameConstan.GetGem(), 1f, txtGems);
        }
        else
        {
            txtCoins.text = GameConstan.GetCoin().ToString();
            txtGems.text = GameConstan.GetGem().ToString();
        }
    }

    public void Close()
    {
        ClosePopup();
    }
}
