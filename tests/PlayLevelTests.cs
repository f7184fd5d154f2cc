using System.Linq;
using UnityEngine;
using Xunit;
using GameData = GameSupport.GameData;

/// <summary>
/// Jobs 4, 5 and 8: levels played on a built floor through the game's own classes, the in-level
/// boosters, and the rules the floor rests on (a guest's patience, a pan's cooking and burning, what
/// the chef may hand over and throw away).
/// </summary>
public class PlayLevelTests
{
    [Fact]
    public void Job4_BurgerLevelIsWonByServingEveryGuest()
    {
        GameScene.Reset();
        GameScene.BuildBurger(3);
        GameScene.StartLevel();
        Assert.Contains(" " + GameSetting.STAR1 + " ", GameScene.Field<UnityEngine.UI.Text>(GameScene.Goal, "txtIsFinish").text);
        // Level 3 brings the hotdog: its stations are revealed once, and guests order it with burgers and coffee.
        Assert.True(PlayerPrefs.HasKey("NewItem1"));
        GameScene.PlayToEnd();
        Assert.True(GameSetting.isGamewin);
        Assert.Equal(GameSetting.CUS_NUM, GameSetting.LstCusID.Count);
        Assert.True(GameSetting.Current_Coins >= GameSetting.STAR1);
        Assert.True(GameSetting.Coins_Tip > 0);
        Assert.Equal("0", TopBar.instance.txtCUS_NUM.text);
        EngineHost.Run(2f, GameScene.Frame);
        Assert.True(UIGamePlayHandle.Instance.gameWin.gameObject.activeSelf);
    }

    /// <summary>A new player's level that brings a food (shrimp, lobster, chicken): it is revealed and a later food not, its tutorial brings the first guest, and once it is closed the level goes on to its goal.</summary>
    [Theory]
    [InlineData(2, 33, "UnlockBBQShirmp1", "UnlockBBQSoup")]
    [InlineData(3, 74, "SNewItem4", "SNewItem6")]
    [InlineData(4, 113, "UnlockFood4", "UnlockFood7")]
    public void Job5_RestaurantLevelIsWonAfterItsTutorial(int restaurant, int level, string revealed, string later)
    {
        GameScene.Reset();
        GameScene.BuildRestaurant(restaurant, level, tutorialsSeen: false);
        GameScene.StartLevel();
        Assert.True(PlayerPrefs.HasKey(revealed));
        Assert.False(PlayerPrefs.HasKey(later));
        Assert.True(TutorialHC.Instance.gameObject.activeSelf);
        Assert.True(EngineHost.RunUntil(() => GameScene.Waiting() != null, 30f, GameScene.Frame));
        GameScene.Serve(GameScene.Waiting());
        Assert.True(EngineHost.RunUntil(() => Object.FindObjectsOfType<ClickCoin>().Length > 0, 10f, GameScene.Frame));
        GameScene.CollectCoins();
        Assert.Single(GameSetting.LstCusID);
        TutorialHC.Instance.OnFinish();
        Assert.True(PlayerPrefs.HasKey("Tutorial" + level));
        GameScene.PlayToEnd();
        Assert.True(GameSetting.isGamewin);
        Assert.Equal(GameSetting.CUS_NUM, GameSetting.LstCusID.Count);
        Assert.True(GameSetting.Current_Coins >= GameSetting.STAR1);
    }

    /// <summary>With no speed booster left its info sells three for gems; then speed, patience and fast cook each use one.</summary>
    [Fact]
    public void Job8_BoostersRunTheChefRefillPatienceAndCookFastEachUsingOne()
    {
        HeartTimeLest patience = FirstGuestOfLevel1(speedBoosters: 0).StatusObj.TimeLest;
        BoostGameplay boosts = BoostGameplay.Instance;
        Assert.Equal("+", boosts.txtNumBoost1.text);
        boosts.UsingBoost1();
        var info = boosts.popupInfoBoost.GetComponent<UIBoostInfo>();
        Assert.True(info.gameObject.activeSelf);
        Assert.Equal(GameSetting.PriceSpeed.ToString(), info.txtPrice.text);
        Assert.False(GameSetting.isSpeedBoost);
        GameConstan.SetGem(GameSetting.PriceSpeed);
        info.OnClickBuy();
        Assert.Equal((0, 3, "3"), (GameConstan.GetGem(), GameData.boostShoeSpeed, boosts.txtNumBoost1.text));

        Assert.True(EngineHost.RunUntil(() => patience.isSad, 60f, GameScene.Frame));
        float walk = WalkTime(13);
        ClockManage slot = GameScene.Station(3)._controPan.LstClock[0];
        GameScene.TapWhenIdle(0);
        float cookStart = Time.time, cook = Common.TimeCookBurger;
        boosts.UsingBoost1();
        boosts.UsingBoost2();
        boosts.UsingBoost3();
        Assert.Equal(new[] { 2, 2, 2 }, new[] { GameData.boostShoeSpeed, GameData.boostPatience, GameData.boostFastCook });
        Assert.Equal("2", boosts.txtNumBoost2.text);
        Assert.Equal(1f, patience.TimeBar.fillAmount);
        Assert.True(EngineHost.RunUntil(() => slot.isComplete, 30f, GameScene.Frame));
        Assert.InRange(Time.time - cookStart, 0f, GameSetting.TimeBoostCook + 0.2f);
        Assert.True(GameSetting.TimeBoostCook + 0.2f < cook);
        // The same walk back (two points along the counter) now runs.
        Assert.True(WalkTime(0) < walk * 0.8f);

        // Played next from the map, the level has neither booster: the chef walks, the pan cooks for its own time.
        GameScene.PlayFromMap(1);
        GameScene.BuildBurger(1);
        GameScene.StartLevel();
        Assert.False(GameSetting.isSpeedBoost);
        GameScene.TapWhenIdle(0);
        Assert.Equal(cook, GameScene.Station(3)._controPan.LstClock[0].TimeCook);
    }

