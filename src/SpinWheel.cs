using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spin wheel on the map. The first spin of a day is free: "FreeSpin" holds its time and
/// DataController clears it on a new day. Later spins cost Common.SpinWheelCoins coins. Slices 1 to
/// 8 are weighed by Common.SpinPack1-8 and give Common.SpinRewardPack1-8 of coins, gems, then the
/// no fire, timer, double coin, speed and patience boosters, and last infinite hearts, which last
/// SpinRewardPack8 minutes.
/// </summary>
public class SpinWheel : UIPopupHandle
{
    /// <summary>
    /// Set only while the wheel is shown.
    /// </summary>
    public static SpinWheel Instance;
    public Transform wheel;
    public GameObject btnFree, btnCoins;
    public Text txtPrice;
    private bool isSpinning;
    private float angle;

    void OnEnable()
    {
        Instance = this;
        ShowPopup();
        OnSetButtons();
    }

    void OnDisable()
    {
        Instance = null;
    }

    void OnSetButtons()
    {
        bool isFree = !PlayerPrefs.HasKey("FreeSpin");
        btnFree.SetActive(isFree);
        btnCoins.SetActive(!isFree);
        txtPrice.text = Common.SpinWheelCoins.ToString();
    }

    /// <summary>
    /// Too few coins for a paid spin opens the coin shop instead. Taps while the wheel turns are
    /// ignored.
    /// </summary>
    public void OnClickSpin()
    {
        if (isSpinning)
        {
            return;
        }
        if (PlayerPrefs.HasKey("FreeSpin"))
        {
            if (GameConstan.GetCoin() < Common.SpinWheelCoins)
            {
                UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
                return;
            }
            GameConstan.AddCoin(-Common.SpinWheelCoins);
        }
        else
        {
            UserDataUtils.SetString("FreeSpin", DateTime.Now.ToString());
        }
        isSpinning = true;
        int slice = CustomerAds.PickIndex(new int[] { Common.SpinPack1, Common.SpinPack2, Common.SpinPack3, Common.SpinPack4,
            Common.SpinPack5, Common.SpinPack6, Common.SpinPack7, Common.SpinPack8 });
        // Five whole turns, then the middle of the slice: each slice spans 45 degrees.
        float target = angle - angle % 360 + 360 * 5 + slice * 45 + 22.5f;
        DOTween.To(() => angle, x => { angle = x; wheel.localEulerAngles = new Vector3(0, 0, x); }, target, 3f).SetEase(Ease.OutQuad).SetUpdate(true).OnComplete(() =>
        {
            OnGiveReward(slice);
            isSpinning = false;
            OnSetButtons();
        });
    }

    void OnGiveReward(int slice)
    {
        int[] amounts = { Common.SpinRewardPack1, Common.SpinRewardPack2, Common.SpinRewardPack3, Common.SpinRewardPack4,
            Common.SpinRewardPack5, Common.SpinRewardPack6, Common.SpinRewardPack7, Common.SpinRewardPack8 };
        // Slices in CustomerAds.GiveReward's kinds: coins, gems, five boosters, infinite hearts.
        int[] kinds = { 0, 1, 3, 4, 5, 6, 7, 2 };
        CustomerAds.GiveReward(kinds[slice], amounts[slice]);
    }

    public void Close()
    {
        if (!isSpinning)
        {
            ClosePopup();
        }
    }
}
