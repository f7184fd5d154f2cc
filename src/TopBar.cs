using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's top bar: customers left (or, on timed levels, the clock), the coin goal's progress,
/// the banner that turns up when a level rule is broken, and the gem-shop button.
/// </summary>
public class TopBar : MonoBehaviour
{
    public static TopBar instance;

    public Text txtCUS_NUM;
    public Image iconCusNum;
    public Image imgTime;
    public GameObject ObjCloseCus;
    public Image imgCoin;
    public Image iconCoins;
    /// <summary>The rule-break banner: its rule icon and its note.</summary>
    public GameObject ObjIsfinish;
    public Image imgIsfinish;
    public Text NoteIsfinish;
    public Tween tween;
    /// <summary>The pause and shop buttons, hidden while the first level's tutorial is due.</summary>
    public GameObject ObjButtons;

    int timeLevel;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Timed level types read GameSetting.CUS_NUM as seconds left.</summary>
    static bool IsTimedLevel()
    {
        switch (GameSetting.Type_Level)
        {
            case 2: case 6: case 7: case 8: case 10: case 12: case 18:
                return true;
        }
        return false;
    }

    /// <summary>Shown once the goal banner has left: the clock or the customer count.</summary>
    public void showTimeCusLevel()
    {
        timeLevel = GameSetting.CUS_NUM;
        if (IsTimedLevel())
        {
            iconCusNum.sprite = Resources.Load<Sprite>("Topbar/ic-time");
            ConvertIntToTime(GameSetting.CUS_NUM);
        }
        else
        {
            iconCusNum.sprite = Resources.Load<Sprite>("Topbar/ic-cus");
            txtCUS_NUM.text = GameSetting.CUS_NUM.ToString();
        }
        imgTime.fillAmount = 1;
        updateProgressCoin();
    }

    public void ShowCloseCus(bool isClose)
    {
        ObjCloseCus.SetActive(isClose);
    }

    /// <summary>The clock bar empties as the level's seconds run out.</summary>
    public void TimeProgress()
    {
        if (timeLevel > 0) imgTime.fillAmount = (float)GameSetting.CUS_NUM / timeLevel;
    }

    /// <summary>Writes the seconds as m:ss, e.g. 125 as "2:05".</summary>
    public void ConvertIntToTime(int time)
    {
        txtCUS_NUM.text = time / 60 + ":" + (time % 60).ToString("00");
    }

    /// <summary>The coin bar fills toward the three-star score.</summary>
    public void updateProgressCoin()
    {
        imgCoin.fillAmount = GameSetting.STAR3 > 0 ? Mathf.Clamp01((float)GameSetting.Current_Coins / GameSetting.STAR3) : 0;
    }

    public void SetTutorial()
    {
        ObjButtons.SetActive(!(GameSetting.Num_Levels == 1 && !PlayerPrefs.HasKey("TutorialHC")));
    }

    public void BuyGems()
    {
        UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
    }

    #region Rule-break banner
    /// <summary>A guest left angry.</summary>
    public void RotateIfinishNomal()
    {
        StartCoroutine(RotateBanner("Topbar/No_Angry"));
    }

    /// <summary>Food went to the recycle bin; with the chance still to come.</summary>
    public IEnumerator RotateIfinish()
    {
        return RotateBanner("Topbar/No_Recycle");
    }

    /// <summary>Food went to the recycle bin after the chance was used.</summary>
    public IEnumerator RotateIfinish1()
    {
        return RotateBanner("Topbar/No_Recycle");
    }

    /// <summary>Food burnt; with the chance still to come.</summary>
    public IEnumerator RotateIfinish3()
    {
        return RotateBanner("Topbar/No_Fire");
    }

    /// <summary>Food burnt after the chance was used.</summary>
    public IEnumerator RotateIfinish4()
    {
        return RotateBanner("Topbar/No_Fire");
    }

    /// <summary>The banner shakes for three seconds of real time, as the game is paused meanwhile.</summary>
    IEnumerator RotateBanner(string icon)
    {
        imgIsfinish.sprite = Resources.Load<Sprite>(icon);
        ObjIsfinish.SetActive(true);
        ObjIsfinish.transform.localScale = Vector3.one;
        tween = ObjIsfinish.transform.DOScale(Vector3.one * 1.2f, 0.25f).SetLoops(12, LoopType.Yoyo).SetUpdate(true);
        yield return new WaitForSecondsRealtime(3f);
        ObjIsfinish.SetActive(false);
    }
    #endregion
}
