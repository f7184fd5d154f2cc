/*
 * Acts as the gameplay scene's UI hub, holding Inspector references to popups and opening them on
 * request through the static Instance. Most methods only activate a popup, while some first check
 * network status, stored purchase keys or the gem count. Start resets per-level flags. While
 * enabled, the object reacts to another device logging in by stopping sync and pausing behind a
 * warning.
 */
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;
using GameSupport;

public class UIGamePlayHandle : MonoBehaviour
{
    public UIUpgradeHandle uiUpgradeHandle;
    public UIUpgradeSeafood uiUpgradeSeafood;
    public UIUpgradeSteakHouse uiUpgradeSteakhouse;
    public UIUpgradeBBQ uiUpgradeBBQ;
    public UIChanceHandle uiChanceHandle;
    public IAPManagerStarterPack iapStarterPack;
    public UISpecialOfferHandle uiSpecialOffer;
    public UIDecorateHandle FashionPopUp;
    public BoostShopController BoostPopUp;
    public WarningSynData UIWarningSyn;
    public GroupRewardIAP GroupRewardIAP;
    public RateScript rate;
    public GameLost gameLost;
    public GameWin gameWin;
    public PauseGameControll gamePause;
    public NeedBuyCus needBuyCus;
    public NeedBuyTimes needBuyTimes;
    public GameObject canvas;
    public ShopController shopController;
    public TopBar topBar;
    public ProcessLoading loading;
    public WarningAds warningAds;
    public PopupPause popupPause1;
    public PopupPause popupPause2;
    public GameObject prefabNoInternet, prefabNoAds;

    /// <summary>
    /// Set by the first instance to wake; any later instance destroys its own GameObject in Awake.
    /// </summary>
    public static UIGamePlayHandle Instance { get; private set; }

    public GameObject LoadingOut;

    int coutNumberLoadAds;

    /// <summary>
    /// Registers for the login notification under the same name as the handler method below;
    /// OnDisable removes it so a disabled or destroyed object is not notified.
    /// </summary>
    private void OnEnable()
    {
        if (NotificationCenter.Instance)
        {
            NotificationCenter.Instance.AddObserver(this, "HasAnotherDeviceLogined");
        }
    }

    private void OnDisable()
    {
        if (NotificationCenter.Instance)
        {
            NotificationCenter.Instance.RemoveObserver(this, "HasAnotherDeviceLogined");
        }
    }

    /// <summary>
    /// Stops the sync even when no warning popup is assigned; the pause and the warning happen only
    /// together, when UIWarningSyn is set.
    /// </summary>
    public void HasAnotherDeviceLogined(NotificationCenter.Notification noti)
    {
        if (UserDataSyncBehavior.Instance)
        {
            UserDataSyncBehavior.Instance.StopInvokeSyncData();
        }
        if (UIWarningSyn != null)
        {
            GameSetting.OnPauseGame();
            UIWarningSyn.gameObject.SetActive(true);
        }
    }

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    
    /// <summary>
    /// Use this for initialization.
    /// </summary>
    void Start()
    {
        OnShowLoadingOut();
        // Turns ads off and limits input to a single touch for the level; the chance-boost flag is
        // reset so a new level starts with it unused.
        GameSetting.SHOW_ADS = false;
        Input.multiTouchEnabled = false;
        GameSetting.isUsedChanceBoost = false; ;  
        // A level starts with no chance popup shown and no speed booster running.
        GameSetting.isShowChane = GameSetting.isSpeedBoost = false;
    }

    private void OnShowLoadingOut()
    {
        LoadingOut.SetActive(true);
    }

    public void onShowUpgradeBurger()
    {
        uiUpgradeHandle.gameObject.SetActive(true);
    }

    public void onShowUpgradeSeafood() {
        uiUpgradeSeafood.gameObject.SetActive(true);
    }

    public void onShowUpgradeSteakhouse() {
        uiUpgradeSteakhouse.gameObject.SetActive(true);
    }
    public void onShowUpgradeBBQ() {
        uiUpgradeBBQ.gameObject.SetActive(true);
    }
    public void OnShowShop()
    {
        shopController.gameObject.SetActive(true);
    }

