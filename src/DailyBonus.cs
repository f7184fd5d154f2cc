/*
 * Shows the seven-day login reward panel and pays out the current day's coins or gems. ShowDaily
 * fills the seven slots from GameSetting.CoinDaily and GemDaily. ShowDailyBonus pops the panel in,
 * then uses timed Invoke calls to hide today's slot, mark it, swap to the reward box and show the
 * amount. Close, or CloseX2 after a rewarded video, saves the day, flies the reward group up and
 * calls addRewad with 1 or 2, which credits the reward and scales the panel out. CurDay is
 * 1-based, and every per-day array is read at CurDay - 1.
 */
using System;
using System.Collections;
using DG.Tweening;
using ExternalModules.UpLTV;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonus : MonoBehaviour
{
    [SerializeField] private Transform imgBG;
    [SerializeField] Image[] LstIcon;
    [SerializeField] Image[] LstToday;
    [SerializeField] private Image imgBlack;
    [SerializeField] GameObject _panel;
    [SerializeField] GameObject btnOK;
    [SerializeField] GameObject _btnClaimX2;
    /// <summary>
    /// Assigned in OnEnable, so it refers to the most recently enabled panel.
    /// </summary>
    public static DailyBonus Instance
    {
        get;
        set;
    }
    public TopBarMap _topBarMap;
    [SerializeField] Image[] ListBg;
    [SerializeField] Sprite bgActive;
    [SerializeField] Sprite SprCoins;
    [SerializeField] Sprite SprGems;
    [SerializeField] Text[] LstTxtReward;
    public int CurDay;
    public GameObject BoxGroup;
    public GameObject groupCoin;
    public GameObject groupGem;
    public GameObject groupReward;
    [SerializeField] Text coinNum;
    [SerializeField] Text gemNum;
    [SerializeField] Sprite iconX2;
    [SerializeField] Sprite iconPan;
    [SerializeField] Sprite iconTime;
    [SerializeField] Button objBoxCenter;
    [SerializeField] SkeletonGraphic rewardEffect;

    private void OnEnable()
    {
        Instance = this;
        // On first activation OnEnable runs before Start, so whatever this load sets up is in
        // place when ShowDaily reads the GameSetting tables.
        ConnectDB.LoadDailyBonus();
        if (GameSetting.isSceneIPAD)
        {
            imgBG.localScale = Vector3.one * 0.8f;
        }
        // Close and CloseX2 move both groups to (-83, 115) and shrink them to zero, so a reopened
        // panel needs them back at their start position and size.
        groupGem.transform.localPosition = new Vector3(-83, -60, 0);
        groupGem.transform.localScale = Vector3.one;
        groupCoin.transform.localPosition = new Vector3(-83, -60, 0);
        groupCoin.transform.localScale = Vector3.one;
        // Clearing both guards lets this activation claim its reward once.
        AutoClaim = false;
        Close_ = false;
    }

    /// <summary>
    /// Offers the spin wheel only while no FreeSpin key is stored, then deactivates the panel.
    /// DataController.CheckFreeSpin deletes that key once a new day begins.
    /// </summary>
    private void HideComplete()
    {
        if (!PlayerPrefs.HasKey("FreeSpin"))
        {
            if (UIMapHandle.Instance)
            {
                UIMapHandle.Instance.ShowSpinWheel();
            }
        }
        gameObject.SetActive(false);
    }

    IEnumerator CallSpin()
    {
        yield return new WaitForSeconds(1f);
        UIMapHandle.Instance.ShowSpinWheel();
    }
    private void Start()
    {
        ShowDaily();
    }

    public void HideDailyBonus()
    {
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        // SetUpdate(true) runs the close tween on unscaled time, so a zero timeScale does not
        // stall it.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();

        });
    }
    public void ShowDailyBonus()
    {
        // Timings count from the end of the OutBack pop. hideCoinGem fires at 1 s and RewardsDay
        // at 1.2 s. The ClaimButton call schedules Boxgroup at 1.8 s and ShowReward at 2.3 s.
        GameSetting.isPlayGame = false;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(() =>
        {
                transform.DOScale(GameSupport.GameSupportUI.realScale,GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);

                Invoke("hideCoinGem",1);
                Invoke("RewardsDay",1.2f);
                ClaimButton();

        });
    }

    /// <summary>
    /// CurDay must be 1 to 7 or the index throws. For example, CurDay 3 hides slot index 2.
    /// </summary>
    public void hideCoinGem()
    {
        LstIcon[CurDay-1].gameObject.SetActive(false);
        LstTxtReward[CurDay-1].gameObject.SetActive(false);
    }
    public void RewardsDay()
    {
        LstToday[CurDay - 1].gameObject.SetActive(true);
    }
    /// <summary>
    /// Coins win over gems, so a day with both shows only coins. A day with neither keeps the
    /// prefab's icon and text. The fixed count of 7 means every array here needs at least seven
    /// entries.
    /// </summary>
    void ShowDaily()
    {
        for (int i = 0; i < 7; i++)
        {
            if (GameSetting.CoinDaily[i] > 0)
            {
                LstTxtReward[i].text = GameSetting.CoinDaily[i].ToString();
                LstIcon[i].sprite = SprCoins;
            }
            else
            {
                if (GameSetting.GemDaily[i] > 0)
                {
                    LstTxtReward[i].text = GameSetting.GemDaily[i].ToString();
                    LstIcon[i].sprite = SprGems;
                }
            }
        }
    }
    /// <summary>
    /// Called from the ShowDailyBonus pop; besides the click sound it only schedules the switch to
    /// the box and the reward display.
    /// </summary>
    public void ClaimButton()
    {
        AudioManage.instance.PlayButtonClick();
        Invoke("Boxgroup", 1.8f);
        Invoke("ShowReward",2.3f);
    }

    private void Boxgroup()
    {
        imgBG.gameObject.SetActive(false);
        imgBlack.gameObject.SetActive(false);
        BoxGroup.SetActive(true);
    }

    /// <summary>
    /// Close_ makes Close act once per activation, and AutoClaim does the same for CloseX2.
    /// </summary>
    bool Close_ = false;
    bool AutoClaim = false;
    public void Close()
    {
        if (!Close_)
        {
            Close_ = true;
            AudioManage.instance.PlayButtonClick();
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
            // The day is saved at once, before the 0.5 s fly-out ends and addRewad credits
            // anything.
            UserDataUtils.SetInt("DailyBonus", CurDay);

            // The gem group is checked first. If neither group is active, no tween runs and
            // addRewad is never reached.
            if (groupGem.activeSelf)
            {
                groupGem.transform.DOLocalMove(new Vector3(-83, 115, 0), 0.5f).SetUpdate(true).OnComplete(() =>
                {
                    groupGem.transform.localScale = Vector3.zero;
                    addRewad(1);
                });
            }
            else
            {
                if (groupCoin.activeSelf)
                {
                    groupCoin.transform.DOLocalMove(new Vector3(-83, 115, 0), 0.5f).SetUpdate(true).OnComplete(() =>
                    {
                        groupCoin.transform.localScale = Vector3.zero;
                        addRewad(1);
                    });
                }
            }
        }
    }

    /// <summary>
    /// per multiplies the stored amount. For example, day 2 with CoinDaily[1] = 100 and per = 2
    /// credits 200 coins. Unlike the display, a day with both coins and gems credits both. The
    /// tracked balance is read before the credit. Day 1 also stamps TimeLogin with the current
    /// time.
    /// </summary>
    public void addRewad(int per)
    {
        if (CurDay == 1)
        {
            UserDataUtils.SetString("TimeLogin", DateTime.Now.ToString());
            UserDataUtils.SetInt("DailyBonus", 1);
        }

        int currDay = CurDay - 1;
        if (GameSetting.CoinDaily[currDay] > 0)
        {
            MyFirebaseTracking.SetUserProperties("PlayerCoins", "" + GameConstan.GetCoin());
            GameSetting.UpdateCoinGemEffect(per*GameSetting.CoinDaily[currDay], 0);
        }
        if (GameSetting.GemDaily[currDay] > 0)
        {
            MyFirebaseTracking.SetUserProperties("PlayerGems1", "" + GameConstan.GetGem());
            GameSetting.UpdateCoinGemEffect(0, per*GameSetting.GemDaily[currDay]);
        }
        BoxGroup.SetActive(false);

        HideDailyBonus();
    }
    /// <summary>
    /// Works like Close, but pays per = 2 and is guarded by AutoClaim instead of Close_.
    /// </summary>
    public void CloseX2()
    {
        if (!AutoClaim)
        {
            AutoClaim = true;
            AudioManage.instance.PlayButtonClick();
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
            UserDataUtils.SetInt("DailyBonus", CurDay);

            if (groupGem.activeSelf)
            {
                groupGem.transform.DOLocalMove(new Vector3(-83, 115, 0), 0.5f).SetUpdate(true).OnComplete(() =>
                {
                    groupGem.transform.localScale = Vector3.zero;
                    addRewad(2);
                });
            }
            else
            {
                if (groupCoin.activeSelf)
                {
                    groupCoin.transform.DOLocalMove(new Vector3(-83, 115, 0), 0.5f).SetUpdate(true).OnComplete(() =>
                    {
                        groupCoin.transform.localScale = Vector3.zero;
                        addRewad(2);
                    });
                }
            }
        }
    }
    /// <summary>
    /// Uses the same coin-before-gem precedence as ShowDaily and reveals the OK button for a normal
    /// claim.
    /// </summary>
    private void ShowReward()
    {
        AudioManage.instance.PlayCongrat();
        if (GameSetting.CoinDaily[CurDay - 1] > 0)
        {
            coinNum.text = "+" + GameSetting.CoinDaily[CurDay - 1].ToString();
            groupCoin.SetActive(true);
        }
        else if (GameSetting.GemDaily[CurDay - 1] > 0)
        {
            gemNum.text = "+" + GameSetting.GemDaily[CurDay - 1].ToString();
            groupGem.SetActive(true);
        }
        groupReward.SetActive(true);
        btnOK.SetActive(true);

    }
    /// <summary>
    /// With internet, it plays a rewarded video tagged "DailyBonus". A true result hides OK and
    /// shows the doubled reward, and a false result changes nothing. Without internet, it shows the
    /// no-internet UI instead.
    /// </summary>
    public void showVideoX2()
    {
        AudioManage.instance.PlayButtonClick();
        if (gameObject)
        {
            if (SkeletonIRVExample.HasInternet())
            {
                Singleton<UpLtvController>.Instance.showRewardVideo(delegate (bool b)
               {
                   if (b)
                   {
                       btnOK.SetActive(false);
                       ShowRewardX2();
                   }
               }, "DailyBonus");
            }
            else
                UIMapHandle.Instance.OnInitUINoInternet();
        }
    }

    private void ShowRewardX2()
    {
        AudioManage.instance.PlayCongrat();
        if (GameSetting.CoinDaily[CurDay - 1] > 0)
        {
            // For example, 100 coins displays as +200, matching what addRewad(2) will credit.
            int x = 2 * GameSetting.CoinDaily[CurDay - 1];
            coinNum.text = "+" + x.ToString();
            groupCoin.SetActive(true);
        }
        else if (GameSetting.GemDaily[CurDay - 1] > 0)
        {
            int x = 2 * GameSetting.GemDaily[CurDay - 1];
            gemNum.text = "+" + x.ToString();
            groupGem.SetActive(true);
        }
        groupReward.SetActive(true);
        _btnClaimX2.SetActive(true);
        // Schedules CloseX2 after 10 s so the doubled reward is claimed even without a tap. It is
        // skipped once CloseX2 has already run.
        if (!AutoClaim)
        {
            Invoke("CloseX2", 10);
        }
    }
}
