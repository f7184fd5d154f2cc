using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Jobs 2, 3 and 12: the level map, the level screen and the daily bonus, run on the built map scene.
/// </summary>
public class MapTests
{
    [Fact]
    public void Job2_MapShowsProgressAndATapOpensTheLevelScreen()
    {
        GameScene.Reset();
        for (int level = 1; level <= 4; level++) PlayerPrefs.SetInt("numberStar" + level, 4 - level);
        ManageLevel map = Map(5, reset: false);
        UIMapHandle ui = UIMapHandle.Instance;
        DragSelectLevel[] nodes = map.Drag_Level;
        Assert.Equal(new[] { "3star", "2star", "1star", "0star" }, nodes.Take(4).Select(n => n.star.sprite.name));
        Assert.True(nodes.Take(4).All(n => n.unlock && n.star.gameObject.activeSelf));
        Assert.True(nodes[4].unlock && !nodes[4].star.gameObject.activeSelf);
        Assert.True(!nodes[5].unlock && !nodes[5].imageButton.raycastTarget);
        Assert.Equal(("5/30", "0/40"), (ui.txtProgressBurger.text, ui.txtProgressBBQ.text));
        Assert.False(MapController.instance.levelScreen.activeSelf);

        // Level 3 of the burger restaurant: 4 guests, 18 coins for a star.
        LevelScreen screen = OpenLevel(map, 3);
        Assert.True(screen.gameObject.activeSelf);
        Assert.Equal((3, 4, 18), (GameSetting.Num_Levels, GameSetting.CUS_NUM, GameSetting.STAR1));
        screen.Closed();
        EngineHost.Run(1f, 0.1f);

        // No hearts: the tap offers a heart for a video instead of the level.
        PlayerPrefs.SetInt("PlayerHeart", 0);
        OpenLevel(map, 3);
        Assert.False(screen.gameObject.activeSelf);
        Assert.Equal(1, GameConstan.GetHeart());
        Assert.Equal("1", TopBarMap.Instance.txtHeart.text);
        // Ten minutes (saved to the second) into the next heart's 30: 19:59 left, not 19:60.
        SpinWait.SpinUntil(() => DateTime.Now.Millisecond is > 0 and < 400);
        PlayerPrefs.SetString("TimeHeartVideo", DateTime.Now.AddMinutes(-10).ToString());
        TopBarMap.Instance.updateHeart();
        Assert.Equal("19:59", TopBarMap.Instance.txtTimeHeart.text);

        // BBQ is locked until level 31: its button shows the restaurant's info.
        ui.btnUpgradeBBQ.onClick.Invoke();
        Assert.Equal("BBQ", Object.FindObjectOfType<UIRestaurantInfo>().txtRestaurant.text);

        // The starter pack with its 75-hour timer, the special offer once the pack is bought, the spin wheel's free spin.
        ui.btnStarterPack.onClick.Invoke();
        Assert.True(ui.iapStarterPack.gameObject.activeSelf);
        Assert.StartsWith("74:59:", ui.text_timer_sale.text);
        PlayerPrefs.SetString("BuyStaterPack", "OK");
        ui.OnCheckBuyStarterPack();
        ui.btnStarterPack.onClick.Invoke();
        Assert.True(ui.uiSpecialOffer.gameObject.activeSelf);
        ui.ShowSpinWheel();
        Assert.True(SpinWheel.Instance.btnFree.activeSelf);
        // The slice the wheel stops on (here 3, the no-fire boosters) pays its reward and nothing else.
        int[] before = Held();
        UnityEngine.Random.InitState(9);
        SpinWheel.Instance.OnClickSpin();
        EngineHost.Run(4f, 0.1f);
        int slice = (int)(SpinWheel.Instance.wheel.localEulerAngles.z % 360 / 45);
        Assert.Equal(new[] { 100, 2, 2, 1, 1, 5, 1, 30 }.Select((reward, i) => i == slice ? reward : 0), Held().Zip(before, (now, was) => now - was));
        Assert.DoesNotContain("Exception", string.Join("\n", EngineHost.Logs));
    }