    public void OnShowChancePopup(GameSupport.LEVEL_TYPE type)
    {
        // Content is set for the level type before the popup is activated, and the opening sound
        // plays in between.
        uiChanceHandle.OnSetContent(type);
        AudioManage.instance.PalySoundOpen2nd();
        uiChanceHandle.gameObject.SetActive(true);
    }

    public void OnUpdateChancePopup()
    {
        uiChanceHandle.gameObject.SetActive(true);
    }

    public void onShow_groupIAP_Reward ()
    {
        AudioManage.instance.PlayCongrat();
        this.GroupRewardIAP.gameObject.SetActive(true);
    }

    /// <summary>
    /// Opens the upgrade screen for the current restaurant: 1 burger, 2 BBQ, 3 seafood, 4
    /// steakhouse; any other ID opens nothing.
    /// </summary>
    public void OnShowUpgrade() {
        switch (GameSetting.IDRestaurant) {
            case 1: onShowUpgradeBurger(); break;
            case 2: onShowUpgradeBBQ(); break;
            case 3: onShowUpgradeSeafood(); break;
            case 4: onShowUpgradeSteakhouse(); break;
            default: break;
        }
    }

    public void OnInitNoInternet()
    {
        GameObject noInternetPopup = Instantiate(prefabNoInternet, canvas.transform);
        noInternetPopup.SetActive(true);
    }
    
    public void OnInitUINoAds()
    {
        GameObject noAdsPopup = Instantiate(prefabNoAds, canvas.transform);
        noAdsPopup.SetActive(true);
    }

    public void OnShowShop(GameSupport.TAB_IAP tabIAP)
    {
        // With no network, a new no-internet popup is spawned under the canvas and the shop stays
        // closed; the analytics event is logged only when the shop opens.
        if (!GameSupportUI.OnGetNetworkStatus())
        {
            OnInitNoInternet();
            return;
        }
        shopController.gameObject.SetActive(true);
        shopController.ShowShop(tabIAP);
        GameSupportUI.OnLogEvent("Show_shop_gameplay", 1);
    }

    public void OnShowStarterPack()
    {
        iapStarterPack.gameObject.SetActive(true);

    }

    /// <summary>
    /// Opens fashion if any character from 13 to 18 lacks a purchase key; once all six are owned
    /// and the game-lost flag is set with a GameLost instance present, it returns to the map and
    /// clears the flag.
    /// </summary>
    public void showFashionIngame()
    {
        bool isShow = true;
        for (int i =13; i <= 18; i++)
        {
            if (!PlayerPrefs.HasKey("IS_BOUGHT_CHARACTER_BURGER" + i))
            {
               FashionPopUp.gameObject.SetActive(true);
                isShow = false;
                break;
            }
        }
        if (isShow  && GameConstan._gameLostShow && GameLost.intance)
        {
            GameLost.intance.BackMap();
            GameConstan._gameLostShow = false;
        }
    }

    public void showBoostIngame()
    {
        BoostPopUp.gameObject.SetActive(true);
    }

    /// <summary>
    /// Above 15 gems opens the boost shop; otherwise the fashion popup wins until characters 13 to
    /// 18 are all bought. For example, 10 gems with character 16 unowned opens fashion.
    /// </summary>
    public void OnShowFashion()
    {
        if (GameConstan.GetGem() > 15)
        {
            BoostPopUp.gameObject.SetActive(true);
        }
        else
        {
            bool isShow = true;
            for (int i = 13; i <= 18; i++)
            {
                if (!PlayerPrefs.HasKey("IS_BOUGHT_CHARACTER_BURGER" + i))
                {
                    FashionPopUp.gameObject.SetActive(true);
                    isShow = false;
                    break;
                }
            }
            if (isShow)
            {
                BoostPopUp.gameObject.SetActive(true);
            }
        }
    }

    private void Loading(int timeAnimation, int nextScene)
    {
        Instance.loading.gameObject.SetActive(true);
        Instance.loading.StartLoading(nextScene);
    }

    public void OnShowSpecialOffer()
    {
        // The offer opens, with a click sound, only while no BUY_SPECIAL_OFFER key is stored; any
        // stored value counts as bought.
        if(!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
        {
            AudioManage.instance.PlayButtonClick();
            uiSpecialOffer.gameObject.SetActive(true);
        }    
    }
  
}
