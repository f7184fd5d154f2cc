using Firebase.RemoteConfig;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
#if FB_ACTIVE
using Facebook.Unity;
#endif

public class GameConstan
{

    public const int Test = 1;
    public static int[] XP = new int[] { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };
    public static int[] unlockFood = new int[] { 3, 4, 5, 6, 7, 8, 32, 33, 34, 35, 36 };

    public static bool activeUpgrade = false;

    public static bool whenNoheart = false;

    public static bool watchAds1 = false;
    public static bool watchAds = false;
    public static bool watchAds3 = false;

    public static string dataName = "DataCSC_142.db";

    public static string dataNameTemp = "DataCSC_142_Temp.db";


    public const string databasePath = "URI=file:";
    public const string path = "jar:file:";


    public const string keyBoostShopHeart = "BoostShopHeart";

    public static int totallMissionDone = 0;

    #region ID_RESTAURANT
    public static int id_BBQ = 11;
    public static int id_burger = 3;
    public static int id_seadfood = 4;
    public static int id_steakhouse = 5;
    public static int id_map = 2;
    public static int id_menu = 1;
    #endregion

    #region Configration
    public const int coinRecycleBin = 3;
    public const int MaxUpgrade = 3;
    public const int levelTutorialUpgrade = 5;
    public const int timeCoutHeart = 30 * 60;

    #endregion

    #region id_scene
    public const int id_scene_menu = 1;
    public const int id_scene_map = 2;
    public const int id_scene_gameplay = 3;
    public const int id_scene_BBQ = 4;
    public const int id_scene_seafood = 5;
    public const int id_scene_steakhouse = 6;
    public const int id_scene_gameplayIPAD = 7;
    public const int id_scene_BBQIPAD = 8;
    public const int id_scene_seafoodIPAD = 9;
    public const int id_scene_steakhouseIPAD = 10;
    public const int id_scene_SyncData = 11;
    public const int time_run_animation_loading = 0;
    #endregion

    #region Time_Cooking_Burger
    public const int time_cookCheese = 3;
    #endregion

    #region Gems
    public const int gem_buyCus = 2;
    public const int gem_buyTime = 2;
    public const int gem_buyBoost = 5;
    #endregion
    #region Id_mission
    public const string Mission_No1 = "SERVE";
    public const string Mission_No2 = "DRINK";
    public const string Mission_No3 = "SANDWICH";
    public const string Mission_No4 = "COINS";
    public const string Mission_No5 = "TIPS";
    public const string Mission_No6 = "LOSE";
    public const string Mission_No7 = "THROW";
    #endregion
    #region Array Tutorial
    public const int level_TimeNoItemBurn = 6;
    public const int level_CustomerNoItemBurn = 11;
    public const int level_CustomerNoCustomerLeft = 5;
    public const int level_TimeNoCustomerLeft = 8;
    public const int level_CustomerHeartNoCustomerLeft = 14;
    public const int level_NoItemsRecycleBin = 12;
    #endregion

    #region Time_show_ads_when_Revive
    public const string NumberVersionCode = "16";
    public const string NumberBuild = "TestModeBuild";
    public const string NumberVersion = "TestModeVersion";

    public const int API_GAME_ID = 1;

    public const int level_Rest1 = 30;
    public const int level_Rest2 = 70;
    public const int level_Rest3 = 110;
    public const int level_Rest4 = 150;
    #endregion

    #region IAP

    public const string APP_BUNDLE_ID = "com.belronex.CookingStarChef";
    public const string IAP_2500_COINS = "com.belronex.cookingstarchef.coinpack1";
    public const string IAP_5000_COINS = "com.belronex.cookingstarchef.coinpack2";
    public const string IAP_15000_COINS = "com.belronex.cookingstarchef.coinpack3";
    public const string IAP_30000_COINS = "com.belronex.cookingstarchef.coinpack4";
    public const string IAP_50000_COINS = "com.belronex.cookingstarchef.coinpack5";
    public const string IAP_100000_COINS = "com.belronex.cookingstarchef.coinpack6";
    public const string IAP_10_GEMS = "com.belronex.cookingstarchef.gempack1";
    public const string IAP_35_GEMS = "com.belronex.cookingstarchef.gempack2";
    public const string IAP_125_GEMS = "com.belronex.cookingstarchef.gempack3";
    public const string IAP_300_GEMS = "com.belronex.cookingstarchef.gempack4";
    public const string IAP_1000_GEMS = "com.belronex.cookingstarchef.gempack5";
    public const string IAP_2500_GEMS = "com.belronex.cookingstarchef.gempack6";