    [Fact]
    public void Job3_LevelScreenShowsGoalsTogglesBoostersAndPlays()
    {
        GameScene.Reset();
        PlayerPrefs.SetInt("numberStar10", 2);
        GameSupport.GameData.boostNoFire = 1;
        GameSupport.GameData.boostTimer = 0;
        ManageLevel map = Map(12, reset: false);
        UIMapHandle ui = UIMapHandle.Instance;
        LevelScreen screen = OpenLevel(map, 10);
        // Level 10 of the burger restaurant: 34 coins to earn in 1:30, two stars earned.
        Assert.Equal("Level 10", screen.Level.text);
        Assert.Equal(("34", "1:30"), (screen.txtGoal1.text, GameScene.Field<Text>(screen, "txtTarget").text));
        Assert.Equal(2, screen._starEffect.starFX.Count(s => s.activeSelf));
        Assert.True(screen.btnUpgrade.gameObject.activeSelf);

        // No fire (from level 7) toggles; the price booster waits for level 11; no timers left opens the booster shop.
        screen.UsingBosster1();
        Assert.True(GameSetting.isNofire);
        Assert.False(screen.modelBoosterFire.txtQuantity.gameObject.activeSelf);
        screen.UsingBosster1();
        Assert.False(GameSetting.isNofire);
        Assert.Equal("1", screen.modelBoosterFire.txtQuantity.text);
        screen.UsingBosster3();
        Assert.False(GameSetting.isNoPrice);
        Assert.EndsWith(" 11", ui.uiWarningHandle.txtContent.text);
        Assert.True(ui.uiWarningHandle.gameObject.activeSelf);
        EngineHost.Run(2.5f, 0.1f);
        Assert.False(ui.uiWarningHandle.gameObject.activeSelf);
        screen.UsingBosster2();
        EngineHost.Run(1f, 0.1f);
        Assert.True(GameSetting.isBuyBosster);
        Assert.True(ui.shopController.gameObject.activeSelf);
        Assert.False(screen.gameObject.activeSelf);

        // Upgrade opens the kitchen upgrades; Play loads the guests' timings and asks for the burger restaurant.
        ui.shopController.gameObject.SetActive(false);
        OpenLevel(map, 10).btnUpgrade.onClick.Invoke();
        Assert.True(ui.uiUpgradeBurger.gameObject.activeSelf);
        ui.uiUpgradeBurger.gameObject.SetActive(false);
        OpenLevel(map, 10).ClickButton();
        EngineHost.RunUntil(() => EngineHost.ScenesRequested.Count > 0, 5f, 0.1f);
        Assert.Equal(new[] { GameConstan.id_burger }, EngineHost.ScenesRequested);
        Assert.Equal((4, 7), (GameSetting.TimeInitCusMin, GameSetting.TimeInitCusMax));
        Assert.NotNull(ManageSprite.LstSprBurger);

        // BBQ's level 32 needs its bundle: offline, a notice; online, the download, then the restaurant.
        map = Map(35);
        using var storage = GameServer.Start("", "https://firebasestorage.googleapis.com");
        EngineHost.Device.internet = NetworkReachability.NotReachable;
        OpenLevel(map, 32).ClickButton();
        EngineHost.Run(1f, 0.1f);
        Assert.True(Object.FindObjectOfType<UINoInternetHandle>().isDownloadBundle);
        EngineHost.Device.internet = NetworkReachability.ReachableViaLocalAreaNetwork;
        OpenLevel(map, 32).ClickButton();
        Assert.Empty(EngineHost.ScenesRequested);
        EngineHost.Run(1f, 0.1f);
        Assert.Equal("OK", PlayerPrefs.GetString("BundleBBQ"));
        Assert.Equal(new[] { GameConstan.id_BBQ }, EngineHost.ScenesRequested);
        Assert.DoesNotContain("Exception", string.Join("\n", EngineHost.Logs));
    }