    [Fact]
    public void UnservedGuestTurnsSadThenAngryAndLeaves()
    {
        CustomerObject guest = FirstGuestOfLevel1();
        float seated = Time.time;
        Assert.True(EngineHost.RunUntil(() => guest.isSad, GameSetting.TIME_CUS, GameScene.Frame));
        Assert.InRange(Time.time - seated, GameSetting.TIME_CUS * 0.5f - 0.5f, GameSetting.TIME_CUS * 0.5f + 0.5f);
        Assert.True(EngineHost.RunUntil(() => guest.isAngry, GameSetting.TIME_CUS, GameScene.Frame));
        Assert.True(EngineHost.RunUntil(() => !GameSetting.LstCustomerCreate.Contains(guest), GameSetting.TIME_CUS + 30f, GameScene.Frame));
        Assert.InRange(Time.time - seated, GameSetting.TIME_CUS, GameSetting.TIME_CUS + 30f);
        Assert.True(GameSetting.isHungry);
        Assert.Equal(0, GameSetting.Current_Coins);
    }

    [Fact]
    public void PanCooksThenBurnsAndTheBurntPattyCostsThreeCoins()
    {
        FirstGuestOfLevel1();
        ClockManage slot = GameScene.Station(3)._controPan.LstClock[0];
        GameScene.TapWhenIdle(0);
        float started = Time.time;
        Assert.True(EngineHost.RunUntil(() => slot.isComplete, 30f, GameScene.Frame));
        Assert.InRange(Time.time - started, Common.TimeCookBurger - 0.1f, Common.TimeCookBurger + 0.2f);
        Assert.True(EngineHost.RunUntil(() => slot.isDone, 30f, GameScene.Frame));
        Assert.InRange(Time.time - started, Common.TimeCookBurger + Common.TimeBurntBurger - 0.1f, Common.TimeCookBurger + Common.TimeBurntBurger + 0.2f);
        Assert.True(GameSetting.isItemFire);
        Assert.False(slot.gameObject.activeSelf);

        int coins = GameSetting.Current_Coins;
        GameScene.Station(3).StartMoveCharacter(3);
        GameScene.Station(3).StartMoveCharacter(3);
        Assert.False(slot.isDone);
        Assert.Equal(coins - 3, GameSetting.Current_Coins);
    }

    /// <summary>A coffee is no burger: the guest keeps waiting for the order, and the plate thrown in the bin costs 3 coins.</summary>
    [Fact]
    public void ChefHandsOnlyTheOrderedDishAndThePlateThrownAwayCostsThreeCoins()
    {
        CustomerObject guest = FirstGuestOfLevel1();
        GameScene.Cook(GameScene.IndexOf("SODA"));
        GameScene.TapWhenIdle(GameScene.SeatOf(guest));
        Assert.Equal(new[] { 0 }, guest.ProductID);
        Assert.Equal(0, GameSetting.Current_Dishes);
        GameScene.TapWhenIdle(GameScene.IndexOf("RECYCLEBIN"));
        Assert.Equal(-3, GameSetting.Current_Coins);
        Assert.True(GameSetting.isItemRecebin);
    }

    /// <summary>Burger level 1 for a returning player (holding that many speed boosters), started, with its first guest seated and ordering.</summary>
    static CustomerObject FirstGuestOfLevel1(int speedBoosters = GameData.DEFAULT_BOOST_QUANTITY)
    {
        GameScene.Reset();
        GameData.boostShoeSpeed = speedBoosters;
        GameScene.BuildBurger(1);
        GameScene.StartLevel();
        Assert.True(EngineHost.RunUntil(() => GameScene.Waiting() != null, 60f, GameScene.Frame));
        return GameScene.Waiting();
    }

    /// <summary>Seconds the chef takes to reach burger station i.</summary>
    static float WalkTime(int station)
    {
        EngineHost.RunUntil(() => !CharacterObject.Instance.IsMoving, 10f, GameScene.Frame);
        float start = Time.time;
        GameScene.TapWhenIdle(station);
        return Time.time - start;
    }
}
