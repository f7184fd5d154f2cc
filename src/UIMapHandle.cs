/*
*   NOTE: ON SCENE MAP
*/
using DG.Tweening;
using ExternalModules.UpLTV;
using GameSupport;
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the map scene's UI. It shows restaurant progress labels and the upgrade buttons, which
/// gate each restaurant on level and on its downloaded bundle. It also runs the starter-pack and
/// special-offer countdowns, the rewarded-video cooldown, interstitial ads, the shop, warnings and
/// popups, and starts account sync on enable. A single instance is exposed through the static
/// Instance set in Awake.
/// </summary>
public class UIMapHandle : MonoBehaviour
{
    //Handle
    [Header("UI Handle")]
    public UIUpgradeHandle uiUpgradeBurger;
    public UIUpgradeSeafood uiUpgradeSeafood;
    public UIUpgradeSteakHouse uiUpgradeSteakHouse;
    public UIUpgradeBBQ uiUpgradeBBQ;
    public UIWarningHandle uiWarningHandle;
    public UIDecorateHandle uiDecorateHandle;
    public WarningAds warningAds;
    public IAPManagerStarterPack iapStarterPack;
    public UISpecialOfferHandle uiSpecialOffer;
    public ShopController shopController;
    public LevelScreen levelSreen;
    public TopBarMap topBarMap;
    public TutorialMap tutorialMap;
    /// <summary>
    /// Tutorial variants. OnEnable picks index 1 in the iPad scene and index 0 otherwise, so the
    /// array needs two entries whenever that scene is used.
    /// </summary>
    public TutorialMap[] LstTusMap;
    public DailyBonus dailyBonus;
    public UIGiftCodeHandle uiGiftCodeHandle;
    public CustomerAds _uiCustomerAds;
    public ProcessLoading loading;
    /// <summary>
    /// Set in Awake to the first instance created. Later duplicates destroy themselves, so this
    /// keeps pointing at the surviving handler.
    /// </summary>
    public static UIMapHandle Instance { get; private set; }
    public GameObject _rewardFB;
    public DownloadBundleRes _downloadBundle;
    /// <summary>
    /// Warning panel activated by HasAnotherDeviceLogined after sync is stopped; a null reference
    /// is tolerated there.
    /// </summary>
    public WarningSynData UIWarningSyn;
    public SpinWheel _spinWheel;

    /// <summary>
    /// Object shown in place of btnVideo while the rewarded video is on cooldown. CheckTimeWatchAds
    /// and CountDownTimeWatch toggle it opposite to btnVideo.
    /// </summary>
    [SerializeField] GameObject btnVideoDeActive;
    public Button btnVideo;
    /// <summary>
    /// Countdown label under the video button; it is cleared whenever the video becomes available
    /// again.
    /// </summary>
    [SerializeField] Text txtTimeVideo;
    public GroupRewardIAP GroupRewardIAP;

    /// <summary>
    /// Runs on every activation. It chooses the tutorial variant, subscribes to the notification,
    /// starts polling runtimer, and kicks off account sync. OnDisable removes the observer and
    /// kills the walk tweens.
    /// </summary>
    void OnEnable()
    {
        if (GameSetting.isSceneIPAD)
        {
            tutorialMap = LstTusMap[1];
        }
        else
        {
            tutorialMap = LstTusMap[0];
        }
        // The observer is registered under the notification name "HasAnotherDeviceLogined", which
        // matches the handler method below. OnDisable removes it under the same name. Both are
        // skipped when the notification centre singleton does not exist.
        if (Singleton<NotificationCenter>.Instance) Singleton<NotificationCenter>.Instance.AddObserver(this, "HasAnotherDeviceLogined");
        // Runs from the first frame, ten times a second, so the hh:mm:ss offer countdown stays
        // current. runtimer is called by its name as a string, so renaming the method breaks the
        // timer.
        InvokeRepeating("runtimer", 0f, .1f);
        CheckLoginAndSyncData();
    }

    /// <summary>
    /// Sync starts only for players with a stored "Levels" value of at least 3; a missing key or a
    /// value of 0 to 2 returns early. When the sync singleton is absent, nothing happens.
    /// </summary>
    void CheckLoginAndSyncData()
    {
        if (!PlayerPrefs.HasKey("Levels") || PlayerPrefs.GetInt("Levels") < 3)
        {
            return;
        }
        if (Singleton<UserDataSyncBehavior>.Instance != null)
        {
            if (!Singleton<UserDataSyncBehavior>.Instance.CheckIsLogined())
            {
                // A logged-out session first re-logins asynchronously. Sync starts only inside the
                // callback, only if the request succeeded, and only if the singleton still exists
                // when the callback runs.
                Singleton<UserDataSyncBehavior>.Instance.DoRelogin((obj) =>
                {
                    Debug.Log("UIMAPHandle DoRelogin callback " + obj.request_state + " -  " + obj.request_data);
                    if (obj.request_state && Singleton<UserDataSyncBehavior>.Instance != null)
                    {
                        Debug.Log("UIMAPHandle UserDataSyncBehavior.Instance.StartSync()");
                        Singleton<UserDataSyncBehavior>.Instance.StartSync();
                    }
                });
            }
            else
            {
                Singleton<UserDataSyncBehavior>.Instance.StartSync();
            }
        }
    }

