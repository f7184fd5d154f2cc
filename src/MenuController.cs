/*
 * Builds the main menu's startup state from saved player preferences and a bundled SQLite
 * database, then decides which popup or scene comes next. Awake prepares the per-level star list,
 * and Start calls ReloadAllInfo and then RefreshUpgrade, which copy stored progress, upgrade ranks
 * and database tuning rows into the static GameSetting and Common fields. Every loader shares the
 * _conn, _cmd and _reader fields: it reopens the database through ConnectDB, reads its rows and
 * closes the connection again. CheckVersion, reached through StartCheckVersion, can show an update
 * prompt or a thanks or convert popup, and otherwise falls through to StartGame, which loads the
 * first-level data or goes to the map.
 */
using System;
using System.Collections.Generic;
using ArabicSupport;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using GooglePlayGames;
using SwipeMenus;

public class MenuController : MonoBehaviour
{
    /// <summary>
    /// Connection, command and reader shared by every loader. Each loader replaces all three and
    /// closes the reader and connection before it returns.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    public AudioSource audio;
    public bool isShowAdsLoading;

    public GameObject fbButton;

    public GameObject ObjUpdateVersion;
    public GameObject popupThanks;

    public GameObject btnUnlockAll;
    string path = string.Empty;
    /// <summary>
    /// Two-slot buffer filled by LoadFloatDataUpgrade and returned as the same array by
    /// GetDataUpgrade, so callers must read it before the next load overwrites it.
    /// </summary>
    private float[] gtriTempF = new float[2];
    /// <summary>
    /// These five strings are set only by LoadInfoVersion from columns 1 to 5 of the Version row,
    /// and are read by CheckVersion and CheckThanksUpdate.
    /// </summary>
    string strVersion = string.Empty;
    string strTitle = string.Empty;
    string strContent = string.Empty;
    string strForce = string.Empty;
    string strState = string.Empty;
    string strDeviceID = string.Empty;

    [SerializeField]
    private Text txtUnlock;
    [SerializeField]
    private Text txtMC;
    [SerializeField]
    private Text txtversion;
    [SerializeField]
    private Text txtLevelUnlock;

    public GameObject fadeLoading;
    public ProcessLoading _loading;

    /// <summary>
    /// Single int result of LoadIntDataUpgrade, handed back by GetDataUpgradeInt.
    /// </summary>
    private int gtriTemp;
    public GameObject PopupConvert;
    public GameObject popupUnlockLevel;

    public static MenuController Instance { get; set; }

    /// <summary>
    /// Both values come from the TestButton row for this device. Zero, which is also the value when
    /// no row matches, hides the unlock-all button, and the level value is what UnlockAllLevels
    /// writes.
    /// </summary>
    int StateTestButton = 0;
    int levelUlockTestbutton = 0;
    void Awake()
    {
        // The default of 1 here is switched to 2 only by SetMC.
        GameSetting.ID_MC = 1;
        Instance = this;
        txtversion.text = Application.version.ToString();
        // The list is filled with zeros and not just given a capacity, because LoadStarLevel
        // assigns by index and an empty list would throw on LstStar[i].
        GameSetting.LstStar = new List<int>(GameSupport.GameData.TOTAL_LEVEL_RESTAURANT);
        for (int i = 0; i < GameSupport.GameData.TOTAL_LEVEL_RESTAURANT; i++)
        {
            GameSetting.LstStar.Add(0);
        }
    }

    public void StartCheckVersion()
    {
        CheckVersion();
    }

    void VersionCurrent()
    {
        // Joins the dot-separated parts without separators, so "1.2.3" adds "123". It appends to
        // the current GameSetting.strVersion rather than replacing it, so each call of
        // ReloadAllInfo adds the digits again.
        string VersionString = Application.version.ToString();
        string[] n = VersionString.Split('.');
        for (int i = 0; i < n.Length; i++)
        {
            GameSetting.strVersion += n[i];
        }
    }

