using UnityEngine;

/// <summary>
/// Confirmation of the booster shop, one panel per ID. ID 0 says the gems are too few; IDs 1 to 3
/// ask to buy booster slot ID - 1 (no fire, timer, double coin) and buy it on Yes.
/// </summary>
public class WarningManage : UIPopupHandle
{
    public int ID;
    public GameObject[] LstWarning;

    public void ShowWarning()
    {
        for (int i = 0; i < LstWarning.Length; i++)
        {
            LstWarning[i].SetActive(i == ID);
        }
        ShowPopup();
    }

    public void OnClickYes()
    {
        if (ID > 0)
        {
            BuyBosster.Instance.ClickBuyBoost(ID - 1);
        }
        Close();
    }

    public void Close()
    {
        ClosePopup();
    }
}
