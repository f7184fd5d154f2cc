using UnityEngine.UI;

/// <summary>
/// Shared part of the starter pack and special offer popups: the pack's price as the store gives
/// it, and its coins and gems. The buy button is an IAPItem; a finished purchase closes the popup.
/// </summary>
public class UIOfferHandle : UIPopupHandle
{
    public Text txtPrice, txtCoins, txtGems;
    /// <summary>
    /// The pack's store id, set in the Inspector for the pack its buy button sells.
    /// </summary>
    public string productId;

    /// <summary>
    /// The price is empty until the store has loaded its prices; IAPControler then calls
    /// RefreshData again.
    /// </summary>
    protected void ShowOffer(int coins, int gems)
    {
        txtPrice.text = GameSetting.getIAPPriceText(productId);
        txtCoins.text = coins.ToString();
        txtGems.text = gems.ToString();
    }

    /// <summary>
    /// Closes the popup once its pack is bought. After a win the popup stands between the level and
    /// the map (GameSetting.isShowSPO), so closing it goes on to the map.
    /// </summary>
    public void CompleteBuyStarterPack()
    {
        ClosePopup(() =>
        {
            if (GameSetting.isShowSPO && UIGamePlayHandle.Instance)
            {
                GameSetting.isShowSPO = false;
                UIGamePlayHandle.Instance.loading.StartLoading(GameConstan.id_map);
            }
        });
    }
}