    public void ReloadAllInfo()
    {
        // Star counts load first; the rest of the method pulls preferences and database tables
        // into GameSetting in a fixed sequence.
        LoadStarLevel();
        GameSetting.Num_LevelsTmp = PlayerPrefsX.GetInt("Levels", 0);
        // Sign-in is tried only with a connection, and only when there is no stored user name or
        // Play Games is not yet authenticated.
        if (SkeletonIRVExample.HasInternet())
        {
            if (PlayerPrefs.HasKey("UserName") && PlayGamesPlatform.Instance.IsAuthenticated())
            {
                string name = PlayGamesPlatform.Instance.GetUserDisplayName();
            }
            else
            {
                if (Singleton<GGPlayServices>.Instance)
                {
                    Singleton<GGPlayServices>.Instance.InitGGPlayServices();
                    Singleton<GGPlayServices>.Instance.SignInGGP();
                }
            }
        }
        GameSetting.isPlayGame = true;
        // Runs before the other loaders because it sets the test-button fields and the unlock-all
        // button state from this device's row.
        LoadInfoTestButton();
        // Also loads the boost gameplay row, because LoadPriceBoostShop calls LoadBoostGameplay
        // when it finishes.
        LoadPriceBoostShop();
        LoadRateAds();
        LoadUpdateCupcake();
        LoadUpdateCupcakePrice();
        VersionCurrent();
        // Caches the current coin and gem totals so the menu has starting values.
        GameSetting.Current_Coins_Temp = GameConstan.GetCoin();
        GameSetting.Current_Gems_Temp = GameConstan.GetGem();
    }

    void Start()
    {
        // A safe area smaller than the full screen in either dimension is treated as a notched
        // display.
        if (Screen.safeArea.width != Screen.width || Screen.safeArea.height != Screen.height)
        {
            GameSetting.isIphoneX = true;
        }
        // RefreshUpgrade must run before StartGame, because LoadPriceFood looks up prices and cook
        // times by the ranks it loads.
        ReloadAllInfo();
        RefreshUpgrade();
        if (SkeletonIRVExample.HasInternet())
        {
            if (PlayerPrefs.HasKey("UserName") && PlayGamesPlatform.Instance.IsAuthenticated())
            {
                string name = PlayGamesPlatform.Instance.GetUserDisplayName();
            }
            else
            {
                if (Singleton<GGPlayServices>.Instance)
                {
                    // This repeats the sign-in attempt from ReloadAllInfo through the combined
                    // init-and-sign-in call, with a null callback.
                    Singleton<GGPlayServices>.Instance.InitAndSigningToGGPlayService(null);
                }

            }
        }
    }


    void LoadStarLevel()
    {
        // Levels up to this count have star keys numbered from 1. For example, a count of 3 reads
        // numberStar1 to numberStar3 into indices 0 to 2, and every later slot is reset to 0.
        int numbercount = GameSupport.GameData.OnGetLevel();
        for (int i = 0; i < GameSupport.GameData.TOTAL_LEVEL_RESTAURANT; i++)
        {
            if (i < numbercount)
            {
                int starnum = PlayerPrefsX.GetInt("numberStar" + (i + 1).ToString(), 0);
                GameSetting.LstStar[i] = starnum;
            }
            else
            {
                GameSetting.LstStar[i] = 0;
            }
        }
    }

    #region ui ev

    public void ShowUnlockLevel()
    {
        UnlockAllLevels();
    }

    /// <summary>
    /// Writes the level stored in this device's TestButton row, or 0 when there is none, as the
    /// saved level. It also marks the map tutorial as done.
    /// </summary>
    public void UnlockAllLevels()
    {
        txtUnlock.text = "OK";
        PlayerPrefs.SetInt("Levels", levelUlockTestbutton);
        PlayerPrefs.SetInt("TutorialMap", 1);
        GameSetting.isUnlockAll = true;
    }

    public void SetMC()
    {
        txtMC.text = "MC Old";
        GameSetting.ID_MC = 2;
    }


