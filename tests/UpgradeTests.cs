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
        dynamic grill = Open(map.btnUpgrade, 2);
        int price = grill.coinPrice, cook = grill.itemDataUpgrade[0], burn = grill.itemDataUpgrade[1];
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
        Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Exception"));
    }

    /// <summary>
    /// A pan's upgrade costs its next rank's coins, saves its level and the cook and burn times the
    /// restaurant's level start reads; an ingredient's upgrade raises its price; the last rank costs
    /// gems and leaves the pan fully upgraded.
    /// </summary>
    [Theory]
    [InlineData(2, "BundleBBQ", "bbq", "BBQPanMeat_up", "BBQTimeCookMeat")]
    [InlineData(3, "BundleSeafood", "seafood", "Pan_Fish_Up", "TimeCookFish")]
    [InlineData(4, "BundleSteakhouse", "steakhouse", "Pan_Meat_Up", "TimeCookBittet")]
    public void UpgradesArePaidByRankAndSaveWhatTheLevelStartReads(int restaurant, string bundle, string file, string levelKey, string cookKey)
    {
        GameScene.Reset();
        GameScene.KeepBundle(bundle, file);
        UIMapHandle map = GameScene.ShopMap(150);
        dynamic pan = Open(restaurant == 2 ? map.btnUpgradeBBQ : restaurant == 3 ? map.btnUpgradeSeafood : map.btnUpgradeSteakHouse, 2);
        Assert.Equal(restaurant, GameSetting.IDRestaurant);
        int coins = pan.coinPrice, cook = pan.itemDataUpgrade[0];
        GameConstan.SetCoin(coins + 1);
        Upgrade(pan);
        Assert.Equal(1, GameConstan.GetCoin());
        Assert.Equal(2, PlayerPrefs.GetInt(levelKey));
        Assert.Equal(cook, PlayerPrefs.GetFloat(cookKey));

        dynamic meat = GameScene.UpgradeCard(5);
        int price = meat.itemDataUpgrade[0];
        GameConstan.AddCoin(meat.coinPrice);
        Upgrade(meat);
        Assert.Equal(price, restaurant == 2 ? Common.BBQMeat_Price : restaurant == 3 ? Common.FishPrice : Common.Bittet_Price);

        int gems = pan.gemPrice;
        GameConstan.SetGem(gems);
        Upgrade(pan);
        Assert.Equal(0, GameConstan.GetGem());
        Assert.Equal(3, PlayerPrefs.GetInt(levelKey));
        Assert.True(pan.objBest.activeSelf);
        Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Exception"));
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