    public const string IAP_BONUS = "com.belronex.cheffevercombopack";
    public const string IAP_STARTERPARK = "com.belronex.cookingstarchef.starterpark";
    //Sale off
    public const string IAP_STARTERPARK_SALESOFF = "com.belronex.cookingstarchef.starterparksaleoff";
    public const string IAP_CHEF_COMBO_PACK = "com.belronex.cookingstarchef.packx2";
    public const string IAP_SPECIAL_OFFER = "com.belronex.specialoffer";
    public const string IAP_SPECIAL_OFFER_SALEOFF = "com.belronex.specialoffersaleoff";
    public const string IAP_Sous_Chef_Pack = "com.belronex.cookingstarchef.combo3";
    public const string IAP_Apprentice_Pack = "com.belronex.cookingstarchef.combo4";
    #endregion
    #region PLIST VARIABLE
    public const string URL_UPDATE = "http://onelink.to/csc_hc";

    public const string PATH_DATABASE = "PATH_DATABASE";
    public const string PATH_DATABASEController = "PATH_DATABASEController";

    public const string KEY_VERSION_CODE = "Version";
    public const string KEY_FORCE_UPDATE = "ForceUpdate";

    public const string KEY_INDEX_GAME_LOST = "indextGameLost";
    public const string KEY_INDEX_GAME_WIN = "IndextGameWin";


    public const string KEY_PLIST_ON = "ON";
    public const string KEY_PLIST_OFF = "OFF";
    public const string KEY_ALREADY_RATE_GAME = "isAlreadyRateGame";

    public static bool gemChoose;
    public static bool coinChoose;
    public const string NameGame = "Crazy Cooking";

    public const string score_level_1 = "score_level_1";

    public const string custom_popup_name = "custom_popup_name";
    public const string custom_popup_text = "custom_popup_text";
    public const string custom_popup_url = "custom_popup_url";
    public const string custom_popup_canShow = "CanshowCustomPopup";
    public const string showCustomPopUp = "ShowCustomPopUp";
    public const string showCustomPopUpInday = "ShowCustomPopUpInday";



    public const string KEY_CONTENT_PLIST = "KEY_CONTENT_PLIST";
    public const string KEY_CONTENT_XML = "KEY_CONTENT_XML";

    public const string KEY_ADS_SHOW = "AdsShowEvery";
    public const string KEY_SP_SHOW = "SPShowEvery";
    public const string KEY_SBR_SHOW = "SBRShowEvery";
    public const string KEY_Number_Open_GameMenu = "NumberOpenGame";

    public static int LevelUnlockWhenNoHeart = 0;
    public const string TestMode_PN = "TestMode_PN";

    public static bool HeatChoo = false;
    public static bool GemChoo = false;
    // ReviewPopup
    public const string rateCounter1 = "rateCounter1";
    public const string rateCounter2 = "rateCounter2";
    public const string CanRate_ = "CanRate_";
    public const string RateSystem = "RateSystem";
    public const string rateTextStand = "rateTextStand";
    public const string rateText = "rateText";

    public const string AdsOnPause = "AdsOnPause";
    public const string AdsOnMenu = "AdsOnMenu";

    public const string numberGemReward = "numberGemReward";
    public const string numberCoinReward = "numberCoinReward";

    public const string disAbleTimeHeart = "disAbleTimeHeart";
    public const string timeCountedHeart = "timeCountHeart";

    public const string CongratualationText = "CongratualationText";
    public const string numberGemRewardCongRat = "numberGemRewardCongRat";
    public const string numberCoinRewardCongRat = "numberCoinRewardCongRat";

    public const string highScore = "highScoreLevel";