    public void RefreshUpgrade()
    {
        // Ad and skip counters default to 0, while every upgrade rank below defaults to 1, the
        // lowest rank looked up in the upgrade table.
        GameSetting.MaxAdsEndgameTemp = PlayerPrefsX.GetInt("MaxAdsEndgameTemp", 0);
        //Restaurant 1
        GameSetting.Pan_Burger_Up = PlayerPrefsX.GetInt("Pan_Burger_Up", 1);
        GameSetting.Pan_Hotdog_Up = PlayerPrefsX.GetInt("Pan_Hotdog_Up", 1);
        GameSetting.Machine_Coffee_Up = PlayerPrefsX.GetInt("Machine_Coffee_Up", 1);
        GameSetting.Machine_Fried_Up = PlayerPrefsX.GetInt("Machine_Fried_Up", 1);
        GameSetting.Microware_Up = PlayerPrefsX.GetInt("Microware_Up", 1);
        //Restaurant 1 Food
        GameSetting.Bun_Burger_Up = PlayerPrefsX.GetInt("Bun_Burger_Up", 1);
        GameSetting.Meat_Up = PlayerPrefsX.GetInt("Meat_Up", 1);
        GameSetting.Lectuce_Up = PlayerPrefsX.GetInt("Lectuce_Up", 1);
        GameSetting.Tomato_Up = PlayerPrefsX.GetInt("Tomato_Up", 1);
        GameSetting.Bun_Hotdog_Up = PlayerPrefsX.GetInt("Bun_Hotdog_Up", 1);
        GameSetting.Sausage_Up = PlayerPrefsX.GetInt("Sausage_Up", 1);
        GameSetting.Chetkup_Up = PlayerPrefsX.GetInt("Chetkup_Up", 1);
        GameSetting.Pizza_up = PlayerPrefsX.GetInt("Pizza_up", 1);
        GameSetting.Fried_Up = PlayerPrefsX.GetInt("Fried_Up", 1);
        GameSetting.Cupcake_Up = PlayerPrefsX.GetInt("Cupcake_Up", 1);
        GameSetting.Snack_Up = PlayerPrefsX.GetInt("Snack_Up", 1);
        GameSetting.Coffee_Up = PlayerPrefsX.GetInt("Coffee_Up", 1);

        //Restaurant 2
        GameSetting.Pan_Fish_Up = PlayerPrefsX.GetInt("Pan_Fish_Up", 1);
        GameSetting.Fish_Up = PlayerPrefsX.GetInt("Fish_Up", 1);
        GameSetting.Lobster_Lemon_Up = PlayerPrefsX.GetInt("Lobster_Lemon_Up", 1);
        GameSetting.Fish_Vegie_Up = PlayerPrefsX.GetInt("Fish_Vegie_Up", 1);
        GameSetting.Pan_Lobster_Up = PlayerPrefsX.GetInt("Pan_Lobster_Up", 1);
        GameSetting.Lobster_Up = PlayerPrefsX.GetInt("Lobster_Up", 1);
        GameSetting.Lobster_Salad_Up = PlayerPrefsX.GetInt("Lobster_Salad_Up", 1);
        GameSetting.Fish_Sauce_Up = PlayerPrefsX.GetInt("Fish_Sauce_Up", 1);
        GameSetting.Coca_Up = PlayerPrefsX.GetInt("Coca_Up", 1);
        GameSetting.Machine_Soda_Up = PlayerPrefsX.GetInt("Machine_Soda_Up", 1);
        GameSetting.Pan_Soup_Up = PlayerPrefsX.GetInt("Pan_Soup_Up", 1);
        GameSetting.Soup_Up = PlayerPrefsX.GetInt("SSoup_Up", 1);
        GameSetting.Machine_Votka_Up = PlayerPrefsX.GetInt("Machine_Votka_Up", 1);
        //Restaurant 3
        GameSetting.Pan_Meat_Up = PlayerPrefsX.GetInt("Pan_Meat_Up", 1);
        GameSetting.Pan_Chicken_Up = PlayerPrefsX.GetInt("Pan_Chicken_Up", 1);
        GameSetting.Pot_Soup_Up = PlayerPrefsX.GetInt("Pot_Soup_Up", 1);
        //Restaurant 3 Food
        GameSetting.Bittet_Up = PlayerPrefsX.GetInt("Bittet_Up", 1);
        GameSetting.Mangtay_Up = PlayerPrefsX.GetInt("Mangtay_Up", 1);
        GameSetting.Bap_Up = PlayerPrefsX.GetInt("Bap_Up", 1);
        GameSetting.SotBittet_Up = PlayerPrefsX.GetInt("SotBittet_Up", 1);
        GameSetting.Duiga_Up = PlayerPrefsX.GetInt("Duiga_Up", 1);
        GameSetting.Khoaitay_Up = PlayerPrefsX.GetInt("Khoaitay_Up", 1);
        GameSetting.Rauga_Up = PlayerPrefsX.GetInt("Rauga_Up", 1);
        GameSetting.Tuongot_Up = PlayerPrefsX.GetInt("Tuongot_Up", 1);
        GameSetting.Votka_Up = PlayerPrefsX.GetInt("Votka_Up", 1);
        GameSetting.BBQMachineBeer_Up = PlayerPrefsX.GetInt("BBQMachineBeer_Up", 1);
        //Restaurant4
        GameSetting.BBQPanMeat_up = PlayerPrefsX.GetInt("BBQPanMeat_up", 1);
        GameSetting.BBQPanShirmp_Up = PlayerPrefsX.GetInt("BBQPanShirmp_Up", 1);
        GameSetting.BBQPotSoup_Up = PlayerPrefsX.GetInt("BBQPotSoup_Up", 1);
        //Restaurant4 Food
        GameSetting.BBQMeat_Up = PlayerPrefsX.GetInt("BBQMeat_Up", 1);
        GameSetting.BBQCorn_Up = PlayerPrefsX.GetInt("BBQCorn_Up", 1);
        GameSetting.BBQChili_Up = PlayerPrefsX.GetInt("BBQChili_Up", 1);
        GameSetting.BBQSuppose_Up = PlayerPrefsX.GetInt("BBQSuppose_Up", 1);
        GameSetting.BBQShirmp_Up = PlayerPrefsX.GetInt("BBQShirmp_Up", 1);
        GameSetting.BBQCucumber_Up = PlayerPrefsX.GetInt("BBQCucumber_Up", 1);
        GameSetting.BBQLemon_Up = PlayerPrefsX.GetInt("BBQLemon_Up", 1);
        GameSetting.BBQBeer_Up = PlayerPrefsX.GetInt("BBQBeer_Up", 1);
        GameSetting.BBQSoup_Up = PlayerPrefsX.GetInt("BBQSoup_Up", 1);
        GameSetting.countSkip = PlayerPrefsX.GetInt("countSkip", 0);
    }

