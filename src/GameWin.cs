/*
 * Runs the level-complete popup. When enabled, it rates the level from one to three stars using
 * the counter that matches the level type, then saves unlocked levels, stars and high score, and
 * plays a win sound. After a short delay it chains count-up tweens for gems, coins and combo,
 * grants any one-time milestone gems and shows the buttons. The continue button hides the popup
 * and walks a chain of rate prompt, starter pack or special offer, map loading and interstitial
 * ad, while the watch button runs a reward video. Most shared state lives in GameSetting statics
 * and PlayerPrefs, which these methods read and write in sequence.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using GameSupport;
using ExternalModules.UpLTV;
public class GameWin : MonoBehaviour
{
    [SerializeField] Image imgBlack;
    [SerializeField] Text txtGems;
    [SerializeField] Text txtTotal;
    [SerializeField] Text txtCombo;
    [SerializeField] Text txtLevel;
    [SerializeField] Text txtDoubleCoin;
    public GameObject btnContinue;
    public GameObject btnWatch;
    /// <summary>
    /// Assigned in OnEnable, so it points at whichever popup was enabled last.
    /// </summary>
    public static GameWin Instance { get; private set; }
    /// <summary>
    /// star persists across enables: if Type_Level matches no case in OnEnable, the previous value
    /// (0 on first use) is kept.
    /// </summary>
    int i, star = 0;
    int score;
    int numberScore;
    int tip;
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    int total;
    int CountClick = 0;
    private string path = "";
    public ControlStar starEffect;
    int CurrentCoins_Temp = 0;
    public Sprite luckyBoxOn, luckyBoxOff;
    bool checkOpenBox = false;
    bool checkShowTus = false;
    public GameObject popupRewardVideo;
    /// <summary>
    /// Kept across wins; OnEnable clears it, WatchVideo sets it, and ShowLuckyBox reads it to offer
    /// only one reward video per win.
    /// </summary>
    public static int checkTypeBox;
    public static bool isReward;
    #region ShowandHideGamewin

    void HideComplete()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// The backdrop disappears at once while the panel shrinks; deactivating at the end triggers
    /// OnDisable, which cancels any pending delayed animation.
    /// </summary>
    public void HideGamewin()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);


        // SetUpdate(true) lets the tween run on unscaled time, so closing still animates while the
        // game is paused.
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();

        });
    }
    /// <summary>
    /// Two-stage pop-in: scale from zero to startScale with an OutBack ease, then settle to
    /// realScale while the backdrop fades in from fully transparent.
    /// </summary>
    public void ShowGamewin()
    {
        AudioManage.instance.PlaySoundSlide();
        // The position and zero scale are reset on every show, so repeated opens always start the
        // animation from the same state.
        transform.localPosition = new Vector2(0f, 20f);
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(() =>
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }
    #endregion
    void set_activeBtn()
    {
    }
    /// <summary>
    /// Rates and records the win, then starts the delayed reward animation; the whole sequence runs
    /// on every enable, not just once.
    /// </summary>
    void OnEnable()
    {
        Instance = this;
        GameSetting.isShowChane = false;

        txtLevel.text = "LEVEL " + GameSetting.Num_Levels;

        StopSoundClock();

        CurrentCoins_Temp = 0;

        // Both counters go up once per win; checkShowPopUp and OnShowSBR later test them with
        // modulo to decide whether the rate prompt or offer popups are due.
        GameSetting._showRate += 1;
        isReward = false;
        GameSetting._showSP += 1;
        int numberWinAds = PlayerPrefs.GetInt("_NumberWinAds", 0);
        numberWinAds += 1;
        PlayerPrefs.SetInt("_NumberWinAds", numberWinAds);

        GameSetting.isShowCustomerAds = true;
        // Each group of level types is judged by a different counter: coins, likes or dishes.
        // Example with STAR2 = 100 and STAR3 = 200: a counter of 99 gives 1 star, 150 gives 2, and
        // 200 or more gives 3.
        switch (GameSetting.Type_Level)
        {
            case 1:
            case 2:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                {
                    star = 1;

                }
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
                    star = 2;
                }
                break;
            case 3:
            case 10:
            case 12:
            case 13:
            case 15:
                if (GameSetting.Current_Likes < GameSetting.STAR2)
                {
                    star = 1;
                }
                else if (GameSetting.Current_Likes >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
                    star = 2;
                }
                break;
            case 4:
            case 14:
            case 16:
            case 17:
            case 18:
                if (GameSetting.Current_Dishes < GameSetting.STAR2)
                {
                    star = 1;
                }
                else if (GameSetting.Current_Dishes >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
                    star = 2;
                }
                break;
        }
        CurrentCoins_Temp = GameSetting.Current_Coins;
        int levels = GameSetting.Num_Levels + 1;
        checkOpenBox = false;

        // checkOpenBox becomes true only when 3 stars are earned and no 3-star record exists yet
        // for this level. A missing key, or a stored value read with default 1, both count as
        // lower.
        if (star == 3)
        {
            if (!PlayerPrefs.HasKey("numberStar" + GameSetting.Num_Levels))
            {
                checkOpenBox = true;
            }
            else
            {
                if (PlayerPrefsX.GetInt("numberStar" + GameSetting.Num_Levels, 1) < star)
                {
                    checkOpenBox = true;
                }
            }
        }

        // Levels are 1-based. Example: finishing level 4 while "Levels" holds 4 gives 5 > 4, so
        // level 5 is unlocked. The value is clamped so it never passes TOTAL_LEVEL_RESTAURANT.
        if (levels > PlayerPrefsX.GetInt("Levels", 1))
        {
            if (levels > GameSupport.GameData.TOTAL_LEVEL_RESTAURANT)
            {
                levels = GameSupport.GameData.TOTAL_LEVEL_RESTAURANT;
            }
            UserDataUtils.SetInt("Levels", levels);
            // Stars are stored only when they match or beat the saved count, which defaults to 1.
            // LstStar is indexed with Num_Levels - 1 because levels start at 1.
            if (star >= PlayerPrefsX.GetInt("numberStar" + GameSetting.Num_Levels, 1))
            {
                UserDataUtils.SetInt("numberStar" + GameSetting.Num_Levels, star);
                GameSetting.LstStar[GameSetting.Num_Levels - 1] = star;     //update star new level
            }
            PlayerPrefsX.SetBool("openNewLevel", true);
            PlayerPrefs.Save();
        }
        else
        {
            // When replaying an already unlocked level, the star record is updated only if the new
            // result also exceeds GameSetting.STAR.
            if (star > GameSetting.STAR && star >= PlayerPrefsX.GetInt("numberStar" + GameSetting.Num_Levels, 1))
            {
                UserDataUtils.SetInt("numberStar" + GameSetting.Num_Levels, star);
                GameSetting.LstStar[GameSetting.Num_Levels - 1] = star;     //update star level old
            }
        }

        if (score > PlayerPrefsX.GetInt("highScoreLevel" + GameSetting.Num_Levels, 0))
        {
            UserDataUtils.SetInt("highScoreLevel" + GameSetting.Num_Levels, score);
        }
        SoundGameWin();     //Play music
        starEffect.numberStar = star;
        // Bonus3Star is zeroed unless 3 stars were earned for the first time, so the gem count-up
        // shows the bonus only once per level. The delay grows with the star count: 0.25, 0.5 or
        // 0.75 seconds. A star value of 0 starts no animation at all.
        if (star == 1)
        {
            GameSetting.Bonus3Star = 0;
            OnStarEffectGameWin(0.25f);
            return;
        }
        else if (star == 2)
        {
            GameSetting.Bonus3Star = 0;
            OnStarEffectGameWin(0.5f);
            return;
        }
        else if (star == 3)
        {
            if (!checkOpenBox)
            {
                GameSetting.Bonus3Star = 0;
            }
            OnStarEffectGameWin(0.75f);
            return;
        }
    }

    /// <summary>
    /// Only restaurant IDs 1, 3 and 4 have a star object to hide; any other ID leaves it as it is.
    /// </summary>
    void OnHideStarWin()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                Singleton<GamePlay>.Instance.starWin.SetActive(false);
                break;
            case 3:
            case 4:
                Singleton<GameManage>.Instance.starWin.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Does nothing below the upgrade tutorial level. Otherwise it opens the upgrade screen
    /// matching the restaurant ID (1 to 4).
    /// </summary>
    void OnInitUpgrade()
    {
        if (GameSetting.Num_Levels < GameConstan.levelTutorialUpgrade)
            return;
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                UIGamePlayHandle.Instance.onShowUpgradeBurger();
                break;
            case 2:
                UIGamePlayHandle.Instance.onShowUpgradeBBQ();
                break;
            case 3:
                UIGamePlayHandle.Instance.onShowUpgradeSeafood();
                break;
            case 4:
                UIGamePlayHandle.Instance.onShowUpgradeSteakhouse();
                break;
        }
    }
    // Use this for initialization
    void Start()
    {
        txtDoubleCoin.text = GameSetting._countDoubleCoin.ToString();
        var firebaseParams = new Dictionary<string, object>
        {
            {"level_type", GameSetting.Type_Level},
            {"star_win", star}
        };
        MyFirebaseTracking.LevelComplete(firebaseParams);
    }

    int idDelayCall;
    /// <summary>
    /// Both teardown paths cancel the delayed call so beginAnimationWin cannot fire on a closed or
    /// destroyed popup.
    /// </summary>
    private void OnDestroy()
    {
        LeanTween.cancel(idDelayCall);
    }
    private void OnDisable()
    {
        LeanTween.cancel(idDelayCall);
    }
    void OnStarEffectGameWin(float timeDelay)
    {

        // The LeanTween id is stored so OnDisable and OnDestroy can cancel this exact call.
        idDelayCall = LeanTween.delayedCall(timeDelay, beginAnimationWin).id;
    }

    /// <summary>
    /// First link of the reward chain: gems, then coins, then combo, then onCompletedAnim3. Each
    /// tween counts from 0 to its target over 0.5 seconds, and the currency is only credited when
    /// that count finishes.
    /// </summary>
    void PlayTextGem()
    {
        txtGems.text = "";
        int counNum = 0;
        // Each frame the tween writes the interpolated integer into counNum, and OnUpdate shows it
        // with a leading plus sign.
        DOTween.To(() => counNum, X => counNum = X, GameSetting.Bonus3Star, 0.5f).SetUpdate(true).OnUpdate(delegate ()
        {
            txtGems.text = "+" + counNum;
        }).OnComplete(delegate ()
        {
            GameConstan.AddGem(GameSetting.Bonus3Star, true);
            PlayTextCoins();

        });
    }

    void PlayTextCoins()
    {
        txtTotal.text = "";
        int counNum = 0;
        DOTween.To(() => counNum, X => counNum = X, GameSetting.Current_Coins, 0.5f).SetUpdate(true).OnUpdate(delegate ()
        {
            txtTotal.text = "+" + counNum;
        }).OnComplete(delegate ()
        {
            GameConstan.AddCoin(GameSetting.Current_Coins, true);
            PlayTextCombo();
        });
    }
    /// <summary>
    /// Adds a second coin payout after a reward video. int.Parse accepts the leading "+" already in
    /// txtTotal. Example: with Current_Coins at 50 the text "+50" counts up to 100, and another 50
    /// coins are credited on completion, so 100 coins are earned in total.
    /// </summary>
    public void PlayTextDoubleCoins()
    {
        int counNum = int.Parse(txtTotal.text); ;
        DOTween.To(() => counNum, X => counNum = X, GameSetting.Current_Coins * 2, 0.5f).SetUpdate(true).OnUpdate(delegate ()
        {
            txtTotal.text = "+" + counNum;
        }).OnComplete(delegate ()
        {
            GameConstan.AddCoin(GameSetting.Current_Coins, true);
            ShowLuckyBox();
        });
    }
    void PlayTextCombo()
    {
        txtCombo.text = "";
        int counNum = 0;
        DOTween.To(() => counNum, X => counNum = X, GameSetting.Coins_Combo, 0.5f).SetUpdate(true).OnUpdate(delegate ()
        {
            txtCombo.text = "+" + counNum;
        }).OnComplete(delegate ()
        {
            onCompletedAnim3();
        });
    }

    /// <summary>
    /// The congratulation sound is scheduled 1.1 seconds after the gem count-up starts.
    /// </summary>
    void beginAnimationWin()
    {
        PlayTextGem();
        Invoke("OnPlaySound", 1.1f);
    }

    void onCompletedAnim3()
    {
        // Invoke waits on scaled time, while the tweens run on unscaled time. This CancelInvoke
        // drops the sound if it has not played yet, for example while time scale is zero.
        CancelInvoke();
        // Milestone levels each grant a fixed gem count once. The "GetGemsLv" + level key is
        // written after granting, so replaying the level gives nothing. From level 60 on, the key
        // is built from Num_Levels, which produces the same string as the literal written below
        // it.
        switch (GameSetting.Num_Levels)
        {
            case 15:
                if (!PlayerPrefs.HasKey("GetGemsLv15"))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv15", "Ok");
                }
                break;

            case 20:
                if (!PlayerPrefs.HasKey("GetGemsLv20"))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv20", "Ok");
                }
                break;

            case 25:
                if (!PlayerPrefs.HasKey("GetGemsLv25"))
                {
                    GameConstan.AddGem(2, true);
                    UserDataUtils.SetString("GetGemsLv25", "Ok");
                }
                break;

            case 30:
                if (!PlayerPrefs.HasKey("GetGemsLv30"))
                {
                    GameConstan.AddGem(3, true);
                    UserDataUtils.SetString("GetGemsLv30", "Ok");
                }
                break;

            case 40:
                if (!PlayerPrefs.HasKey("GetGemsLv40"))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv40", "Ok");
                }
                break;

            case 45:
                if (!PlayerPrefs.HasKey("GetGemsLv45"))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv45", "Ok");
                }
                break;

            case 50:
                if (!PlayerPrefs.HasKey("GetGemsLv50"))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv50", "Ok");
                }
                break;

            case 55:
                if (!PlayerPrefs.HasKey("GetGemsLv55"))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv55", "Ok");
                }
                break;

            case 60:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv60", "Ok");
                }
                break;

            case 65:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(2, true);
                    UserDataUtils.SetString("GetGemsLv65", "Ok");
                }
                break;

            case 70:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(3, true);
                    UserDataUtils.SetString("GetGemsLv70", "Ok");
                }
                break;

            case 75:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv75", "Ok");
                }
                break;

            case 80:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv80", "Ok");
                }
                break;

            case 85:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv85", "Ok");
                }
                break;

            case 90:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv90", "Ok");
                }
                break;

            case 95:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv95", "Ok");
                }
                break;

            case 100:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv100", "Ok");
                }
                break;

            case 105:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(2, true);
                    UserDataUtils.SetString("GetGemsLv105", "Ok");
                }
                break;

            case 110:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(3, true);
                    UserDataUtils.SetString("GetGemsLv110", "Ok");
                }
                break;

            case 120:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv120", "Ok");
                }
                break;

            case 125:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv125", "Ok");
                }
                break;

            case 130:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv130", "Ok");
                }
                break;

            case 135:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv135", "Ok");
                }
                break;

            case 140:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGemsLv140", "Ok");
                }
                break;

            case 145:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(2, true);
                    UserDataUtils.SetString("GetGemsLv145", "Ok");
                }
                break;

            case 150:
                if (!PlayerPrefs.HasKey("GetGemsLv" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(3, true);
                    UserDataUtils.SetString("GetGemsLv150", "Ok");
                }
                break;
        }
        // Runs for every level, milestone or not, so the buttons always appear when the chain
        // ends.
        ShowLuckyBox();
    }

    void OnPlaySound()
    {
        AudioManage.instance.PlayCongrat();
    }
    /// <summary>
    /// Adds a fresh AudioSource each time. Stars 1 and 2 each have their own clip; every other
    /// value, including 3, plays gamewin_3.
    /// </summary>
    void SoundGameWin()
    {
        AudioSource boardAudio = this.gameObject.AddComponent<AudioSource>();
        if (star == 1)
        {
            boardAudio.clip = (AudioClip)Resources.Load("Music/gamewin_1", typeof(AudioClip));
        }
        else if (star == 2)
        {
            boardAudio.clip = (AudioClip)Resources.Load("Music/gamewin_2", typeof(AudioClip));
        }
        else
        {
            boardAudio.clip = (AudioClip)Resources.Load("Music/gamewin_3", typeof(AudioClip));
        }
        boardAudio.loop = false;
        boardAudio.Play();

    }
    /// <summary>
    /// From level 5 on, and only without the NoAds key, each continue press is counted and saved.
    /// showAdsGameWin uses this count to decide when an interstitial is due.
    /// </summary>
    public void btnGameWin()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameSetting.Num_Levels >= 5 && PlayerPrefs.HasKey("NoAds") == false)
        {
            GameSetting.MaxAdsEndgameTemp++;
            UserDataUtils.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);

        }
        GameSetting.isNofire = false;
        GameSetting.isNoPrice = false;
        GameSetting.isNoTimer = false;
        HideGamewin();
        // The finished level is copied to Num_LevelsTmp before the popup chain begins.
        GameSetting.Num_LevelsTmp = GameSetting.Num_Levels;
        GameSetting.UsingTestButton(GameSetting.Num_Levels);
        OnShowNextPopup();

    }
    void OnShowNextPopup()
    {
        OnHideStarWin();
        // Integer division equals 1 only while progress is at least the maximum and below twice
        // the maximum. Example with a maximum of 10: progress 10 to 19 sets the flag, while 9 or
        // 20 does not.
        if (PlayerPrefs.GetInt("BURGER_UPGRADE_PROGRESS", 0) / GameSupport.GameData.MAX_UPGRADE_BUGER == 1)
        {
            GameConstan.UpgradeRestBurger = true;
        }
        if (PlayerPrefs.GetInt("BBQ_UPGRADE_PROGRESS", 0) / GameSupport.GameData.MAX_UPGRADE_BBQ == 1)
        {
            GameConstan.UpgradeRestBBQ = true;
        }
        if (PlayerPrefs.GetInt("SEAFOOD_UPGRADE_PROGRESS", 0) / GameSupport.GameData.MAX_UPGRADE_SEAFOOD == 1)
        {
            GameConstan.UpgradeRestSeafood = true;
        }
        if (PlayerPrefs.GetInt("STEAKHOUSE_UPGRADE_PROGRESS", 0) / GameSupport.GameData.MAX_UPGRADE_STEAKHOUSE == 1)
        {
            GameConstan.UpgradeRestStekHouse = true;
        }
        // Only restaurant IDs 1 to 4 continue to the popup chain; any other ID stops here with
        // nothing more shown.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
            case 2:
            case 3:
            case 4:
                checkShowPopUp();
                break;
        }
    }
    /// <summary>
    /// On every Rate_Num-th win, with the rate panel closed and internet available, it shows the
    /// rate panel if the player has never rated, otherwise it loads the map. Example with Rate_Num
    /// 3: the third and sixth wins qualify. Rate_Num must be nonzero for the modulo.
    /// </summary>
    void checkShowPopUp()
    {
        if (GameSetting._showRate > 0 && GameSetting._showRate % GameSetting.Rate_Num == 0 && !UIGamePlayHandle.Instance.rate.gameObject.activeSelf && SkeletonIRVExample.HasInternet())
        {
            if (!PlayerPrefs.HasKey("Rate"))
            {
                UIGamePlayHandle.Instance.rate.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.rate.ShowRate();
            }
            else
            {
                Loading(GameConstan.time_run_animation_loading, GameConstan.id_map);
            }
            // Resetting to 0 restarts the cycle, so the next prompt comes after another Rate_Num
            // wins.
            GameSetting._showRate = 0;
        }
        else
        {
            OnShowSBR();
        }
    }

    /// <summary>
    /// On every SP_Num-th win with SP_On set to 1, it tries the starter pack first, then the
    /// special offer, and loads the map once both have been bought or when offline. That path
    /// returns early, so no interstitial is shown on the same win.
    /// </summary>
    void OnShowSBR()
    {
        if (GameSetting._showSP > 0 && GameSetting.SP_On == 1 && GameSetting._showSP % GameSetting.SP_Num == 0)
        {
            if (GameSupportUI.OnGetNetworkStatus())
            {
                if (!PlayerPrefs.HasKey("BuyStaterPack"))
                {
                    GameSetting.isShowSPO = true;
                    UIGamePlayHandle.Instance.OnShowStarterPack();
                }
                else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                {
                    GameSetting.isShowSPO = true;
                    UIGamePlayHandle.Instance.OnShowSpecialOffer();
                }
                else
                {
                    Loading(GameConstan.time_run_animation_loading, GameConstan.id_map);
                }
            }
            else
            {
                Loading(GameConstan.time_run_animation_loading, GameConstan.id_map);
            }
            GameSetting._showSP = 0;
            return;
        }
        else
        {
            // The map starts loading before the interstitial request, so the ad appears on top of
            // the loading screen.
            Loading(GameConstan.time_run_animation_loading, GameConstan.id_map);
        }
        if (GameSupportUI.OnGetNetworkStatus())
        {
            showAdsGameWin();
        }
    }
    /// <summary>
    /// The endgame counter grows only in btnGameWin. Example with Ads_Num 3: the third counted
    /// continue press shows an ad, and the counter then resets to 0 and is saved.
    /// </summary>
    void showAdsGameWin()
    {
        if (PlayerPrefs.HasKey("NoAds"))
        {
            return;
        }
        if (GameSetting.MaxAdsEndgameTemp > 0 && GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0 && GameSetting.Ads_On == 1)
        {
            // This flag is set before the interstitial request so code outside this class can tell
            // the ad came from the win screen.
            GameSetting.isShowadsBackmap = true;
            Singleton<UpLtvController>.Instance.showInterstitial(null, "GameWin");
            GameSetting.OnLogEvent("Ads GameWin", 1);
            GameSetting.MaxAdsEndgameTemp = 0;
            UserDataUtils.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
        }
    }
    /// <summary>
    /// Without the TutorialUpgrade key it loads the map instead of opening the upgrade screen.
    /// </summary>
    void OnShowUpgradePopup()
    {
        if (PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            OnShowUpgrade();
        }
        else
        {

            Loading(GameConstan.time_run_animation_loading, GameConstan.id_map);
        }
    }
    /// <summary>
    /// Restaurant 1 below the tutorial level loads the map. OnInitUpgrade then returns early at
    /// that level, so only the loading happens.
    /// </summary>
    public void OnShowUpgrade()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                if (GameSetting.Num_Levels >= GameConstan.levelTutorialUpgrade)
                {
                    OnHideStarWin();
                }
                else
                {
                    Loading(GameConstan.time_run_animation_loading, GameConstan.id_map);
                }
                break;
            case 2:
            case 3:
            case 4:
                OnHideStarWin();
                break;
        }
        OnInitUpgrade();
    }
    /// <summary>
    /// loading
    /// </summary>
    /// <param name="timeAnimation"></param>
    /// <param name="nextScene"></param>
    void Loading(int timeAnimation, int nextScene)
    {
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }
    /// <summary>
    /// FindObjectsOfType returns only active objects, so every running clock in the scene is
    /// switched off before the win sound plays.
    /// </summary>
    void StopSoundClock()
    {
        ClockManage[] clocks = FindObjectsOfType<ClockManage>();
        foreach (ClockManage clock in clocks)
        {
            clock.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Without internet it shows the no-internet panel and requests no video.
    /// </summary>
    public void WatchVideo()
    {
        if (SkeletonIRVExample.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            Singleton<UpLtvController>.Instance.showRewardVideo((b) =>
                {
                    // Only a completed video (b true) consumes a double-coin use. When the count
                    // reaches 0, the current time is saved under MaxDoubleCoin, which makes
                    // ShowLuckyBox stop offering the watch button.
                    if (b)
                    {
                        GameSetting._countDoubleCoin--;
                        PlayerPrefs.SetInt("_countDoubleCoin", GameSetting._countDoubleCoin);
                        if (GameSetting._countDoubleCoin == 0)
                        {
                            PlayerPrefs.SetString("MaxDoubleCoin", System.DateTime.Now.ToString());
                        }
                        // The button is hidden and isReward set before opening the reward popup,
                        // so ShowLuckyBox will not bring the button back for this win.
                        btnWatch.gameObject.SetActive(false);
                        isReward = true;
                        ShowRewardVideo();
                    }
                }, "GameWin");
        }
        else
        {
            UIGamePlayHandle.Instance.OnInitNoInternet();
        }
    }
    void ContentInternet()
    {
        UIGamePlayHandle.Instance.OnInitNoInternet();
    }
    /// <summary>
    /// reward popup
    /// </summary>

    public void ShowRewardVideo()
    {
        popupRewardVideo.SetActive(true);
        GameSupportUI.OnLogEvent("Watch_ads_level_complete", 1);

    }
    /// <summary>
    /// Called at the end of the count-up chain and again after the double-coin count-up. The watch
    /// button shows only when CheckTypeLevel passes, no reward has been taken this win, and
    /// MaxDoubleCoin is unset. Continue is always shown.
    /// </summary>
    public void ShowLuckyBox()
    {
        if (GameSetting.CheckTypeLevel() && isReward == false)
        {
            if (!PlayerPrefs.HasKey("MaxDoubleCoin"))
            {
                btnWatch.gameObject.SetActive(true);
            }
            else
            {
                btnWatch.gameObject.SetActive(false);

            }
        }
        else
        {
            btnWatch.gameObject.SetActive(false);
        }
        btnContinue.gameObject.SetActive(true);
    }
    bool showBubbleInfo = false;
    public Text infoGem, infoCoin, infoCombo;
    /// <summary>
    /// The showBubbleInfo flag allows one bubble at a time across all three texts, so clicks during
    /// an animation are ignored. The bubble pops in, settles, fades out while rising to y 50, then
    /// resets to y 25 and clears the flag for the next click.
    /// </summary>
    void showInfo(Text info)
    {
        if (!showBubbleInfo)
        {
            showBubbleInfo = true;
            info.gameObject.transform.localScale = Vector3.zero;
            info.gameObject.SetActive(true);
            info.DOFade(GameSupportUI.fadeAmount1, 0.5f).SetUpdate(true);
            info.gameObject.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(() =>
            {
                info.gameObject.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true).OnComplete(()=>
                {
                    info.gameObject.transform.DOScale(Vector3.one, 0.3f).SetUpdate(true).OnComplete(()=>
                    {
                        info.DOFade(GameSupportUI.fadeAmount0, 0.3f).SetUpdate(true);
                        info.gameObject.transform.DOLocalMove(new Vector3(0, 50, 0), 0.3f).SetUpdate(true).OnComplete(() =>
                        {
                            info.gameObject.SetActive(false);
                            info.gameObject.transform.localPosition = new Vector3(0, 25, 0);
                            showBubbleInfo = false;
                        });
                    });
                });
            });
        }
    }
    /// <summary>
    /// The three click handlers differ only in which info text they pass to showInfo.
    /// </summary>
    public void clickGem()
    {
        showInfo(infoGem);
    }
    public void clickCoin()
    {
        showInfo(infoCoin);
    }
    public void clickCombo()
    {
        showInfo(infoCombo);
    }
}
