using System.Linq;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 6 and 7: a burger level ends as GamePlay decides it (EndGame, or its clock and rule checks
/// counting down), and the player goes through the win, second-chance, buy-more and lost popups;
/// then job 7's other branch, a timed level running out of time, and GameWin's star and gem rules.
/// </summary>
public class ResultTests
{
    [Fact]
    public void Job6_WinSavesStarsDoublesCoinsByVideoAndContinuesToMap()
    {
        GameScene.Reset();
        GamePlay play = GameScene.BuildBurgerResults(1);
        UIGamePlayHandle ui = UIGamePlayHandle.Instance;
        GameSetting.Current_Coins = 25;
        GameWin win = EndInWin(play);
        Assert.Equal(2, win.starEffect.starIcon.Count(s => s.activeSelf));
        Assert.Equal(2, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(2, PlayerPrefs.GetInt("numberStar1"));
        Assert.Equal(25, GameConstan.GetCoin());
        Assert.True(win.btnWatch.activeSelf);

        // Offline, the video cannot play: a no-internet notice, no coins.
        EngineHost.Device.internet = NetworkReachability.NotReachable;
        win.WatchVideo();
        Assert.Equal(1, ui.canvas.transform.childCount);
        Assert.Equal(25, GameConstan.GetCoin());
        EngineHost.Device.internet = NetworkReachability.ReachableViaLocalAreaNetwork;
        win.WatchVideo();
        EngineHost.Run(3f, 0.1f);
        Assert.Equal(50, GameConstan.GetCoin());
        Assert.False(win.btnWatch.activeSelf);

        win.btnGameWin();
        EngineHost.Run(5f, 0.1f);
        Assert.Equal(new[] { GameConstan.id_map }, EngineHost.ScenesRequested);
    }

    [Fact]
    public void Job7_MoreGuestsForGemsThenSecondChanceThenLossCostsAHeart()
    {
        GameScene.Reset();
        PlayerPrefs.SetInt("Levels", 9);
        GameData.boostNeedMoreCus = 0;
        GamePlay play = GameScene.BuildBurgerResults(9);
        UIGamePlayHandle ui = UIGamePlayHandle.Instance;
        NeedBuyCus needCus = ui.needBuyCus;
        play.CountTime();
        // Every guest of the level has come and gone, with too few coins for a star.
        play.CusNum_Level = 0;
        GameSetting.Current_Coins = 10;
        Assert.True(EngineHost.RunUntil(() => needCus.btnBuy1.gameObject.activeInHierarchy, 10f, 0.1f));

        BuyAfterGemShop(needCus, needCus.btnBuy1, GameSetting.Price3Customer);
        Assert.Single(GameSetting.LstCustomerCreate);
        Assert.Equal(2, play.CusNum_Level);

        // A guest leaves angry: the second chance, paid with a stored boost, goes on with the level.
        GameSetting.isHungry = true;
        Assert.True(EngineHost.RunUntil(() => ui.uiChanceHandle.btnOK.gameObject.activeInHierarchy, 10f, 0.1f));
        Assert.True(GameSetting.isOnPause);
        Tap(ui.uiChanceHandle.btnOK);
        Assert.Equal(GameData.DEFAULT_BOOST_QUANTITY - 1, GameData.boost2ndChance);
        Assert.False(ui.uiChanceHandle.gameObject.activeSelf);
        Assert.False(GameSetting.isOnPause);

        // Another leaves angry: the level is lost; leaving past the outfit offer costs a heart.
        GameSetting.isHungry = true;
        Assert.True(EngineHost.RunUntil(() => ui.gameLost.gameObject.activeSelf, 10f, 0.1f));
        ui.gameLost.OnClickBack();
        Assert.True(ui.FashionPopUp.gameObject.activeSelf);
        ui.FashionPopUp.Close();
        EngineHost.Run(5f, 0.1f);
        Assert.Equal(4, GameConstan.GetHeart());
        Assert.Equal(new[] { GameConstan.id_map }, EngineHost.ScenesRequested);

        // Played again, the level offers its second chance anew.
        GameScene.PlayFromMap(9);
        play = GameScene.BuildBurgerResults(9);
        play.CountTime();
        GameSetting.isHungry = true;
        Assert.True(EngineHost.RunUntil(() => UIGamePlayHandle.Instance.uiChanceHandle.btnOK.gameObject.activeInHierarchy, 10f, 0.1f));
    }

    /// <summary>Job 7 on a timed level: the clock, not the guest count, ends it; NeedBuyTimes sells more time.</summary>
    [Fact]
    public void NeedBuyTimes_TimedLevelOutOfTimeBuysMoreTimeThenCloseLoses()
    {
        GameScene.Reset();
        GameData.boostNeedMoreTime = 0;
        GamePlay play = GameScene.BuildBurgerResults(10);
        NeedBuyTimes needTime = UIGamePlayHandle.Instance.needBuyTimes;
        play.CountTime();
        // The clock runs out with too few coins for a star.
        Assert.True(EngineHost.RunUntil(() => needTime.btnBuy1.gameObject.activeInHierarchy, GameSetting.CUS_NUM + 10f, 0.1f));
        Assert.True(play.ListProductObj[7].IsLock);

        BuyAfterGemShop(needTime, needTime.btnBuy1, GameSetting.Price30s);
        Assert.False(play.ListProductObj[7].IsLock);
        Assert.Equal(29, GameSetting.CUS_NUM);
        Assert.Equal("0:29", TopBar.instance.txtCUS_NUM.text);

        Assert.True(EngineHost.RunUntil(() => needTime.gameObject.activeSelf, 40f, 0.1f));
        Tap(needTime.btnClose);
        Assert.True(UIGamePlayHandle.Instance.gameLost.gameObject.activeSelf);
    }

    /// <summary>
    /// Stars count the level's goal only (coins, likes or dishes): below STAR2 one, from STAR3 three (three for
    /// coins: the gem cases below; two for coins: job 6).
    /// </summary>
    [Theory]
    [InlineData(1, 21, 999, 999, 1)]
    [InlineData(7, 0, 5, 0, 2)]
    [InlineData(8, 999, 999, 3, 1)]
    [InlineData(8, 0, 0, 6, 3)]
    public void GameWin_StarsFollowTheLevelsGoal(int level, int coins, int likes, int dishes, int stars)
    {
        GameScene.Reset();
        GamePlay play = GameScene.BuildBurgerResults(level);
        GameSetting.Current_Coins = coins;
        GameSetting.Current_Likes = likes;
        GameSetting.Current_Dishes = dishes;
        GameWin win = EndInWin(play);
        Assert.Equal(stars, win.starEffect.starIcon.Count(s => s.activeSelf));
        Assert.Equal(stars, PlayerPrefs.GetInt("numberStar" + level));
        Assert.Equal(stars, GameSetting.LstStar[level - 1]);
    }

    /// <summary>
    /// A level's first three stars give Bonus3Star gems; levels 15, 20, 25… give their milestone gems
    /// once; a replay keeps the better rating.
    /// </summary>
    [Theory]
    [InlineData(15, 0, false, 127, 2, 3)]
    [InlineData(15, 0, false, 100, 1, 2)]
    [InlineData(15, 2, true, 127, 1, 3)]
    [InlineData(15, 3, true, 127, 0, 3)]
    [InlineData(15, 3, true, 100, 0, 3)]
    [InlineData(16, 0, false, 127, 1, 3)]
    public void GameWin_ThreeStarBonusAndMilestoneGemsAreGivenOnce(int level, int savedStars, bool milestoneTaken, int coins, int gems, int keptStars)
    {
        GameScene.Reset();
        if (savedStars > 0)
        {
            PlayerPrefs.SetInt("Levels", level + 1);
            PlayerPrefs.SetInt("numberStar" + level, savedStars);
        }
        if (milestoneTaken) PlayerPrefs.SetString("GetGemsLv" + level, "Ok");
        GamePlay play = GameScene.BuildBurgerResults(level);
        GameSetting.Current_Coins = coins;
        GameWin win = EndInWin(play);
        Assert.Equal(gems, GameConstan.GetGem());
        Assert.Equal(keptStars, PlayerPrefs.GetInt("numberStar" + level));
        Assert.Equal(coins, GameConstan.GetCoin());
    }

    /// <summary>The level ends as GamePlay decides it; the win popup counts up until Continue shows.</summary>
    static GameWin EndInWin(GamePlay play)
    {
        play.EndGame();
        GameWin win = UIGamePlayHandle.Instance.gameWin;
        Assert.True(EngineHost.RunUntil(() => win.btnContinue.activeSelf, 20f, 0.1f));
        return win;
    }

    /// <summary>
    /// The offer's buy button with no gems opens the gem shop instead; closing the shop brings the offer
    /// back, and with gems bought the tap pays one use (a third of the three-pack price, plus one).
    /// </summary>
    static void BuyAfterGemShop(Component offer, Button buy, int packPrice)
    {
        Tap(buy);
        Assert.False(offer.gameObject.activeSelf);
        Assert.True(UIGamePlayHandle.Instance.shopController.gameObject.activeSelf);
        UIGamePlayHandle.Instance.shopController.Close();
        EngineHost.Run(1f, 0.1f);
        Assert.True(offer.gameObject.activeSelf);
        GameConstan.AddGem(10);
        Tap(buy);
        Assert.Equal(10 - (packPrice / 3 + 1), GameConstan.GetGem());
        Assert.False(offer.gameObject.activeSelf);
    }

    /// <summary>A player's tap on a popup's button once the popup has opened, and a second for what follows.</summary>
    static void Tap(Button button)
    {
        EngineHost.Run(1f, 0.1f);
        button.onClick.Invoke();
        EngineHost.Run(1f, 0.1f);
    }
}