    #endregion

    #region Database

    /// <summary>
    /// Opens _conn on a local copy of the database. On first run it unpacks the copy, and a stored
    /// PATH_DATABASE file takes priority whenever that file exists.
    /// </summary>
    public void ConnectDB()
    {
        try
        {
            // Android uses the persistent data folder, because the database inside the package has
            // no plain file path to open.
            if (Application.platform != RuntimePlatform.Android)
            {

                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }
            if (!System.IO.File.Exists(path))
            {
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!load.isDone) { }
                File.WriteAllBytes(path, load.bytes);
            }
            if (PlayerPrefs.HasKey("PATH_DATABASE") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
            {
                _conn = new SqliteConnection(@"URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
            }
            else
            {
                _conn = new SqliteConnection(@"URI=file:" + path);
            }
            _conn.Open();
        }
        catch (Exception ex)
        {
            // Errors are only logged, so a failed open leaves _conn as it was and the calling
            // loader carries on with it.
            Debug.Log(ex.ToString());
        }
    }

    public void LoadPriceBoostShop()
    {
        ConnectDB();
        // All the "select *" loaders read columns by position, so the table's column order decides
        // which value lands in which setting. If several rows match, the last row read wins; if
        // none match, the settings keep their old values.
        string sqlQuery = "select * from PriceBoostShop where Level='1'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Columns 8, 9 and 10 hold the three boost prices.
            GameSetting.PriceBoost1 = _reader.GetInt32(8);
            GameSetting.PriceBoost2 = _reader.GetInt32(9);
            GameSetting.PriceBoost3 = _reader.GetInt32(10);
        }
        _reader.Close();
        _conn.Close();
        // Chained here, so one call to LoadPriceBoostShop loads both boost tables.
        LoadBoostGameplay();
    }