    [Fact]
    public void Job12_DailyBonusShowsTheCalendarAndPaysTodayOrDoubleByVideo()
    {
        Map(5, true);
        DailyBonus daily = UIMapHandle.Instance.dailyBonus;
        Assert.Equal(1, daily.CurDay);
        Assert.Equal(new[] { "100", "200", "300", "400", "500", "700", "1000" }, GameScene.Field<Text[]>(daily, "LstTxtReward").Select(t => t.text));
        int coins = GameConstan.GetCoin(), gems = GameConstan.GetGem();
        Assert.True(EngineHost.RunUntil(() => GameScene.Field<GameObject>(daily, "btnOK").activeSelf, 5f, 0.1f));
        daily.Close();
        daily.Close(); // a second tap pays nothing more
        EngineHost.Run(2f, 0.1f);
        Assert.Equal(coins + 100, GameConstan.GetCoin());
        Assert.Equal(1, PlayerPrefs.GetInt("DailyBonus"));
        Assert.False(daily.gameObject.activeSelf);
        Assert.NotNull(SpinWheel.Instance);

        // Back two days later: day 3 of the calendar (day 2 was missed), doubled by a video.
        PlayerPrefs.SetString("TimeLogin", DateTime.Now.AddDays(-2).ToString());
        GameScene.Relaunch();
        Reopen(true);
        daily = UIMapHandle.Instance.dailyBonus;
        Assert.Equal(3, daily.CurDay);
        Assert.True(EngineHost.RunUntil(() => GameScene.Field<GameObject>(daily, "btnOK").activeSelf, 5f, 0.1f));
        daily.showVideoX2();
        EngineHost.Run(0.5f, 0.1f);
        Assert.Equal("+600", GameScene.Field<Text>(daily, "coinNum").text);
        daily.CloseX2();
        EngineHost.Run(2f, 0.1f);
        Assert.Equal((coins + 100 + 600, gems), (GameConstan.GetCoin(), GameConstan.GetGem()));
        Assert.Equal(3, PlayerPrefs.GetInt("DailyBonus"));
        Assert.DoesNotContain("Exception", string.Join("\n", EngineHost.Logs));
    }

    [Fact]
    public void DailyBonusDayIsDueOncePerCalendarDayAndANewCalendarStartsAfterSeven()
    {
        Map(5);
        DailyBonus daily = UIMapHandle.Instance.dailyBonus;
        // (day claimed, days since day 1 was claimed, day due; 0: none). Job 12 takes the first and a later day.
        foreach (var (claimed, daysAgo, due) in new[] { (1, 0, 0), (7, 7, 1) })
        {
            daily.gameObject.SetActive(false);
            PlayerPrefs.SetInt("DailyBonus", claimed);
            PlayerPrefs.SetString("TimeLogin", DateTime.Now.AddDays(-daysAgo).ToString());
            MapController.instance.onCheckShowDailyBonus();
            Assert.Equal(due, daily.gameObject.activeSelf ? daily.CurDay : 0);
        }
    }

    /// <summary>Coins, gems, the no-fire, timer, double-coin, speed and patience boosters, and 30 when infinite hearts are on.</summary>
    static int[] Held() => new[] { GameConstan.GetCoin(), GameConstan.GetGem(), GameSupport.GameData.boostNoFire, GameSupport.GameData.boostTimer,
        GameSupport.GameData.boostPrice, GameSupport.GameData.boostShoeSpeed, GameSupport.GameData.boostPatience, PlayerPrefs.HasKey("ImmortalHeart") ? 30 : 0 };

    /// <summary>A fresh game whose player has reached the given level and has seen the map tutorial, on its map.</summary>
    static ManageLevel Map(int levels, bool launched = false, bool reset = true)
    {
        if (reset) GameScene.Reset();
        PlayerPrefs.SetInt("Levels", levels);
        PlayerPrefs.SetInt("TutorialMap", 1);
        return Reopen(launched);
    }

    /// <summary>The map opens; coming from the start scene (launched), it checks the daily bonus.</summary>
    static ManageLevel Reopen(bool launched)
    {
        GameSetting.isPlayGame = launched;
        ManageLevel map = GameScene.BuildMap();
        EngineHost.Run(3f, 0.1f);
        return map;
    }

    static LevelScreen OpenLevel(ManageLevel map, int level)
    {
        map.Drag_Level[level - 1].GetComponent<Button>().onClick.Invoke();
        EngineHost.Run(3f, 0.1f);
        return LevelScreen.instance;
    }
}
