/*
 * Drives the boot screen. Start scores a daily-play achievement, shows the app version and clears
 * a stale free-spin flag. CheckUpdateVersion chooses between an update prompt, a thank-you panel
 * and StartGame. StartGame loads game data and sends a player with no Levels key straight into
 * restaurant 1, and everyone else to the map. CheckOpenTestButton shows or hides a level-unlock
 * button and sets the debug flags from data loaded by ConnectDB.
 */
using Stores;
using System;
using ExternalModules;
using UnityEngine;
using UnityEngine.UI;

public class DataController : MonoBehaviour
{
    [SerializeField] GameObject ObjThank;
    [SerializeField] CheckNewVersion ObjUpdate;

    public static DataController Instance
    {
        get;
        set;
    }

    public ProcessLoading _loading;
    [SerializeField] Text txtVersion;
    [SerializeField] Text txtUnlock;
    /// <summary>
    /// UnlockAllLevels writes this value under Levels. StateTestButton is read right after
    /// ConnectDB.LoadInfoTestButton, and 0 hides the unlock button while any other value shows it.
    /// </summary>
    public static int levelUlockTestbutton;
    public static int StateTestButton;
    [SerializeField] Button btnUnlock;
    public void CheckOpenTestButton()
    {
        ConnectDB.LoadInfoTestButton();
        // With no button assigned, the method returns before touching the debug flag or the user
        // property.
        if (btnUnlock == null) return;
        {
            if (StateTestButton == 0)
            {
                btnUnlock.gameObject.SetActive(false);
                if(Singleton<CheatForQA>.Instance!=null)
                    Singleton<CheatForQA>.Instance.isDebugAndroid = false;
                MyFirebaseTracking.SetUserProperties("IS_DEBUB_USER", "0");
            }
            else
            {
                btnUnlock.gameObject.SetActive(true);
                
                if(Singleton<CheatForQA>.Instance!=null)
                    Singleton<CheatForQA>.Instance.isDebugAndroid = true;
                
                btnUnlock.onClick.AddListener(() =>
                {
                    UnlockAllLevels();
                });
            }
        }
    }

    /// <summary>
    /// Scores one Type7 point on first run, then at most once per 24 hours. For example, with the
    /// stamp at 10:00 Monday, 09:00 Tuesday gives ts.Days 0 and no point, while 10:00 Tuesday gives
    /// 1 and moves the stamp. An unparsable stamp is replaced without scoring.
    /// </summary>
    void OnCheckTimePlay()
    {
        var TimeNow = System.DateTime.Now;
        if (!PlayerPrefs.HasKey("TIME_PLAY"))
        {
            UserDataUtils.SetString("TIME_PLAY", TimeNow.ToString());
            AchievementControl.AddScoreAchiment(AchievementType.Type7, 1);
        }
        else
        {
            System.DateTime dateTimeOld;
            if (!System.DateTime.TryParse(PlayerPrefs.GetString("TIME_PLAY"), out dateTimeOld))
            {
                UserDataUtils.SetString("TIME_PLAY", TimeNow.ToString());
                return;
            }
            TimeSpan ts = TimeNow - dateTimeOld;
            if (ts.Days>=1)
            {
                AchievementControl.AddScoreAchiment(AchievementType.Type7, 1);
                UserDataUtils.SetString("TIME_PLAY", TimeNow.ToString());
            }
        }
    }
    void OnEnable()
    {
        Instance = this;
        
    }

    void Start()
    {
        OnCheckTimePlay();
        ConnectDB.InitStar();
        txtVersion.text = Application.version.ToString();

        CheckFreeSpin();
    }

    public void UnlockAllLevels()
    {
        txtUnlock.text = "OK";
        UserDataUtils.SetInt("Levels", levelUlockTestbutton);
        UserDataUtils.SetInt("TutorialMap", 1);
        GameSetting.isUnlockAll = true;
    }

    /// <summary>
    /// Clears FreeSpin and Auto_show_comingsoon once the stored date falls on a different day of
    /// year, or a full day has passed. For example, 23:00 stored and 01:00 next morning clears it,
    /// because the DayOfYear differs even though ts.Days is 0. If parsing fails, dateTimeOld stays
    /// DateTime.MinValue, so the key is cleared.
    /// </summary>
    void CheckFreeSpin()
    {
        if (PlayerPrefs.HasKey("FreeSpin"))
        {
            System.DateTime.TryParse(PlayerPrefs.GetString("FreeSpin"), out System.DateTime dateTimeOld);
            TimeSpan ts = System.DateTime.Now - dateTimeOld;
            if (System.DateTime.Now.DayOfYear != dateTimeOld.DayOfYear || ts.Days >= 1)
            {
                UserDataUtils.DeleteKey("FreeSpin");
                PlayerPrefs.DeleteKey("Auto_show_comingsoon");
            }
        }
    }

    /// <summary>
    /// The update prompt appears only when the remote state is exactly "ON" and compareString
    /// returns true for the app and remote versions. Every other case goes on to CheckThanksUpdate.
    /// </summary>
    public void CheckUpdateVersion()
    {
        ConnectDB.LoadInfoVersion();
        if (string.Compare(GameSetting.strState, "ON") == 0)
        {
            if (GameConstan.compareString(Application.version, GameSetting.strVersion) == true)
            {
                ObjUpdate.gameObject.SetActive(true);
                ObjUpdate.ShowInfo(GameSetting.strTitle, GameSetting.strContent, GameSetting.strForce);
            }
            else
            {
                CheckThanksUpdate();
            }
        }
        else
        {
            CheckThanksUpdate();
        }
    }

    /// <summary>
    /// When a ThanksVersion key exists, the thank-you panel opens only if the app version equals
    /// the remote version but differs from the stored ThanksVersion. That stored value falls back
    /// to "0". Each other branch under that key calls StartGame.
    /// </summary>
    void CheckThanksUpdate()
    {
        ConnectDB.LoadThanksUpdate();
        if (PlayerPrefs.HasKey("ThanksVersion"))
        {
            if (string.Compare(Application.version, GameSetting.strVersion) == 0)
            {
                if (string.Compare(Application.version, PlayerPrefsX.GetString("ThanksVersion", "0")) != 0)
                {
                    ObjThank.SetActive(true);
                }
                else
                {
                    StartGame();
                }
            }
            else
            {
                StartGame();
            }
        }
    }

    public void StartGame()
    {
        GameSetting.isPlayGame = true;
        ConnectDB.LoadDataGame();
        // Every restaurant's levels are reached from the map too, so the unlock levels load on every start.
        ConnectDB.LoadUnlockFood();
        ConnectDB.LoadUnlockFoodRestaurants();
        if (!PlayerPrefs.HasKey("Levels"))
        {
            // A first-time player gets restaurant 1, level 1 and its gameplay, customer-order and
            // spawn-time data, then loads the burger scene instead of the map.
            GameSetting.IDRestaurant = 1;
            ManageSprite.LoadSprite(1);
            GameSetting.Num_Levels = 1;
            ConnectDB.LoadInfoGameplay("GamePlay1", 1);
            ConnectDB.LoadCusNum("Cus_Order1", 1);
            ConnectDB.LoadTimeInitCus(1);
            _loading.StartLoading(GameConstan.id_burger);
        }
        else
        {
            _loading.StartLoading(GameConstan.id_map);
        }
    }
}
