/*
 * Runs the popup that offers more customers and restarts the customer flow when the offer is
 * taken. ShowNeedCus animates the panel in and fills it through OnSetData. The buttons wired in
 * Start lead either to OnUseBoost or to Quit. OnUseBoost is reached by spending gems, a stored
 * boost or a rewarded video; Quit ends the level as a loss or a win depending on the popup type.
 * Both route to GamePlay for restaurant 1 and GameManage for restaurants 2 to 4.
 * GameSetting.isNeedCus is set while the popup is enabled and cleared once a boost is used or the
 * player quits.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using GameSupport;
using I2.Loc;
using ExternalModules.UpLTV;

public class NeedBuyCus : MonoBehaviour
{
    public static NeedBuyCus intance;
    public Image imgBlack, slideBar;
    public GameObject Option1, Option2;
    public Text txtQuanity, txtContent, txtSoClose, txtPrice1, txtPrice3;
    public Button btnOK, btnClose, btnBuy1, btnBuy3, btnWatch;
    /// <summary>
    /// Price of a single boost, recomputed on each enable from the three-pack price by integer
    /// division plus one. Price3Customer 10 gives 10 / 3 + 1 = 4, and 30 gives 11.
    /// </summary>
    int priceBoost;
    public NEED_BOOST_TYPE type;
    private void OnEnable()
    {
        GameSetting.isNeedCus = true;
        intance = this;
        priceBoost = (GameSetting.Price3Customer / 3) + 1;
    }
    /// <summary>
    /// Start runs once per component, so each button gets one listener even though the popup is
    /// shown and hidden many times. Registering in OnEnable would add the handlers again on every
    /// show.
    /// </summary>
    private void Start()
    {
        OnSettingButtons();
    }
    /// <summary>
    /// Called when the closing tween ends. Deactivating means OnEnable runs on the next show,
    /// refreshing priceBoost and setting isNeedCus again.
    /// </summary>
    private void HideComplete()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// A stored count of zero or less shows the gem buttons, plus either the watch button (when
    /// ADS_COUNTRY is 1) or the three-pack button. A positive count shows only OK and a label such
    /// as x2. Layout then follows type the same way in both branches: NORMAL shows both options
    /// with Option1 raised and scaled to 0.7. Any other type shows Option1 alone, centred at full
    /// size.
    /// </summary>
    public void OnSetData(NEED_BOOST_TYPE type)
    {
        this.type = type;
        txtPrice1.text = priceBoost.ToString();
        txtPrice3.text = GameSetting.Price3Customer.ToString();
        int quanity = GameSupport.GameData.boostNeedMoreCus;
        if (quanity <= 0)
        {
            txtQuanity.text = "+";
            txtQuanity.fontSize = 30;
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
            if (type == NEED_BOOST_TYPE.NORMAL)
            {
                Option1.SetActive(true);
                Option2.SetActive(true);
                Option1.transform.localPosition = new Vector3(0, 100, 0);
                Option1.transform.localScale = Vector3.one * 0.7f;
                // Copies the top bar's coin fill once, when the data is set.
                slideBar.fillAmount = TopBar.instance.imgCoin.fillAmount;
                txtContent.text = LocalizationManager.GetTranslation("nm2");
                txtSoClose.gameObject.SetActive(true);
            }
            else
            {
                Option1.SetActive(true);
                Option2.SetActive(false);
                Option1.transform.localPosition = new Vector3(0, 38, 0);
                Option1.transform.localScale = Vector3.one;
                txtContent.text = LocalizationManager.GetTranslation("nmc3");
                txtSoClose.gameObject.SetActive(false);
            }
        }
        else
        {
            txtQuanity.text = "x" + quanity;
            txtQuanity.fontSize = 20;
            btnOK.gameObject.SetActive(true);
            btnBuy1.gameObject.SetActive(false);
            btnBuy3.gameObject.SetActive(false);
            btnWatch.gameObject.SetActive(false);

            if (type == NEED_BOOST_TYPE.NORMAL)
            {
                Option1.SetActive(true);
                Option2.SetActive(true);
                Option1.transform.localPosition = new Vector3(0, 100, 0);
                Option1.transform.localScale = Vector3.one * 0.7f;
                slideBar.fillAmount = TopBar.instance.imgCoin.fillAmount;
                txtContent.text = LocalizationManager.GetTranslation("nm2");
                txtSoClose.gameObject.SetActive(true);
            }
            else
            {
                Option1.SetActive(true);
                Option2.SetActive(false);
                Option1.transform.localPosition = new Vector3(0, 38, 0);
                Option1.transform.localScale = Vector3.one;
                txtContent.text = LocalizationManager.GetTranslation("nmc3");
                txtSoClose.gameObject.SetActive(false);
            }
        }
    }
    Vector2 startTextPos = new Vector2(70, 6);
    Vector2 centerTextPos = new Vector2(25, 6);
    private void OnSettingButtons()
    {
        btnClose.onClick.AddListener(Quit);
        btnBuy1.onClick.AddListener(onClickBuy1Button);
        btnBuy3.onClick.AddListener(onClickBuy3Button);
        btnOK.onClick.AddListener(OnClickUseBoostItem);
        btnWatch.onClick.AddListener(WatchAds);
    }
    /// <summary>
    /// WaitForSecondsRealtime ignores Time.timeScale, so the 0.1 second delay passes even while the
    /// game is paused. OnUseBoost then unpauses it.
    /// </summary>
    IEnumerator PlesswaitReward()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        OnUseBoost();
    }
    public void RewardAds()
    {
        StartCoroutine(PlesswaitReward());
    }
    public void WatchAds()
    {
        if (SkeletonIRVExample.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            if (gameObject)
            {
                GameSetting.IDWatchAds = 2;
                // The boost is granted only when the callback reports success. If b is false, the
                // popup stays open and nothing changes.
                UpLtvController.Instance.showRewardVideo((b) =>
                {
                    if (b)
                    {
                        RewardAds();
                    }
                }, "NeedBuyCus");
            }
        }
        else
        {
            UIGamePlayHandle.Instance.OnInitNoInternet();
        }        
    }
    /// <summary>
    /// Shared end point of every way of taking the offer. It unpauses, sets three customers and
    /// closes the popup. It then resets the active restaurant controller's customer count and
    /// counter and clears its end-game flag before CreateCustomer. Restaurant IDs outside 1 to 4
    /// get no controller reset. Afterwards the use is counted for achievements, tracking and
    /// Count_NMC.
    /// </summary>
    private void OnUseBoost()
    {
        GameSetting.UnPauseGame();
        GameSetting.CUS_NUM = 3;
        TopBar.instance.txtCUS_NUM.text = GameSetting.CUS_NUM + "";
        HideNeedCus();
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                GamePlay.Instance.CusNum_Level = 3;
                GamePlay.Instance.CountCusTus = 0;
                GamePlay.Instance._endGame = false;
                GamePlay.Instance.CreateCustomer();
                break;
            case 2:
            case 3:
            case 4:
                GameManage.Instance.CusNum_Level = 3;
                GameManage.Instance.CountCusTus = 0;
                GameManage.Instance._endGame = false;
                GameManage.Instance.CreateCustomer();
                break;
        }

        TopBar.instance.ShowCloseCus(false);
        GameSetting.isNeedCus = false;

        AchievementControl.AddScoreAchiment(AchievementType.Type1, 1);
        MyFirebaseTracking.UseBoost(7);
        GameSetting.Count_NMC++;
    }
    private void onClickBuy1Button()
    {
        AudioManage.instance.PlayButtonClick();
        // With too few gems, the gem shop opens only when there is internet. Without internet
        // nothing happens and the popup stays up.
        if (GameConstan.GetGem() >= priceBoost)
        {
            GameConstan.AddGem(-priceBoost,true);
            OnUseBoost();
        }
        else
        {
            if (SkeletonIRVExample.HasInternet())
            {
                HideNeedCus();
                TopBar.instance.BuyGems();
            }
        }
    }
    private void onClickBuy3Button()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= GameSetting.Price3Customer)
        {
            GameConstan.AddGem(-GameSetting.Price3Customer, true);
            // Buying three uses one now and stores the other two. The count is assigned, not
            // added, and this button is shown only when the stored count is zero or less.
            GameSupport.GameData.boostNeedMoreCus = 2;
            OnUseBoost();
        }
        else
        {
            if (SkeletonIRVExample.HasInternet())
            {
                HideNeedCus();
                TopBar.instance.BuyGems();
            }
        }
    }
    public void HideNeedCus()
    {
        GameSetting.PlayAllAudio();
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        // SetUpdate(true) runs the DOTween animation on unscaled time, so it plays even when
        // Time.timeScale is 0.
        this.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }
    public void ShowNeedCus(NEED_BOOST_TYPE type = NEED_BOOST_TYPE.NORMAL)
    {
        AudioManage.instance.PlaySoundSlide();
        this.transform.localPosition = Vector3.zero;
        // The panel grows from zero scale to startScale with an OutBack ease, then to realScale
        // while the backdrop fades from alpha 0 to fadeAmount. OnSetData runs at once, before the
        // animation ends. Audio stops only when the first tween completes.
        this.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        this.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            this.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
            ShowObject();
        });
        OnSetData(type);
    }
    private void ShowObject()
    {
        GameSetting.StopAllAudio();
    }
    public void Quit()
    {
        AudioManage.instance.PlayButtonClick();
        HideNeedCus();
        // Declining ends the level. A NORMAL popup calls InitGameLose with 1; any other type shows
        // the win screen.
        if (type == NEED_BOOST_TYPE.NORMAL)
        {
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    GamePlay.Instance.InitGameLose(1);
                    break;
                case 2:
                case 3:
                case 4:
                    GameManage.Instance.InitGameLose(1);
                    break;
            }
        }
        else
        {
            onShowWin();
        }
        GameSetting.isNeedCus = false;
    }
    public void BuyGem()
    {
        AudioManage.instance.PlayButtonClick();
        if (SkeletonIRVExample.HasInternet())
        {
            HideNeedCus();
            TopBar.instance.BuyGems();
            // Set after HideNeedCus so the needs-customer state stays on while the gem shop is
            // open.
            GameSetting.isNeedCus = true;
        }
        else
        {
            GameSetting.showNoInternetPopup();
        }
    }
    void OnClickUseBoostItem()
    {
        AudioManage.instance.PlayButtonClick();
        // The OK button is shown only when the stored count is positive, so this decrement does
        // not take it below zero.
        GameData.boostNeedMoreCus--;
        OnUseBoost();
    }
    private void onShowWin()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                GamePlay.Instance.OnShowGameWin();
                break;
            case 2:
            case 3:
            case 4:
                GameManage.Instance.OnShowGameWin();
                break;
        }
    }
    /// <summary>
    /// Separate one-customer purchase at priceBoost. It resets the counters and CUS_NUM but does
    /// not call CreateCustomer, unpause or count the use. When gems are short it opens the gem shop
    /// without an internet check.
    /// </summary>
    public void NeedCusbuy()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= priceBoost)
        {
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    GamePlay.Instance.CountCusTus = 0;
                    GamePlay.Instance._endGame = false;
                    break;
                case 2:
                case 3:
                case 4:
                    GameManage.Instance.CountCusTus = 0;
                    GameManage.Instance._endGame = false;
                    break;
            }
            GameSetting.CUS_NUM = 3;
            TopBar.instance.txtCUS_NUM.text = GameSetting.CUS_NUM + "";
            GameConstan.AddGem(-priceBoost, true);
            HideNeedCus();
            GameSetting.isNeedCus = false;
        }
        else
        {
            HideNeedCus();
            TopBar.instance.BuyGems();
        }
    }
}
