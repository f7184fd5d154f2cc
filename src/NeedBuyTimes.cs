using System.Collections;
using ExternalModules.UpLTV;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup for when a timed level runs out of time, the twin of NeedBuyCus: thirty more seconds for
/// gems, a watched ad or a stored boost. Closing it ends the level. GameSetting.isNeedTimer stays
/// set while it waits, so the gem shop brings it back when it closes.
/// </summary>
public class NeedBuyTimes : UIPopupHandle
{
    private const int TimeAdd = 30;
    public Text txtQuanity, txtPrice1, txtPrice3;
    public Button btnOK, btnClose, btnBuy1, btnBuy3, btnWatch;
    public NEED_BOOST_TYPE type;
    /// <summary>
    /// One use costs a third of the three-pack price plus one, in whole gems: Price30s 30 gives 11.
    /// </summary>
    private int priceBoost;

    void OnEnable()
    {
        priceBoost = (GameSetting.Price30s / 3) + 1;
    }

    /// <summary>
    /// Start runs once, so the listeners are added once however often the popup shows.
    /// </summary>
    void Start()
    {
        btnClose.onClick.AddListener(Quit);
        btnBuy1.onClick.AddListener(OnClickBuy1Button);
        btnBuy3.onClick.AddListener(OnClickBuy3Button);
        btnOK.onClick.AddListener(OnClickUseBoostItem);
        btnWatch.onClick.AddListener(WatchAds);
    }

    public void ShowNeedTime(NEED_BOOST_TYPE type = NEED_BOOST_TYPE.NORMAL)
    {
        this.type = type;
        ShowPopup();
        OnSetData();
    }

    /// <summary>
    /// With no stored boost the buy options show, ADS_COUNTRY 1 swapping the pack for an ad; with
    /// boosts stored, their count and the OK button.
    /// </summary>
    void OnSetData()
    {
        txtPrice1.text = priceBoost.ToString();
        txtPrice3.text = GameSetting.Price30s.ToString();
        int quanity = GameData.boostNeedMoreTime;
        txtQuanity.text = quanity > 0 ? "x" + quanity : "+";
        btnOK.gameObject.SetActive(quanity > 0);
        btnBuy1.gameObject.SetActive(quanity <= 0);
        btnBuy3.gameObject.SetActive(quanity <= 0 && GameSetting.ADS_COUNTRY != 1);
        btnWatch.gameObject.SetActive(quanity <= 0 && GameSetting.ADS_COUNTRY == 1);
    }

    public void HideNeedTime()
    {
        ClosePopup();
    }

    /// <summary>
    /// Reopens the level the timer closed: the clock gets TimeAdd seconds, the kitchen and taps are
    /// unlocked, and the running countdown goes on. Restaurant 1 uses GamePlay, 2-4 GameManage.
    /// </summary>
    void OnUseBoost()
    {
        GameSetting.UnPauseGame();
        GameSetting.isNeedTimer = false;
        GameSetting.CUS_NUM = TimeAdd;
        TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
        HideNeedTime();
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                GamePlay.Instance._endGame = false;
                GamePlay.Instance.OpenGame();
                GamePlay.Instance._LockClick.SetActive(false);
                break;
            case 2:
            case 3:
            case 4:
                GameManage.Instance._endGame = false;
                GameManage.Instance.OpenGame();
                GameManage.Instance.LockClick.SetActive(false);
                break;
        }
        MyFirebaseTracking.UseBoost(8);
        GameSetting.Count_NMT++;
    }

    void OnClickUseBoostItem()
    {
        AudioManage.instance.PlayButtonClick();
        GameData.boostNeedMoreTime--;
        OnUseBoost();
    }

    void OnClickBuy1Button()
    {
        AudioManage.instance.PlayButtonClick();
        OnBuy(priceBoost, GameData.boostNeedMoreTime);
    }

    /// <summary>
    /// Pays for three: one is used now and two are stored.
    /// </summary>
    void OnClickBuy3Button()
    {
        AudioManage.instance.PlayButtonClick();
        OnBuy(GameSetting.Price30s, 2);
    }

    /// <summary>
    /// Too few gems hide the popup and open the gem shop; isNeedTimer brings it back after.
    /// </summary>
    void OnBuy(int price, int stored)
    {
        if (GameConstan.GetGem() >= price)
        {
            GameConstan.AddGem(-price);
            GameData.boostNeedMoreTime = stored;
            OnUseBoost();
        }
        else if (SkeletonIRVExample.HasInternet())
        {
            HideNeedTime();
            TopBar.instance.BuyGems();
        }
        else
        {
            GameSetting.showNoInternetPopup();
        }
    }

    public void WatchAds()
    {
        if (!SkeletonIRVExample.HasInternet())
        {
            UIGamePlayHandle.Instance.OnInitNoInternet();
            return;
        }
        AudioManage.instance.PlayButtonClick();
        GameSetting.IDWatchAds = 3;
        Singleton<UpLtvController>.Instance.showRewardVideo((b) =>
        {
            if (b)
            {
                StartCoroutine(PlesswaitReward());
            }
        }, "NeedBuyTimes");
    }

    IEnumerator PlesswaitReward()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        OnUseBoost();
    }

    /// <summary>
    /// NORMAL counts as a loss; any other type shows the win screen.
    /// </summary>
    public void Quit()
    {
        AudioManage.instance.PlayButtonClick();
        HideNeedTime();
        GameSetting.isNeedTimer = false;
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                if (type == NEED_BOOST_TYPE.NORMAL)
                    GamePlay.Instance.InitGameLose(1);
                else
                    GamePlay.Instance.OnShowGameWin();
                break;
            case 2:
            case 3:
            case 4:
                if (type == NEED_BOOST_TYPE.NORMAL)
                    GameManage.Instance.InitGameLose(1);
                else
                    GameManage.Instance.OnShowGameWin();
                break;
        }
    }
}