    public void LoadBoostGameplay()
    {
        ConnectDB();
        string sqlQuery = "select * from BoostGameplay where ID='1'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Columns 1 to 3 of BoostGameplay row 1 are read as floats: speed, wait time and boost
            // cook time.
            GameSetting._boostSpeed = _reader.GetFloat(1);
            GameSetting.TimeWait = _reader.GetFloat(2);
            GameSetting.TimeBoostCook = _reader.GetFloat(3);
        }
        _reader.Close();
        _conn.Close();
    }

    private void LoadInfoVersion()
    {
        ConnectDB();
        // Only row ID 1 is read. Its state column must be exactly "ON" for CheckVersion to compare
        // versions.
        string sqlQuery = "select * from Version where ID='1'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            strVersion = _reader.GetString(1);
            strTitle = _reader.GetString(2);
            strContent = _reader.GetString(3);
            strForce = _reader.GetString(4);
            strState = _reader.GetString(5);
        }
        _reader.Close();
        _conn.Close();
    }

    private void LoadRateAds()
    {
        ConnectDB();
        string sqlQuery = "select * from RateAds where ID='1'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Rate, ads and SP each have a count and an on value, read from columns 1 to 6.
            GameSetting.Rate_Num = _reader.GetInt32(1);
            GameSetting.Ads_Num = _reader.GetInt32(2);

            GameSetting.Rate_On = _reader.GetInt32(3);
            GameSetting.Ads_On = _reader.GetInt32(4);
            GameSetting.SP_Num = _reader.GetInt32(5);
            GameSetting.SP_On = _reader.GetInt32(6);
        }
        _reader.Close();
        _conn.Close();
    }

    private void LoadUpdateCupcake()
    {
        ConnectDB();
        // Row 1 of CupcakeUp holds the six cupcake values plus the ads-on-pause count in column 7.
        // Row 2, read by LoadUpdateCupcakePrice, holds the six prices in the same columns.
        string sqlQuery = "select * from CupcakeUp where ID='1'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.IndextCup1 = _reader.GetInt32(1);
            GameSetting.IndextCup2 = _reader.GetInt32(2);
            GameSetting.IndextCup3 = _reader.GetInt32(3);
            GameSetting.IndextCup4 = _reader.GetInt32(4);
            GameSetting.IndextCup5 = _reader.GetInt32(5);
            GameSetting.IndextCup6 = _reader.GetInt32(6);
            GameSetting.NumberAdsPause = _reader.GetInt32(7);
        }
        _reader.Close();
        _conn.Close();
    }

    private void LoadUpdateCupcakePrice()
    {
        ConnectDB();
        string sqlQuery = "select * from CupcakeUp where ID='2'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.PriceCup1 = _reader.GetInt32(1);
            GameSetting.PriceCup2 = _reader.GetInt32(2);
            GameSetting.PriceCup3 = _reader.GetInt32(3);
            GameSetting.PriceCup4 = _reader.GetInt32(4);
            GameSetting.PriceCup5 = _reader.GetInt32(5);
            GameSetting.PriceCup6 = _reader.GetInt32(6);
        }
        _reader.Close();
        _conn.Close();
    }

    private void LoadInfoTestButton()
    {
        ConnectDB();
        // The device id is passed as a parameter, so the row returned belongs only to this device.
        string sqlQuery = "select * from TestButton where DeviceID=@deviceId";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _cmd.Parameters.AddWithValue("@deviceId", SystemInfo.deviceUniqueIdentifier);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            StateTestButton = _reader.GetInt32(1);
            levelUlockTestbutton = _reader.GetInt32(2);
        }
        _reader.Close();
        _conn.Close();
        CheckOpenTestButton();
    }

    /// <summary>
    /// If btnUnlockAll is not assigned it returns early, leaving the ads debug flag unchanged.
    /// Otherwise any nonzero state shows the button and turns the flag on.
    /// </summary>
    void CheckOpenTestButton()
    {
        if (btnUnlockAll == null)
        {
            return;
        }
        if (StateTestButton == 0)
        {
            btnUnlockAll.SetActive(false);
            AdsController.instance.isDebugAndroid = false;
        }
        else
        {
            btnUnlockAll.SetActive(true);
            AdsController.instance.isDebugAndroid = true;
        }
    }

    /// <summary>
    /// Needs LoadInfoVersion to run first, since the comparison and the popup text use the strings
    /// it fills.
    /// </summary>
    private void CheckVersion()
    {
        LoadInfoVersion();
        if (string.Compare(strState, "ON") == 0)
        {
            if (compareString(Application.version, strVersion))
            {
                // When the update prompt is shown, this method never reaches CheckThanksUpdate, so
                // StartGame is not called from here.
                ObjUpdateVersion.SetActive(true);
                ObjUpdateVersion.GetComponent<CheckNewVersion>().ShowInfo(strTitle, strContent, strForce);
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
    /// Returns true only when newVersion is numerically higher than oldVersion, comparing parts
    /// left to right. For example, "1.2" against "1.3" gives true, "1.10" against "1.9" gives
    /// false, and equal versions give false. Each part goes through int.Parse, which throws on a
    /// part that is not a number.
    /// </summary>
    bool compareString(string oldVersion, string newVersion)
    {
        bool check = false;
        string[] a = oldVersion.Split('.');
        string[] b = newVersion.Split('.');
        if (a.Length == b.Length)
        {
            for (int i = 0; i < b.Length; i++)
            {
                if (int.Parse(a[i]) > int.Parse(b[i]))
                {
                    check = false;
                    break;
                }
                else
                {
                    if (int.Parse(a[i]) < int.Parse(b[i]))
                    {
                        check = true;
                        break;
                    }
                }
            }
        }
        else
        {
            // When the old version has fewer parts and its parts all match, any extra part makes
            // the result true. For example, "1.2" against "1.2.0" gives true.
            if (a.Length < b.Length)
            {
                for (int i = 0; i < b.Length; i++)
                {
                    if (i < a.Length)
                    {
                        if (int.Parse(a[i]) > int.Parse(b[i]))
                        {
                            check = false;
                            break;
                        }
                        else
                        {
                            if (int.Parse(a[i]) < int.Parse(b[i]))
                            {
                                check = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (!check)
                        {
                            check = true;
                        }
                    }
                }
            }
            else
            {
                // When the old version has more parts, only the parts shared with the new one are
                // compared. For example, "1.2.1" against "1.2" gives false.
                for (int i = 0; i < b.Length; i++)
                {
                    if (int.Parse(b[i]) > int.Parse(a[i]))
                    {
                        check = true;
                        break;
                    }
                    else
                    {
                        if (int.Parse(b[i]) < int.Parse(a[i]))
                        {
                            check = false;
                            break;
                        }
                    }
                }
            }
        }
        return check;
    }
    public void LoadInfoGameplay(int idLevels)
    {
        ConnectDB();
        // The query always reads the LEVELS='1' row. Each column is copied into the matching level
        // setting.
        string sqlQuery = "select * from GamePlay1 where LEVELS='1'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CUS_NUM = _reader.GetInt32(1);
            GameSetting.TIME_CUS = _reader.GetFloat(5);
            GameSetting.STAR1 = _reader.GetInt32(2);
            GameSetting.STAR2 = _reader.GetInt32(3);
            GameSetting.STAR3 = _reader.GetInt32(4);
            GameSetting.NUM_FOOD = _reader.GetInt32(6);
            GameSetting.Type_Level = _reader.GetInt32(7);
            // The combo time stored as an int gets half a second added, so a stored 3 becomes 3.5.
            GameSetting.Time_Combo = _reader.GetInt32(8) + 0.5f;
            GameSetting.Bonus3Star = _reader.GetInt32(9);
            GameSetting.CoinsBonus3Star = _reader.GetInt32(10);
        }
        _reader.Close();
        _conn.Close();
        // Max_Cus is counted afterwards from the customer-order rows.
        LoadCusNum(1);
    }
    public void LoadUnlockFood()
    {
        ConnectDB();
        string sqlQuery = "select * from FOOD where IDRestaurant='1'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.UnlockBurger1 = _reader.GetInt32(1);
            GameSetting.UnlockBurger2 = _reader.GetInt32(2);
            GameSetting.UnlockBurger3 = _reader.GetInt32(3);
            GameSetting.UnlockHotdog1 = _reader.GetInt32(4);
            GameSetting.UnlockHotdog2 = _reader.GetInt32(5);
            GameSetting.UnlockPotato = _reader.GetInt32(6);
            GameSetting.UnlockPizza = _reader.GetInt32(7);
            GameSetting.UnlockCupcake = _reader.GetInt32(8);
            GameSetting.UnlockSnack = _reader.GetInt32(9);
        }
        _reader.Close();
        _conn.Close();
    }

    public void LoadPriceFood()
    {
        // Each call below does a fresh database lookup by product id and the current upgrade rank,
        // and caches the result in both Common and PlayerPrefs. Index 0 of the float pair is the
        // cook time and index 1 the burnt time.
        Common.TimeCookBurger = GetDataUpgrade(2, GameSetting.Pan_Burger_Up)[0];
        PlayerPrefs.SetFloat("TimeCookBurger", Common.TimeCookBurger);
        Common.TimeBurntBurger = GetDataUpgrade(2, GameSetting.Pan_Burger_Up)[1];
        PlayerPrefs.SetFloat("TimeBurntBurger", Common.TimeBurntBurger);
        Common.TimeCookCoffee = GetDataUpgrade(1, GameSetting.Machine_Coffee_Up)[0];
        PlayerPrefs.SetFloat("TimeCookCoffee", Common.TimeCookCoffee);
        Common.CoffeePrice = GetDataUpgradeInt(12, GameSetting.Coffee_Up);
        PlayerPrefs.SetInt("CoffeePrice", Common.CoffeePrice);
        Common.BunBurgerPrice = GetDataUpgradeInt(5, GameSetting.Bun_Burger_Up);
        PlayerPrefs.SetInt("BunBurgerPrice", Common.BunBurgerPrice);
        Common.MeatPrice = GetDataUpgradeInt(6, GameSetting.Meat_Up);
        PlayerPrefs.SetInt("MeatPrice", Common.MeatPrice);
    }

    public void LoadIntDataUpgrade(int id, int rank, string tableName)
    {
        ConnectDB();
        // The table name is joined into the SQL text while the id and rank are bound as
        // parameters. Its only callers in this class pass "Upgrade_Burger". Column 2 holds the
        // value read.
        string sqlQuery = "select * from " + tableName + " where IdProduct = @id and Rank = @rank";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", rank.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            gtriTemp = _reader.GetInt32(2);
        }
        _reader.Close();
        _conn.Close();
    }

    int GetDataUpgradeInt(int id, int rank)
    {
        LoadIntDataUpgrade(id, rank, "Upgrade_Burger");
        return gtriTemp;
    }

    float[] GetDataUpgrade(int id, int rank)
    {
        LoadFloatDataUpgrade(id, rank, "Upgrade_Burger");
        return gtriTempF;
    }

    /// <summary>
    /// Columns 2 and 8 are read as ints and turned into floats by way of a string. If no row
    /// matches, gtriTempF keeps the values from the previous lookup.
    /// </summary>
    public void LoadFloatDataUpgrade(int id, int rank, string tableName)
    {
        ConnectDB();
        string sqlQuery = "select * from " + tableName + " where IdProduct = @id and Rank = @rank";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", rank.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            gtriTempF[0] = float.Parse(_reader.GetInt32(2).ToString());
            gtriTempF[1] = float.Parse(_reader.GetInt32(8).ToString());
        }
        _reader.Close();
        _conn.Close();
    }

    public void LoadTimeInitCus()
    {
        ConnectDB();
        // Columns 2 and 3 hold the minimum and maximum customer spawn times for level 1.
        string sqlQuery = "select * from TimeInitCus where LEVELS='1'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.TimeInitCusMin = _reader.GetInt32(2);
            GameSetting.TimeInitCusMax = _reader.GetInt32(3);
        }
        _reader.Close();
        _conn.Close();
    }

    public void LoadCusNum(int idLevel)
    {
        // Reset before counting, so the result is the number of matching Cus_Order1 rows and not a
        // running total.
        GameSetting.Max_Cus = 0;
        ConnectDB();
        string sqlQuery = string.Empty;
        sqlQuery = "select * from Cus_Order1 where ID_Level='1'";
        _cmd = new SqliteCommand(sqlQuery, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.Max_Cus++;
        }
        _reader.Close();
        _conn.Close();
    }

    void CheckThanksUpdate()
    {
        // On the first run only the "0" marker is stored, so no thanks popup can show. On later
        // runs it shows when the app version matches the database version and differs from the
        // version already thanked.
        if (PlayerPrefs.HasKey("ThanksVersion"))
        {
            if (string.Compare(Application.version, strVersion) == 0 && string.Compare(Application.version, PlayerPrefsX.GetString("ThanksVersion", "0")) != 0)
            {
                popupThanks.SetActive(true);
            }
        }
        else
        {
            PlayerPrefs.SetString("ThanksVersion", "0");
        }

        // The game starts only when neither popup is open. An open popup leaves the next step to
        // that popup.
        if (!ObjUpdateVersion.activeSelf && !popupThanks.activeSelf)
        {
            if (!PlayerPrefs.HasKey("Convert31"))
            {
                // A player saved past the first restaurant's last level gets the convert popup
                // before Convert31 is set. Anyone else is marked converted at once and goes
                // straight to the game.
                if (PlayerPrefsX.GetInt("Levels", 1) > GameConstan.level_Rest1)
                {
                    PopupConvert.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetInt("Convert31", 1);
                    StartGame();
                }
            }
            else
            {
                StartGame();
            }
        }
    }
    #endregion

    #region Loading

    public void StartGame()
    {
        // With no saved level, treated as a first launch, restaurant 1's sprites and its level,
        // spawn, price and unlock data are loaded, and loading goes to the burger scene. Otherwise
        // loading goes to the map scene.
        if (!PlayerPrefs.HasKey("Levels"))
        {
            GameSetting.IDRestaurant = 1;
            ManageSprite.LoadSprite(1);
            GameSetting.Num_Levels = 1;
            LoadInfoGameplay(1);
            LoadTimeInitCus();
            LoadPriceFood();
            LoadUnlockFood();
            _loading.StartLoading(3, GameConstan.id_burger);
            indexScene = GameConstan.id_burger;
        }
        else
        {
            _loading.StartLoading(1, GameConstan.id_map);
            indexScene = GameConstan.id_map;
        }
    }
    #endregion
    /// <summary>
    /// Records the scene index last passed to the loading screen by StartGame.
    /// </summary>
    int indexScene = 0;
}
