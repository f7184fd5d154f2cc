using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 11 (kitchen upgrades) from the map's upgrade buttons, and the upgrade prices and effects of
/// each restaurant.
/// </summary>
public class UpgradeTests
{
    [Fact]
    public void Job11_BurgerUpgradeIsPaidSavedAndUsedByTheNextLevelAndTooFewGemsOpenTheShop()
    {
        GameScene.Reset();
        PlayerPrefs.SetString("TutorialUpgrade", "Ok");
        UIMapHandle map = GameScene.ShopMap(10);
        dynamic grill = Open(map.btnUpgrade, 2), patty = GameScene.UpgradeCard(6);
        int price = grill.coinPrice, cook = grill.itemDataUpgrade[0], burn = grill.itemDataUpgrade[1], meat = patty.itemDataUpgrade[0];
        GameConstan.SetCoin(price);
        Upgrade(grill);
        Assert.Equal(0, GameConstan.GetCoin());
        Assert.Equal("0", UIUpgradeHandle.Instance.txtCoins.text);
        Assert.Equal(2, PlayerPrefs.GetInt("Pan_Burger_Up"));
        Assert.Equal((cook, burn), (Common.TimeCookBurger, Common.TimeBurntBurger));

        // The last rank costs gems: with none the screen gives way to the shop's gem tab, and closing the shop brings it back.
        Assert.True(grill.gemPrice > 0);
        Upgrade(grill);
        Assert.Equal(2, GameSetting.Pan_Burger_Up);
        Assert.Null(UIUpgradeHandle.Instance);
        Assert.True(map.shopController.tabGem.activeSelf);
        map.shopController.Close();
        EngineHost.Run(1f, 0.1f);
        Assert.NotNull(UIUpgradeHandle.Instance);
        GameConstan.SetCoin(patty.coinPrice);
        Upgrade(patty);

        // After a relaunch the next level's grill cooks for the upgraded time, and the patty sells at its upgraded price.
        GameScene.Relaunch();
        GameScene.BuildBurger(10);
        GameScene.StartLevel();
        GameScene.TapWhenIdle(GameScene.IndexOf("DISKMEAT"));
        Assert.Equal((cook, meat), (CookTime("PANBURGER"), Common.MeatPrice));
        Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Exception"));
    }

    /// <summary>
    /// An upgrade costs its next rank's coins (the last rank gems) and saves the item's level; an
    /// ingredient's upgrade raises its price; the level start reads the saved ranks, so after a relaunch
    /// its level cooks for the upgraded drink machine's and pan's times and sells at the upgraded price.
    /// </summary>
    [Theory]
    [InlineData(2, 31, "BundleBBQ", "bbq", "Upgrade_BBQ", "BBQPanMeat_up")]
    [InlineData(3, 71, "BundleSeafood", "seafood", "Upgrade_Seafood", "Pan_Fish_Up")]
    [InlineData(4, 111, "BundleSteakhouse", "steakhouse", "Upgrade_Stekhouse", "Pan_Meat_Up")]
    public void UpgradesArePaidByRankAndTheirCookTimesOutlastARelaunch(int restaurant, int level, string bundle, string file, string table, string panLevel)
    {
        GameScene.Reset();
        // Upgraded cook times of the drink machine and the pan that no restaurant starts with.
        GameScene.Sql("update " + table + " set Value = Value / 2 where IdProduct in (1, 2) and Rank > 1");
        GameScene.KeepBundle(bundle, file);
        UIMapHandle map = GameScene.ShopMap(150);
        dynamic pan = Open(restaurant == 2 ? map.btnUpgradeBBQ : restaurant == 3 ? map.btnUpgradeSeafood : map.btnUpgradeSteakHouse, 2);
        Assert.Equal(restaurant, GameSetting.IDRestaurant);
        GameConstan.SetCoin(pan.coinPrice + 1);
        Upgrade(pan);
        Assert.Equal(1, GameConstan.GetCoin());
        Assert.Equal(2, PlayerPrefs.GetInt(panLevel));

        dynamic meat = GameScene.UpgradeCard(5), machine = GameScene.UpgradeCard(1);
        int price = meat.itemDataUpgrade[0], drink = machine.itemDataUpgrade[0];
        GameConstan.AddCoin(meat.coinPrice + machine.coinPrice);
        Upgrade(meat);
        Upgrade(machine);

        int cook = pan.itemDataUpgrade[0];
        GameConstan.SetGem(pan.gemPrice);
        Upgrade(pan);
        Assert.Equal((1, 0), (GameConstan.GetCoin(), GameConstan.GetGem()));
        Assert.Equal(3, PlayerPrefs.GetInt(panLevel));
        Assert.True(pan.objBest.activeSelf);
        Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Exception"));

        GameScene.Relaunch();
        GameScene.BuildRestaurant(restaurant, level);
        GameScene.StartLevel();
        Assert.Equal((drink, cook), (CookTime("COFFEE"), CookTime("PAN1")));
        Assert.Equal(price, restaurant == 2 ? Common.BBQMeat_Price : restaurant == 3 ? Common.FishPrice : Common.Bittet_Price);
        Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Exception"));
    }

    /// <summary>Taps the station to set it going unless it is going already; gives the cook time of its clock.</summary>
    static float CookTime(string station)
    {
        ClockManage[] clocks = GameScene.Clocks(GameScene.IndexOf(station));
        if (!clocks.Any(c => c.gameObject.activeSelf)) GameScene.TapWhenIdle(GameScene.IndexOf(station));
        return clocks.First(c => c.gameObject.activeSelf).TimeCook;
    }

    /// <summary>Taps the map's upgrade button, then gives the card of that item.</summary>
    static MonoBehaviour Open(UnityEngine.UI.Button upgrade, int id)
    {
        upgrade.onClick.Invoke();
        EngineHost.Run(1f, 0.1f);
        return GameScene.UpgradeCard(id);
    }

    /// <summary>Taps the card, then the info panel's upgrade button, and waits for the card to show its new rank.</summary>
    static void Upgrade(dynamic card)
    {
        card.OnClickUpgradeButton();
        InfoUpgrade.Instance.OnClickUpgradeButton();
        EngineHost.Run(3f, 0.1f);
    }
}