    /// <summary>
    /// Notification handler for a session taken by another device. It halts the periodic data sync
    /// before showing the sync warning panel, and each step is skipped if its target is missing.
    /// </summary>
    public void HasAnotherDeviceLogined(NotificationCenter.Notification noti)
    {
        if (Singleton<UserDataSyncBehavior>.Instance)
        {
            Singleton<UserDataSyncBehavior>.Instance.StopInvokeSyncData();
        }
        Debug.Log("HasAnotherDeviceLogined call");
        if (UIWarningSyn != null)
        {
            UIWarningSyn.gameObject.SetActive(true);
        }

    }

    [Header("Burger Region")]
    public Image imgProgressBurger;
    public Text txtProgressBurger;
    public Button btnUpgrade;
    public Button btnUpgradeSeafood;
    public Button btnUpgradeSteakHouse;
    public Button btnStarterPack;
    public Button btnUpgradeBBQ;
    public Text TextSP;
    public Text text_timer_sale;
    public Button btnComingSoon;


    [Header("Seafood Region")] public Image imgUpgrade;
    [Header("Seafood Region")] public Image imgUpgradeSeafood;
    [Header("Seafood Region")] public Image imgSteakHouse;
    [Header("Seafood Region")] public Image imgUpgradeBBQ;
    public RectTransform rectBoy;

    public Image imgProgressSeafood;
    public Text txtProgressBBQ;
    public Text txtProgressSeafood;
    public Text txtProgressSteakHouse;
    public GameObject prefabUIRestaurantInfo;
    public GameObject prefabUIComingSoon;
    public GameObject prefabNoInternetConnect;
    public GameObject prefabNoAds;
    public GameObject prefabNoInternetBundle;
    public GameObject canvas;
    public GameObject LoadingOut;
    /// <summary>
    /// True while any of the burger, seafood or steakhouse upgrade panels, or the level screen, is
    /// active. All four references must be assigned or reading this throws.
    /// </summary>
    public bool isActivePopup
    {
        get
        {
            return
            uiUpgradeBurger.gameObject.activeSelf ||
            uiUpgradeSeafood.gameObject.activeSelf ||
            uiUpgradeSteakHouse.gameObject.activeSelf ||
            levelSreen.gameObject.activeSelf;
        }
    }
    /// <summary>
    /// Anchored positions the walking character moves between: OnMoveBoyPos goes from start to end,
    /// and OnMoveBoyBack returns.
    /// </summary>
    Vector2 startBoyPos = new Vector2(280, -40);
    Vector2 endBoyPos = new Vector2(580, 25);
    int level;

    /// <summary>
    /// Kept so OnDisable can kill the walk loop. Each tween completes by starting the other, so the
    /// loop never ends on its own.
    /// </summary>
    Tweener walkOutTween;
    Tweener walkBackTween;

