using UnityEngine;

/// <summary>
/// Booster info popup of the booster shop: one panel per booster slot, numbered as BuyBosster
/// numbers its slots. BuyBosster.CloseInfor hides it.
/// </summary>
public class UIPopupInfo : UIPopupHandle
{
    public GameObject[] LstInfo;

    public void ShowInforBoost(int typeBoost)
    {
        for (int i = 0; i < LstInfo.Length; i++)
        {
            LstInfo[i].SetActive(i == typeBoost);
        }
        ShowPopup();
    }
}
