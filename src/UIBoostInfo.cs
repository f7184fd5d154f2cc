using UnityEngine.UI;

/// <summary>
/// In-level popup for a booster the player has run out of: 1 speed, 2 patience, 3 fast cook. It
/// sells three for the price shown. Too few gems open the gem shop, and closing the shop brings
/// this popup back through GameSetting.isShowPopupBoost.
/// </summary>
public class UIBoostInfo : UIPopupHandle
{
    public Text txtTitle, txtPrice, txtContent;
    private int idBoost;
    private int price;

    public void ShowUIBoostInfo()
    {
        ShowPopup();
    }

    /// <summary>
    /// price is the gem price as text, as the callers format it.
    /// </summary>
    public void ShowInfoBoost(int id, string title, string price, string text)
    {
        idBoost = id;
        this.price = int.Parse(price);
        txtTitle.text = title;
        txtPrice.text = price;
        txtContent.text = text;
    }

    public void OnClickBuy()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= price)
        {
            GameConstan.AddGem(-price);
            // Speed, patience and fast cook are booster shop slots 3 to 5.
            CustomerAds.AddBoost(idBoost + 2, 3);
            BoostGameplay.Instance.ResetNumBoost();
            Close();
        }
        else
        {
            GameSetting.isShowPopupBoost = idBoost;
            Close();
            UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
        }
    }

    public void Close()
    {
        ClosePopup();
    }
}
