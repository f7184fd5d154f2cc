using UnityEngine.UI;

/// <summary>
/// In-level popup for a booster the player has run out of (1 speed, 2 patience, 3 fast cook): its
/// title, price and text.
/// </summary>
public class UIBoostInfo : UIPopupHandle
{
    public Text txtTitle, txtPrice, txtContent;

    public void ShowUIBoostInfo()
    {
        ShowPopup();
    }

    public void ShowInfoBoost(int id, string title, string price, string text)
    {
        txtTitle.text = title;
        txtPrice.text = price;
        txtContent.text = text;
    }
}
