using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup congratulating on a new restaurant, made from "Prefab/Congratulation" by ManageLevel.
/// Closing it saves the key ManageLevel checks, so it shows once per restaurant.
/// </summary>
public class UICongratulationHandle : UIPopupHandle
{
    /// <summary>
    /// 1, 2 and 3 for the restaurants opened at levels 31, 71 and 111.
    /// </summary>
    public int IDRes;
    public int idLevel;
    public Text txtLevel;

    void OnEnable()
    {
        ShowPopup();
    }

    /// <summary>
    /// IDRes and idLevel are set after Instantiate, which may already have run OnEnable, so the
    /// text waits for Start.
    /// </summary>
    void Start()
    {
        txtLevel.text = idLevel.ToString();
    }

    public void OnClickOK()
    {
        if (AudioManage.instance)
            AudioManage.instance.PlayButtonClick();
        UserDataUtils.SetInt(IDRes == 1 ? "Congratulation1" : "CongratulationRes" + IDRes, 1);
        // ManageLevel skipped the avatar move while this was pending.
        ClosePopup(() =>
        {
            ManageLevel.Instance.moveAvatar();
            Destroy(gameObject);
        });
    }
}
