using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ExternalModules;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 1 (start-up), job 18 (tester unlock and QA cheats), job 19 (loading tips and recipe cards), and
/// the rules of ConnectDB's loaders they rest on.
/// </summary>
public class StartupTests
{
    [Fact]
    public void Job1_FirstRunShowsThePolicyThenAsksForTheBurgerRestaurantAtLevel1()
    {
        GameScene.Reset();
        var scene = GameScene.StartScene();
        Assert.True(scene.Policy.gameObject.activeSelf);
        EngineHost.Run(2f, 0.1f);
        Assert.Empty(EngineHost.ScenesRequested);

        scene.Policy.OnClickAccept();
        Assert.True(EngineHost.RunUntil(() => EngineHost.ScenesRequested.Count > 0, 10f, 0.1f));
        Assert.Equal(new[] { GameConstan.id_burger }, EngineHost.ScenesRequested);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstInteraction"));
        Assert.False(scene.Unlock.gameObject.activeSelf);
        // Level 1 of the burger restaurant, from the database: 3 guests, goal 15 coins.
        Assert.Equal((1, 1, 3, 15, 3), (GameSetting.IDRestaurant, GameSetting.Num_Levels, GameSetting.CUS_NUM, GameSetting.STAR1, GameSetting.Max_Cus));
        Assert.Equal((5, 8, 18), (GameSetting.TimeInitCusMin, GameSetting.TimeInitCusMax, GameSetting.UnlockBurger2));
        Assert.Equal(0.2f, Common.TimeWalkChar);
        Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Exception"));
    }