    public void ShowSpinWheel()
    {
        AudioManage.instance.PlayButtonClick();
        _spinWheel.gameObject.SetActive(true);
    }
    private void OnShowLoadingOut()
    {
        LoadingOut.SetActive(true);
    }
    /// <summary>
    /// Singleton guard. The first UIMapHandle becomes Instance, and any later one destroys its
    /// whole GameObject, including other components on it.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else Destroy(gameObject);
    }

    /// <summary>
    /// Per-restaurant progress derived in Start from the stored "Levels" total; these values are
    /// used only to build the progress labels.
    /// </summary>
    int levelBurger;
    int levelSeafood;
    int levelSteakHouse;
    int levelBBQ;

    /// <summary>
    /// Runs once, after Awake and the first OnEnable, so listeners and the walk loop are set up a
    /// single time. OnCheckBuyStarterPack reads sprites from ResoureMapHandle.Instance, which must
    /// already exist. CheckTimeWatchAds sets the initial video button state.
    /// </summary>
    void Start()
    {
        if (!GameSetting.isPlayGame)
        {
            OnShowLoadingOut();
        }

        // Input.multiTouchEnabled is a global setting, so this turns off multi-touch for the whole
        // app, not only this scene.
        Input.multiTouchEnabled = false;
        //NOTE: setting levels restaurant
        int levels = PlayerPrefs.GetInt("Levels");
        // Splits one global level count across restaurants in unlock order: burger, then BBQ, then
        // seafood, then steakhouse. Earlier restaurants are reported as complete. Example: with
        // levels = level_Rest2 + 7, burger and BBQ show their totals and seafood shows 7. Past
        // level_Rest4 the steakhouse value is capped at 40.
        if (levels > GameConstan.level_Rest3)
        {
            if (levels <= GameConstan.level_Rest4)
            {
                levelSteakHouse = levels - GameConstan.level_Rest3;
            }
            else
            {
                levelSteakHouse = 40;
            }
            levelBurger = GameSupport.GameData.TOTAL_LEVEL_BURGER;
            levelBBQ = GameSupport.GameData.TOTAL_LEVEL_BBQ;
            levelSeafood = GameSupport.GameData.TOTAL_LEVEL_SEAFOOD;
        }
        else if (levels > GameConstan.level_Rest2)
        {
            levelBurger = GameSupport.GameData.TOTAL_LEVEL_BURGER;
            levelBBQ = GameSupport.GameData.TOTAL_LEVEL_BBQ;
            levelSeafood = levels - GameConstan.level_Rest2;
        }
        else if (levels > GameConstan.level_Rest1)
        {
            levelBurger = GameSupport.GameData.TOTAL_LEVEL_BURGER;
            levelBBQ = levels - GameConstan.level_Rest1;
        }
        else
        {
            // At or below level_Rest1 every level counts toward the burger restaurant. Example: 12
            // stored levels give "12/TOTAL_LEVEL_BURGER" and 0 elsewhere. Fields not assigned in a
            // branch keep their default of 0.
            levelBurger = levels;
            levelSeafood = 0;
        }

        txtProgressBurger.text = levelBurger + "/" + GameSupport.GameData.TOTAL_LEVEL_BURGER;
        txtProgressBBQ.text = levelBBQ + "/" + GameSupport.GameData.TOTAL_LEVEL_BBQ;
        txtProgressSeafood.text = levelSeafood + "/" + GameSupport.GameData.TOTAL_LEVEL_SEAFOOD;
        // The steakhouse total is the literal 40 rather than a GameData constant, matching the cap
        // used in the branch above.
        txtProgressSteakHouse.text = levelSteakHouse + "/40";

        // The burger upgrade marker stays hidden until the upgrade tutorial key exists.
        // OnClickUpgradeButton uses the same key to ignore clicks.
        if (!PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            if (imgUpgrade != null) imgUpgrade.gameObject.SetActive(false);
        }

        // Markers for the other restaurants appear from levels 31, 71 and 111 of
        // GameData.OnGetLevel(). The click handlers use the same thresholds before showing the
        // info popup instead.
        if (GameSupport.GameData.OnGetLevel() < 31)
        {
            if (imgUpgradeBBQ != null) imgUpgradeBBQ.gameObject.SetActive(false);
        }
        if (GameSupport.GameData.OnGetLevel() < 71)
        {
            if (imgUpgradeSeafood != null) imgUpgradeSeafood.gameObject.SetActive(false);
        }
        if (GameSupport.GameData.OnGetLevel() < 111)
        {
            if (imgSteakHouse != null) imgSteakHouse.gameObject.SetActive(false);
        }
        // OnSettingButtons adds listeners without removing earlier ones, so it has to run only
        // once, which Start guarantees.
        OnSettingButtons();
        OnMoveBoyPos();
        OnShowAdsCountry();

        UserDataUtils.SetInt("SHOW_ADS", 1);
        OnCheckBuyStarterPack();
        CheckTimeWatchAds();
    }

    /// <summary>
    /// Kills both walk tweens so they stop driving rectBoy once the object is disabled, and
    /// unsubscribes from the notification registered in OnEnable.
    /// </summary>
    private void OnDisable()
    {
        walkOutTween.Kill();
        walkBackTween.Kill();

        if (Singleton<NotificationCenter>.Instance) Singleton<NotificationCenter>.Instance.RemoveObserver(this, "HasAnotherDeviceLogined");
    }


    /// <summary>
    /// Only these five buttons are wired here. btnStarterPack is wired separately in
    /// OnCheckBuyStarterPack, because its handler changes with purchase state.
    /// </summary>
    void OnSettingButtons()
    {
        btnUpgrade.onClick.AddListener(OnClickUpgradeButton);
        btnUpgradeBBQ.onClick.AddListener(OnClickUpgradeBBQ);
        btnUpgradeSeafood.onClick.AddListener(OnClickUpgradeSeafoodButton);
        btnUpgradeSteakHouse.onClick.AddListener(OnClickUpgradeSteakHouseButton);
        btnComingSoon.onClick.AddListener(OnInitUIComingSoon);
    }

    /// <summary>
    /// Scratch values shared by both offer countdowns; each call overwrites them.
    /// </summary>
    DateTime timeCount;
    TimeSpan timeSpan;

    /// <summary>
    /// sp
    /// </summary>
    public void count_downTimer_SP()
    {
        // Starter-pack deadline. It is read back from the stored string, or on the first call set
        // to 75 hours from now and stored, so later sessions count toward the same moment. If the
        // stored text fails to parse, timeCount becomes DateTime.MinValue and the offer is treated
        // as expired.
        if (PlayerPrefs.HasKey("COUNT_DOWN_TIMER_STARTERPACK"))
        {
            DateTime.TryParse(PlayerPrefs.GetString("COUNT_DOWN_TIMER_STARTERPACK"), out timeCount);
        }
        else
        {
            timeCount = DateTime.Now.AddHours(75);
            UserDataUtils.SetString("COUNT_DOWN_TIMER_STARTERPACK", timeCount.ToString());
        }

        // Hours include whole days: a span of 1 day 2 h 5 min 9 s renders "26:05:09", and PadLeft
        // keeps two digits. The label and its parent are shown while time remains and both hidden
        // once the deadline passes.
        timeSpan = timeCount - System.DateTime.Now;
        if (timeSpan.TotalSeconds > 0)
        {
            int day2Hour = timeSpan.Days * 24;
            text_timer_sale.text = (timeSpan.Hours + day2Hour).ToString().PadLeft(2, '0') + ":" + timeSpan.Minutes.ToString().PadLeft(2, '0') + ":" + timeSpan.Seconds.ToString().PadLeft(2, '0');
            text_timer_sale.gameObject.SetActive(true);
            text_timer_sale.gameObject.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            text_timer_sale.gameObject.SetActive(false);
            text_timer_sale.gameObject.transform.parent.gameObject.SetActive(false);
        }
    }

    public void count_downTimer_SPO()
    {
        // Same countdown for the special offer, under its own key and with its own 75-hour
        // deadline. It writes the same text_timer_sale label, so runtimer calls only one of the
        // two timers per tick.
        if (PlayerPrefs.HasKey("COUNT_DOWN_TIMER_SPECIAL_OFFER"))
        {
            DateTime.TryParse(PlayerPrefs.GetString("COUNT_DOWN_TIMER_SPECIAL_OFFER"), out timeCount);
        }
        else
        {
            timeCount = DateTime.Now.AddHours(75);
            UserDataUtils.SetString("COUNT_DOWN_TIMER_SPECIAL_OFFER", timeCount.ToString());
        }
        timeSpan = timeCount - System.DateTime.Now;
        if (timeSpan.TotalSeconds > 0)
        {
            int day2Hour = timeSpan.Days * 24;
            text_timer_sale.text = (timeSpan.Hours + day2Hour).ToString().PadLeft(2, '0') + ":" + timeSpan.Minutes.ToString().PadLeft(2, '0') + ":" + timeSpan.Seconds.ToString().PadLeft(2, '0');
            text_timer_sale.gameObject.SetActive(true);
            text_timer_sale.gameObject.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            text_timer_sale.gameObject.SetActive(false);
            text_timer_sale.gameObject.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Polled every 0.1 s. Once "BuyStaterPack" exists, the special-offer timer replaces the
    /// starter-pack one. If the offer was also bought, the button and timer are hidden right after
    /// the timer call re-showed them, so this call order has to stay.
    /// </summary>
    public void runtimer()
    {
        if (PlayerPrefs.HasKey("BuyStaterPack"))
        {
            count_downTimer_SPO();
            if (PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
            {
                btnStarterPack.gameObject.SetActive(false);
                text_timer_sale.gameObject.SetActive(false);
                text_timer_sale.gameObject.transform.parent.gameObject.SetActive(false);
            }       
        }
        else
        {
            count_downTimer_SP();
        }        
    }

    /// <summary>
    /// Switches btnStarterPack between the starter pack and the special offer, using the same key
    /// as runtimer. RemoveAllListeners runs first so repeated calls leave only the newly added
    /// runtime listener. The special-offer branch hides the button again when the offer was bought.
    /// </summary>
    public void OnCheckBuyStarterPack()
    {
        if (PlayerPrefs.HasKey("BuyStaterPack"))
        {
            btnStarterPack.gameObject.SetActive(true);
            btnStarterPack.image.sprite = ResoureMapHandle.Instance.spriteSpecialOffer;
            TextSP.gameObject.SetActive(false);
            btnStarterPack.onClick.RemoveAllListeners();
            btnStarterPack.onClick.AddListener(OnShowSpecialOffer);
            count_downTimer_SPO();
            if (PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
            {
                btnStarterPack.gameObject.SetActive(false);
                text_timer_sale.gameObject.SetActive(false);
            }           
        }
        else
        {
            count_downTimer_SP();
            btnStarterPack.image.sprite = ResoureMapHandle.Instance.spriteStarterPack;
            btnStarterPack.gameObject.SetActive(true);
            btnStarterPack.onClick.RemoveAllListeners();
            btnStarterPack.onClick.AddListener(OnShowStarterPack);
        }
    }

    public void OpenRewardFB()
    {
        _rewardFB.SetActive(true);
    }

    /// <summary>
    /// Clicks are ignored until the upgrade tutorial key exists.
    /// </summary>
    void OnClickUpgradeButton()
    {
        if (!PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            return;
        }
        onShowUpgradeBurger();
    }

    /// <summary>
    /// Below level 71 this shows the restaurant info popup (id 3) and stops. Without the
    /// "BundleSeafood" key, it starts the bundle download when online, or shows the no-internet
    /// bundle popup. With the key but no bundle in memory, it loads the bundle by name. The panel
    /// opens only if GameSetting.myBundleSeafood is non-null after these steps.
    /// </summary>
    public void OnClickUpgradeSeafoodButton()
    {

        int level = GameSupport.GameData.OnGetLevel();
        if (level < 71)
        {
            OnInitUIRestaurantInfo(3);
            return;
        }
        
        if (!PlayerPrefs.HasKey("BundleSeafood"))
        {
            if (SkeletonIRVExample.HasInternet())
            {
                // GameSetting.IDRestaurant is set before the download starts; OnShowUpgrade later
                // dispatches on that value.
                GameSetting.isDownloadBundleUpgrade = true;
                GameSetting.IDRestaurant = GameSupport.GameData.SEAFOOD;
                _downloadBundle.gameObject.SetActive(true);
                _downloadBundle.StartDownloadBundleSeafood();
            }
            else

            {
                OnInitUINoInternetBundle();
            }            
        } 
        else if(GameSetting.myBundleSeafood== null)
        {
            GameSetting.LoadBundleSeafood("seafood");
        }
        
        if(GameSetting.myBundleSeafood != null)
        {
            onShowUpgradeSeafood();
        }
    }   

    /// <summary>
    /// Same flow for BBQ: the gate is level 31 with info popup id 2, the key is "BundleBBQ", and
    /// the bundle name is "bbq".
    /// </summary>
    public void OnClickUpgradeBBQ()
    {
        int level = GameSupport.GameData.OnGetLevel();
        if (level < 31)
        {
            OnInitUIRestaurantInfo(2);
            return;
        }
        
        if (!PlayerPrefs.HasKey("BundleBBQ"))
        {
            if (SkeletonIRVExample.HasInternet())
            {
                GameSetting.isDownloadBundleUpgrade = true;
                GameSetting.IDRestaurant = GameSupport.GameData.BBQ;
                _downloadBundle.gameObject.SetActive(true);
                _downloadBundle.StartDownloadBundleBBQ();
            }
            else
            {
                OnInitUINoInternetBundle();
            }                       
        }
        else if (GameSetting.myBundleBBQ == null)
        {
            GameSetting.LoadBundleBBQ("bbq");
        }

        if (GameSetting.myBundleBBQ != null)
        {
            onShowUpgradeBBQ();
        }
    }

    /// <summary>
    /// Same flow for the steakhouse: the gate is level 111 with info popup id 4, the key is
    /// "BundleSteakhouse", and the bundle name is "steakhouse".
    /// </summary>
    public void OnClickUpgradeSteakHouseButton()
    {
        int level = GameSupport.GameData.OnGetLevel();
        if (level < 111)
        {
            OnInitUIRestaurantInfo(4);
            return;
        }
        
        if (!PlayerPrefs.HasKey("BundleSteakhouse"))
        {
            if (SkeletonIRVExample.HasInternet())
            {
                GameSetting.isDownloadBundleUpgrade = true;
                GameSetting.IDRestaurant = GameSupport.GameData.STEAKHOUSE;
                _downloadBundle.gameObject.SetActive(true);
                _downloadBundle.StartDownloadBundleSteakhouse();
            }
            else
            {
                OnInitUINoInternetBundle();
            }           
        }
        else if (GameSetting.myBundleSteakhouse == null)
        {
            GameSetting.LoadBundleSteakhouse("steakhouse");
        }
        if (GameSetting.myBundleSteakhouse != null)
        {
            onShowUpgradeSteakHouse();
        }
    }

    /// <summary>
    /// Snaps rectBoy to the start and faces it forward when the tween begins. After the 5-second
    /// walk to endBoyPos it hands over to OnMoveBoyBack, which mirrors the sprite with x-scale -1
    /// and walks back in 5 seconds before calling this again.
    /// </summary>
    void OnMoveBoyPos()
    {
        rectBoy.anchoredPosition = startBoyPos;
        walkOutTween = rectBoy.DOAnchorPos(endBoyPos, 5).OnStart(delegate
         {
             rectBoy.transform.localScale = Vector3.one;
         }).OnComplete(delegate
         {
             OnMoveBoyBack();
         });
    }

    void OnMoveBoyBack()
    {
        rectBoy.transform.localScale = new Vector3(-1, 1, 1);
        walkBackTween = rectBoy.DOAnchorPos(startBoyPos, 5).OnComplete(delegate
        {
            OnMoveBoyPos();
        });
    }

    //NOTE: UI RESTAURANT INFO
    void OnInitUIRestaurantInfo(int idRestaurant)
    {
        AudioManage.instance.PlayButtonClick();
        GameObject newPopup = Instantiate(prefabUIRestaurantInfo, canvas.transform);
        UIRestaurantInfo uiRestaurantInfo = newPopup.GetComponent<UIRestaurantInfo>();
        uiRestaurantInfo.OnSetData(idRestaurant);
        newPopup.SetActive(true);
    }
    ////check show ads
    void OnCheckShowAds()
    {
        // Shows an interstitial only when SHOW_ADS exists and ADS_COUNTRY is 1. The call is
        // delayed one second through Invoke, which looks the method up by its name.
        if (PlayerPrefs.HasKey("SHOW_ADS") && GameSetting.ADS_COUNTRY == 1)
        {
            Invoke("LoadAndShowAds", 1f);
        }
    }

    int coutNumberLoadAds; //so ads đã load

    /// <summary>
    /// Skips everything for players who own "NoAds". The counter increases only when an
    /// interstitial is actually requested.
    /// </summary>
    void LoadAndShowAds()
    {
        if (PlayerPrefs.HasKey("NoAds"))
        {
            return;
        }
        coutNumberLoadAds++;
        Singleton<UpLtvController>.Instance.showInterstitial(null, "MapHandle");
        GameSetting.OnLogEvent("Ads Loading", 1);
    }

    //COMING SOON
    public void OnInitUIComingSoon()
    {
        // Subscribers never get the coming-soon popup; everyone else gets a new instance on each
        // click.
        if (GameSupport.GameData.isSubscriber)
        {
            return;
        }
        GameObject newPopup = Instantiate(prefabUIComingSoon, canvas.transform);
        newPopup.SetActive(true);
    }

    public void onShowCustomerAds(int levelUnlock)
    {
        _uiCustomerAds.gameObject.SetActive(true);
    }


    public void onShowUpgradeBurger()
    {
        // Recording IDRestaurant before activation lets OnShowUpgrade reopen this same panel
        // later; the other show methods do the same.
        GameSetting.IDRestaurant = GameSupport.GameData.BURGER;
        uiUpgradeBurger.gameObject.SetActive(true);
    }

    public void onShowUpgradeSeafood()
    {
        GameSetting.IDRestaurant = GameSupport.GameData.SEAFOOD;
        uiUpgradeSeafood.gameObject.SetActive(true);
    }

    public void OnShowUpgrade()
    {
        // Reopens whichever upgrade panel matches GameSetting.IDRestaurant, as set by the show
        // methods and the bundle download paths. An unknown id does nothing.
        switch (GameSetting.IDRestaurant)
        {
            case GameSupport.GameData.BURGER:
                onShowUpgradeBurger();
                break;
            case GameSupport.GameData.BBQ:
                onShowUpgradeBBQ();
                break;
            case GameSupport.GameData.SEAFOOD:
                onShowUpgradeSeafood();
                break;
            case GameSupport.GameData.STEAKHOUSE:
                onShowUpgradeSteakHouse();
                break;
            default:
                break;
        }

    }

    public void onShowUpgradeSteakHouse()
    {
        GameSetting.IDRestaurant = GameSupport.GameData.STEAKHOUSE;
        uiUpgradeSteakHouse.gameObject.SetActive(true);
    }

    public void onShowUpgradeBBQ()
    {
        GameSetting.IDRestaurant = GameSupport.GameData.BBQ;
        uiUpgradeBBQ.gameObject.SetActive(true);
    }

    public void OnShowWarning1(string content)
    {
        // The three warning methods use slots at x = -200, 0 and 200. y is -100 in the iPad scene
        // and -60 otherwise. The position is set before activation and the text after.
        if (GameSetting.isSceneIPAD)
        {
            uiWarningHandle.gameObject.transform.localPosition = new Vector2(-200, -100);
        }
        else
        {
            uiWarningHandle.gameObject.transform.localPosition = new Vector2(-200, -60);
        }

        uiWarningHandle.gameObject.SetActive(true);
        uiWarningHandle.OnSetText(content);
    }
    public void OnShowWarning2(string content)
    {
        if (GameSetting.isSceneIPAD)
        {
            uiWarningHandle.gameObject.transform.localPosition = new Vector2(0, -100);
        }
        else
        {
            uiWarningHandle.gameObject.transform.localPosition = new Vector2(0, -60);
        }

        uiWarningHandle.gameObject.SetActive(true);
        uiWarningHandle.OnSetText(content);
    }
    public void OnShowWarning3(string content)
    {
        if (GameSetting.isSceneIPAD)
        {
            uiWarningHandle.gameObject.transform.localPosition = new Vector2(200, -100);
        }
        else
        {
            uiWarningHandle.gameObject.transform.localPosition = new Vector2(200, -60);
        }
        uiWarningHandle.gameObject.SetActive(true);
        uiWarningHandle.OnSetText(content);
    }
    public void OnShowDecorate()
    {
        AudioManage.instance.PlayButtonClick();
        uiDecorateHandle.gameObject.SetActive(true);
    }
    public void OnShowStarterPack()
    {
        // Offline players get the no-internet popup instead. The tracking flag is set before the
        // pack panel opens.
        if (!SkeletonIRVExample.HasInternet())
        {
            OnInitUINoInternet();
            return;
        }
        AudioManage.instance.PlayButtonClick();
        //NOTE: TRACKING STARTER PACK
        GameSetting.isAdsStaterPack = true;
        iapStarterPack.gameObject.SetActive(true);
    }
    public void OnShowSpecialOffer()
    {
        // Does nothing at all once "BUY_SPECIAL_OFFER" exists, not even the click sound.
        if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
        {
            if (!SkeletonIRVExample.HasInternet())
            {
                OnInitUINoInternet();
                return;
            }
            AudioManage.instance.PlayButtonClick();
            uiSpecialOffer.gameObject.SetActive(true);
        }
    }

    //NOTE: SHOW UI NO INTERNET
    public void OnInitUINoInternet()
    {
        GameObject newPopup = Instantiate(prefabNoInternetConnect, canvas.transform);
        newPopup.SetActive(true);
    }
    public void OnInitUINoInternetBundle()
    {
        GameObject newPopup = Instantiate(prefabNoInternetBundle, canvas.transform);
        // The bundle variant marks its UINoInternetHandle with isDownloadBundle, so the prefab
        // must carry that component.
        newPopup.gameObject.GetComponent<UINoInternetHandle>().isDownloadBundle = true;
        newPopup.SetActive(true);
    }
    public void OnInitUINoAds()
    {
        GameObject newPopup = Instantiate(prefabNoAds, canvas.transform);
        newPopup.SetActive(true);
    }

    public void OnShowGiftCode()
    {
        uiGiftCodeHandle.gameObject.SetActive(true);
    }

    #region shop_ads
    public void OnShowShop(GameSupport.TAB_IAP tabIAP)
    {
        // COIN and GEM share one block that needs a network connection. BOOST skips that check but
        // first destroys any pending GameSetting.popupLoadAds. Other tabs do nothing.
        switch (tabIAP)
        {
            case GameSupport.TAB_IAP.COIN:
            case GameSupport.TAB_IAP.GEM:
                {
                    if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
                    {
                        OnInitUINoInternet();
                        return;
                    }
                    GameSupport.GameSupportUI.OnLogEvent("Show_shop_map", 1);
                    shopController.gameObject.SetActive(true);
                    shopController.ShowShop(tabIAP);
                }

                break;
            case GameSupport.TAB_IAP.BOOST:
                {
                    if (GameSetting.popupLoadAds != null)
                    {
                        Destroy(GameSetting.popupLoadAds.gameObject);
                    }
                    GameSupport.GameSupportUI.OnLogEvent("Show_Boostshop_map", 1);
                    shopController.gameObject.SetActive(true);
                    shopController.ShowShop(tabIAP);
                }
                break;
            default:
                break;
        }
    }

    #endregion

    public void OnShowTutorial(int step)
    {
        // Uses the variant chosen in OnEnable, activating it before SetStep.
        tutorialMap.gameObject.SetActive(true);
        tutorialMap.SetStep(step);
    }
    public void OnShowAds()
    {
        // Unlike LoadAndShowAds, this runs immediately and is gated only on "NoAds", not on
        // ADS_COUNTRY or SHOW_ADS.
        if (PlayerPrefs.HasKey("NoAds"))
        {
            return;
        }
        Singleton<UpLtvController>.Instance.showInterstitial(null, "MapHandle_OnShowAds");
        GameSetting.OnLogEvent("Ads Loading", 1);
    }

    public void OnShowAdsCountry()
    {
        // Players who bought the starter pack get no map interstitial; others get one only when
        // GameSetting.SHOW_ADS is on.
        if (!PlayerPrefs.HasKey("BuyStaterPack"))
        {
            if (GameSetting.SHOW_ADS)
            {
                OnCheckShowAds();
            }
        }
    }

    /////group_iap_1_reward
    public void onShow_groupIAP_Reward()
    {
        AudioManage.instance.PlayCongrat();
        GroupRewardIAP.gameObject.SetActive(true);
    }

    /////Ads Watch note
    public void deactive_btn_video()
    {
        // After a video, the button hides and the pause flag is set. Seven seconds later
        // CheckTimeWatchAds reruns by name, clears the flag and rebuilds the button state from the
        // stored watch time.
        btnVideo.gameObject.SetActive(false);
        GameSetting.isCheckTimeAdsPause = true;
        Invoke("acive_btn_video", 7);
    }

    public void acive_btn_video()
    {
        CheckTimeWatchAds();
    }
    /// <summary>
    /// oldDate is the parsed time of the last watched video. newDate is when the cooldown ends, and
    /// CountDownTimeWatch counts toward it.
    /// </summary>
    private DateTime oldDate;
    private DateTime newDate;

    /// <summary>
    /// Handle to the countdown coroutine; null means none is running, and that check prevents
    /// starting a second one.
    /// </summary>
    Coroutine _countTimewaitAds;

    /// <summary>
    /// Rebuilds the video button from "WatchAds"; a missing or empty value means available.
    /// ADS_COUNTRY 1 uses a 30-minute cooldown; other values allow another video once the calendar
    /// day changes. Example: watched at 10:00 and checked at 10:12 gives 12 minutes, so newDate is
    /// 10:30 and the countdown starts. An unparsable value leaves oldDate at DateTime.MinValue, so
    /// either path treats the cooldown as over.
    /// </summary>
    public void CheckTimeWatchAds()
    {
        GameSetting.isCheckTimeAdsPause = false;
        if (!PlayerPrefs.HasKey("WatchAds") || "".Equals(PlayerPrefs.GetString("WatchAds", "")))
        {
            btnVideo.gameObject.SetActive(true);
            btnVideo.enabled = true;
            btnVideoDeActive.SetActive(false);
            txtTimeVideo.text = "";
            return;
        }
        else
        {
            btnVideo.gameObject.SetActive(false);
            btnVideo.enabled = false;
            btnVideoDeActive.SetActive(true);
            DateTime.TryParse(PlayerPrefs.GetString("WatchAds"), out oldDate);

            if (GameSetting.ADS_COUNTRY == 1)
            {
                TimeSpan timeCheck = DateTime.Now - oldDate;
                // On expiry this clears the stored time and resets the watch counter to 0 in both
                // GameSetting and storage. It also stops any running countdown so that countdown
                // cannot repeat the reset.
                if (timeCheck.TotalMinutes >= 30)
                {
                    btnVideo.gameObject.SetActive(true);
                    btnVideo.enabled = true;
                    btnVideoDeActive.SetActive(false);
                    txtTimeVideo.text = "";
                    if (PlayerPrefs.HasKey("WatchAds"))
                    {
                        UserDataUtils.DeleteKey("WatchAds");
                    }

                    GameSetting.WatchAds = 0;
                    UserDataUtils.SetInt("CountWatchAds", GameSetting.WatchAds);

                    if (_countTimewaitAds != null)
                    {
                        StopCoroutine(_countTimewaitAds);
                        _countTimewaitAds = null;
                    }
                }
                else
                {
                    // In this arm ADS_COUNTRY is already 1, so newDate is oldDate plus 1800
                    // seconds, which is 30 minutes.
                    if (GameSetting.ADS_COUNTRY == 1)
                    {
                        newDate = oldDate.AddSeconds(1800);
                    }
                    else
                    {
                        newDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 0);
                    }

                    if (_countTimewaitAds == null)
                    {
                        _countTimewaitAds = StartCoroutine(CountDownTimeWatch());
                    }
                }
            }
            else
            {
                // Year is compared first because DayOfYear restarts at 1 each January. A video
                // watched on 31 December therefore resets on 1 January even though the day number
                // is smaller.
                if (DateTime.Now.Year > oldDate.Year)
                {
                    btnVideo.gameObject.SetActive(true);
                    btnVideo.enabled = true;
                    btnVideoDeActive.SetActive(false);
                    txtTimeVideo.text = "";
                    if (PlayerPrefs.HasKey("WatchAds"))
                    {
                        UserDataUtils.DeleteKey("WatchAds");
                    }
                    GameSetting.WatchAds = 0;
                    UserDataUtils.SetInt("CountWatchAds", GameSetting.WatchAds);

                    if (_countTimewaitAds != null)
                    {
                        StopCoroutine(_countTimewaitAds);
                        _countTimewaitAds = null;
                    }
                }
                else if (DateTime.Now.DayOfYear > oldDate.DayOfYear)
                {
                    btnVideo.gameObject.SetActive(true);
                    btnVideo.enabled = true;
                    btnVideoDeActive.SetActive(false);
                    txtTimeVideo.text = "";
                    if (PlayerPrefs.HasKey("WatchAds"))
                    {
                        UserDataUtils.DeleteKey("WatchAds");
                    }
                    GameSetting.WatchAds = 0;
                    UserDataUtils.SetInt("CountWatchAds", GameSetting.WatchAds);

                    if (_countTimewaitAds != null)
                    {
                        StopCoroutine(_countTimewaitAds);
                        _countTimewaitAds = null;
                    }
                }
                else
                {
                    // Here ADS_COUNTRY is not 1, so the countdown targets 23:59 today. Example: a
                    // video watched at 20:15 and checked at 21:00 shows "02:59:00".
                    if (GameSetting.ADS_COUNTRY == 1)
                    {
                        newDate = oldDate.AddSeconds(1800);
                    }
                    else
                    {
                        newDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 0);
                    }
                    if (_countTimewaitAds == null)
                    {
                        _countTimewaitAds = StartCoroutine(CountDownTimeWatch());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Zero-padded parts of the countdown text, rebuilt on every tick.
    /// </summary>
    private String hour = "";
    private String minute = "";
    private String second = "";
    private TimeSpan _timespan;

    /// <summary>
    /// Ticks once per real-time second, so changing Time.timeScale does not freeze it. Hours appear
    /// only when above zero: 7 min 3 s left shows "07:03", and days are not included. With under
    /// one second left it clears the stored watch time, resets the counter, restores the button,
    /// then stops itself and clears the handle.
    /// </summary>
    private IEnumerator CountDownTimeWatch()
    {
        while (true)
        {
            if (GameSetting.ADS_COUNTRY == 1)
            {
                _timespan = newDate - System.DateTime.Now;
                if (_timespan.Hours >= 10)
                {
                    hour = _timespan.Hours + "";
                }
                else
                {
                    hour = "0" + _timespan.Hours;
                }
                if (_timespan.Minutes >= 10)
                {
                    minute = _timespan.Minutes + "";
                }
                else
                {
                    minute = "0" + _timespan.Minutes;
                }
                if (_timespan.Seconds >= 10)
                {
                    second = _timespan.Seconds + "";
                }
                else
                {
                    second = "0" + _timespan.Seconds;
                }

                if (_timespan.Hours > 0)
                {
                    txtTimeVideo.text = hour + ":" + minute + ":" + second;
                }
                else
                {
                    txtTimeVideo.text = minute + ":" + second;
                }

                // This is the same end-of-cooldown reset as in CheckTimeWatchAds. StopCoroutine on
                // its own handle ends this loop at the next yield.
                if (_timespan.TotalSeconds < 1)
                {
                    UserDataUtils.DeleteKey("WatchAds");
                    GameSetting.WatchAds = 0;
                    UserDataUtils.SetInt("CountWatchAds", GameSetting.WatchAds);
                    btnVideo.gameObject.SetActive(true);
                    btnVideo.enabled = true;
                    btnVideoDeActive.SetActive(false);
                    txtTimeVideo.text = "";
                    if (_countTimewaitAds != null)
                    {
                        StopCoroutine(_countTimewaitAds);
                        _countTimewaitAds = null;
                    }
                }
            }
            else
            {
                _timespan = newDate - System.DateTime.Now;
                if (_timespan.Hours >= 10)
                {
                    hour = _timespan.Hours + "";
                }
                else
                {
                    hour = "0" + _timespan.Hours;
                }
                if (_timespan.Minutes >= 10)
                {
                    minute = _timespan.Minutes + "";
                }
                else
                {
                    minute = "0" + _timespan.Minutes;
                }
                if (_timespan.Seconds >= 10)
                {
                    second = _timespan.Seconds + "";
                }
                else
                {
                    second = "0" + _timespan.Seconds;
                }

                if (_timespan.Hours > 0)
                {
                    txtTimeVideo.text = hour + ":" + minute + ":" + second;
                }
                else
                {
                    txtTimeVideo.text = minute + ":" + second;
                }

                // Same reset for the day-based cooldown, once 23:59 is reached.
                if (_timespan.TotalSeconds < 1)
                {
                    UserDataUtils.DeleteKey("WatchAds");
                    GameSetting.WatchAds = 0;
                    UserDataUtils.SetInt("CountWatchAds", GameSetting.WatchAds);
                    btnVideo.gameObject.SetActive(true);
                    btnVideo.enabled = true;
                    btnVideoDeActive.SetActive(false);
                    txtTimeVideo.text = "";
                    if (_countTimewaitAds != null)
                    {
                        StopCoroutine(_countTimewaitAds);
                        _countTimewaitAds = null;
                    }
                }
            }
            // Yielding at the end of the loop body means the first text update happens as soon as
            // the coroutine starts.
            yield return new WaitForSecondsRealtime(1);
        }
    }
}
