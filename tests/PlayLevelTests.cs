using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 4 and 5: a level played on a built floor through the game's own classes, and the rules the
/// floor rests on (a guest's patience, a pan's cooking and burning).
/// </summary>
public class PlayLevelTests
{
    [Fact]
    public void Job4_BurgerLevelIsWonByServingEveryGuest()
    {
        GameScene.Reset();
        FloorScene.BuildBurger(1);
        FloorScene.StartLevel();
        PlayToEnd();
        Assert.True(GameSetting.isGamewin);
        Assert.True(GameSetting.Current_Dishes > 0);
        Assert.True(GameSetting.Current_Coins >= GameSetting.STAR1);
    }

    [Fact]
    public void Job5_BbqLevelIsWonByServingEveryGuest()
    {
        GameScene.Reset();
        FloorScene.BuildRestaurant(2, 32);
        FloorScene.StartLevel();
        PlayToEnd();
        Assert.True(GameSetting.isGamewin);
        Assert.True(GameSetting.Current_Coins >= GameSetting.STAR1);
    }

    [Fact]
    public void UnservedGuestTurnsSadThenAngryAndLeaves()
    {
        GameScene.Reset();
        FloorScene.BuildBurger(1);
        FloorScene.StartLevel();
        Assert.True(EngineHost.RunUntil(() => GameSetting.LstCustomerCreate.Any(g => g.isOrder && !g.IsMoving), 60f));
        CustomerObject guest = GameSetting.LstCustomerCreate.First(g => g.isOrder);
        float seated = Time.time;
        Assert.True(EngineHost.RunUntil(() => guest.isSad, GameSetting.TIME_CUS));
        Assert.InRange(Time.time - seated, GameSetting.TIME_CUS * 0.5f - 0.5f, GameSetting.TIME_CUS * 0.5f + 0.5f);
        Assert.True(EngineHost.RunUntil(() => guest.isAngry, GameSetting.TIME_CUS));
        Assert.True(EngineHost.RunUntil(() => !GameSetting.LstCustomerCreate.Contains(guest), GameSetting.TIME_CUS + 30f));
        Assert.InRange(Time.time - seated, GameSetting.TIME_CUS, GameSetting.TIME_CUS + 30f);
        Assert.True(GameSetting.isHungry);
        Assert.Equal(0, GameSetting.Current_Coins);
    }

    [Fact]
    public void PanCooksThenBurnsAndTheBurntPattyCostsThreeCoins()
    {
        GameScene.Reset();
        FloorScene.BuildBurger(1);
        FloorScene.StartLevel();
        ClockManage slot = FloorScene.Station(3)._controPan.LstClock[0];
        FloorScene.TapWhenIdle(0);
        float started = Time.time;
        Assert.True(EngineHost.RunUntil(() => slot.isComplete, 30f));
        Assert.InRange(Time.time - started, Common.TimeCookBurger - 0.1f, Common.TimeCookBurger + 0.2f);
        Assert.True(EngineHost.RunUntil(() => slot.isDone, 30f));
        Assert.InRange(Time.time - started, Common.TimeCookBurger + Common.TimeBurntBurger - 0.1f, Common.TimeCookBurger + Common.TimeBurntBurger + 0.2f);
        Assert.True(GameSetting.isItemFire);
        Assert.False(slot.gameObject.activeSelf);

        int coins = GameSetting.Current_Coins;
        FloorScene.Station(3).StartMoveCharacter(3);
        FloorScene.Station(3).StartMoveCharacter(3);
        Assert.False(slot.isDone);
        Assert.Equal(coins - 3, GameSetting.Current_Coins);
    }

    /// <summary>Serves each guest who waits with an order and collects the coins, until the level is won or nothing happens for two minutes.</summary>
    static void PlayToEnd()
    {
        for (int turn = 0; turn < 200 && EngineHost.RunUntil(() => GameSetting.isGamewin || Waiting() != null || Object.FindObjectsOfType<ClickCoin>().Length > 0, 120f) && !GameSetting.isGamewin; turn++)
        {
            CustomerObject guest = Waiting();
            if (guest != null) FloorScene.Serve(guest);
            FloorScene.CollectCoins();
        }
    }

    static CustomerObject Waiting() => GameSetting.LstCustomerCreate.FirstOrDefault(g => g.isOrder && !g.IsMoving && g.ProductID.Count > 0 && g.StatusPopup.activeSelf);
}