    public const string isLoginFB = "isLoginFB";
    public const string isLikeFB = "isLikeFB";
    public const string isReward5GemFB = "isReward5GemFB";
    public const int number_top_FB_leaderbroad = 3;

    public const string addHeartFisrtTime = "addHeartFisrtTime";
    public const string pushOneSignal = "pushOneSignal";

    #endregion

    #region CoutDownBoost
    public const float _timeAds = 5.0f;
    public const float _timeAdsForHeart = 30.0f;
    #endregion


    public static bool CloseGameobject = false;

    #region isGoldReward
    public static bool isGemReward = false;

    public static bool isHeartReward = false;

    public static bool UpgradeRestBurger = false;
    public static bool UpgradeRestBBQ = false;
    public static bool UpgradeRestSeafood = false;
    public static bool UpgradeRestStekHouse = false;

    #endregion

    public static bool _gameLostShow = false;

    public static bool internetAvailable = true;
    
    #region Methods

    public static bool compareString(string oldVersion, string newVersion)
    {
        bool isForceUpdate = false;

        string[] oldV = oldVersion.Split('.');
        string[] newV = newVersion.Split('.');

        if (oldV.Length == newV.Length)
        {
            for (int i = 0; i < newV.Length; ++i)
            {
                if (int.Parse(oldV[i]) > int.Parse(newV[i]))
                {
                    isForceUpdate = false;
                    break;
                }
                else if (int.Parse(oldV[i]) < int.Parse(newV[i]))
                {
                    isForceUpdate = true;
                    break;
                }
            }
        }
        else if (oldV.Length < newV.Length)
        {
            for (int i = 0; i < newV.Length; ++i)
            {
                if (i < oldV.Length)
                {
                    if (int.Parse(oldV[i]) > int.Parse(newV[i]))
                    {
                        isForceUpdate = false;
                        break;
                    }
                    else if (int.Parse(oldV[i]) < int.Parse(newV[i]))
                    {
                        isForceUpdate = true;
                        break;
                    }
                }
                else
                {
                    if (!isForceUpdate)
                    {
                        isForceUpdate = true;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < newV.Length; ++i)
            {
                if(int.Parse(newV[i]) > int.Parse(oldV[i]))
                {
                    isForceUpdate = true;
                    break;
                }
                if (int.Parse(newV[i]) < int.Parse(oldV[i]))
                {
                    isForceUpdate = false;
                    break;
                }
            }  
        }

        return isForceUpdate;
    }

    public static int GetCoin()
    {
        return PlayerPrefsX.GetInt("PlayerCoins", 0);
    }
    public static void SetCoin(int coin)
    {
        UserDataUtils.SetInt("PlayerCoins", coin);
        PlayerPrefs.Save();
        MyFirebaseTracking.SetUserProperties("PlayerCoins", GetCoin()+"");
        if(TopBarMap.Instance)
            TopBarMap.Instance.updateCoinGem();
    }
    public static int GetGem()
    {
        return PlayerPrefsX.GetInt("PlayerGems1", 0);
    }

    
    public static void SetGem(int gem)
    {
        UserDataUtils.SetInt("PlayerGems1", gem);
        PlayerPrefs.Save();
        MyFirebaseTracking.SetUserProperties("PlayerGems1", GetGem() + "");
        if (UICupcakeBtnHandle.Instance)
            UICupcakeBtnHandle.Instance.checkUpgradeCupcake();
        if(TopBarMap.Instance)
        TopBarMap.Instance.updateCoinGem();
    }
    public static int GetHeart()
    {
        maxHeart = 5;
        int heart = PlayerPrefsX.GetInt("PlayerHeart", 5);
        if (heart < 0)
        {
            heart = 0;
            UserDataUtils.SetInt("PlayerHeart", 0);
        }
        if(heart > maxHeart)
        {
            heart = maxHeart;
        }
        return heart;
        
    }
    public static int maxHeart = 5;

    public static int getMaxLevelPassed()
    {
        int playerlevel = PlayerPrefs.GetInt("Levels", 1);
        return playerlevel;
    }


    public static void setMaxLevelPassed(int level, bool force)
    {
        if (force)
        {
            UserDataUtils.SetInt("Levels", level);
        }
        else
        {
            if (level > getMaxLevelPassed())
            {
                UserDataUtils.SetInt("Levels", level);
            }
        }
    }

    public static List<int> getListLevelStarPassed()
    {
        List<int> lstAllStars = new List<int>();
        int maxlevel = getMaxLevelPassed();
        for (int i = 1; i <= maxlevel; i++)
        {
            lstAllStars.Add(PlayerPrefs.GetInt("numberStar" + i, 0));
        }
        return lstAllStars;
    }

    public static void resetListLevelStarPassed(List<int> listStar)
    {
        int maxlevel = getMaxLevelPassed();
        int listStarCount = listStar != null ? listStar.Count : 0;

        if (maxlevel < listStarCount)
        {
            maxlevel = listStarCount;
        }


        for (int i = 1; i <= maxlevel; i++)
        {
            if (i <= listStarCount)
            {
                UserDataUtils.SetInt("numberStar" + i, listStar != null ? listStar[i - 1] : 0);
                GameSetting.LstStar[i - 1] = listStar != null ? listStar[i - 1] : 0;
            }
            else
            {
                UserDataUtils.DeleteKey("numberStar" + i);
                GameSetting.LstStar[i - 1] = 0;
            }

        }
    }

    public static void SetHeart(int heart)
    {
        if (heart < 0)
        {
            heart = 0;
        }
        if (heart > maxHeart)
        {
            heart = maxHeart;
        }
        UserDataUtils.SetInt("PlayerHeart", heart);
        
        PlayerPrefs.Save();
        MyFirebaseTracking.SetUserProperties("PlayerHeart", GetHeart()+"");
    }


    public static void AddCoin(int number, bool refresh = true)
    {

        int coins = GetCoin() + number;
        UserDataUtils.SetInt("PlayerCoins", coins);
        MyFirebaseTracking.SetUserProperties("PlayerCoins", GetCoin() + "");
        if (Singleton<SyncDataServer>.Instance)
        {
            Singleton<SyncDataServer>.Instance.SetNeedDoRequestForceSetupUserInfo(1);
        }
        OnUpdateCoinGemUpgrade();

        if (!refresh)
        {
            return;
        }

        if (TopBarMap.Instance)
            TopBarMap.Instance.updateCoinGem();

    }

    public static void AddGem(int number, bool refresh = true)
    {
        int gem = GetGem() + number;
        UserDataUtils.SetInt("PlayerGems1", gem);
        MyFirebaseTracking.SetUserProperties("PlayerGems1", GetGem() + "");
        if (Singleton<SyncDataServer>.Instance)
        {
            Singleton<SyncDataServer>.Instance.SetNeedDoRequestForceSetupUserInfo(1);
        }
        OnUpdateCoinGemUpgrade();
        if (UICupcakeBtnHandle.Instance)
            UICupcakeBtnHandle.Instance.checkUpgradeCupcake();
        if (!refresh)
        {
            return;
        }

        if (TopBarMap.Instance)
            TopBarMap.Instance.updateCoinGem();
    }

    public static void OnUpdateCoinGemUpgrade()
    {
        if (UIUpgradeHandle.Instance)
        {
            UIUpgradeHandle.Instance.ResetBalance();
        }
        if (UIUpgradeBBQ.Instance)
        {
            UIUpgradeBBQ.Instance.ResetBalance();
        }
        if (UIUpgradeSeafood.Instance)
        {
            UIUpgradeSeafood.Instance.OnRefreshData();
        }
        if (UIUpgradeSteakHouse.Instance)
        {
            UIUpgradeSteakHouse.Instance.OnRefreshData();
        }
    }

    public static void AddHeart(int number)
    {
        maxHeart = 5;
        int hearts = GetHeart() + number;
        if (hearts > maxHeart)
        {
            hearts = maxHeart;
        }
        if (hearts <= 0)
        {
            hearts = 0;
        }
        if (hearts < 6)
        {
            UserDataUtils.SetInt("PlayerHeart", hearts);
        }
        else
        {
            UserDataUtils.SetInt("PlayerHeart", maxHeart);
        }

        MyFirebaseTracking.SetUserProperties("PlayerHeart",  GetHeart()+"");
        if (Singleton<SyncDataServer>.Instance)
        {
            Singleton<SyncDataServer>.Instance.SetNeedDoRequestForceSetupUserInfo(1);
        }
    }


    public static void SetCurrent_XP(int number)
    {
        UserDataUtils.SetInt("CurrentXP", number);
    }
    public static void AddCurrent_XP(int number)
    {
        SetCurrent_XP(GetCurrent_XP() + number);
    }
    public static int GetCurrent_XP()
    {
        return PlayerPrefsX.GetInt("CurrentXP", 0);
    }
    public static string convertTime(float timeLeft)
    {
        string minutes = Mathf.Floor(timeLeft / 60).ToString("00");
        string seconds = (timeLeft % 60).ToString("00");
        return minutes + ":" + seconds;
    }


    public static int GetNumberNotFire()
    {
        return PlayerPrefs.GetInt("BossterNofire", 0);
    }
    public static void AddNumberNotFire(int number)
    {
        int numberNotFire = GetNumberNotFire() + number;
        if (numberNotFire < 0)
        {
            numberNotFire = 0;
        }
        UserDataUtils.SetInt("BossterNofire", numberNotFire);
        if (Singleton<SyncDataServer>.Instance)
        {
            Singleton<SyncDataServer>.Instance.SetNeedDoRequestForceSetupUserInfo(1);
        }
    }

    public static int GetNumberDoubleCoin()
    {
        return PlayerPrefs.GetInt("BossterPrice", 0);
    }

    public static void SetNumberDoubleCoin(int count)
    {
        UserDataUtils.SetInt("BossterPrice", count);
    }

    public static void AddNumberDoubleCoin(int number)
    {
        int doubleCoin = GetNumberDoubleCoin() + number;
        if (doubleCoin < 0)
        {
            doubleCoin = 0;
        }
        UserDataUtils.SetInt("BossterPrice", doubleCoin);
        if (Singleton<SyncDataServer>.Instance)
        {
            Singleton<SyncDataServer>.Instance.SetNeedDoRequestForceSetupUserInfo(1);
        }

    }


    public static int GetNumberFastCook()
    {
        return PlayerPrefs.GetInt("BossterTimer", 0);
    }

    public static void SetNumberFastCook(int count)
    {
        UserDataUtils.SetInt("BossterTimer", count);
    }
    public static void AddNumberFastCook(int number)
    {
        int fastCook = GetNumberFastCook() + number;
        if (fastCook < 0)
        {
            fastCook = 0;
        }
        UserDataUtils.SetInt("BossterTimer", fastCook);
        if (Singleton<SyncDataServer>.Instance)
        {
            Singleton<SyncDataServer>.Instance.SetNeedDoRequestForceSetupUserInfo(1);
        }
    }

    public static void isSaveStar(int star, string level)
    {
        UserDataUtils.SetInt(level, star);
        PlayerPrefs.Save();
    }

    public static int getStar(string level)
    {
        return PlayerPrefs.GetInt(level, 0);
    }

    public static void isSaveSomeThing(string ID)
    {
         UserDataUtils.SetString(ID, ID);
         PlayerPrefs.Save();
    }

    public static void setNumberMission(int number)
    {
        int numberDone = getNumberMission() + number;
        if (numberDone >= 0)
        {
            UserDataUtils.SetInt("Text_mission_done", numberDone);
            PlayerPrefs.Save();
        }
    }

    public static int getNumberMission()
    {
        return PlayerPrefs.GetInt("Text_mission_done", 0);
    }

    public static int GetLanguage()
    {
        return PlayerPrefs.GetInt("Language", 1);
    }

    public static void saveLanguage(int idLanguage)
    {
        UserDataUtils.SetInt("Language", idLanguage);
    }
    
    #endregion

    #region StarRest

    public static bool checkbuyFashionMax = true;
    #endregion

    public static void watchRewardVideoAds(GameObject gObject)
    {
     
    }

    public static bool ClosePupupRewardAdsFreeMenu = false;
    public static bool Earn1GemVideo = false;
    public static bool ClosePopupEarn1GemVideo = false;
}
