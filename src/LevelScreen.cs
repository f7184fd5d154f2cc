/*
 * Drives the popup shown before a level starts. When enabled, it reads GameSetting to lay out one
 * or two goals, the customer or time target, and the lock state of three boosters. Show then plays
 * an entrance tween chain, and ShowObject fills in the booster counts and first-unlock tutorials
 * once that chain finishes. The three UsingBosster methods toggle GameSetting booster flags
 * against local counts copied from GameData, without writing GameData here. ClickButton reads
 * customer timing from SQLite, closes the panel and, 0.1 seconds later, playgamelv either loads
 * the restaurant scene or starts a bundle download.
 */
using DG.Tweening;
using GameSupport;
using LitJson;
using Mono.Data.Sqlite;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelScreen : MonoBehaviour
{
    /// <summary>
    /// Activated by playgamelv for restaurants 2 to 4 when their bundle key is missing from
    /// PlayerPrefs and HasInternet reports a connection.
    /// </summary>
    [SerializeField] private DownloadBundleRes _downloadBundle;
    /// <summary>
    /// Assigned in Awake only by the first LevelScreen to wake, so later copies leave it unchanged;
    /// the lower-case instance field is instead overwritten on every OnEnable.
    /// </summary>
    public static LevelScreen Instance { get; private set; }

    /// <summary>
    /// Shrunk to 0.85 and moved 53 units down in OnEnable whenever GameSetting.isSceneIPAD is set.
    /// </summary>
    [SerializeField] private Transform imgBG;

    /// <summary>
    /// Each ModelBooster slot is switched between lock, buy, unused and in-use looks by
    /// OnShowLockItem, OnShowBuyItem, OnShowUnUseItem and OnShowUseItem.
    /// </summary>
    [Header("Boost Handle")]
    public ModelBooster modelBoosterFire;

    public ModelBooster modelBoosterPrice;

    public ModelBooster modelBoosterTimer;

    /// <summary>
    /// The first goal is shown for every handled level type, while the second is shown only by
    /// OnSetActive2Goal.
    /// </summary>
    [Header("Target Handle")]
    public GameObject goal1Parent;

    [Header("Target Handle")]
    public GameObject goal2Parent;

    public Image imgGoal1;
    public Image imgGoal2;

    public Text txtGoal1;
    public Text txtGoal2;

    /// <summary>
    /// Filled with the localized goal description, formatted with the goal number where one
    /// applies.
    /// </summary>
    public Text txtGoalBubble1;
    public Text txtGoalBubble2;
    /// <summary>
    /// Divider between the two goals, visible only when both goals are active.
    /// </summary>
    public Image imgLine;


    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Runs a parameterised query on TimeInitCus for one level, binding the level as a string, and
    /// copies columns 2 and 3 into GameSetting.TimeInitCusMin and TimeInitCusMax. If several rows
    /// match, the last row read wins. If none match, both settings keep their earlier values. The
    /// shared _cmd and _reader fields are replaced on every call. The reader is closed before the
    /// shared connection.
    /// </summary>
    public void LoadTimeInitCus(int idLevels)
    {
        ConnectDB.Connect();
        string queryString = "select * from TimeInitCus where LEVELS=@levels";
        _cmd = new SqliteCommand(queryString, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@levels", idLevels.ToString());

        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.TimeInitCusMin = _reader.GetInt32(2);
            GameSetting.TimeInitCusMax = _reader.GetInt32(3);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    /// <summary>
    /// Activated in ShowObject with the stored star count for the level, and reset to inactive with
    /// currentEa 0 in Closed.
    /// </summary>
    public starFxController _starEffect;
    public WarningManage _warning;

    public GameObject PanelLeft;

    public GameObject PanelRight;

    public Image imgBlack;

    public Image panel;

    /// <summary>
    /// UsingBosster1, UsingBosster2 and UsingBosster3 write their local remaining count into
    /// entries 0, 1 and 2 respectively.
    /// </summary>
    [SerializeField] private Text[] txtNumBosster; //0 - fire; 1 - Timer; 2 - Price

    public Button btnUpgrade;

    public Button btnPlay;

    public static int numberStar;

    /// <summary>
    /// Unlike Instance, this is set on every OnEnable, so it always points to the most recently
    /// enabled panel.
    /// </summary>
    public static LevelScreen instance;

    /// <summary>
    /// Every entry is hidden in OnDisable, so none may be left unassigned. Entry 1 follows
    /// GameSetting.isNoTimer in UsingBosster2.
    /// </summary>
    [SerializeField] private Image[] LstCheck;

    public ManageLevel _manageLevel;

    public Text Level;

    public Button btnClose;

    /// <summary>
    /// Shared by LoadTimeInitCus and replaced on each call together with _reader.
    /// </summary>
    public SqliteCommand _cmd;

    public SqliteDataReader _reader;

    [SerializeField] private Transform LstItems;

    [SerializeField] private Image imgTarget;

    [SerializeField] private Text txtTarget;

    /// <summary>
    /// Indexed directly by GameSetting.Recommend_Boost in showRecommendBubble, hideRecommendBubble
    /// and RunDotween. A value of 0 means no bubble is shown or hidden.
    /// </summary>
    [SerializeField] private GameObject[] recommendBubble; //0 normal, 1 nofire, 2 TIMER, 3 PRICE

    /// <summary>
    /// Both are hidden each time showRecommendBubble runs, before any bubble appears.
    /// </summary>
    [SerializeField] private GameObject info1;
    [SerializeField] private GameObject info2;
    


    /// <summary>
    /// Read from PlayerPrefsX in Start, then incremented and saved under the same key by each
    /// ClickButton.
    /// </summary>
    int CountPlayLevel;

    /// <summary>
    /// Index 0 is the fire booster, 1 the timer and 2 the price, matching the order in which
    /// ShowObject turns them on at first unlock.
    /// </summary>
    [SerializeField] private GameObject[] LstEffectUnlockBoost;
    /// <summary>
    /// Maps GameSetting.Type_Level 1 to 18 to a goal layout. The first goal is always coin, like or
    /// dish with target GameSetting.STAR1. Types 5 to 9 and 11 to 17 add a second no-leave, no-burn
    /// or no-recycle goal with no number shown. For example, type 14 shows a dish goal with STAR1
    /// beside a no-customer-leave goal. Any other type changes nothing, so the goal widgets keep
    /// the previous layout. The active and data calls touch different objects, so their order
    /// within a case does not matter.
    /// </summary>
    private void OnSetGoalLevel()
    {
        switch (GameSetting.Type_Level)
        {
            case 1:
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetActive1Goal();
                break;
            case 2:
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetActive1Goal();
                break;
            case 3:
                OnSetDataGoal1(LEVEL_TYPE.LIKE, GameSetting.STAR1);
                OnSetActive1Goal();
                break;
            case 4:
                OnSetDataGoal1(LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetActive1Goal();
                break;
            case 5:
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0, false);
                OnSetActive2Goal();
                break;
            case 6:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_BURN, 0, false);
                break;
            case 7:
                OnSetActive2Goal();

                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_RECYLE, 0, false);
                break;
            case 8:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0, false);

                break;
            case 9:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_RECYLE, 0, false);

                break;
            case 10:
                OnSetActive1Goal();
                OnSetDataGoal1(LEVEL_TYPE.LIKE, GameSetting.STAR1);

                break;
            case 11:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_BURN, 0, false);
                break;
            case 12:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.LIKE, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0, false);

                break;
            case 13:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.LIKE, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0, false);

                break;
            case 14:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0, false);

                break;
            case 15:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.LIKE, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_RECYLE, 0, false);

                break;
            case 16:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_RECYLE, 0, false);

                break;
            case 17:
                OnSetActive2Goal();
                OnSetDataGoal1(LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetDataGoal2(LEVEL_TYPE.NO_BURN, 0, false);

                break;
            case 18:
                OnSetActive1Goal();
                OnSetDataGoal1(LEVEL_TYPE.DISH, GameSetting.STAR1);

                break;

        }
    }

    /// <summary>
    /// Shows both goal slots and the divider between them.
    /// </summary>
    private void OnSetActive2Goal()
    {
        goal1Parent.SetActive(true);
        goal2Parent.SetActive(true);
        imgLine.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows only the first goal slot and hides the second slot and the divider.
    /// </summary>
    private void OnSetActive1Goal()
    {
        goal1Parent.SetActive(true);
        goal2Parent.SetActive(false);
        imgLine.gameObject.SetActive(false);
    }
    /// <summary>
    /// Sets the icon, the number text and the bubble text. Any {0} placeholder in the translated
    /// description receives data; for example, with STAR1 = 300 the first goal reads 300. A type
    /// that OnGetGoalDescription does not map gives a null format string, for which string.Format
    /// throws.
    /// </summary>
    private void OnSetDataGoal1(LEVEL_TYPE type, int data = 0, bool activeText = true)
    {
        OnSetGoalSprite(type, imgGoal1);
        txtGoal1.text = data.ToString();
        txtGoal1.gameObject.SetActive(activeText);
        string des = OnGetGoalDescription(type);
        txtGoalBubble1.text = string.Format(des, data);

    }
    /// <summary>
    /// When the number is shown, the icon sits 55 units to the right to make room; when hidden, it
    /// is centred at the slot origin. With data 0, as every call in OnSetGoalLevel passes, the
    /// description is used as is, without formatting.
    /// </summary>
    private void OnSetDataGoal2(LEVEL_TYPE type, int data = 0, bool activeText = true)
    {
        OnSetGoalSprite(type, imgGoal2);
        txtGoal2.text = data.ToString();
        txtGoal2.gameObject.SetActive(activeText);
        if (activeText)
        {
            imgGoal2.transform.localPosition = new Vector3(55f, 0f, 0f);
        }
        else
        {
            imgGoal2.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        string des = OnGetGoalDescription(type);
        if (data > 0)
        {
            txtGoalBubble2.text = string.Format(des, data);
        }
        else
        {
            txtGoalBubble2.text = des;
        }
    }

    /// <summary>
    /// Returns the translated text for the term key tied to each goal type, or null for any other
    /// type.
    /// </summary>
    public string OnGetGoalDescription(LEVEL_TYPE type)
    {
        switch (type)
        {
            case LEVEL_TYPE.COIN:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen5");
            case LEVEL_TYPE.DISH:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen6");
            case LEVEL_TYPE.LIKE:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen3");
            case LEVEL_TYPE.NO_BURN:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen9");
            case LEVEL_TYPE.NO_CUSTOMER_LEAVE:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen8");
            case LEVEL_TYPE.NO_RECYLE:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen7");

        }
        return null;
    }
    /// <summary>
    /// Picks the sprite for the goal type from ResoureMapHandle.Instance. For an unlisted type, the
    /// image keeps its current sprite.
    /// </summary>
    private void OnSetGoalSprite(LEVEL_TYPE type, Image imgGoal)
    {
        switch (type)
        {
            case LEVEL_TYPE.COIN:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteCoin;
                break;
            case LEVEL_TYPE.DISH:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteDish;
                break;
            case LEVEL_TYPE.LIKE:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteLike;
                break;
            case LEVEL_TYPE.NO_BURN:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteBurn;
                break;
            case LEVEL_TYPE.NO_CUSTOMER_LEAVE:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteCustomer;
                break;
            case LEVEL_TYPE.NO_RECYLE:
                imgGoal.sprite = ResoureMapHandle.Instance.spriteRecycle;
                break;

        }
    }
    /// <summary>
    /// For the listed level types, the target is a time: the time icon is loaded from Resources and
    /// GameSetting.CUS_NUM is shown as minutes:seconds. For every other type, the target is a
    /// customer count shown as a plain number. For example, CUS_NUM 125 on type 6 shows 2:05, and
    /// on type 1 shows 125.
    /// </summary>
    void LoadTarget()
    {
        switch (GameSetting.Type_Level)
        {
            case 2:
            case 6:
            case 7:
            case 8:
            case 10:
            case 12:
            case 18:
                imgTarget.sprite = Resources.Load<Sprite>("Topbar/Icon_Time");
                ConvertIntToTime(GameSetting.CUS_NUM);
                break;
            default:
                imgTarget.sprite = Resources.Load<Sprite>("Topbar/IconCus");
                txtTarget.text = GameSetting.CUS_NUM.ToString();
                break;
        }
    }
    /// <summary>
    /// Unlock levels are written to the booster labels once, since they come only from GameSetting.
    /// The play counter is read here so ClickButton can increment it.
    /// </summary>
    void Start()
    {
        OnSetLevelUnlock();
        CountPlayLevel = PlayerPrefsX.GetInt("CountPlayLevel", 0);
    }

    /// <summary>
    /// Integer division and remainder split the seconds, and only the seconds are zero-padded. For
    /// example, 125 gives 2 and 5, shown as 2:05, and 600 gives 10:00.
    /// </summary>
    public void ConvertIntToTime(int time)
    {
        int minuts = time / 60;
        int seconds = time % 60;

        if (seconds < 10)
        {
            Seconds = "0" + seconds;
        }
        else
        {
            Seconds = "" + seconds;
        }
        txtTarget.text = minuts + ":" + Seconds;
    }
    private string Minutes;
    private string Seconds;
    /// <summary>
    /// Local copies of GameData booster counts, refreshed in ShowObject. The UsingBosster methods
    /// change only these copies to show what would remain after a toggle.
    /// </summary>
    private int _curentNofire;
    private int _currentBoostTimer;
    private int _currentBoostPrice;

    /// <summary>
    /// Runs each time the panel is activated, before Show's tweens finish. It resets the three
    /// booster flags so no booster choice survives from an earlier opening. It puts locked boosters
    /// into the lock look and builds the title, target and goals. The recommend bubble is scheduled
    /// for 0.5 seconds later, using Invoke, which follows Time.timeScale.
    /// </summary>
    private void OnEnable()
    {

        if (GameSetting.isSceneIPAD)
        {
            imgBG.localScale = Vector3.one * 0.85f;
            imgBG.localPosition = new Vector3(0f, -53f, 0f);
        }
        // In restaurant 1, the upgrade button appears only from the tutorial level onward or once
        // the TutorialUpgrade key exists. Restaurants 2 to 4 always show it, and other IDs leave
        // it as it was.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                if (GameSetting.Num_Levels >= GameConstan.levelTutorialUpgrade || PlayerPrefs.HasKey("TutorialUpgrade"))
                {
                    btnUpgrade.gameObject.SetActive(true);
                }
                else
                {
                    btnUpgrade.gameObject.SetActive(false);
                }
                break;
            case 2:
            case 3:
            case 4:
                btnUpgrade.gameObject.SetActive(true);
                break;
        }

        GameSetting.isNofire = false;
        GameSetting.isNoPrice = false;
        GameSetting.isNoTimer = false;

        instance = this;

        // A booster stays locked while its unlock level is above the current level and its unlock
        // key is absent. For example, an unlock level of 5 on level 3 gives the lock look. Once
        // ShowObject saves the key, the booster stays unlocked even when replaying lower levels.
        if (GameSetting.LevBossterNofire > GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockNofire"))
        {
            OnShowLockItem(modelBoosterFire);
        }

        if (GameSetting.LevBossterTimer > GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockTimer"))
        {
            OnShowLockItem(modelBoosterTimer);
        }

        if (GameSetting.LevBossterPrice > GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockPrice"))
        {
            OnShowLockItem(modelBoosterPrice);
        }

        // The title is built from a literal English prefix, not a translated term.
        Level.text = "Level " + GameSetting.Num_Levels;
        LoadTarget();

        OnSetGoalLevel();

        Invoke(nameof(showRecommendBubble), 0.5f);
        OnSettingButtons();
    }

    /// <summary>
    /// Returns early while the saved Levels value is below the tutorial level, leaving the upgrade
    /// button's listeners untouched. Otherwise it clears the listeners added at runtime, so
    /// repeated OnEnable calls do not stack them. RemoveAllListeners does not remove listeners set
    /// in the inspector. Each listener opens the current restaurant's upgrade screen, then closes
    /// this panel.
    /// </summary>
    private void OnSettingButtons()
    {
        if (PlayerPrefs.GetInt("Levels") < GameConstan.levelTutorialUpgrade)
        {
            return;
        }
        btnUpgrade.onClick.RemoveAllListeners();

        switch (GameSetting.IDRestaurant)
        {
            case 1:
                btnUpgrade.onClick.AddListener(() =>
                {
                    UIMapHandle.Instance.onShowUpgradeBurger();
                    Closed();
                });
                break;
            case 2:
                btnUpgrade.onClick.AddListener(() =>
                {
                    UIMapHandle.Instance.OnClickUpgradeBBQ();
                    Closed();
                });
                break;
            case 3:
                btnUpgrade.onClick.AddListener(() =>
                {
                    UIMapHandle.Instance.OnClickUpgradeSeafoodButton();
                    Closed();

                });
                break;
            case 4:
                btnUpgrade.onClick.AddListener(() =>
                {
                    UIMapHandle.Instance.OnClickUpgradeSteakHouseButton();
                    Closed();
                });
                break;
        }

    }

    /// <summary>
    /// Waits the given seconds in a coroutine, on scaled time, then sets the object's active state.
    /// The wait stops if this panel is deactivated first.
    /// </summary>
    public void DisplayButton(GameObject g, float time, bool _isActive)
    {
        StartCoroutine(CallDisPlayButton(time, g, _isActive));
    }

    IEnumerator CallDisPlayButton(float time, GameObject g, bool _active)
    {
        yield return new WaitForSeconds(time);
        DisPlayButton(g, _active);
    }

    void DisPlayButton(GameObject g, bool active)
    {
        g.SetActive(active);
    }

    /// <summary>
    /// Called at the end of Hide's last tween to deactivate the whole panel.
    /// </summary>
    void HideObject()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts the buttons shrunk and PanelRight at zero scale, then fades in the dim overlay and
    /// the panel. Four chained PanelRight scale tweens follow: grow, snap to startScale1101, ease
    /// to startScale10797 while the upgrade and close buttons pop, then return to realScale while
    /// the play button pops and ShowObject runs. SetUpdate(true) makes every tween here ignore
    /// Time.timeScale. Both branches run the same sequence at 0.9 of the base scales.
    /// </summary>
    public void Show()
    {
        btnUpgrade.transform.localScale = new Vector3(0.4f, 0.6f, 0.6f);
        btnPlay.transform.localScale = new Vector3(0.4f, 0.6f, 0.6f);
        btnClose.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        // The upgrade tutorial opens only on exactly the tutorial level and only before the
        // TutorialUpgrade key exists. Its next step is set by ShowTutorial 0.5 seconds later.
        if (GameSetting.Num_Levels == GameConstan.levelTutorialUpgrade && !PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            UIMapHandle.Instance.tutorialMap.gameObject.SetActive(true);
            UIMapHandle.Instance.tutorialMap.SetStep(5);
            Invoke(nameof(ShowTutorial), 0.5f);
        }

        PanelRight.transform.localScale = new Vector3(0f, 0f, 0f);

        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        imgBlack.gameObject.SetActive(true);

        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        panel.DOFade(GameSupportUI.fadeAmount1, 0.3f).SetUpdate(true);
        imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeClose).SetUpdate(true);
        if (GameSetting.isSceneIPAD)
        {
            transform.localPosition = Vector3.zero;
            PanelRight.transform.DOScale(GameSupportUI.realScale * 0.9f, GameSupportUI.timeStart005).SetUpdate(true).OnComplete(() =>
            {
                PanelRight.transform.DOScale(GameSupportUI.startScale1101 * 0.9f, 0f).SetUpdate(true).OnComplete(() =>
                {
                    animbtnupgrade();
                    animbtnclose();

                    PanelRight.transform.DOScale(GameSupportUI.startScale10797 * 0.9f, GameSupportUI.timeStart15).SetUpdate(true).OnComplete(() =>
                    {
                        animbtnplay();
                        PanelRight.transform.DOScale(GameSupportUI.realScale * 0.9f, GameSupportUI.timeStart2).SetUpdate(true);
                        ShowObject();
                    });
                });
            });
        }
        else
        {
            transform.localPosition = new Vector3(0f, 0f, 0f);
            PanelRight.transform.DOScale(GameSupportUI.realScale * 0.9f, GameSupportUI.timeStart005).SetUpdate(true).OnComplete(() =>
            {
                PanelRight.transform.DOScale(GameSupportUI.startScale1101 * 0.9f, 0f).SetUpdate(true).OnComplete(() =>
                {
                    animbtnupgrade();
                    animbtnclose();

                    PanelRight.transform.DOScale(GameSupportUI.startScale10797 * 0.9f, GameSupportUI.timeStart15).SetUpdate(true).OnComplete(() =>
                    {
                        animbtnplay();
                        PanelRight.transform.DOScale(GameSupportUI.realScale * 0.9f, GameSupportUI.timeStart2).SetUpdate(true);
                        ShowObject();
                    });
                });
            });
        }


    }

    /// <summary>
    /// Pops the button to startScale12, then endScale09, then back to realScale, each step starting
    /// from the previous step's OnComplete.
    /// </summary>
    public void animbtnupgrade()
    {
        btnUpgrade.transform.DOScale(GameSupportUI.startScale12, GameSupportUI.timeStart3).SetUpdate(true).OnComplete(() =>
        {
            btnUpgrade.transform.DOScale(GameSupportUI.endScale09, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
            {
                btnUpgrade.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeClose).SetUpdate(true);
            });
        });
    }
    public void animbtnplay()
    {
        btnPlay.transform.DOScale(GameSupportUI.startScale12, GameSupportUI.timeStart3).SetUpdate(true).OnComplete(() =>
        {
            btnPlay.transform.DOScale(GameSupportUI.endScale09, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
            {
                btnPlay.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeClose).SetUpdate(true);
            });
        });
    }
    /// <summary>
    /// Same three-step pop as the other buttons, but the first target is startScale11.
    /// </summary>
    public void animbtnclose()
    {
        btnClose.transform.DOScale(GameSupportUI.startScale11, GameSupportUI.timeStart3).SetUpdate(true).OnComplete(() =>
        {
            btnClose.transform.DOScale(GameSupportUI.endScale09, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
            {
                btnClose.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeClose).SetUpdate(true);
            });
        });
    }
    /// <summary>
    /// Runs once the entrance tweens settle. For each booster whose unlock level has been reached,
    /// the first opening saves the unlock key, opens a tutorial step and turns on its unlock
    /// effect. Every reached booster then shows the buy look when its count is 0 or less, and
    /// otherwise the unused look with its count. A booster not yet reached but already holding its
    /// key gets the same looks. Otherwise it keeps the lock look from OnEnable.
    /// </summary>
    void ShowObject()
    {


        #region booster
        // Taking fresh copies here drops any count changes made by toggles in an earlier opening,
        // matching the flags OnEnable reset.
        _curentNofire = GameSupport.GameData.boostNoFire;
        _currentBoostTimer = GameSupport.GameData.boostTimer;
        _currentBoostPrice = GameSupport.GameData.boostPrice;
        if (GameSetting.LevBossterNofire <= GameSetting.Num_Levels)
        {
            if (!PlayerPrefs.HasKey("UnlockNofire"))
            {
                UserDataUtils.SetString("UnlockNofire", "OK");
                UIMapHandle.Instance.tutorialMap.gameObject.SetActive(true);
                UIMapHandle.Instance.tutorialMap.SetStep(9);
                // Only the fire booster also stores its current count at first unlock.
                UserDataUtils.SetInt("BossterNofire", GameSupport.GameData.boostNoFire);
                LstEffectUnlockBoost[0].SetActive(true);
            }
            if (GameSupport.GameData.boostNoFire <= 0)
            {
                OnShowBuyItem(modelBoosterFire);
            }
            else
            {
                OnShowUnUseItem(modelBoosterFire);
                OnSetDataNofire();
            }
        }
        else
        {
            // This branch covers boosters unlocked on a higher level earlier and replayed now on a
            // lower level. The label is set before the look is chosen, so it holds the count even
            // when the buy look hides it.
            if (PlayerPrefs.HasKey("UnlockNofire"))
            {
                OnSetDataNofire();
                if (GameSupport.GameData.boostNoFire <= 0)
                {
                    OnShowBuyItem(modelBoosterFire);
                }
                else
                {
                    OnShowUnUseItem(modelBoosterFire);
                }
            }
        }

        if (GameSetting.LevBossterTimer <= GameSetting.Num_Levels)
        {
            if (!PlayerPrefs.HasKey("UnlockTimer"))
            {
                UserDataUtils.SetString("UnlockTimer", "OK");
                UIMapHandle.Instance.tutorialMap.gameObject.SetActive(true);
                UIMapHandle.Instance.tutorialMap.SetStep(10);
                LstEffectUnlockBoost[1].SetActive(true);

            }
            if (GameSupport.GameData.boostTimer <= 0)
            {
                OnShowBuyItem(modelBoosterTimer);
            }
            else
            {
                OnShowUnUseItem(modelBoosterTimer);
                OnSetDataBoostTimer();

            }
        }
        else
        {
            if (PlayerPrefs.HasKey("UnlockTimer"))
            {
                OnSetDataBoostTimer();
                if (GameSupport.GameData.boostTimer <= 0)
                {
                    OnShowBuyItem(modelBoosterTimer);
                }
                else
                {
                    OnShowUnUseItem(modelBoosterTimer);
                }
            }
        }

        if (GameSetting.LevBossterPrice <= GameSetting.Num_Levels)
        {
            if (!PlayerPrefs.HasKey("UnlockPrice"))
            {
                UserDataUtils.SetString("UnlockPrice", "OK");
                UIMapHandle.Instance.tutorialMap.gameObject.SetActive(true);
                UIMapHandle.Instance.tutorialMap.SetStep(11);
                LstEffectUnlockBoost[2].SetActive(true);
            }
            if (GameSupport.GameData.boostPrice <= 0)
            {
                OnShowBuyItem(modelBoosterPrice, true);
            }
            else
            {
                OnShowUnUseItem(modelBoosterPrice, true);
                OnSetDataBoostPrice();
            }
        }
        else
        {
            if (PlayerPrefs.HasKey("UnlockPrice"))
            {
                OnSetDataBoostPrice();
                if (GameSupport.GameData.boostPrice <= 0)
                {
                    OnShowBuyItem(modelBoosterPrice, true);

                }
                else
                {
                    OnShowUnUseItem(modelBoosterPrice, true);
                }
            }
        }
        #endregion
        // Stars are read from a key built from the level number; for example, level 12 reads
        // numberStar12, defaulting to 0.
        _starEffect.gameObject.SetActive(true);
        _starEffect.ea = PlayerPrefsX.GetInt("numberStar" + GameSetting.Num_Levels, 0);
    }
    void ShowTutorial()
    {
        UIMapHandle.Instance.tutorialMap.SetStep(6);
    }

    /// <summary>
    /// Clears the overlay alpha at once, then tweens PanelRight to realScale. Next it fades the
    /// panel while shrinking PanelRight to 0.7, and finally deactivates the panel through
    /// HideObject. The iPad branch scales every target by 0.9. Tweens ignore Time.timeScale via
    /// SetUpdate(true).
    /// </summary>
    public void Hide()
    {
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        if (GameSetting.isSceneIPAD)
        {
            PanelRight.transform.DOScale(GameSupportUI.realScale * 0.9f, GameSupportUI.timeClose15).SetUpdate(true).OnComplete(() =>
            {
                panel.DOFade(GameSupportUI.fadeAmount * 0.9f, GameSupportUI.timeClose15).SetUpdate(true);
                PanelRight.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f) * 0.9f, GameSupportUI.timeClose15).SetUpdate(true).OnComplete(() =>
                {
                    HideObject();
                });
            });
        }
        else
        {
            PanelRight.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeClose15).SetUpdate(true).OnComplete(() =>
            {
                panel.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeClose15).SetUpdate(true);
                PanelRight.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), GameSupportUI.timeClose15).SetUpdate(true).OnComplete(() =>
                {
                    HideObject();
                });
            });
        }
    }

    /// <summary>
    /// Shows the unlock-level warning while no UnlockNofire key exists. With a local count above 0,
    /// each tap flips GameSetting.isNofire. Turning it on takes one from the count, sets the in-use
    /// look and hides the bubble if this booster is recommended. Turning it off restores the count
    /// and reshows the bubble after 0.5 seconds. For example, a count of 1 goes to 0 on the first
    /// tap, and the second tap restores it to 1 through the zero branch.
    /// </summary>
    public void UsingBosster1()
    {
        AudioManage.instance.PlayButtonClick();
        if (!PlayerPrefs.HasKey("UnlockNofire"))
        {
            UIMapHandle.Instance.OnShowWarning1(I2.Loc.LocalizationManager.GetTranslation("Unlockatlevel") + " " + GameSetting.LevBossterNofire);
            return;
        }
        if (_curentNofire > 0)
        {
            GameSetting.isNofire = !GameSetting.isNofire;
            if (GameSetting.isNofire)
            {
                _curentNofire--;
                OnShowUseItem(modelBoosterFire);
                if (GameSetting.Recommend_Boost == 1)
                {
                    hideRecommendBubble();
                }
            }
            else
            {
                _curentNofire++;
                OnShowUnUseItem(modelBoosterFire);
                if (GameSetting.Recommend_Boost == 1)
                {
                    Invoke(nameof(showRecommendBubble), 0.5f);
                }
            }
            txtNumBosster[0].text = _curentNofire.ToString();
            if (TutorialMap.instance != null)
            {
                TutorialMap.instance.SetStep(12);

            }
        }
        else
        {
            // Reached when the last unit was taken by turning the booster on. The toggle turns it
            // off again and gives the unit back, so the count returns to 1.
            if (_curentNofire == 0 && GameSetting.isNofire)
            {
                GameSetting.isNofire = !GameSetting.isNofire;
                if (GameSetting.isNofire)
                {
                    _curentNofire--;
                }
                else
                {
                    _curentNofire++;
                }
                txtNumBosster[0].text = _curentNofire.ToString();
                OnShowUnUseItem(modelBoosterFire);
                return;
            }
            // With nothing to give back and none in stock, the panel closes and the top bar opens
            // the booster purchase. isBuyBosster is set afterward.
            Closed();
            TopBarMap.Instance.BuyBossterOnLevel();
            GameSetting.isBuyBosster = true;
        }
    }

    /// <summary>
    /// Same toggle pattern as the fire booster, but it also shows LstCheck[1] while on. The on/off
    /// decision reads GameData.boostTimer, which this class never changes. So while it is above 0,
    /// every tap toggles; for example, with 1 stored, the label goes 1, 0, 1.
    /// </summary>
    public void UsingBosster2()//timer
    {
        AudioManage.instance.PlayButtonClick();
        if (!PlayerPrefs.HasKey("UnlockTimer"))
        {
            UIMapHandle.Instance.OnShowWarning2(I2.Loc.LocalizationManager.GetTranslation("Unlockatlevel") + " " + GameSetting.LevBossterTimer);
            return;
        }
        if (GameSupport.GameData.boostTimer > 0)
        {
            GameSetting.isNoTimer = !GameSetting.isNoTimer;
            if (GameSetting.isNoTimer)
            {
                _currentBoostTimer--;
                OnShowUseItem(modelBoosterTimer);
                if (GameSetting.Recommend_Boost == 2)
                {
                    hideRecommendBubble();
                }
            }
            else
            {
                _currentBoostTimer++;
                OnShowUnUseItem(modelBoosterTimer);
                if (GameSetting.Recommend_Boost == 2)
                {
                    Invoke(nameof(showRecommendBubble), 0.5f);
                }
            }
            txtNumBosster[1].text = _currentBoostTimer.ToString();
            LstCheck[1].gameObject.SetActive(GameSetting.isNoTimer);
            if (TutorialMap.instance != null)
            {
                TutorialMap.instance.SetStep(12);

            }
        }
        else
        {
            if (_currentBoostTimer == 0 && GameSetting.isNoTimer)
            {
                GameSetting.isNoTimer = !GameSetting.isNoTimer;
                if (GameSetting.isNoTimer)
                {
                    _currentBoostTimer--;
                }
                else
                {
                    _currentBoostTimer++;

                }
                txtNumBosster[1].text = _currentBoostTimer.ToString();
                OnShowUnUseItem(modelBoosterTimer);

                return;
            }
            Closed();
            TopBarMap.Instance.BuyBossterOnLevel();
            GameSetting.isBuyBosster = true;
        }
    }

    /// <summary>
    /// Hides every check mark whenever the panel is deactivated, so none is left shown on the next
    /// opening.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < LstCheck.Length; i++)
        {
            LstCheck[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle pattern as the fire booster, passing the double-coin flag to the look methods.
    /// The purchase path runs only when the local count is exactly 0 and the booster is off; a
    /// negative count does nothing.
    /// </summary>
    public void UsingBosster3() //price
    {
        AudioManage.instance.PlayButtonClick();
        if (!PlayerPrefs.HasKey("UnlockPrice"))
        {
            UIMapHandle.Instance.OnShowWarning3(I2.Loc.LocalizationManager.GetTranslation("Unlockatlevel") + " " + GameSetting.LevBossterPrice);
            return;
        }
        if (_currentBoostPrice > 0)
        {
            GameSetting.isNoPrice = !GameSetting.isNoPrice;
            if (GameSetting.isNoPrice)
            {
                _currentBoostPrice--;
                OnShowUseItem(modelBoosterPrice, true);
                if (GameSetting.Recommend_Boost == 3)
                {
                    hideRecommendBubble();
                }
            }
            else
            {
                _currentBoostPrice++;
                OnShowUnUseItem(modelBoosterPrice, true);
                if (GameSetting.Recommend_Boost == 3)
                {
                    Invoke(nameof(showRecommendBubble), 0.5f);
                }
            }
            txtNumBosster[2].text = _currentBoostPrice.ToString();
            if (TutorialMap.instance != null)
            {
                TutorialMap.instance.SetStep(12);

            }
        }
        else
        {
            if (_currentBoostPrice == 0 && GameSetting.isNoPrice)
            {
                GameSetting.isNoPrice = !GameSetting.isNoPrice;
                if (GameSetting.isNoPrice)
                {
                    _currentBoostPrice--;
                }
                else
                {
                    _currentBoostPrice++;

                }
                txtNumBosster[2].text = _currentBoostPrice.ToString();
                OnShowUnUseItem(modelBoosterPrice, true);
                return;
            }
            if (_currentBoostPrice == 0)
            {
                Closed();
                TopBarMap.Instance.BuyBossterOnLevel();
                GameSetting.isBuyBosster = true;
            }
        }
    }



    /// <summary>
    /// Waits 0.8 seconds of scaled time and then ends without further effect.
    /// </summary>
    IEnumerator CircleAnimation()
    {
        yield return new WaitForSeconds(0.8f);
    }
    IEnumerator CircleTutorialUpgrade()
    {
        yield return new WaitForSeconds(0.8f);

    }



    /// <summary>
    /// Keeps only the last space-separated word of textname; for example, "A B" gives "B", and a
    /// name with no spaces is used whole. It instantiates userInfo and reparents it under LstItems,
    /// keeping its local layout. The clone must carry an ItemLeader, which receives the name,
    /// score, a fixed rank of "1" and the avatar. newuserInfo holds only the latest clone.
    /// </summary>
    void designUser(string scoreDes, string textname, Sprite avata)
    {
        string[] words = textname.Split(' ');
        string lastName = words[words.Length - 1];
        newuserInfo = Instantiate(userInfo, transform);
        newuserInfo.transform.SetParent(LstItems, false);
        newuserInfo.transform.localScale = Vector3.one;
        newuserInfo.GetComponent<ItemLeader>().AssignValues(lastName, scoreDes, "1", avata);
    }
    GameObject newuserInfo;
    public GameObject userInfo;

    /// <summary>
    /// Hides the recommend bubble, plays the click and starts Hide's tweens. The star effect is
    /// reset immediately rather than after the tweens, so its stars are off before the panel
    /// finishes closing.
    /// </summary>
    public void Closed()
    {
        hideRecommendBubble();
        AudioManage.instance.PlayButtonClick();
        Hide();
        for (int i = 0; i < _starEffect.starFX.Length; i++)
        {
            _starEffect.starFX[i].gameObject.SetActive(false);
        }
        _starEffect.gameObject.SetActive(false);
        _starEffect.currentEa = 0;
        _starEffect.isEnd = false;
    }

    /// <summary>
    /// Loads the map scene by its build index from GameConstan.
    /// </summary>
    public void afterLoading()
    {
        SceneManager.LoadScene(GameConstan.id_map);
    }

    /// <summary>
    /// Activates the shared loading screen and hands it the scene index to load.
    /// </summary>
    public void Loading(int timeAnimation, int nextScene)
    {
        UIMapHandle.Instance.loading.gameObject.SetActive(true);
        UIMapHandle.Instance.loading.StartLoading(nextScene);
    }




    /// <summary>
    /// Saves the incremented play count, then reads customer timing for the level before closing.
    /// This fills GameSetting before playgamelv, 0.1 seconds of scaled time later, starts loading
    /// the scene. Coin and gem totals are parsed from the top bar texts, so int.Parse throws
    /// FormatException on any text that is not a plain integer, such as one with separators.
    /// </summary>
    public void ClickButton()
    {
        GameSetting.StopAllAudio();
        GameSetting.isUsingFaskcook = false;
        CountPlayLevel++;
        UserDataUtils.SetInt("CountPlayLevel", CountPlayLevel);
        AudioManage.instance.PlayButtonClick();
        LoadTimeInitCus(GameSetting.Num_Levels);
        Closed();
        Invoke(nameof(playgamelv), 0.1f);

        ManageSprite.LoadSprite(GameSetting.IDRestaurant);
        GameSetting.CountPointNull = 0;
        GameSetting.Current_Coins_Temp = int.Parse(TopBarMap.Instance.txtCoins.text);
        GameSetting.Current_Gems_Temp = int.Parse(TopBarMap.Instance.txtGems.text);

    }
    /// <summary>
    /// Restaurant 1 loads its scene directly. Restaurants 2 to 4 load only once their bundle key
    /// exists in PlayerPrefs. Otherwise they start that bundle's download when HasInternet is true,
    /// or show the no-internet UI. Any other restaurant ID does nothing after clearing isStartGame.
    /// </summary>
    public void playgamelv()
    {
        GameSetting.isStartGame = false;
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                Loading(0, GameConstan.id_burger);
                break;
            case 2:
                if (!PlayerPrefs.HasKey("BundleBBQ"))
                {
                    if (SkeletonIRVExample.HasInternet())
                    {
                        _downloadBundle.gameObject.SetActive(true);
                        _downloadBundle.StartDownloadBundleBBQ();
                    }
                    else
                    {
                        UIMapHandle.Instance.OnInitUINoInternetBundle();
                    }
                }
                else
                {
                    Loading(0, GameConstan.id_BBQ);
                }
                break;
            case 3:
                if (!PlayerPrefs.HasKey("BundleSeafood"))
                {
                    if (SkeletonIRVExample.HasInternet())
                    {
                        _downloadBundle.gameObject.SetActive(true);
                        _downloadBundle.StartDownloadBundleSeafood();
                    }
                    else
                    {
                        UIMapHandle.Instance.OnInitUINoInternetBundle();
                    }
                }
                else
                {
                    Loading(0, GameConstan.id_seadfood);
                }
                break;
            case 4:
                if (!PlayerPrefs.HasKey("BundleSteakhouse"))
                {
                    if (SkeletonIRVExample.HasInternet())
                    {
                        _downloadBundle.gameObject.SetActive(true);
                        _downloadBundle.StartDownloadBundleSteakhouse();
                    }
                    else
                    {
                        UIMapHandle.Instance.OnInitUINoInternetBundle();
                    }
                }
                else
                {
                    Loading(0, GameConstan.id_steakhouse);
                }
                break;
        }
    }

    /// <summary>
    /// Hides both info panels first. Unless no booster is recommended, it pops the matching bubble
    /// from zero to full scale over 0.5 seconds with OutQuad, ignoring Time.timeScale, and then
    /// starts the RunDotween loop.
    /// </summary>
    public void showRecommendBubble()
    {
        info1.SetActive(false);
        info2.SetActive(false);
        if (GameSetting.Recommend_Boost != 0)
        {
            recommendBubble[GameSetting.Recommend_Boost].SetActive(true);
            recommendBubble[GameSetting.Recommend_Boost].transform.localScale = new Vector3(0f, 0f, 0f);
            recommendBubble[GameSetting.Recommend_Boost].transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() =>
            {

                RunDotween();
            });
        }
    }
    /// <summary>
    /// Acts only on an active bubble. Setting its scale to zero before deactivating means the next
    /// showRecommendBubble starts from zero.
    /// </summary>
    public void hideRecommendBubble()
    {
        if (GameSetting.Recommend_Boost != 0 && recommendBubble[GameSetting.Recommend_Boost].activeSelf)
        {
            recommendBubble[GameSetting.Recommend_Boost].transform.localScale = new Vector3(0f, 0f, 0f);
            recommendBubble[GameSetting.Recommend_Boost].SetActive(false);
        }
    }

    /// <summary>
    /// Loops while the recommended bubble stays active, alternating its scale between 1 by 1.05 and
    /// 1.05 by 1 every 0.4 seconds by calling itself from the second tween's OnComplete. Each step
    /// checks again, and collapses the scale to zero once the bubble is inactive. These tweens have
    /// no SetUpdate(true), so unlike the pop-in they follow Time.timeScale. Each Vector2 target
    /// converts to a Vector3 with z set to 0.
    /// </summary>
    private void RunDotween()
    {
        if (GameSetting.Recommend_Boost != 0 && recommendBubble[GameSetting.Recommend_Boost].activeSelf)
        {
            recommendBubble[GameSetting.Recommend_Boost].transform.DOScale(new Vector2(1f, 1.05f), 0.4f).OnComplete(() =>
            {
                if (GameSetting.Recommend_Boost != 0 && recommendBubble[GameSetting.Recommend_Boost].activeSelf)
                {
                    recommendBubble[GameSetting.Recommend_Boost].transform.DOScale(new Vector2(1.05f, 1f), 0.4f).OnComplete(() =>
                    {
                        if (GameSetting.Recommend_Boost != 0 && recommendBubble[GameSetting.Recommend_Boost].activeSelf)
                        {
                            RunDotween();
                        }
                        else
                        {
                            recommendBubble[GameSetting.Recommend_Boost].transform.localScale = new Vector3(0f, 0f, 0f);
                        }
                    });
                }
                else
                {
                    recommendBubble[GameSetting.Recommend_Boost].transform.localScale = new Vector3(0f, 0f, 0f);
                }

            });
        }
        else
        {
            recommendBubble[GameSetting.Recommend_Boost].transform.localScale = new Vector3(0f, 0f, 0f);
        }
    }

    void OnPlayAnimation(ModelBooster modelBooster, bool isPlay, bool isCoinAnim = false)
    {
        if (isPlay)
        {
            return;
        }
    }
    void OnInitBoost()
    {

    }
    /// <summary>
    /// Lock look: the lock background and lock image are shown, while the booster icon and quantity
    /// circle are hidden.
    /// </summary>
    void OnShowLockItem(ModelBooster modelBooster)
    {
        modelBooster.imgBG.sprite = ResoureMapHandle.Instance.spriteLockBoost;
        modelBooster.imgLock.gameObject.SetActive(true);
        modelBooster.imgIcon.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(false);
    }

    /// <summary>
    /// In-use look: shows the check and the used background, turns the quantity circle green and
    /// hides the count text. The slot background is left unchanged.
    /// </summary>
    void OnShowUseItem(ModelBooster modelBooster, bool isDoubleCoin = false)
    {
        modelBooster.imgCheck.gameObject.SetActive(true);
        modelBooster.imgBGuse.gameObject.SetActive(true);
        modelBooster.imgQuanity.sprite = ResoureMapHandle.Instance.spriteCircleGreen;
        modelBooster.imgLock.gameObject.SetActive(false);
        modelBooster.txtQuantity.gameObject.SetActive(false);

    }
    /// <summary>
    /// Buy look: the unlocked background, a red circle with the plus image and the use image. The
    /// count text is hidden even though it is set to "+". imgLock and imgIcon are left as they
    /// were.
    /// </summary>
    void OnShowBuyItem(ModelBooster modelBooster, bool isDoubleCoin = false)
    {
        modelBooster.imgBG.sprite = ResoureMapHandle.Instance.spriteUnlockBoost;
        modelBooster.imgQuanity.sprite = ResoureMapHandle.Instance.spriteCircleRed;
        modelBooster.imgUse.gameObject.SetActive(true);
        modelBooster.imgCheck.gameObject.SetActive(false);
        modelBooster.imgBGuse.gameObject.SetActive(false);
        modelBooster.txtQuantity.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(true);
        modelBooster.imgPlus.gameObject.SetActive(true);
        modelBooster.txtQuantity.text = "+";

    }
    /// <summary>
    /// Unused look: the unlocked background and a red circle showing the count text, with the lock,
    /// check, used background and plus hidden.
    /// </summary>
    void OnShowUnUseItem(ModelBooster modelBooster, bool isDoubleCoin = false)
    {
        modelBooster.imgBG.sprite = ResoureMapHandle.Instance.spriteUnlockBoost;
        modelBooster.imgQuanity.sprite = ResoureMapHandle.Instance.spriteCircleRed;
        modelBooster.imgCheck.gameObject.SetActive(false);
        modelBooster.imgBGuse.gameObject.SetActive(false);
        modelBooster.imgUse.gameObject.SetActive(true);
        modelBooster.imgLock.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(true);
        modelBooster.txtQuantity.gameObject.SetActive(true);
        modelBooster.imgPlus.gameObject.SetActive(false);
    }

    /// <summary>
    /// Labels read the stored GameData counts, not the local counters changed by the UsingBosster
    /// methods.
    /// </summary>
    void OnSetDataBoostPrice()
    {
        modelBoosterPrice.txtQuantity.text = GameSupport.GameData.boostPrice.ToString();
    }
    void OnSetDataBoostTimer()
    {
        modelBoosterTimer.txtQuantity.text = GameSupport.GameData.boostTimer.ToString();
    }
    void OnSetDataNofire()
    {
        modelBoosterFire.txtQuantity.text = GameSupport.GameData.boostNoFire.ToString();
    }
    /// <summary>
    /// Writes each booster's unlock level into its lock label. Called once, from Start.
    /// </summary>
    void OnSetLevelUnlock()
    {
        modelBoosterPrice.txtUnlockLevel.text = GameSetting.LevBossterPrice.ToString();
        modelBoosterTimer.txtUnlockLevel.text = GameSetting.LevBossterTimer.ToString();
        modelBoosterFire.txtUnlockLevel.text = GameSetting.LevBossterNofire.ToString();
    }

    /// <summary>
    /// Hides the first UIBubbleAnimation found under the first goal, searching inactive children
    /// too. If there is none, GetComponentInChildren returns null and accessing gameObject throws.
    /// </summary>
    public void OnShowGoalLevel()
    {
        goal1Parent.GetComponentInChildren<UIBubbleAnimation>(true).gameObject.SetActive(false);
    }
}
