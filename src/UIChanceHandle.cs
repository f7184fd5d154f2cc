/*
 * Runs a pause popup that lets the player either continue a level that is ending or give it up.
 * Enabling it pauses the game and prices a single use at priceChance / 3 + 1 gems. It then picks
 * the visible buttons from the stored boost count and shows the title and icon for the stored
 * levelType. Using a stored boost, buying one, buying with btnBuy3 and a rewarded ad all end in
 * OnUseBoost. OnUseBoost unpauses, clears isItemFire, isItemRecebin and isHungry, clears _endGame
 * on GamePlay or GameManage, and logs the use. Closing instead ends the level through
 * InitGameLose, with a cause read from those same flags.
 */
using DG.Tweening;
using ExternalModules.UpLTV;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIChanceHandle : MonoBehaviour
{
    public Image imgBlack;
    /// <summary>
    /// txtPrice1 shows the single-use price priceBoost and txtPrice3 shows GameSetting.priceChance,
    /// the btnBuy3 price; OnSetData writes both.
    /// </summary>
    public Text txtQuanity, txtContent, txtTitle, txtPrice1, txtPrice3;
    public Image imgIcon;
    public Button btnOK, btnClose, btnBuy1, btnBuy3,btnWatch;
    /// <summary>
    /// Gem cost of one use, recomputed on every enable as priceChance / 3 + 1 with integer
    /// division; for example, priceChance 30 gives 11 and priceChance 10 gives 4.
    /// </summary>
    int priceBoost;
    /// <summary>
    /// Only the first instance to wake is stored; a later instance's Awake leaves it unchanged.
    /// </summary>
    public static UIChanceHandle Instance
    {
        get;
        private set;
    }
    private Vector2 startTextPos = new Vector2(70, 6), centerTextPos = new Vector2(25, 6);

    public Sprite spriteNoBurn, spriteNoCusLeave, spriteNoRecycle;
    /// <summary>
    /// Set by OnSetContent and read again by OnInitData and OnUseBoost; before any OnSetContent
    /// call it holds the enum's default value.
    /// </summary>
    GameSupport.LEVEL_TYPE levelType;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    /// <summary>
    /// priceBoost must be computed before OnSetData writes it into txtPrice1. OnShow starts from
    /// zero scale, so every enable replays the open animation.
    /// </summary>
    private void OnEnable()
    {
        GameSetting.isNeedBoostChance = true;
        GameSetting.isStateGamePause = true;
        priceBoost = (GameSetting.priceChance / 3) + 1;
        OnSetData();
        OnShow();
        OnInitData();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Listeners are attached here rather than in OnEnable, so showing the popup again does not
        // add them twice. Input.multiTouchEnabled is global and stays off after the popup closes.
        Input.multiTouchEnabled = false;
        OnSettingButtons();
    }
    public void OnSetData()
    {
        txtPrice1.text = priceBoost.ToString();
        txtPrice3.text = GameSetting.priceChance.ToString();
        int countData = GameSupport.GameData.boost2ndChance;
        // With no stored boost, the OK button is hidden and the purchase buttons appear; when
        // ADS_COUNTRY is 1, the rewarded-ad button replaces btnBuy3.
        if(countData <= 0)
        {
            txtQuanity.text = "+";
            txtQuanity.fontSize = 30;
            txtContent.text = I2.Loc.LocalizationManager.GetTranslation("2nd5");
            btnOK.gameObject.SetActive(false);
            btnBuy1.gameObject.SetActive(true);

            if (GameSetting.ADS_COUNTRY == 1)
            {
                btnBuy3.gameObject.SetActive(false);
                btnWatch.gameObject.SetActive(true);
            }
            else
            {
                btnBuy3.gameObject.SetActive(true);
                btnWatch.gameObject.SetActive(false);
            }


        }
        else
        {
            // With stock, only OK is offered and the count reads, for example, "x2".
            txtQuanity.text = "x" + countData;
            txtQuanity.fontSize = 20;
            txtContent.text = I2.Loc.LocalizationManager.GetTranslation("2nd1");
            btnOK.gameObject.SetActive(true);
            btnBuy1.gameObject.SetActive(false);
            btnBuy3.gameObject.SetActive(false);
            btnWatch.gameObject.SetActive(false);

        }
    }
    private void OnSettingButtons()
    {
        btnClose.onClick.AddListener(Quit);
        btnBuy1.onClick.AddListener(onClickBuy1Button);
        btnBuy3.onClick.AddListener(onClickBuy3Button);
        btnOK.onClick.AddListener(OnClickUseBoostItem);
        btnWatch.onClick.AddListener(WatchAds);
    }
    /// <summary>
    /// WaitForSecondsRealtime ignores Time.timeScale, so the 0.1 s delay passes while the game is
    /// paused. The pause flag is cleared before the boost is applied.
    /// </summary>
    IEnumerator PlesswaitReward()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        GameSetting.isStateGamePause = false;
        OnUseBoost();
    }
    public void RewardAds()
    {
        StartCoroutine(PlesswaitReward());
    }
    /// <summary>
    /// Without internet, only the gameplay UI's no-internet notice is shown. IDWatchAds is set
    /// before the video starts, and the boost is granted only when the callback reports true.
    /// </summary>
    public void WatchAds()
    {
        if (SkeletonIRVExample.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            // Unity's implicit bool on a GameObject is false once that object has been destroyed.
            if (this.gameObject)
            {
                GameSetting.IDWatchAds = 4;

                Singleton<UpLtvController>.Instance.showRewardVideo((b) => {
                    Debug.Log("UpLtvController.Instance.showRewardVideo UIChaneHandle");
                    if (b)
                    {
                        RewardAds();
                    }
                }, "ChanceHandle");

            }
        }
        else
        {
            UIGamePlayHandle.Instance.OnInitNoInternet();
        }
    }
    void HideComplete()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shrinks to endScale on unscaled time and deactivates when done; unlike OnHideQuit, it also
    /// resumes all audio.
    /// </summary>
    public void OnHide()
    {
        GameSetting.PlayAllAudio();
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        this.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).
       OnComplete(() =>
       {
           HideComplete();
       }).SetUpdate(true);
    }
    /// <summary>
    /// Same close animation as OnHide, but audio is not resumed; Quit calls it before the level is
    /// ended.
    /// </summary>
    public void OnHideQuit()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        this.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).
       OnComplete(() =>
       {
           HideComplete();
       }).SetUpdate(true);

    }
    /// <summary>
    /// Starts from zero scale with a transparent overlay and pauses the game, then scales to
    /// startScale with an OutBack ease. When that finishes, it settles at realScale, fades the
    /// overlay to fadeAmount and stops all audio. SetUpdate(true) runs these tweens independent of
    /// Time.timeScale.
    /// </summary>
    public void OnShow()
    {
        AudioManage.instance.PlaySoundSlide();
        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        GameSetting.OnPauseGame();
        this.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack)
            .OnComplete(() =>
            {
                this.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
                ShowObject();
            }).SetUpdate(true);
    }
    void ShowObject()
    {

        GameSetting.StopAllAudio();
    }

    /// <summary>
    /// Gives up the continue: starts the close animation, ends the level, then clears the popup's
    /// flags and deactivates it.
    /// </summary>
    public void Quit()
    {
        AudioManage.instance.PlayButtonClick();
        OnHideQuit();
        // The lose cause follows a fixed priority: isItemFire gives 2, else isItemRecebin gives 3,
        // else isHungry gives 4, else 0. For example, fire and hungry both set still yield 2.
        // Restaurant 1 goes to GamePlay, restaurants 2 to 4 go to GameManage, and any other ID
        // ends no level.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                int cause = 0;
                if (GameSetting.isItemFire)
                {
                    cause = 2;
                }
                else if (GameSetting.isItemRecebin)
                {
                    cause = 3;
                }
                else if (GameSetting.isHungry)
                {
                    cause = 4;
                }
                Singleton<GamePlay>.Instance.InitGameLose(cause);
                break;
            case 2:
            case 3:
            case 4:
                int cause2 = 0;
                if (GameSetting.isItemFire)
                {
                    cause2 = 2;
                }
                else if (GameSetting.isItemRecebin)
                {
                    cause2 = 3;
                }
                else if (GameSetting.isHungry)
                {
                    cause2 = 4;
                }
                Singleton<GameManage>.Instance.InitGameLose(cause2);

                // Only the GameManage path also sets _endGame here.
                Singleton<GameManage>.Instance._endGame = true;
                break;
        }
        // These flags are cleared only after InitGameLose has been called.
        GameSetting.isNeedBoostChance = false;
        GameSetting.isStateGamePause = false;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Requires internet; without it, only the no-internet popup appears. isNeedBoostChance stays
    /// true while the gem shop opens.
    /// </summary>
    public void BuyGem()
    {
        AudioManage.instance.PlayButtonClick();
        if (SkeletonIRVExample.HasInternet())
        {
            OnHide();
            GameSetting.isNeedBoostChance = true;
            TopBar.instance.BuyGems();
        }
        else
        {
            GameSetting.showNoInternetPopup();
        }
    }
    /// <summary>
    /// Reachable only through btnOK, which OnSetData shows only when the stored count is above
    /// zero.
    /// </summary>
    void OnClickUseBoostItem()
    {
        AudioManage.instance.PlayButtonClick();
        GameSupport.GameData.boost2ndChance--;
        OnUseBoost();
    }
    /// <summary>
    /// Every successful continue path ends here. The flags are cleared and the popup hidden before
    /// any restaurant state is touched.
    /// </summary>
    void OnUseBoost()
    {
        GameSetting.UnPauseGame();
        GameSetting.isUsedChanceBoost = true;
        GameSetting.isNeedBoostChance = false;
        GameSetting.isHungry = false;
        GameSetting.isItemFire = GameSetting.isItemRecebin = false;
        OnHide();
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                // A counter at or past Max_Cus resets to 0; with Max_Cus 20, a value of 20 or 21
                // becomes 0 while 19 is kept.
                if (Singleton<GamePlay>.Instance.CountCusTus >= GameSetting.Max_Cus)
                {
                    Singleton<GamePlay>.Instance.CountCusTus = 0;
                }
                Singleton<GamePlay>.Instance._endGame = false;
                OnRefreshState(levelType);
                break;
            case 2:
            case 3:
            case 4:
                if (Singleton<GameManage>.Instance.CountCusTus >= GameSetting.Max_Cus)
                {
                    Singleton<GameManage>.Instance.CountCusTus = 0;
                }

                Singleton<GameManage>.Instance._endGame = false;
                OnRefreshState(levelType);
                break;
        }
        // The Facebook event is sent only when the SDK is initialised; its name and parameter key
        // both end in strVersion, and the value is Num_Levels. The Firebase call and the Count_2nd
        // increment run either way.
        if (Facebook.Unity.FB.IsInitialized)
        {
            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            paramDic["Use_Boost_9_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
            Facebook.Unity.FB.LogAppEvent("Use_Boost_9_v" + GameSetting.strVersion, 1f, paramDic);
        }
        MyFirebaseTracking.UseBoost(9);
        GameSetting.Count_2nd++;
    }
    /// <summary>
    /// NO_BURN resets every active clock. NO_CUSTOMER_LEAVE gives customers in TAKEACHAIR or GOTOBAR a
    /// fresh TIME_CUS plus the speed delta. NO_RECYLE has no case, so only the flag cleared in
    /// OnUseBoost changes for it.
    /// </summary>
    void OnRefreshState(GameSupport.LEVEL_TYPE type)
    {
        switch (type)
        {
            case GameSupport.LEVEL_TYPE.NO_BURN:
                ClockManage[] lstClock = UnityEngine.Object.FindObjectsOfType<ClockManage>();
                foreach (ClockManage clock in lstClock)
                {

                    if (clock.gameObject.activeSelf)
                    {
                        clock.ResetUsingBoost();
                        if (clock._clockEffect)
                        {
                            clock._clockEffect.StopEffect();
                        }
                        clock.OnRevertClockImg();
                    }
                }
                break;
            case GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE:
                for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
                {
                    CustomerObject cusObj = GameSetting.LstCustomerCreate[i].GetComponent<CustomerObject>();
                    if (cusObj.MoveTarget == Target.TAKEACHAIR || cusObj.MoveTarget == Target.GOTOBAR)
                        cusObj.StatusObj.TimeLest.AddTimesBoost(GameSetting.TIME_CUS + GameSupport.GameData.OnGetDeltaSpeed());
                }
                break;

        }
    }
    /// <summary>
    /// With enough gems, spends priceBoost and continues at once. Otherwise the popup hides only
    /// when a network is reported, and the gem shop opens with the pause flag cleared and
    /// isNeedBoostChance kept true.
    /// </summary>
    void onClickBuy1Button()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= priceBoost)
        {
            GameConstan.AddGem(-priceBoost);
            OnUseBoost();
        }
        else
        {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus())
            {
                OnHide();
            }
            GameSetting.isNeedBoostChance = true;
            GameSetting.isStateGamePause = false;
            TopBar.instance.BuyGems();
        }
    }
    /// <summary>
    /// Charges priceChance, then overwrites the stored count with 2 rather than adding to it, and
    /// uses one boost now without decrementing.
    /// </summary>
    void onClickBuy3Button()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= GameSetting.priceChance)
        {
            GameConstan.AddGem(-GameSetting.priceChance);
            GameSupport.GameData.boost2ndChance = 2;
            OnUseBoost();
        }
        else
        {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus())
            {
                OnHide();
            }
            GameSetting.isNeedBoostChance = true;
            GameSetting.isStateGamePause = false;
            TopBar.instance.BuyGems();
        }
    }
    /// <summary>
    /// Public single-use purchase. On success it only unpauses, spends gems, clears
    /// isNeedBoostChance and clears _endGame; it does not call OnRefreshState, clear the other
    /// flags, log analytics or increment Count_2nd.
    /// </summary>
    public void onClickBuyButton()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= priceBoost)
        {
            GameSetting.UnPauseGame();
            GameConstan.AddGem(-priceBoost);
            GameSetting.isNeedBoostChance = false;
            OnHide();
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    if (Singleton<GamePlay>.Instance.CountCusTus >= GameSetting.Max_Cus)
                    {
                        Singleton<GamePlay>.Instance.CountCusTus = 0;
                    }
                    Singleton<GamePlay>.Instance._endGame = false;
                    break;
                case 2:
                case 3:
                case 4:
                    if (Singleton<GameManage>.Instance.CountCusTus >= GameSetting.Max_Cus)
                    {
                        Singleton<GameManage>.Instance.CountCusTus = 0;
                    }

                    Singleton<GameManage>.Instance._endGame = false;
                    break;
            }
        }
        else
        {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus())
            {
                OnHide();
            }
            GameSetting.isNeedBoostChance = true;
            GameSetting.isStateGamePause = false;
            TopBar.instance.BuyGems();
        }
    }
    /// <summary>
    /// Only NO_BURN, NO_CUSTOMER_LEAVE and NO_RECYLE change the popup; any other type leaves the
    /// title, icon and levelType as they were.
    /// </summary>
    public void OnSetContent(GameSupport.LEVEL_TYPE type)
    {
        switch (type)
        {
            case GameSupport.LEVEL_TYPE.NO_BURN:
                txtTitle.text = I2.Loc.LocalizationManager.GetTranslation("2nd3");
                imgIcon.sprite = spriteNoBurn;
                levelType = type;
                break;
            case GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE:
                txtTitle.text = I2.Loc.LocalizationManager.GetTranslation("2nd4");
                imgIcon.sprite = spriteNoCusLeave;
                levelType = type;
                break;
            case GameSupport.LEVEL_TYPE.NO_RECYLE:
                txtTitle.text = I2.Loc.LocalizationManager.GetTranslation("2nd2");
                imgIcon.sprite = spriteNoRecycle;
                levelType = type;
                break;
        }
    }
    /// <summary>
    /// Reapplies the stored levelType on every enable, so the content last set by OnSetContent
    /// appears again.
    /// </summary>
    public void OnInitData()
    {
        OnSetContent(levelType);
    }
    /// <summary>
    /// Restaurant 1 is handled through GamePlay and every other ID through GameManage. Customers
    /// resume only if they are moving and not targeting START, with their skeleton time scale reset
    /// to 1 first; the main character resumes only if it is moving.
    /// </summary>
    void PlayAllCharacter()
    {
        if (GameSetting.IDRestaurant == 1)
        {
            for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
            {
                CustomerObject cusObj = GameSetting.LstCustomerCreate[i].GetComponent<CustomerObject>();
                if (cusObj.IsMoving && cusObj.MoveTarget != Target.START)
                {
                    cusObj.ObjSkeleton.timeScale = 1f;
                    cusObj.StartActionMoveCustomer();
                }
            }
            if (Singleton<GamePlay>.Instance.ObjCharacter.IsMoving)
            {
                Singleton<GamePlay>.Instance.ObjCharacter.ObjSkeleton.state.TimeScale = 1f;
                Singleton<GamePlay>.Instance.ObjCharacter.StartActionMoveCharacter();
            }

        }
        else
        {
            for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
            {
                CustomerObject cusObj = GameSetting.LstCustomerCreate[i].GetComponent<CustomerObject>();
                if (cusObj.IsMoving && cusObj.MoveTarget != Target.START)
                {
                    cusObj.ObjSkeleton.timeScale = 1f;
                    cusObj.StartActionMoveCustomer();
                }
            }
            if (Singleton<GameManage>.Instance.ObjCharacter.IsMoving)
            {
                Singleton<GameManage>.Instance.ObjCharacter.ObjSkeleton.state.TimeScale = 1f;
                Singleton<GameManage>.Instance.ObjCharacter.StartActionMoveCharacter();
            }
        }
    }
}