    /// <summary>A returning player whose device language changed since the day stamps were kept starts as before: the stamps unreadable now are taken anew.</summary>
    [Fact]
    public void Job1_ReturningPlayerStartsAfterTheDeviceLanguageChanged()
    {
        GameScene.Reset();
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.SetInt("Levels", 4);
        string kept = new System.DateTime(2026, 1, 20, 18, 0, 0).ToString(new CultureInfo("en-US"));
        PlayerPrefs.SetString("TIME_PLAY", kept);
        PlayerPrefs.SetString("FreeSpin", kept);
        CultureInfo before = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            GameScene.StartScene();
            Assert.True(EngineHost.RunUntil(() => EngineHost.ScenesRequested.Count > 0, 10f, 0.1f));
            Assert.Equal(new[] { GameConstan.id_map }, EngineHost.ScenesRequested);
            Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Exception"));
            Assert.True(System.DateTime.TryParse(PlayerPrefs.GetString("TIME_PLAY"), out _));
            Assert.False(PlayerPrefs.HasKey("FreeSpin"));
        }
        finally
        {
            CultureInfo.CurrentCulture = before;
        }
    }

    /// <summary>The version and thank-you checks of a returning player: the popup (Later goes on; a forced one has no Later), the thank-you panel, or on to the map.</summary>
    [Theory]
    [InlineData("ON", "1.1", "NO", "1.0", "update")]
    [InlineData("ON", "1.1", "YES", "1.0", "forced")]
    [InlineData("ON", "1.0", "NO", "0.9", "thanks")]
    [InlineData("OFF", "1.1", "NO", "1.0", "map")]
    public void CheckNewVersion_VersionAndThanksChecksShowTheirPopupOrGoOnToTheMap(string state, string version, string force, string thanked, string expected)
    {
        GameScene.Reset();
        GameScene.Sql("update Version set strVersion = @p0, strForce = @p1, strState = @p2 where ID = 1", version, force, state);
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.SetInt("Levels", 4);
        PlayerPrefs.SetString("ThanksVersion", thanked);
        var scene = GameScene.StartScene();
        EngineHost.Run(1f, 0.1f);

        GameObject later = GameScene.Field<GameObject>(scene.Update, "btnLater");
        Assert.Equal(expected == "update" || expected == "forced", scene.Update.gameObject.activeSelf);
        Assert.Equal(expected == "update", later.activeSelf);
        Assert.Equal(expected == "thanks", scene.Thanks.activeSelf);
        Assert.Equal(expected == "map" ? new[] { GameConstan.id_map } : new int[0], EngineHost.ScenesRequested);
        // On to the map, the unlock levels are loaded too: the hotdog comes at 3, BBQ shrimp at 33.
        Assert.Equal(expected == "map" ? (3, 33) : (0, 0), (GameSetting.UnlockHotdog1, GameSetting.UnlockBBQShirmp1));
        if (expected != "update") return;

        // Offline, the update button shows the no-internet notice instead of opening the store.
        EngineHost.Device.internet = NetworkReachability.NotReachable;
        scene.Update.OnClick();
        Assert.Empty(Application.OpenedUrls);
        Assert.Equal(1, GameObject.Find("Canvas").transform.childCount);
        scene.Update.ClickLater();
        Assert.True(EngineHost.RunUntil(() => EngineHost.ScenesRequested.Count > 0, 5f, 0.1f));
        Assert.Equal(new[] { GameConstan.id_map }, EngineHost.ScenesRequested);
    }

    /// <summary>
    /// Only a device listed in TestButton gets the unlock button and the QA cheats; its tap unlocks the
    /// levels the row names, and in a level the QA window adds coins and wins it.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Job18_OnlyAListedDeviceGetsTheTesterUnlockAndQaCheats(bool listed)
    {
        GameScene.Reset();
        GameScene.Sql("insert into TestButton values (@p0, 1, 40)", listed ? EngineHost.Device.deviceId : "another-device");
        PlayerPrefs.SetInt("FirstInteraction", 1);
        var scene = GameScene.StartScene();
        Assert.Equal(listed, scene.Unlock.gameObject.activeSelf);
        Assert.Equal(listed, Singleton<CheatForQA>.Instance.isDebugAndroid);
        if (listed)
        {
            scene.Unlock.onClick.Invoke();
            Assert.Equal((40, 1), (PlayerPrefs.GetInt("Levels"), PlayerPrefs.GetInt("TutorialMap")));
            Assert.True(GameSetting.isUnlockAll);
            // A won level then marks every level before it with three stars and hands out the boosters due by then.
            GameSetting.Num_Levels = 40;
            GameSetting.UsingTestButton(40);
            Assert.True(Enumerable.Range(1, 39).All(i => PlayerPrefs.GetInt("numberStar" + i) == 3));
            Assert.Equal(3, GameSetting.LstStar[38]);
            Assert.Equal(("Ok", 3, 3), (PlayerPrefs.GetString("IsFinish1"), PlayerPrefs.GetInt("BossterNofire"), PlayerPrefs.GetInt("BossterTimer")));
        }

        // The start scene's audio and the QA window stay on into a level: the window opens from its toggle button.
        Assert.True(EngineHost.RunUntil(() => EngineHost.ScenesRequested.Count > 0, 10f, 0.1f));
        EngineHost.Step();
        GameScene.FillArrays(AudioManage.instance);
        GameScene.BuildBurgerResults(1);
        GameScene.StartLevel();
        foreach (string button in new[] { "None", "Add Coins", "GameWin" })
        {
            GUI.Press(button);
            EngineHost.Step();
        }
        Assert.Equal(listed ? 5000 : 0, GameConstan.GetCoin());
        EngineHost.Run(5f, GameScene.Frame);
        Assert.Equal(listed, UIGamePlayHandle.Instance.gameWin.gameObject.activeSelf);
    }

    [Fact]
    public void Job19_LoadingShowsATipAndTheNewlyUnlockedRecipe()
    {
        GameScene.Reset();
        ConnectDB.LoadDataGame();
        GameSetting.IDRestaurant = 1;
        GameSetting.Num_Levels = 3;
        PlayerPrefs.SetInt("Levels", 4);
        Random.InitState(1);
        var (tip, recipe, food) = GameScene.LoadingScreen();

        // Level 3 reveals recipe 2 on panel 0 (the card of the level's new dish); level 4's loading card is food 1.
        Assert.True(recipe.panel0.activeSelf);
        Assert.False(recipe.panel1.activeSelf || recipe.panel2.activeSelf);
        Assert.Same(recipe.spriteFoodCompleteBurger[1], recipe.imgIcon.sprite);
        Assert.Same(recipe.spriteFoodBurger[3], recipe.imgBox0[0].sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("key1open1"));
        Assert.True(food.ListFoodRandom[1].activeSelf);
        Assert.Same(food.ListIconFood[1], food.icon.sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("key1"));

        // Tips come from the language terms Tip1-Tip11; before their boosters unlock (levels 7 and 11) the no-fire and double-coin tips never show.
        var tips = Enumerable.Range(1, 11).Select(i => I2.Loc.LocalizationManager.GetTranslation("Tip" + i)).ToList();
        var shown = new HashSet<string>();
        for (int i = 0; i < 60; i++)
        {
            tip.gameObject.SetActive(false);
            tip.gameObject.SetActive(true);
            shown.Add(tip.tip.text);
        }
        Assert.Subset(new HashSet<string>(tips), shown);
        Assert.True(shown.Count > 5);
        Assert.DoesNotContain(tips[4], shown);
        Assert.DoesNotContain(tips[5], shown);
    }

    [Fact]
    public void ConnectDB_LoadDataGameFillsTheSettingsFromTheShippedDatabase()
    {
        GameScene.Reset();
        ConnectDB.LoadDataGame();
        // CustomerAds: column 4 is skipped, so boost 1 is column 5 (in both rows) and the state and "so close" switch columns 13 and 14.
        Assert.Equal((1, 3, 1, 5), (GameSetting.Customerads_Boost1, GameSetting.Customerads_State, GameSetting.SoCloseState, GameSetting.Per_customerAds_boost1));
        // SpineWhell row 2: a spin's price is column 10 (column 9 is not read).
        Assert.Equal((20, 5, 100), (Common.SpinPack1, Common.SpinPack8, Common.SpinWheelCoins));
        // PriceBoostShop row 2: the unlock levels are columns 1-3, the boosts' speed, patience and cook time columns 7-9.
        Assert.Equal((7, 9, 11, 60f, 30f, 2f), (GameSetting.LevBossterNofire, GameSetting.LevBossterTimer, GameSetting.LevBossterPrice, GameSetting._boostSpeed, GameSetting.TimeWait, GameSetting.TimeBoostCook));
    }

    /// <summary>The level loaders read the level's row, guest count and arrival times; the goal banner shows the goal's number in its language term.</summary>
    [Theory]
    [InlineData(1, 1, 3, 15, 30, 1, 40f, 3, 5, "3", "Earn 15 coins", "")]
    [InlineData(2, 40, 90, 39, 78, 2, 38f, 8, 4, "1:30", "Earn 39 coins", "")]
    [InlineData(3, 85, 10, 61, 122, 5, 37f, 10, 4, "10", "Earn 61 coins", "Don't let any customer leave")]
    public void ConnectDB_LevelLoadersAndTheGoalText(int restaurant, int level, int guests, int star1, int star3, int type, float patience, int orders, int arrivalMin, string count, string goal, string condition)
    {
        GameScene.Reset();
        ConnectDB.LoadInfoGameplay(restaurant == 1 ? "GamePlay1" : "Gameplay" + restaurant, level);
        ConnectDB.LoadCusNum("Cus_Order" + restaurant, level);
        ConnectDB.LoadTimeInitCus(level);
        Assert.Equal((guests, star1, star3, type, patience), (GameSetting.CUS_NUM, GameSetting.STAR1, GameSetting.STAR3, GameSetting.Type_Level, GameSetting.TIME_CUS));
        Assert.Equal((orders, arrivalMin, arrivalMin + 3), (GameSetting.Max_Cus, GameSetting.TimeInitCusMin, GameSetting.TimeInitCusMax));
        Assert.Equal(level - (restaurant == 1 ? 0 : restaurant == 2 ? 30 : 70), GameSetting.NumLevel_Res);

        GameScene.Audio();
        var banner = SceneBuilder.Create<UIGoal>();
        EngineHost.Step(0.1f);
        Assert.Equal(count, GameScene.Field<Text>(banner, "txtCusNum").text);
        Assert.Equal(goal, GameScene.Field<Text>(banner, "txtIsFinish").text);
        Assert.Equal(condition, GameScene.Field<Text>(banner, "txtCondition").text);
    }
}
