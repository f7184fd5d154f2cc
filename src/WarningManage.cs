using UnityEngine;

/// <summary>
/// Warning of the booster shop, one panel per ID. ID 0 says the gems are too few; IDs 1 to 3 are
/// about booster slot ID - 1 (no fire, timer, double coin).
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
}
