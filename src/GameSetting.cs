/*
 * Holds game-wide state as static fields and runs static helpers over that state. Most fields are
 * plain statics that start at their C# defaults unless given an initializer. The upgrade-level
 * properties are different: they hold nothing in memory and go to storage on every read and write.
 * The helpers pause and resume character and customer animations, apply purchased boosts by
 * rewriting shared timings on Common, load asset bundles from persistent storage, switch mixer
 * volumes, and look up store prices. GetUpgradeState and resetUpdgradeConfig form a
 * snapshot/restore pair over the same string keys. The customer lists and bundle fields start null
 * and must be assigned before the helpers that use them run.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.SimpleAndroidNotifications;
using GameSupport;
using LitJson;
using System;
using Newtonsoft.Json;
using System.IO;
using UnityEngine.UI;
using System.Linq;
using Facebook.Unity;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;
using Core.Soomla;

/// <summary>
/// Every member is static, so values live for the whole process and are shared by all scenes.
/// Deriving from MonoBehaviour adds no per-instance state here.
/// </summary>
public class GameSetting : MonoBehaviour
{
    /// <summary>
    /// Declared static but not readonly, so any code can reassign it at run time.
    /// </summary>
    public static string SERVER_API_BASE_URL = "https://gameapi.example";
    /// <summary>
    /// Also writable at run time; its value is left exactly as written.
    /// </summary>
    public static string DB_URL = "https://firebasestorage.googleapis.com/v0/b/YOUR_FIREBASE_PROJECT.appspot.com/o/Database%2FAndroid%2Fver1.4.2%2FDataCSC_142.db?alt=media&token=YOUR_DOWNLOAD_TOKEN";
    public static bool isOpenEfeectTimeEnd = false;
    public static bool isIphoneX = false;
    public static bool isPauseGame = false;
    public static bool isSceneIPAD = false;
    public static bool isShowadsBackmap = false;
    public static float priceBoostSpeed;
    public static LEVEL_TYPE levelType;
    public static List<string> lstLanguage;
    public static List<string> lstLanguageCode;
    /// <summary>
    /// The six cup indices start unequal: the first is 3 and the others are 2.
    /// </summary>
    public static int IndextCup1 = 3;
    public static int IndextCup2 = 2;
    public static int IndextCup3 = 2;
    public static int IndextCup4 = 2;
    public static int IndextCup5 = 2;
    public static int IndextCup6 = 2;

    /// <summary>
    /// Created empty at startup; no method in this class adds entries.
    /// </summary>
    public static Dictionary<int, int> IndexRecomedArray = new Dictionary<int, int>();
    public static int ADS_COUNTRY = 0;
    public static bool SHOW_ADS = true;
    public static string strVersion = string.Empty;
    public static string strTitle = string.Empty;
    public static string strContent = string.Empty;
    public static string strForce = string.Empty;
    public static string strState = string.Empty;
    public static int Rate_Num = 5;
    public static int Ads_Num = 3;
    public static int Rate_On = 1;
    public static int Ads_On = 1;
    public static int SP_Num = 4;
    public static int SP_On = 1;
    public static int State_Rate = 0;
    public static int State_Ads = 0;
    public static int SoCloseState = 0;
    public static int PlayerCoins = 0;
    public static int PlayerGems = 3;
    public static string VipUser = "KM";
    /// <summary>
    /// localPriceArray is created empty, and no helper in this class reads or fills it.
    /// </summary>
    public static List<string> localPriceArray = new List<string>();
    /// <summary>
    /// Read by getIAPPriceText and setIAPPriceText. A key that is missing gives "" or the caller's
    /// default instead of an exception.
    /// </summary>
    public static Dictionary<string, string> localPriceDictionary = new Dictionary<string, string>();
    /// <summary>
    /// Read by getIAPPriceInt, where a missing key yields 0f. The stored values are floats even
    /// though the getter's name says Int.
    /// </summary>
    public static Dictionary<string, float> _priceDictionary = new Dictionary<string, float>();
    public static string strVersionDB = "";
    public static bool isDownloadBundleUpgrade = false;
    public static bool isNeedBoostChance = false;
    public static bool isNeedTimer = false;
    public static bool isNeedBoostGP = false;
    public static bool isShowChane = false;
    public static int Interstitial_Min_Level = 5;


    /// <summary>
    /// These upgrade flags default to false. No helper in this class reads or writes them.
    /// </summary>
    public static bool isUpgradeMeat;
    public static bool isUpgradePanburger;
    public static bool isUpgradeBunBurger;
    public static bool isUpgradeLectuce;
    public static bool isUpgradeTomato;
    public static bool isUpgradeSauce;
    public static bool isUpgradePanHotdog;
    public static bool isUpgradeBunHotdog;
    public static bool isUpgradeKetchup;
    public static bool isUpgradeCoffee;
    public static bool isUpgradeFried;
    public static bool isUpgradeFish;
    public static bool isUpgradePanFish;
    public static bool isUpgradeFishVegie;
    public static bool isUpgradeFishSauce;
    public static bool isUpgradeLobster;
    public static bool isUpgradePanLobster;
    public static bool isUpgradeLemon;
    public static bool isUpgradeSalad;
    public static bool isUpgradeCoca;
    public static bool isUpgradeSoup;

    public static bool isUpgradeBittet;
    public static bool isUpgradePanBitet;
    public static bool isUpgradeMangtay;
    public static bool isUpgradeBap;
    public static bool isUpgradeBitetSauce;
    public static bool isUpgradeDuiga;
    public static bool isUpgradePanDuiga;
    public static bool isUpgradeKhoaitay;
    public static bool isUpgradeRau;
    public static bool isUpgradeDuigaSauce;

    public static bool isUpgradeMayruou;
    public static bool isUpgradePotSoup;

    public static bool isUpMachineBeer;
    public static bool isUpPanMeat;
    public static bool isUpPanShirmp;
    public static bool isUpBBQPotSoup;

    public static bool isUpBBQMeat;
    public static bool isUpBBQCorn;
    public static bool isUpBBQChili;
    public static bool isUpBBQSuppose;
    public static bool isUpBBQShirmp;
    public static bool isUpBBQCucumber;
    public static bool isUpBBQLemon;
    public static bool isUpBBQBeer;
    public static bool isUpBBQSoup;

    public static int PriceCup1;
    public static int PriceCup2;
    public static int PriceCup3;
    public static int PriceCup4;
    public static int PriceCup5;
    public static int PriceCup6;
    public static int IDWatchAds;
    public static string COUNTRY_LIST;

    //BOOST X2
    public static int Cb1_BoostX;
    public static int Cb2_BoostX;
    public static int Cb3_BoostX;
    public static int Cb4_BoostX;

    #region UpGrade
    /// <summary>
    /// ListId and ListTypePos have no initializer, so they stay null until some caller assigns
    /// them.
    /// </summary>
    public static List<int> ListId;
    public static List<TypePosChar> ListTypePos;

    public static int Speed_UpBurger;
    public static int Speed_UpSeafood;
    public static int Trays_UpBurger;
    public static int Trays_UpSeafood;
    public static int Table_UpBurger;
    public static int Table_UpSeafood;

    /// <summary>
    /// The upgrade-level properties in this region all follow the same pattern. The getter reads
    /// through PlayerPrefsX with a default of 1, so an item that was never saved reports level 1.
    /// The setter writes through UserDataUtils under the identical key string. Nothing is cached in
    /// a field, so every get goes back to storage. GetUpgradeState and resetUpdgradeConfig reuse
    /// these same strings as dictionary keys, so renaming a key breaks saved levels and snapshots.
    /// </summary>
    public static int Pan_Burger_Up
    {
        get { return PlayerPrefsX.GetInt("Pan_Burger_Up", 1); }
        set { UserDataUtils.SetInt("Pan_Burger_Up", value); }
    }
    public static int Pan_Hotdog_Up
    {
        get { return PlayerPrefsX.GetInt("Pan_Hotdog_Up", 1); }
        set { UserDataUtils.SetInt("Pan_Hotdog_Up", value); }
    }
    public static int Machine_Coffee_Up
    {
        get { return PlayerPrefsX.GetInt("Machine_Coffee_Up", 1); }
        set { UserDataUtils.SetInt("Machine_Coffee_Up", value); }
    }
    public static int Machine_Fried_Up
    {
        get { return PlayerPrefsX.GetInt("Machine_Fried_Up", 1); }
        set { UserDataUtils.SetInt("Machine_Fried_Up", value); }
    }

    public static int Bun_Burger_Up
    {
        get { return PlayerPrefsX.GetInt("Bun_Burger_Up", 1); }
        set { UserDataUtils.SetInt("Bun_Burger_Up", value); }
    }
    public static int Meat_Up
    {
        get { return PlayerPrefsX.GetInt("Meat_Up", 1); }
        set { UserDataUtils.SetInt("Meat_Up", value); }
    }
    public static int Lectuce_Up
    {
        get { return PlayerPrefsX.GetInt("Lectuce_Up", 1); }
        set { UserDataUtils.SetInt("Lectuce_Up", value); }
    }
    public static int Tomato_Up
    {
        get { return PlayerPrefsX.GetInt("Tomato_Up", 1); }
        set { UserDataUtils.SetInt("Tomato_Up", value); }
    }
    public static int Bun_Hotdog_Up
    {
        get { return PlayerPrefsX.GetInt("Bun_Hotdog_Up", 1); }
        set { UserDataUtils.SetInt("Bun_Hotdog_Up", value); }
    }

    public static int Sausage_Up
    {
        get { return PlayerPrefsX.GetInt("Sausage_Up", 1); }
        set { UserDataUtils.SetInt("Sausage_Up", value); }
    }
    public static int Microware_Up
    {
        get { return PlayerPrefsX.GetInt("Microware_Up", 1); }
        set { UserDataUtils.SetInt("Microware_Up", value); }
    }
    /// <summary>
    /// The key ends in lowercase "_up", unlike most neighbours. Keys are case-sensitive, so
    /// changing it to "_Up" would orphan any level saved under the current spelling.
    /// </summary>
    public static int Pizza_up
    {
        get { return PlayerPrefsX.GetInt("Pizza_up", 1); }
        set { UserDataUtils.SetInt("Pizza_up", value); }
    }
    public static int Chetkup_Up
    {
        get { return PlayerPrefsX.GetInt("Chetkup_Up", 1); }
        set { UserDataUtils.SetInt("Chetkup_Up", value); }
    }
    public static int Fried_Up
    {
        get { return PlayerPrefsX.GetInt("Fried_Up", 1); }
        set { UserDataUtils.SetInt("Fried_Up", value); }
    }
    public static int Cupcake_Up
    {
        get { return PlayerPrefsX.GetInt("Cupcake_Up", 1); }
        set { UserDataUtils.SetInt("Cupcake_Up", value); }
    }
    public static int Snack_Up
    {
        get { return PlayerPrefsX.GetInt("Snack_Up", 1); }
        set { UserDataUtils.SetInt("Snack_Up", value); }
    }

    public static int Coffee_Up
    {
        get { return PlayerPrefsX.GetInt("Coffee_Up", 1); }
        set { UserDataUtils.SetInt("Coffee_Up", value); }
    }


    public static int Pan_Fish_Up
    {
        get { return PlayerPrefsX.GetInt("Pan_Fish_Up", 1); }
        set { UserDataUtils.SetInt("Pan_Fish_Up", value); }
    }
    public static int Fish_Up
    {
        get { return PlayerPrefsX.GetInt("Fish_Up", 1); }
        set { UserDataUtils.SetInt("Fish_Up", value); }
    }
    public static int Lobster_Lemon_Up
    {
        get { return PlayerPrefsX.GetInt("Lobster_Lemon_Up", 1); }
        set { UserDataUtils.SetInt("Lobster_Lemon_Up", value); }
    }
    public static int Fish_Vegie_Up
    {
        get { return PlayerPrefsX.GetInt("Fish_Vegie_Up", 1); }
        set { UserDataUtils.SetInt("Fish_Vegie_Up", value); }
    }
    public static int Pan_Lobster_Up
    {
        get { return PlayerPrefsX.GetInt("Pan_Lobster_Up", 1); }
        set { UserDataUtils.SetInt("Pan_Lobster_Up", value); }
    }
    public static int Lobster_Up
    {
        get { return PlayerPrefsX.GetInt("Lobster_Up", 1); }
        set { UserDataUtils.SetInt("Lobster_Up", value); }
    }
    public static int Lobster_Salad_Up
    {
        get { return PlayerPrefsX.GetInt("Lobster_Salad_Up", 1); }
        set { UserDataUtils.SetInt("Lobster_Salad_Up", value); }
    }
    public static int Fish_Sauce_Up
    {
        get { return PlayerPrefsX.GetInt("Fish_Sauce_Up", 1); }
        set { UserDataUtils.SetInt("Fish_Sauce_Up", value); }
    }
    public static int Coca_Up
    {
        get { return PlayerPrefsX.GetInt("Coca_Up", 1); }
        set { UserDataUtils.SetInt("Coca_Up", value); }
    }
    public static int Machine_Soda_Up
    {
        get { return PlayerPrefsX.GetInt("Machine_Soda_Up", 1); }
        set { UserDataUtils.SetInt("Machine_Soda_Up", value); }
    }
    public static int Pan_Soup_Up
    {
        get { return PlayerPrefsX.GetInt("Pan_Soup_Up", 1); }
        set { UserDataUtils.SetInt("Pan_Soup_Up", value); }
    }
    public static int Soup_Up
    {
        get { return PlayerPrefsX.GetInt("Soup_Up", 1); }
        set { UserDataUtils.SetInt("Soup_Up", value); }
    }

    public static int Machine_Votka_Up
    {
        get { return PlayerPrefsX.GetInt("Machine_Votka_Up", 1); }
        set { UserDataUtils.SetInt("Machine_Votka_Up", value); }
    }
    public static int Pan_Meat_Up
    {
        get { return PlayerPrefsX.GetInt("Pan_Meat_Up", 1); }
        set { UserDataUtils.SetInt("Pan_Meat_Up", value); }
    }
    public static int Pan_Chicken_Up
    {
        get { return PlayerPrefsX.GetInt("Pan_Chicken_Up", 1); }
        set { UserDataUtils.SetInt("Pan_Chicken_Up", value); }
    }
    public static int Pot_Soup_Up
    {
        get { return PlayerPrefsX.GetInt("Pot_Soup_Up", 1); }
        set { UserDataUtils.SetInt("Pot_Soup_Up", value); }
    }

    public static int Bittet_Up
    {
        get { return PlayerPrefsX.GetInt("Bittet_Up", 1); }
        set { UserDataUtils.SetInt("Bittet_Up", value); }
    }
    public static int Mangtay_Up
    {
        get { return PlayerPrefsX.GetInt("Mangtay_Up", 1); }
        set { UserDataUtils.SetInt("Mangtay_Up", value); }
    }
    public static int Bap_Up
    {
        get { return PlayerPrefsX.GetInt("Bap_Up", 1); }
        set { UserDataUtils.SetInt("Bap_Up", value); }
    }
    public static int SotBittet_Up
    {
        get { return PlayerPrefsX.GetInt("SotBittet_Up", 1); }
        set { UserDataUtils.SetInt("SotBittet_Up", value); }
    }
    public static int Duiga_Up
    {
        get { return PlayerPrefsX.GetInt("Duiga_Up", 1); }
        set { UserDataUtils.SetInt("Duiga_Up", value); }
    }
    public static int Khoaitay_Up
    {
        get { return PlayerPrefsX.GetInt("Khoaitay_Up", 1); }
        set { UserDataUtils.SetInt("Khoaitay_Up", value); }
    }
    public static int Rauga_Up
    {
        get { return PlayerPrefsX.GetInt("Rauga_Up", 1); }
        set { UserDataUtils.SetInt("Rauga_Up", value); }
    }
    public static int Tuongot_Up
    {
        get { return PlayerPrefsX.GetInt("Tuongot_Up", 1); }
        set { UserDataUtils.SetInt("Tuongot_Up", value); }
    }
    public static int Votka_Up
    {
        get { return PlayerPrefsX.GetInt("Votka_Up", 1); }
        set { UserDataUtils.SetInt("Votka_Up", value); }
    }


    public static int BBQMachineBeer_Up
    {
        get { return PlayerPrefsX.GetInt("BBQMachineBeer_Up", 1); }
        set { UserDataUtils.SetInt("BBQMachineBeer_Up", value); }
    }
    /// <summary>
    /// Like Pizza_up, this key uses lowercase "_up". It is used with the same spelling in
    /// GetUpgradeState and resetUpdgradeConfig, so all three places must change together.
    /// </summary>
    public static int BBQPanMeat_up
    {
        get { return PlayerPrefsX.GetInt("BBQPanMeat_up", 1); }
        set { UserDataUtils.SetInt("BBQPanMeat_up", value); }
    }
    public static int BBQPanShirmp_Up
    {
        get { return PlayerPrefsX.GetInt("BBQPanShirmp_Up", 1); }
        set { UserDataUtils.SetInt("BBQPanShirmp_Up", value); }
    }
    public static int BBQPotSoup_Up
    {
        get { return PlayerPrefsX.GetInt("BBQPotSoup_Up", 1); }
        set { UserDataUtils.SetInt("BBQPotSoup_Up", value); }
    }

    public static int BBQMeat_Up
    {
        get { return PlayerPrefsX.GetInt("BBQMeat_Up", 1); }
        set { UserDataUtils.SetInt("BBQMeat_Up", value); }
    }
    public static int BBQCorn_Up
    {
        get { return PlayerPrefsX.GetInt("BBQCorn_Up", 1); }
        set { UserDataUtils.SetInt("BBQCorn_Up", value); }
    }
    public static int BBQChili_Up
    {
        get { return PlayerPrefsX.GetInt("BBQChili_Up", 1); }
        set { UserDataUtils.SetInt("BBQChili_Up", value); }
    }
    public static int BBQSuppose_Up
    {
        get { return PlayerPrefsX.GetInt("BBQSuppose_Up", 1); }
        set { UserDataUtils.SetInt("BBQSuppose_Up", value); }
    }
    public static int BBQShirmp_Up
    {
        get { return PlayerPrefsX.GetInt("BBQShirmp_Up", 1); }
        set { UserDataUtils.SetInt("BBQShirmp_Up", value); }
    }
    public static int BBQCucumber_Up
    {
        get { return PlayerPrefsX.GetInt("BBQCucumber_Up", 1); }
        set { UserDataUtils.SetInt("BBQCucumber_Up", value); }
    }
    public static int BBQLemon_Up
    {
        get { return PlayerPrefsX.GetInt("BBQLemon_Up", 1); }
        set { UserDataUtils.SetInt("BBQLemon_Up", value); }
    }
    public static int BBQBeer_Up
    {
        get { return PlayerPrefsX.GetInt("BBQBeer_Up", 1); }
        set { UserDataUtils.SetInt("BBQBeer_Up", value); }
    }
    public static int BBQSoup_Up
    {
        get { return PlayerPrefsX.GetInt("BBQSoup_Up", 1); }
        set { UserDataUtils.SetInt("BBQSoup_Up", value); }
    }
    #endregion

    /// <summary>
    /// isOnPause guards OnPauseGame and UnPauseGame. The other three flags are plain booleans that
    /// the shown helpers only set, with isUsingFaskcook set in UsingBoostCook.
    /// </summary>
    public static bool isStateGamePause = false;
    public static bool isOnPause = false;
    public static bool isUsingFaskcook = false;
    public static bool isUsingSpeed = false;
    /// <summary>
    /// Uses the static Type_Level as a blacklist. It returns false for 3, 4, 10, 12, 13, 14, 15, 16
    /// and 18, and true for every other value. That includes the default 0 and the gaps 11 and 17.
    /// For example, Type_Level 11 gives true and Type_Level 12 gives false.
    /// </summary>
    public static bool CheckTypeLevel()
    {
        switch (Type_Level)
        {
            case 3:
            case 4:
            case 10:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 18:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// The isOnPause guard makes repeated calls harmless: a second pause before an unpause does
    /// nothing. Only the character and the LstCustomerCreate entries are paused here.
    /// LstCustomerCreate must already be assigned, or the loop throws NullReferenceException.
    /// </summary>
    public static void OnPauseGame()
    {
        if (isOnPause) return;
        isOnPause = true;
        // Unity's implicit bool conversion on the instance is false both for null and for a
        // destroyed object, so a torn-down character is skipped.
        if (CharacterObject.Instance)
            CharacterObject.Instance.OnPauseAnimation();
        for (int i = 0; i < LstCustomerCreate.Count; i++)
        {
            // The == null test on a Unity object is also true for destroyed customers, so entries
            // destroyed without being removed from the list are skipped.
            if (LstCustomerCreate[i] == null) continue;
            LstCustomerCreate[i].OnPauseAnimation();
        }
    }
    /// <summary>
    /// Mirrors OnPauseGame and returns early unless a pause is active, so unbalanced calls cannot
    /// resume twice. It resumes the character and both customer lists, LstCustomerCreate and
    /// LstCustomerComplete. Both lists must be non-null.
    /// </summary>
    public static void UnPauseGame()
    {
        if (!isOnPause) return;
        isOnPause = false;
        if (CharacterObject.Instance)
            CharacterObject.Instance.UnPauseAnimation();
        for (int i = 0; i < LstCustomerCreate.Count; i++)
        {
            if (!LstCustomerCreate.Contains(LstCustomerCreate[i]) || LstCustomerCreate[i] == null) continue;
            LstCustomerCreate[i].UnPauseAnimation();
        }
        for (int i = 0; i < LstCustomerComplete.Count; i++)
        {
            if (!LstCustomerComplete.Contains(LstCustomerComplete[i]) || LstCustomerComplete[i] == null) continue;
            LstCustomerComplete[i].UnPauseAnimation();
        }
    }

    public static int Count_NMC;
    public static int Count_NMT;
    public static int Count_2nd;
    public static int Count_Speed;
    public static int Count_Pacitence;

    /// <summary>
    /// Zeroes the five boost-usage counters declared above it. It touches nothing else, so any
    /// stored copies of these counts are left unchanged.
    /// </summary>
    public static void ResetCountUsingBoost()
    {
        Count_NMC = 0;
        Count_NMT = 0;
        Count_2nd = 0;
        Count_Speed = 0;
        Count_Pacitence = 0;
    }

    /// <summary>
    /// Leaderboard rows are grouped under an integer key in a dictionary created empty.
    /// LstLeaderboadDetail is a separate flat list, also created empty.
    /// </summary>
    public static Dictionary<int, List<LeaderboadInfo>> LstLeaderboadItems = new Dictionary<int, List<LeaderboadInfo>>();
    public static List<LeaderboadInfo> LstLeaderboadDetail = new List<LeaderboadInfo>();

    //Leader-board friends
    public static List<string> LstIDFriends = new List<string>();
    public static List<string> LstNameFriends = new List<string>();
    public static List<string> LstIDAsk = new List<string>();
    public static List<string> LstIDSend = new List<string>();

    public static List<string> LstLinkAppStore = new List<string>();
    public static List<string> LstLinkGoodglePlay = new List<string>();
    public static List<string> LstAppName = new List<string>();
    public static float _timeDelay = 0f;
    public static float Time_Combo;
    //Boost_ Nofire - Timer - price
    public static void OnUseBoostLevelscreen()
    {
        if (isNofire)
        {
            MyFirebaseTracking.UseBoost(1);
            GameData.boostNoFire--;
        }
        if (isNoTimer)
        {
            GameData.boostTimer--;
            MyFirebaseTracking.UseBoost(2);
        }
        if (isNoPrice)
        {
            GameData.boostPrice--;
            MyFirebaseTracking.UseBoost(3);
        }
        MyFirebaseTracking.ViewAdsInterstitial("Use_boost_in_selectLevel");
    }

    /// <summary>
    /// Both customer lists have no initializer. They must be assigned before OnPauseGame,
    /// UnPauseGame or DestroyAllCus is called, because those methods index into them directly.
    /// </summary>
    public static List<CustomerObject> LstCustomerCreate;
    public static List<CustomerObject> LstCustomerComplete;

    //=bundle packs
    public static AssetBundle myBundleMap = null;
    public static AssetBundle myBundleBBQ = null;
    public static AssetBundle myBundleSeafood = null;
    public static AssetBundle myBundleSteakhouse = null;

    /// <summary>
    /// Builds the path under Application.persistentDataPath. If the file is absent it returns
    /// silently and leaves the field as it was, possibly null. Unity will not load a second copy of
    /// a bundle that is still loaded; in that case LoadFromFile returns null, which would overwrite
    /// the field.
    /// </summary>
    public static void LoadBundleMap(string bundlepack)
    {
        string path = Application.persistentDataPath + "/" + bundlepack;
        if (!System.IO.File.Exists(path)) return;
        myBundleMap = AssetBundle.LoadFromFile(path);
    }
    /// <summary>
    /// Same pattern as LoadBundleMap, but it stores the result in myBundleBBQ.
    /// </summary>
    public static void LoadBundleBBQ(string bundlepack)
    {
        string path = Application.persistentDataPath + "/" + bundlepack;
        if (!System.IO.File.Exists(path)) return;
        myBundleBBQ = AssetBundle.LoadFromFile(path);
    }
    /// <summary>
    /// Same pattern as LoadBundleMap, but it stores the result in myBundleSeafood.
    /// </summary>
    public static void LoadBundleSeafood(string bundlepack)
    {
        string path = Application.persistentDataPath + "/" + bundlepack;
        if (!System.IO.File.Exists(path)) return;
        myBundleSeafood = AssetBundle.LoadFromFile(path);
    }
    /// <summary>
    /// Same pattern as LoadBundleMap, but it stores the result in myBundleSteakhouse.
    /// </summary>
    public static void LoadBundleSteakhouse(string bundlepack)
    {
        string path = Application.persistentDataPath + "/" + bundlepack;
        if (!System.IO.File.Exists(path)) return;
        myBundleSteakhouse = AssetBundle.LoadFromFile(path);
    }
    /// <summary>
    /// Returns the prefab asset itself, not a scene instance, so callers must Instantiate it before
    /// showing it. A name absent from the bundle makes LoadAsset return null, and so does a null
    /// bundle.
    /// </summary>
    public static GameObject Obj_FoodDone(AssetBundle bundle, string name)
    {
        if (bundle == null) return null;
        GameObject obj = bundle.LoadAsset<GameObject>(name);
        return obj;
    }
    /// <summary>
    /// Sprite counterpart of Obj_FoodDone. It returns null for a null bundle or for a name the
    /// bundle does not hold as a Sprite.
    /// </summary>
    public static Sprite Sprite_FoodDone(AssetBundle bundle, string name)
    {
        if (bundle == null) return null;
        return bundle.LoadAsset<Sprite>(name);
    }
    /// <summary>
    /// Does nothing until the Facebook SDK reports it is initialized. Events sent earlier are
    /// dropped, not queued. The event is logged with a value of 1, and the data is put in a
    /// one-entry parameter map whose key is the event name itself. For example, ("win", 12) sends
    /// event "win", value 1, parameters {"win": 12}.
    /// </summary>
    public static void OnLogEvent(string eventName, int data)
    {
        if (!FB.IsInitialized)
            return;
        var parameters = new Dictionary<string, object>();
        parameters[eventName] = data;
        FB.LogAppEvent(eventName, 1, parameters);
    }

    /// <summary>
    /// Each array has seven slots, indexes 0 to 6, and starts zeroed. No method in this class fills
    /// them.
    /// </summary>
    public static int[] CoinDaily = new int[7];
    public static int[] GemDaily = new int[7];
    public static int[] BoostDaily = new int[7];

    //Immortla 
    public static bool CheckImmortalHeart()
    {
        if (PlayerPrefs.HasKey("ImmortalHeart"))
        {
            // A string that does not parse under the current culture reads as long past.
            DateTime.TryParse(PlayerPrefs.GetString("ImmortalHeart"), out DateTime oldDate);
            TimeSpan difference = DateTime.Now - oldDate;
            if (difference.TotalSeconds > Common.SpinRewardPack8 * 60 || difference.TotalSeconds < 0)
            {
                return false;
            }
            else return true;
        }
        else return false;
    }

    /// <summary>
    /// Adds coins first, then gems, then refreshes the top bar. TopBarMap.Instance is not
    /// null-checked. Outside a scene with that bar, the call throws after both currencies have
    /// already been added.
    /// </summary>
    public static void UpdateCoinGemEffect(int _coin, int _gem)
    {
        GameConstan.AddCoin(_coin);
        GameConstan.AddGem(_gem);
        TopBarMap.Instance.UpdateCoinsGemEffect();
    }

    //Skip level - test game
    public static void UsingTestButton(int level)
    {
        if (isUnlockAll == false) return;
        for (int i = 1; i < level; i++)
        {
            UserDataUtils.SetInt("numberStar" + i, 3);
            LstStar[i - 1] = 3;
        }
        if (level >= 40)
        {
            UserDataUtils.SetString("IsFinish1", "Ok");
            UserDataUtils.SetString("IsFinish2", "Ok");
            UserDataUtils.SetString("IsFinish3", "Ok");
        }

        // Each block after the star loop is a one-time marker. The HasKey guard leaves any value
        // the player already has untouched.
        if (LevBossterNofire <= level)
        {
            if (!PlayerPrefs.HasKey("BossterNofire"))
            {
                UserDataUtils.SetInt("BossterNofire", 3);
            }
        }

        // The timer and price checks compare against Num_Levels, not the level argument, so they
        // depend on current progress rather than the target level.
        if (LevBossterTimer <= Num_Levels)
        {
            if (!PlayerPrefs.HasKey("BossterTimer"))
            {
                UserDataUtils.SetInt("BossterTimer", 3);
            }
        }
        // This branch adds 3 to GameData.boostPrice instead of writing the key it tests. While
        // "BossterPrice" stays absent, each call adds another 3.
        if (LevBossterPrice <= Num_Levels)
        {
            if (!PlayerPrefs.HasKey("BossterPrice"))
            {
                GameData.boostPrice += 3;
            }
        }
        if (level > GameConstan.levelTutorialUpgrade)
        {
            if (!PlayerPrefs.HasKey("TutorialUpgrade"))
            {
                UserDataUtils.SetString("TutorialUpgrade", "OK");
            }
        }
        if (level > 41)
        {
            if (!PlayerPrefs.HasKey("Congratulation"))
            {
                UserDataUtils.SetInt("Congratulation", 1);
            }
        }
        // The unlock tests are strict. An item that unlocks at level 10 is marked seen only when
        // skipping to level 11 or later, not when skipping to 10.
        if (UnlockHotdog1 < level)
        {
            if (!PlayerPrefs.HasKey("NewItem1"))
            {
                UserDataUtils.SetString("NewItem1", "OK");
            }
        }
        if (UnlockBurger2 < level)
        {
            if (!PlayerPrefs.HasKey("NewItem2"))
            {
                UserDataUtils.SetString("NewItem2", "OK");
            }
        }
        if (UnlockBurger3 < level)
        {
            if (!PlayerPrefs.HasKey("NewItem3"))
            {
                UserDataUtils.SetString("NewItem3", "OK");
            }
        }
        if (UnlockHotdog2 < level)
        {
            if (!PlayerPrefs.HasKey("NewItem4"))
            {
                UserDataUtils.SetString("NewItem4", "OK");
            }
        }
        if (UnlockPotato < level)
        {
            if (!PlayerPrefs.HasKey("NewItem5"))
            {
                UserDataUtils.SetString("NewItem5", "OK");
            }
        }
        if (UnlockCupcake < level)
        {
            if (!PlayerPrefs.HasKey("NewItem6"))
            {
                UserDataUtils.SetString("NewItem6", "OK");
            }
        }
        if (UnlockSnack < level)
        {
            if (!PlayerPrefs.HasKey("NewItem7"))
            {
                UserDataUtils.SetString("NewItem7", "OK");
            }
        }
        // Seafood markers (SNewItem) apply only above level 40. The markers written are 1 to 7 and
        // 9; number 8 is not written.
        if (level > 40)
        {
            if (UnlockFish1 < level)
            {
                if (!PlayerPrefs.HasKey("SNewItem1"))
                {
                    UserDataUtils.SetString("SNewItem1", "OK");
                }
            }
            if (UnlockFish2 < level)
            {
                if (!PlayerPrefs.HasKey("SNewItem2"))
                {
                    UserDataUtils.SetString("SNewItem2", "OK");
                }
            }
            if (UnlockFish3 < level)
            {
                if (!PlayerPrefs.HasKey("SNewItem3"))
                {
                    UserDataUtils.SetString("SNewItem3", "OK");
                }
            }
            if (UnlockLobster1 < level)
            {
                if (!PlayerPrefs.HasKey("SNewItem4"))
                {
                    UserDataUtils.SetString("SNewItem4", "OK");
                }
            }
            if (UnlockLobster2 < level)
            {
                if (!PlayerPrefs.HasKey("SNewItem5"))
                {
                    UserDataUtils.SetString("SNewItem5", "OK");
                }
            }
            if (UnlockLobster3 < level)
            {
                if (!PlayerPrefs.HasKey("SNewItem6"))
                {
                    UserDataUtils.SetString("SNewItem6", "OK");
                }
            }
            if (UnlockBanhkem1 < level)
            {
                if (!PlayerPrefs.HasKey("SNewItem7"))
                {
                    UserDataUtils.SetString("SNewItem7", "OK");
                }
            }
            if (UnlockSoup < level)
            {
                if (!PlayerPrefs.HasKey("SNewItem9"))
                {
                    UserDataUtils.SetString("SNewItem9", "OK");
                }
            }
        }
        // The UnlockFood1 to UnlockFood8 markers are written only for targets above level 80.
        // UnlockFood9 and UnlockFood10 have no marker here.
        if (level > 80)
        {
            if (UnlockFood1 < level)
            {
                if (!PlayerPrefs.HasKey("UnlockFood1"))
                {
                    UserDataUtils.SetString("UnlockFood1", "OK");
                }
            }
            if (UnlockFood2 < level)
            {
                if (!PlayerPrefs.HasKey("UnlockFood2"))
                {
                    UserDataUtils.SetString("UnlockFood2", "OK");
                }
            }
            if (UnlockFood3 < level)
            {
                if (!PlayerPrefs.HasKey("UnlockFood3"))
                {
                    UserDataUtils.SetString("UnlockFood3", "OK");
                }
            }
            if (UnlockFood4 < level)
            {
                if (!PlayerPrefs.HasKey("UnlockFood4"))
                {
                    UserDataUtils.SetString("UnlockFood4", "OK");
                }
            }
            if (UnlockFood5 < level)
            {
                if (!PlayerPrefs.HasKey("UnlockFood5"))
                {
                    UserDataUtils.SetString("UnlockFood5", "OK");
                }
            }
            if (UnlockFood6 < level)
            {
                if (!PlayerPrefs.HasKey("UnlockFood6"))
                {
                    UserDataUtils.SetString("UnlockFood6", "OK");
                }
            }
            if (UnlockFood7 < level)
            {
                if (!PlayerPrefs.HasKey("UnlockFood7"))
                {
                    UserDataUtils.SetString("UnlockFood7", "OK");
                }
            }
            if (UnlockFood8 < level)
            {
                if (!PlayerPrefs.HasKey("UnlockFood8"))
                {
                    UserDataUtils.SetString("UnlockFood8", "OK");
                }
            }
        }
        if (level > 5)
        {
            if (!PlayerPrefs.HasKey("INSTRUCTION_DISH_TUTORIAL"))
            {
                UserDataUtils.SetInt("INSTRUCTION_DISH_TUTORIAL", 1);
            }
        }
    }

    /// <summary>
    /// Sets both mixer groups to -80 dB, which is effectively silent, without touching the saved
    /// preferences. PlayAllAudio can therefore restore the player's choice. Unlike PlayAllAudio,
    /// this does not check AudioManage.instance for null.
    /// </summary>
    public static void StopAllAudio()
    {
        AudioManage.instance.ManageSound.SetFloat("MusicVol", -80);
        AudioManage.instance.ManageSound.SetFloat("SoundVol", -80);
    }

    /// <summary>
    /// Deactivates customers rather than destroying them, skipping null or destroyed entries. It
    /// then empties both lists, so later pause and unpause calls find nothing to iterate.
    /// </summary>
    public static void DestroyAllCus()
    {
        for (int i = 0; i < LstCustomerCreate.Count; i++)
        {
            if (LstCustomerCreate[i] == null) continue;
            LstCustomerCreate[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < LstCustomerComplete.Count; i++)
        {
            if (LstCustomerComplete[i] == null) continue;
            LstCustomerComplete[i].gameObject.SetActive(false);
        }
        LstCustomerCreate.Clear();
        LstCustomerComplete.Clear();
    }

    //load quảng cáo
    public static int Max_Cus;
    public static int NumberAdsPause = 2;
    public static PredictionRemote TypeOfPredict = PredictionRemote.DEFAULT;
    public static LoadAds popupLoadAds = null;
    /// <summary>
    /// Creates at most one loading popup at a time. While popupLoadAds refers to a live object,
    /// further calls return at once. The field is never cleared here, but once the popup object is
    /// destroyed, Unity's overloaded comparison makes it equal null, so a later call can create a
    /// new one. Any failure, such as a missing Resources prefab or no object named "Canvas", is
    /// only logged.
    /// </summary>
    public static void InitLoadAds(float time)
    {
        try
        {
            if (popupLoadAds != null) return;
            GameObject Obj = GameObject.Instantiate(Resources.Load("Prefab/LoadAds") as GameObject);
            Obj.SetActive(true);
            // Passing false keeps the prefab's local layout under the canvas instead of preserving
            // its world position, which would misplace a UI element.
            Obj.transform.SetParent(GameObject.Find("Canvas").transform, false);
            Obj.transform.localPosition = new Vector3(0, 0, 0);
            Obj.transform.localScale = Vector3.one;
            popupLoadAds = Obj.GetComponent<LoadAds>();
            popupLoadAds.SefDestroyLoad(time);
        }
        catch (Exception err)
        {
            Debug.Log(err);
        }
    }
    /// <summary>
    /// Asks the popup to end itself after 0.1 s instead of destroying it directly. Exceptions are
    /// logged, not rethrown.
    /// </summary>
    public static void RemoveLoadAds()
    {
        try
        {
            if (popupLoadAds != null)
            {
                popupLoadAds.SefDestroyLoad(0.1f);
            }
        }
        catch (Exception err)
        {
            Debug.Log(err);
        }
    }
    /// <summary>
    /// Derives the run time from the walk time as a percentage. With TimeWalkChar = 2 and
    /// _boostSpeed = 70, TimeRunChar becomes 2 × 70 / 100 = 1.4. isSpeedBoost is set before
    /// SetAnim, and CharacterObject.Instance is not null-checked.
    /// </summary>
    public static void UsingBoostSpeed()
    {
        Common.TimeRunChar = Common.TimeWalkChar * _boostSpeed / 100;
        isSpeedBoost = true;
        CharacterObject.Instance.SetAnim();
    }
    /// <summary>
    /// Replaces the four cook timings of the current restaurant with TimeBoostCook. The ids map as
    /// 1 to burger/hotdog/coffee/potato, 2 to BBQ, 3 to seafood and 4 to steakhouse. Any other id,
    /// including the default 0, changes no timing but still sets the flag and notifies the clocks.
    /// Timings are written before the clock loop runs.
    /// </summary>
    public static void UsingBoostCook()
    {
        isUsingFaskcook = true;
        switch (IDRestaurant)
        {
            case 1:
                Common.TimeCookBurger = TimeBoostCook;
                Common.TimeCookHotdog = TimeBoostCook;
                Common.TimeCookCoffee = TimeBoostCook;
                Common.TimeCookPotato = TimeBoostCook;
                break;
            case 2:
                Common.BBQTimeCookMeat = TimeBoostCook;
                Common.BBQTimeCookShirmp = TimeBoostCook;
                Common.BBQTimeCookBeer = TimeBoostCook;
                Common.BBQTimeCookSoup = TimeBoostCook;
                break;
            case 3:
                Common.TimeCookFish = TimeBoostCook;
                Common.TimeCookLobster = TimeBoostCook;
                Common.TimeCookCoca = TimeBoostCook;
                Common.TimeCookSoup = TimeBoostCook;
                break;
            case 4:
                Common.TimeCookBittet = TimeBoostCook;
                Common.TimeCookDuiga = TimeBoostCook;
                Common.TimeCookVotka = TimeBoostCook;
                Common.TimeCookSoupSH = TimeBoostCook;
                break;
        }
        // FindObjectsOfType searches the loaded scenes. Only clocks whose GameObject is activeSelf
        // receive OnUsingBoostCookfast.
        ClockManage[] lst = GameObject.FindObjectsOfType<ClockManage>();
        foreach (ClockManage item in lst)
        {
            if (item.gameObject.activeSelf)
            {
                item.OnUsingBoostCookfast();
            }
        }
    }

    /// <summary>
    /// Reloads both audio preferences from PlayerPrefsX, defaulting to enabled, so a fresh install
    /// plays music and sound. The flags are updated even when AudioManage is absent, because they
    /// are read before that guard. 0 dB leaves a group unattenuated and -80 dB silences it.
    /// </summary>
    public static void PlayAllAudio()
    {
        isEnableSound = PlayerPrefsX.GetBool("SoundVol", true);
        isEnableMusic = PlayerPrefsX.GetBool("MusicVol", true);
        if (!AudioManage.instance) return;
        if (isEnableMusic == true)
        {
            AudioManage.instance.ManageSound.SetFloat("MusicVol", 0);
        }
        else
        {
            AudioManage.instance.ManageSound.SetFloat("MusicVol", -80);
        }
        if (isEnableSound == true)
        {
            AudioManage.instance.ManageSound.SetFloat("SoundVol", 0);
        }
        else
        {
            AudioManage.instance.ManageSound.SetFloat("SoundVol", -80);
        }
        // Besides the mixer setting, the shared sound source is muted directly whenever sound is
        // off.
        AudioManage.instance._sound.mute = !isEnableSound;
    }



    // Info user
    public static string IAP_Currency;
    public static string userName;
    public static string userID;
    public static string fbID;
    public static string ogscoresId;
    public static string checkAction;
    public static bool is_IAP_Screen;

    // using item
    public static bool isHungry;
    public static bool isItemFire;
    public static bool isItemRecebin;
    public static bool isTruHeart;


    //Res niệm
    public static int NumLevel_Res;
    public static int Recommend_Boost;


    public static bool isApplicationPause;
    public static bool isCheckTimeAdsPause;

    /// <summary>
    /// Num_Levels is read by UsingTestButton for the timer and price boost checks.
    /// </summary>
    public static int Num_Levels;
    public static int Num_LevelsTmp;
    public static int Current_Coins_Temp;
    public static int Current_Gems_Temp;

    public static bool unlock_aLl_level;

    public static string startPackCost;
    public static string starterPackSaleCost;

    public static bool isTestGame;
    public static bool isStartGame;
    public static bool isLoadInfo;
    public static bool isWatchAdsWin;


    public static bool isCompleteDownloadPlist;
    public static bool isLoadIAPDone = false;
    public static int _countDoubleCoin = 3;
    public static int _maxDoubleCoin = 3;
    public static int CountPointNull = 0;
    public static bool isLoginFBLoad;

    public static bool isSpeedBoost;
    public static bool isPlayGame;
    public static bool isCompleteDownloadXML;
    public static bool isLoadComplete;

    public static bool isEnableMusic, isEnableSound;
    // Check Boost Selection Level
    public static bool isNofire;
    public static bool isNoTimer;
    public static bool isNoPrice;

    public static bool isBuyBosster;

    //level
    public static List<int> LstStar = new List<int>();
    public static Sprite AvataMe;
    public static int Current_Coins;
    public static int Current_XP;
    public static int Current_Likes;
    public static int Current_Dishes;

    /// <summary>
    /// Read by CheckTypeLevel. It is 0 until assigned, and 0 counts as an allowed type there.
    /// </summary>
    public static int Type_Level;
    public static int _showRate;
    public static int _showSP;

    public static int TimeInitCusMin;
    public static int TimeInitCusMax;
    public static int Coins_Tip;
    public static int Coins_Combo;

    // Boosster
    public static int LevBossterNofire;
    public static int LevBossterTimer;
    public static int LevBossterPrice;
    public static int LevBossterSpeed;
    public static int LevSpeedCharacter;

    public static int PriceNoFire;
    public static int PriceDoubleCoin;
    public static int PriceTimer;
    public static int Price3Customer;
    public static int Price30s;
    public static int PricePartience;
    public static int PriceSpeed;
    public static int PriceFastcook;
    public static int PriceBoost1;
    public static int PriceBoost2;
    public static int PriceBoost3;
    public static int priceChance;
    public static bool isPlusCoins;
    public static bool isPlusGems;
    public static bool isPostScore;
    public static bool isGetAllLevels;
    public static bool isUnlockAll;
    public static bool isUsedChanceBoost;

    public static int CUS_NUM;

    public static int COINS_LEVEL;

    public static int TIME_LEVEL;
    public static float TIME_CUS;
    public static int STAR;

    public static int STAR1;
    public static int STAR2;
    public static int STAR3;

    public static float timeCoutCombo;

    public static int ID_MC;
    public static int CurBurger;
    public static int NumPizza;
    public static int NeedBurger;

    public static int NUM_FOOD;

    public static int CountListInbox;
    /// <summary>
    /// The Unlock* values here are level thresholds that UsingTestButton compares with strict
    /// less-than against the skip target. UnlockBurger1, UnlockPizza, UnlockCoffee, the BBQ
    /// thresholds, UnlockSnackS, UnlockFood9 and UnlockFood10 are not used by any method in this
    /// class.
    /// </summary>
    public static int UnlockBurger1;
    public static int UnlockBurger2;
    public static int UnlockBurger3;
    public static int UnlockHotdog1;
    public static int UnlockHotdog2;
    public static int UnlockPizza;
    public static int UnlockPotato;
    public static int UnlockCupcake;
    public static int UnlockSnack;
    public static int UnlockCoffee;

    public static int UnlockFish1;
    public static int UnlockFish2;
    public static int UnlockFish3;
    public static int UnlockLobster1;
    public static int UnlockLobster2;
    public static int UnlockSoup;
    public static int UnlockBanhkem1;
    public static int UnlockSnackS;
    public static int UnlockLobster3;

    public static int UnlockBBQMeat1;
    public static int UnlockBBQMeat2;
    public static int UnlockBBQMeat3;
    public static int UnlockBBQShirmp1;
    public static int UnlockBBQShirmp2;
    public static int UnlockBBQCheese;
    public static int UnlockBBQSoup;

    public static int UnlockFood1;
    public static int UnlockFood2;
    public static int UnlockFood3;
    public static int UnlockFood4;
    public static int UnlockFood5;
    public static int UnlockFood6;
    public static int UnlockFood7;
    public static int UnlockFood8;
    public static int UnlockFood9;
    public static int UnlockFood10;

    public static int isShowPopupBoost;
    public static bool isHasInternet;
    public static bool isNeedCus;
    public static bool isGameLose;
    public static bool isGamewin;
    public static bool isRate_Yes;

    public static int CoinsPack1;
    public static int CoinsPack2;
    public static int CoinsPack3;
    public static int CoinsPack4;
    public static int CoinsPack5;
    public static int CoinsPack6;
    public static int CoinsPack7;
    public static int CoinsPack8;
    public static int CoinsPack9;
    public static int CoinsPack10;
    public static int CoinSpecialOffer;
    public static int CoinsWatchShop;

    public static int GemsPack1;
    public static int GemsPack2;
    public static int GemsPack3;
    public static int GemsPack4;
    public static int GemsPack5;
    public static int GemsPack6;
    public static int GemsPack7;
    public static int GemsPack8;
    public static int GemsPack9;
    public static int GemsPack10;
    public static int GemSpecialOffer;
    public static int GemsWatchShop;


    public static int MaxAdsEndgame;
    public static int MaxAdsEndgameTemp;
    public static int countSkip;
    public static int WatchAds;
    public static int MaxWatchAds;
    public static int MaxWatchShop;
    public static int WatchAdsShop;

    //FLASH SALE
    public static bool isShowCustomerAds = false;
    public static bool isShowSPO = false;
    public static bool isClickUpgrade = false;


    public static int CoinsPack1Sales;
    public static int CoinsPack2Sales;
    public static int CoinsPack3Sales;
    public static int CoinsPack4Sales;
    public static int CoinsPack5Sales;
    public static int CoinsPack6Sales;
    public static int CoinsPack7Sales;
    public static int CoinsPack8Sales;
    public static int CoinsPack9Sales;
    public static int CoinsPack10Sales;

    public static int GemsPack1Sales;
    public static int GemsPack2Sales;
    public static int GemsPack3Sales;
    public static int GemsPack4Sales;
    public static int GemsPack5Sales;
    public static int GemsPack6Sales;
    public static int GemsPack7Sales;
    public static int GemsPack8Sales;
    public static int GemsPack9Sales;
    public static int GemsPack10Sales;

    public static int CoinsPack1SalesOff;
    public static int CoinsPack2SalesOff;
    public static int CoinsPack3SalesOff;
    public static int CoinsPack4SalesOff;
    public static int CoinsPack5SalesOff;
    public static int CoinsPack6SalesOff;
    public static int CoinsPack7SalesOff;

    public static int GemsPack1SalesOff;
    public static int GemsPack2SalesOff;
    public static int GemsPack3SalesOff;
    public static int GemsPack4SalesOff;
    public static int GemsPack5SalesOff;
    public static int GemsPack6SalesOff;
    public static int GemsPack7SalesOff;



    //Reward when win game
    public static int rewardVideoGameWin;

    public static int CoinsTIP_PAYMENT = 0;
    /// <summary>
    /// Chooses the branch in UsingBoostCook. The default 0 matches none of its cases.
    /// </summary>
    public static int IDRestaurant = 0;

    public static int Coins_Payment;
    public static string textThanks;
    public static int coinThanks;
    public static int Customerads_coins;
    public static int Customerads_gems;
    public static int Customerads_HeartIntinifi;
    public static int Customerads_Boost1;
    public static int Customerads_Boost2;
    public static int Customerads_Boost3;
    public static int Customerads_Boost4;
    public static int Customerads_Boost5;
    public static int Customerads_Boost6;
    public static int Customerads_Boost7;
    public static int Customerads_Boost8;
    public static int Customerads_Heart;
    public static int Customerads_State;


    public static int Per_customerAds_coins;
    public static int Per_customerAds_gem;
    public static int Per_customerAds_heart;
    public static int Per_customerAds_boost1;
    public static int Per_customerAds_boost2;
    public static int Per_customerAds_boost3;
    public static int Per_customerAds_boost4;
    public static int Per_customerAds_boost5;
    public static int Per_customerAds_boost6;
    public static int Per_customerAds_boost7;
    public static int Per_customerAds_boost8;


    public static int Bonus3Star;
    public static int CoinsBonus3Star;

    /// <summary>
    /// _boostSpeed is a percentage applied to TimeWalkChar in UsingBoostSpeed, and TimeBoostCook is
    /// copied into every cook timing in UsingBoostCook. Both are 0 until assigned. A zero
    /// _boostSpeed would make the run time 0, and a zero TimeBoostCook would make the cook timings
    /// 0.
    /// </summary>
    public static float _boostSpeed;
    public static float TimeWait;
    public static float TimeBoostCook;
    public static bool isHeart;

    // start pack

    public static bool isAdsStaterPack;
    public static int CoinStarterPack;
    public static int GemStarterPack;

    public static int videoGem1;
    public static int videoGem2;
    public static int videoGem3;
    public static int videoGem4;
    public static int videoGem5;

    public static int videoBoost1;
    public static int videoBoost2;

    public static int Per_gems2;
    public static int Per_gems3;
    public static int Per_gems4;
    public static int Per_gems5;

    public static bool isTutorial;
    public static bool clickBuyShop;

    /// <summary>
    /// None of these sprite and id lists has an initializer. They stay null until another class
    /// assigns them.
    /// </summary>
    public static List<Sprite> LstPagemapBunde;
    public static List<Sprite> LstIconResBundle;
    public static List<Sprite> LstBGBBQ;
    public static List<Sprite> LstBGSeafood;
    public static List<Sprite> LstBGSteakhouse;

    public static List<int> LstCusID;

    public static List<string> LstUsingBoost;


    /// <summary>
    /// The gameplay screen's popup wins when both UI handlers exist. If neither is alive, nothing
    /// is shown and the call is silently ignored.
    /// </summary>
    public static void showNoInternetPopup()
    {
        if (UIGamePlayHandle.Instance)
            UIGamePlayHandle.Instance.OnInitNoInternet();
        else if (UIMapHandle.Instance)
            UIMapHandle.Instance.OnInitUINoInternet();
    }


    /// <summary>
    /// The notification id is drawn from Unity's integer Random.Range, whose upper bound is
    /// exclusive. Ids therefore fall in 0 to int.MaxValue-1, and repeated calls are unlikely to
    /// replace one another. The delay is the given number of seconds from now.
    /// </summary>
    public static void showLocalNotification(string content, float numberSeconds, int day)
    {
        var notification = new NotificationParams
        {
            Id = UnityEngine.Random.Range(0, int.MaxValue),
            Delay = TimeSpan.FromSeconds(numberSeconds),
            Title = "Crazy Cooking",
            Message = content,
            Sound = true,
            Vibrate = true,
            Light = true,
            SmallIcon = NotificationIcon.Heart,
            SmallIconColor = new Color(0, 0.5f, 0),
            LargeIcon = "app_icon"
        };
        NotificationManager.SendCustom(notification);
    }

    public static void ScheduleNotification(float numberMinutes, string content)
    {

    }

    public static void RegisterForNotification()
    {

    }

    /// <summary>
    /// Any stored value above 0 counts as saved, and a missing key reads as 0, so false. It reads
    /// PlayerPrefs directly, while the setter below writes through UserDataUtils.
    /// </summary>
    public static bool IsSaveOneSignalID()
    {
        return PlayerPrefs.GetInt("is_save_onesignal_user_id", 0) > 0;
    }

    /// <summary>
    /// Stores 1 or 0, then calls PlayerPrefs.Save so the flag is flushed at once instead of waiting
    /// for a normal application exit.
    /// </summary>
    public static void SetIsSaveOneSignalID(bool isSave)
    {
        UserDataUtils.SetInt("is_save_onesignal_user_id", isSave ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Stores the id string, then calls PlayerPrefs.Save to flush it at once. GetOneSignalUserID
    /// returns "" until an id has been stored.
    /// </summary>
    public static void SaveOneSignalUserID(string user_id)
    {
        UserDataUtils.SetString("onesignal_user_id", user_id);
        PlayerPrefs.Save();
    }

    public static string GetOneSignalUserID()
    {
        return PlayerPrefs.GetString("onesignal_user_id", "");
    }

    /// <summary>
    /// A missing key throws KeyNotFoundException and a null key throws ArgumentNullException. Both
    /// are caught, so callers get 0f and cannot tell an absent price from a zero price.
    /// </summary>
    public static float getIAPPriceInt(string key)
    {
        try
        {
            return _priceDictionary[key];
        }
        catch (Exception)
        {
            return 0f;
        }
    }

    /// <summary>
    /// Returns "" for a missing or null key. A caller that needs a visible fallback should use
    /// setIAPPriceText with a default.
    /// </summary>
    public static string getIAPPriceText(string key)
    {
        try
        {
            return localPriceDictionary[key];
        }
        catch (Exception)
        {
            return "";
        }
    }

    /// <summary>
    /// Starts from default_value and overwrites it only when the lookup succeeds. Only the lookup
    /// is inside the try, so a null text throws at the assignment.
    /// </summary>
    public static void setIAPPriceText(Text text, string key, string default_value)
    {
        string result = default_value;
        try
        {
            result = localPriceDictionary[key];
        }
        catch (Exception)
        {

        }
        text.text = result;

    }

    /// <summary>
    /// Returns a constant and does not inspect the running platform.
    /// </summary>
    public static string GetOSType()
    {
        return "ANDROID";
    }

    public static bool isPauseSound_inGame = false;

    /// <summary>
    /// Left-pads to four digits: 7 becomes "0007", 42 becomes "0042", 123 becomes "0123", and 1234
    /// or more is printed as is. A negative value takes the first branch, so -5 becomes "000-5".
    /// </summary>
    public static string GetLevelTrackingFormat(int level)
    {
        if (level < 10)
            return "000" + level;
        else if (level < 100)
            return "00" + level;
        else if (level < 1000)
            return "0" + level;
        else return "" + level;
    }

    /// <summary>
    /// Builds a fresh dictionary of current upgrade levels. Each property read goes back to
    /// storage, so this costs one read per key. MaxAdsEndgameTemp is included from its in-memory
    /// field. Microware_Up and Pizza_up are not part of the snapshot, so a restore leaves them
    /// unchanged.
    /// </summary>
    public static Dictionary<string, int> GetUpgradeState()
    {
        Dictionary<string, int> listUpgrade = new Dictionary<string, int>();
        listUpgrade["MaxAdsEndgameTemp"] = MaxAdsEndgameTemp;
        listUpgrade["Pan_Burger_Up"] = Pan_Burger_Up;
        listUpgrade["Pan_Hotdog_Up"] = Pan_Hotdog_Up;
        listUpgrade["Machine_Coffee_Up"] = Machine_Coffee_Up;
        listUpgrade["Machine_Fried_Up"] = Machine_Fried_Up;
        listUpgrade["Bun_Burger_Up"] = Bun_Burger_Up;
        listUpgrade["Meat_Up"] = Meat_Up;
        listUpgrade["Lectuce_Up"] = Lectuce_Up;
        listUpgrade["Tomato_Up"] = Tomato_Up;
        listUpgrade["Bun_Hotdog_Up"] = Bun_Hotdog_Up;
        listUpgrade["Sausage_Up"] = Sausage_Up;
        listUpgrade["Chetkup_Up"] = Chetkup_Up;
        listUpgrade["Fried_Up"] = Fried_Up;
        listUpgrade["Cupcake_Up"] = Cupcake_Up;
        listUpgrade["Snack_Up"] = Snack_Up;
        listUpgrade["Coffee_Up"] = Coffee_Up;
        listUpgrade["Pan_Fish_Up"] = Pan_Fish_Up;
        listUpgrade["Fish_Up"] = Fish_Up;
        listUpgrade["Lobster_Lemon_Up"] = Lobster_Lemon_Up;
        listUpgrade["Fish_Vegie_Up"] = Fish_Vegie_Up;
        listUpgrade["Pan_Lobster_Up"] = Pan_Lobster_Up;
        listUpgrade["Lobster_Up"] = Lobster_Up;
        listUpgrade["Lobster_Salad_Up"] = Lobster_Salad_Up;
        listUpgrade["Fish_Sauce_Up"] = Fish_Sauce_Up;
        listUpgrade["Coca_Up"] = Coca_Up;
        listUpgrade["Machine_Soda_Up"] = Machine_Soda_Up;
        listUpgrade["Pan_Soup_Up"] = Pan_Soup_Up;
        listUpgrade["Soup_Up"] = Soup_Up;
        listUpgrade["Machine_Votka_Up"] = Machine_Votka_Up;
        listUpgrade["Pan_Meat_Up"] = Pan_Meat_Up;
        listUpgrade["Pan_Chicken_Up"] = Pan_Chicken_Up;
        listUpgrade["Pot_Soup_Up"] = Pot_Soup_Up;
        listUpgrade["Bittet_Up"] = Bittet_Up;
        listUpgrade["Mangtay_Up"] = Mangtay_Up;
        listUpgrade["Bap_Up"] = Bap_Up;
        listUpgrade["SotBittet_Up"] = SotBittet_Up;
        listUpgrade["Duiga_Up"] = Duiga_Up;
        listUpgrade["Khoaitay_Up"] = Khoaitay_Up;
        listUpgrade["Rauga_Up"] = Rauga_Up;
        listUpgrade["Tuongot_Up"] = Tuongot_Up;
        listUpgrade["Votka_Up"] = Votka_Up;
        listUpgrade["BBQMachineBeer_Up"] = BBQMachineBeer_Up;
        listUpgrade["BBQPanMeat_up"] = BBQPanMeat_up;
        listUpgrade["BBQPanShirmp_Up"] = BBQPanShirmp_Up;
        listUpgrade["BBQPotSoup_Up"] = BBQPotSoup_Up;
        listUpgrade["BBQMeat_Up"] = BBQMeat_Up;
        listUpgrade["BBQCorn_Up"] = BBQCorn_Up;
        listUpgrade["BBQChili_Up"] = BBQChili_Up;
        listUpgrade["BBQSuppose_Up"] = BBQSuppose_Up;
        listUpgrade["BBQShirmp_Up"] = BBQShirmp_Up;
        listUpgrade["BBQCucumber_Up"] = BBQCucumber_Up;
        listUpgrade["BBQLemon_Up"] = BBQLemon_Up;
        listUpgrade["BBQBeer_Up"] = BBQBeer_Up;
        listUpgrade["BBQSoup_Up"] = BBQSoup_Up;

        return listUpgrade;
    }

    /// <summary>
    /// Applies a snapshot shaped like GetUpgradeState's result. A null or empty map does nothing,
    /// keys absent from the map keep their current level, and unknown keys are ignored. Each level
    /// goes through its property setter, so it is persisted as it is assigned.
    /// </summary>
    public static void resetUpdgradeConfig(Dictionary<string, int> listUpgrade)
    {
        if (listUpgrade == null || listUpgrade.Count == 0) return;
        // MaxAdsEndgameTemp is a plain field, not a storage-backed property. It is therefore both
        // assigned and written to storage explicitly, so the restored value survives a restart.
        if (listUpgrade.ContainsKey("MaxAdsEndgameTemp"))
        {
            MaxAdsEndgameTemp = listUpgrade["MaxAdsEndgameTemp"];
            UserDataUtils.SetInt("MaxAdsEndgameTemp", MaxAdsEndgameTemp);
        }
        if (listUpgrade.ContainsKey("Pan_Burger_Up"))
        {
            Pan_Burger_Up = listUpgrade["Pan_Burger_Up"];
        }
        if (listUpgrade.ContainsKey("Pan_Hotdog_Up"))
        {
            Pan_Hotdog_Up = listUpgrade["Pan_Hotdog_Up"];
        }
        if (listUpgrade.ContainsKey("Machine_Coffee_Up"))
        {
            Machine_Coffee_Up = listUpgrade["Machine_Coffee_Up"];
        }
        if (listUpgrade.ContainsKey("Machine_Fried_Up"))
        {
            Machine_Fried_Up = listUpgrade["Machine_Fried_Up"];
        }
        if (listUpgrade.ContainsKey("Bun_Burger_Up"))
        {
            Bun_Burger_Up = listUpgrade["Bun_Burger_Up"];
        }
        if (listUpgrade.ContainsKey("Meat_Up"))
        {
            Meat_Up = listUpgrade["Meat_Up"];
        }
        if (listUpgrade.ContainsKey("Lectuce_Up"))
        {
            Lectuce_Up = listUpgrade["Lectuce_Up"];
        }
        if (listUpgrade.ContainsKey("Tomato_Up"))
        {
            Tomato_Up = listUpgrade["Tomato_Up"];
        }
        if (listUpgrade.ContainsKey("Bun_Hotdog_Up"))
        {
            Bun_Hotdog_Up = listUpgrade["Bun_Hotdog_Up"];
        }
        if (listUpgrade.ContainsKey("Sausage_Up"))
        {
            Sausage_Up = listUpgrade["Sausage_Up"];
        }
        if (listUpgrade.ContainsKey("Chetkup_Up"))
        {
            Chetkup_Up = listUpgrade["Chetkup_Up"];
        }
        if (listUpgrade.ContainsKey("Fried_Up"))
        {
            Fried_Up = listUpgrade["Fried_Up"];
        }
        if (listUpgrade.ContainsKey("Cupcake_Up"))
        {
            Cupcake_Up = listUpgrade["Cupcake_Up"];
        }
        if (listUpgrade.ContainsKey("Snack_Up"))
        {
            Snack_Up = listUpgrade["Snack_Up"];
        }
        if (listUpgrade.ContainsKey("Coffee_Up"))
        {
            Coffee_Up = listUpgrade["Coffee_Up"];
        }
        if (listUpgrade.ContainsKey("Pan_Fish_Up"))
        {
            Pan_Fish_Up = listUpgrade["Pan_Fish_Up"];
        }
        if (listUpgrade.ContainsKey("Fish_Up"))
        {
            Fish_Up = listUpgrade["Fish_Up"];
        }
        if (listUpgrade.ContainsKey("Lobster_Lemon_Up"))
        {
            Lobster_Lemon_Up = listUpgrade["Lobster_Lemon_Up"];
        }
        if (listUpgrade.ContainsKey("Fish_Vegie_Up"))
        {
            Fish_Vegie_Up = listUpgrade["Fish_Vegie_Up"];
        }
        if (listUpgrade.ContainsKey("Pan_Lobster_Up"))
        {
            Pan_Lobster_Up = listUpgrade["Pan_Lobster_Up"];
        }
        if (listUpgrade.ContainsKey("Lobster_Up"))
        {
            Lobster_Up = listUpgrade["Lobster_Up"];
        }
        if (listUpgrade.ContainsKey("Lobster_Salad_Up"))
        {
            Lobster_Salad_Up = listUpgrade["Lobster_Salad_Up"];
        }
        if (listUpgrade.ContainsKey("Fish_Sauce_Up"))
        {
            Fish_Sauce_Up = listUpgrade["Fish_Sauce_Up"];
        }
        if (listUpgrade.ContainsKey("Coca_Up"))
        {
            Coca_Up = listUpgrade["Coca_Up"];
        }
        if (listUpgrade.ContainsKey("Machine_Soda_Up"))
        {
            Machine_Soda_Up = listUpgrade["Machine_Soda_Up"];
        }
        if (listUpgrade.ContainsKey("Pan_Soup_Up"))
        {
            Pan_Soup_Up = listUpgrade["Pan_Soup_Up"];
        }
        if (listUpgrade.ContainsKey("Soup_Up"))
        {
            Soup_Up = listUpgrade["Soup_Up"];
        }
        if (listUpgrade.ContainsKey("Machine_Votka_Up"))
        {
            Machine_Votka_Up = listUpgrade["Machine_Votka_Up"];
        }
        if (listUpgrade.ContainsKey("Pan_Meat_Up"))
        {
            Pan_Meat_Up = listUpgrade["Pan_Meat_Up"];
        }
        if (listUpgrade.ContainsKey("Pan_Chicken_Up"))
        {
            Pan_Chicken_Up = listUpgrade["Pan_Chicken_Up"];
        }
        if (listUpgrade.ContainsKey("Pot_Soup_Up"))
        {
            Pot_Soup_Up = listUpgrade["Pot_Soup_Up"];
        }
        if (listUpgrade.ContainsKey("Bittet_Up"))
        {
            Bittet_Up = listUpgrade["Bittet_Up"];
        }
        if (listUpgrade.ContainsKey("Mangtay_Up"))
        {
            Mangtay_Up = listUpgrade["Mangtay_Up"];
        }
        if (listUpgrade.ContainsKey("Bap_Up"))
        {
            Bap_Up = listUpgrade["Bap_Up"];
        }
        if (listUpgrade.ContainsKey("SotBittet_Up"))
        {
            SotBittet_Up = listUpgrade["SotBittet_Up"];
        }
        if (listUpgrade.ContainsKey("Duiga_Up"))
        {
            Duiga_Up = listUpgrade["Duiga_Up"];
        }
        if (listUpgrade.ContainsKey("Khoaitay_Up"))
        {
            Khoaitay_Up = listUpgrade["Khoaitay_Up"];
        }
        if (listUpgrade.ContainsKey("Rauga_Up"))
        {
            Rauga_Up = listUpgrade["Rauga_Up"];
        }
        if (listUpgrade.ContainsKey("Tuongot_Up"))
        {
            Tuongot_Up = listUpgrade["Tuongot_Up"];
        }
        if (listUpgrade.ContainsKey("Votka_Up"))
        {
            Votka_Up = listUpgrade["Votka_Up"];
        }
        if (listUpgrade.ContainsKey("BBQMachineBeer_Up"))
        {
            BBQMachineBeer_Up = listUpgrade["BBQMachineBeer_Up"];
        }
        if (listUpgrade.ContainsKey("BBQPanMeat_up"))
        {
            BBQPanMeat_up = listUpgrade["BBQPanMeat_up"];
        }
        if (listUpgrade.ContainsKey("BBQPanShirmp_Up"))
        {
            BBQPanShirmp_Up = listUpgrade["BBQPanShirmp_Up"];
        }
        if (listUpgrade.ContainsKey("BBQPotSoup_Up"))
        {
            BBQPotSoup_Up = listUpgrade["BBQPotSoup_Up"];
        }
        if (listUpgrade.ContainsKey("BBQMeat_Up"))
        {
            BBQMeat_Up = listUpgrade["BBQMeat_Up"];
        }
        if (listUpgrade.ContainsKey("BBQCorn_Up"))
        {
            BBQCorn_Up = listUpgrade["BBQCorn_Up"];
        }
        if (listUpgrade.ContainsKey("BBQChili_Up"))
        {
            BBQChili_Up = listUpgrade["BBQChili_Up"];
        }
        if (listUpgrade.ContainsKey("BBQSuppose_Up"))
        {
            BBQSuppose_Up = listUpgrade["BBQSuppose_Up"];
        }
        if (listUpgrade.ContainsKey("BBQShirmp_Up"))
        {
            BBQShirmp_Up = listUpgrade["BBQShirmp_Up"];
        }
        if (listUpgrade.ContainsKey("BBQCucumber_Up"))
        {
            BBQCucumber_Up = listUpgrade["BBQCucumber_Up"];
        }
        if (listUpgrade.ContainsKey("BBQLemon_Up"))
        {
            BBQLemon_Up = listUpgrade["BBQLemon_Up"];
        }
        if (listUpgrade.ContainsKey("BBQBeer_Up"))
        {
            BBQBeer_Up = listUpgrade["BBQBeer_Up"];
        }
        if (listUpgrade.ContainsKey("BBQSoup_Up"))
        {
            BBQSoup_Up = listUpgrade["BBQSoup_Up"];
        }
    }
}
