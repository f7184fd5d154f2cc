using System;
using DG.Tweening;
using ExternalModules.UpLTV;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map's top bar: coins, gems and hearts with the time to the next heart, and the shortcuts
/// that buy a heart or boosters. Hearts come back one per GameConstan.timeCoutHeart seconds up to
/// GameConstan.maxHeart, counted from the time saved under "TimeHeartVideo".
/// </summary>
public class TopBarMap : MonoBehaviour
{
    public static TopBarMap Instance { get; private set; }

    /// <summary>
    /// LevelScreen reads these back with int.Parse, so they only ever hold plain integers.
    /// </summary>
    public Text txtCoins, txtGems;
    public Text txtHeart, txtTimeHeart;
    private float startPosY;

    void Awake()
    {
        startPosY = transform.localPosition.y;
    }

    void OnEnable()
    {
        Instance = this;
        updateCoinGem();
        InvokeRepeating(nameof(updateHeart), 0f, 1f);
    }

    void OnDisable()
    {
        Instance = null;
        CancelInvoke(nameof(updateHeart));
    }

    public void updateCoinGem()
    {
        txtCoins.text = GameConstan.GetCoin().ToString();
        txtGems.text = GameConstan.GetGem().ToString();
    }

    /// <summary>
    /// Counts each label from the value it shows to the balance over one second of unscaled time.
    /// </summary>
    public void UpdateCoinsGemEffect()
    {
        GameSupport.GameSupportUI.OnPlayCountEffect(int.Parse(txtCoins.text), GameConstan.GetCoin(), 1f, txtCoins);
        GameSupport.GameSupportUI.OnPlayCountEffect(int.Parse(txtGems.text), GameConstan.GetGem(), 1f, txtGems);
    }

    /// <summary>
    /// Gives back the hearts earned since the saved time and moves that time on by the hearts
    /// given, so the part of a period already waited is kept. For example, 70 minutes with 2 of 5
    /// hearts gives 2 hearts and 10 minutes toward the next. Full hearts clear the saved time.
    /// </summary>
    public void updateHeart()
    {
        int heart = GameConstan.GetHeart();
        if (heart < GameConstan.maxHeart)
        {
            if (!PlayerPrefs.HasKey("TimeHeartVideo"))
            {
                UserDataUtils.SetString("TimeHeartVideo", DateTime.Now.ToString());
            }
            if (!DateTime.TryParse(PlayerPrefs.GetString("TimeHeartVideo"), out DateTime timeStart)) timeStart = DateTime.Now;
            int gained = (int)((DateTime.Now - timeStart).TotalSeconds / GameConstan.timeCoutHeart);
            if (gained > 0)
            {
                GameConstan.AddHeart(gained);
                heart = GameConstan.GetHeart();
                timeStart = timeStart.AddSeconds(gained * GameConstan.timeCoutHeart);
                UserDataUtils.SetString("TimeHeartVideo", timeStart.ToString());
            }
            txtTimeHeart.text = GameConstan.convertTime((int)(timeStart.AddSeconds(GameConstan.timeCoutHeart) - DateTime.Now).TotalSeconds);
        }
        if (heart >= GameConstan.maxHeart)
        {
            UserDataUtils.DeleteKey("TimeHeartVideo");
            txtTimeHeart.text = "Full";
        }
        txtHeart.text = heart.ToString();
    }

    /// <summary>
    /// Shows hearts just added, with a pop on the count.
    /// </summary>
    public void PlusHeart()
    {
        updateHeart();
        txtHeart.transform.localScale = Vector3.one;
        txtHeart.transform.DOScale(GameSupport.GameSupportUI.startScale12, GameSupport.GameSupportUI.timeStart15).SetUpdate(true).OnComplete(() =>
        {
            txtHeart.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart15).SetUpdate(true);
        });
    }

    /// <summary>
    /// A rewarded video gives one heart. Offline, only the no-internet popup shows.
    /// </summary>
    public void BuyHeart()
    {
        if (!SkeletonIRVExample.HasInternet())
        {
            UIMapHandle.Instance.OnInitUINoInternet();
            return;
        }
        Singleton<UpLtvController>.Instance.showRewardVideo((b) =>
        {
            if (b)
            {
                GameConstan.AddHeart(1);
                PlusHeart();
            }
        }, "BuyHeart");
    }

    /// <summary>
    /// Opens the booster tab. LevelScreen sets isBuyBosster, so closing the shop reopens it.
    /// </summary>
    public void BuyBossterOnLevel()
    {
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.BOOST);
    }

    public void ShowTopBar()
    {
        transform.DOLocalMoveY(startPosY, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
    }

    /// <summary>
    /// Slides the bar up out of view. It stays enabled, so Instance and the heart timer keep
    /// running.
    /// </summary>
    public void HideTopBar()
    {
        transform.DOLocalMoveY(startPosY + 200f, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
    }
}
