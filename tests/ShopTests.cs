using System.Linq;
using GameSupport;
using Polymer;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 9 (shop), 10 (booster shop) and 16 (ads), run from the map or a level as the player opens
/// them, with the store and the ad SDK as the start scene holds them; then the coin, gem, heart and
/// booster count rules they rest on.
/// </summary>
public class ShopTests
{
    [Fact]
    public void Job9_ShopShowsStorePricesGivesOnlyPaidPacksAndPaysForAVideo()
    {
        GameScene.Reset();
        StandInStore.CurrencyCode = "EUR";
        StandInStore.Prices[GameConstan.IAP_10_GEMS] = 2.49m;
        GameScene.Store();
        UIMapHandle map = GameScene.ShopMap(10);
        ShopController shop = map.shopController;
        map.OnShowShop(TAB_IAP.COIN);
        EngineHost.Run(1f, 0.1f);
        Assert.True(shop.tabCoin.activeSelf);
        Assert.Equal("€0.99", shop.iapCoins.arrayPriceText[0].text);
        shop.btnGem.onClick.Invoke();
        Assert.True(shop.tabGem.activeSelf && !shop.tabCoin.activeSelf);
        Assert.Equal("€2.49", shop.iapGems.arrayPriceText[0].text);
        shop.btnBoost.onClick.Invoke();
        Assert.True(shop.tabBoost.activeSelf && BuyBosster.Instance);

        // The store answers unpaid: nothing is given. Only a paid purchase gives the pack.
        shop.btnCoin.onClick.Invoke();
        Button buy = GameScene.BuyButton(shop, IAPType.IAP_2500_COINS);
        buy.onClick.Invoke();
        Assert.Equal(0, GameConstan.GetCoin());
        Assert.False(PlayerPrefs.HasKey("NoAds"));
        StandInStore.PayNextPurchase();
        buy.onClick.Invoke();
        Assert.Equal(GameSetting.CoinsPack1, GameConstan.GetCoin());
        Assert.True(PlayerPrefs.HasKey("NoAds"));
        Assert.Equal("+" + GameSetting.CoinsPack1, map.GroupRewardIAP.txtCoins.text);
        // On an iPhone the receipt is checked first, and a receipt that cannot be checked gives nothing.
        EngineHost.Device.platform = RuntimePlatform.IPhonePlayer;
        StandInStore.PayNextPurchase();
        buy.onClick.Invoke();
        Assert.Equal(GameSetting.CoinsPack1, GameConstan.GetCoin());
        EngineHost.Device.platform = RuntimePlatform.LinuxPlayer;

        // A video on the coin tab pays the shop's video coins; the labels count up once the reward is closed.
        shop.WatchVideo();
        map.warningAds.OnClickWatch();
        EngineHost.Run(3.5f, 0.1f);
        shop.CloseRewardIAP();
        EngineHost.Run(1.5f, 0.1f);
        Assert.Equal(GameSetting.CoinsPack1 + GameSetting.CoinsWatchShop, GameConstan.GetCoin());
        Assert.Equal(GameConstan.GetCoin().ToString(), shop.txtCoins.text);

        // Offline, a video only brings the no-internet notice.
        EngineHost.Device.internet = NetworkReachability.NotReachable;
        shop.WatchVideo();
        Assert.Equal(1, GameScene.NoInternetNotices());
        Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void Job10_BoosterShopSellsBoostersForGemsAndOffersThePackWhenGemsAreShort()
    {
        GameScene.Reset();
        UIGamePlayHandle level = GameScene.LevelPopups(10);
        PlayerPrefs.SetInt("Levels", 4);
        PlayerPrefs.DeleteKey("TutorialSpeed");
        GameConstan.SetGem(GameSetting.PriceSpeed);
        level.showBoostIngame();
        EngineHost.Run(1f, 0.1f);
        BuyBosster boosters = BuyBosster.Instance;
        Image speedPrice = GameScene.Field<Image[]>(boosters, "LstBtnPrice")[3];
        Assert.False(speedPrice.gameObject.activeSelf);

        // The speed booster opens after level 4: shown again, its price button is back.
        PlayerPrefs.SetInt("Levels", 10);
        boosters.gameObject.SetActive(false);
        boosters.gameObject.SetActive(true);
        Assert.True(speedPrice.gameObject.activeSelf);
        Assert.Equal(GameSetting.PriceSpeed.ToString(), boosters.GetComponentsInChildren<Text>(true).First(t => t.name == "txtPrice3").text);

        boosters.ClickBuyBoost(3);
        EngineHost.Run(1.5f, 0.1f);
        Assert.Equal(0, GameConstan.GetGem());
        Assert.Equal(GameData.DEFAULT_BOOST_QUANTITY + 3, GameData.boostShoeSpeed);
        Assert.Equal("You have 6", boosters.txtNumBosst[2].text);
        Assert.Equal("0", BoostShopController.Instance.txtGems.text);

        // Too few gems: the starter pack is offered and nothing is bought.
        boosters.ClickBuyBoost(3);
        Assert.True(level.iapStarterPack.gameObject.activeSelf);
        Assert.Equal(GameData.DEFAULT_BOOST_QUANTITY + 3, GameData.boostShoeSpeed);
        Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void Job16_InterstitialsWaitForTheLevelAndStopWithNoAdsAndAVideoPaysItsReward()
    {
        GameScene.Reset();
        UIMapHandle map = GameScene.ShopMap(GameSetting.Interstitial_Min_Level);
        map.OnShowAds();
        EngineHost.Step();
        Assert.Empty(AdDevice.Shown);

        PlayerPrefs.SetInt("Levels", GameSetting.Interstitial_Min_Level + 1);
        map.OnShowAds();
        Assert.Equal(0f, AudioListener.volume);
        EngineHost.Step();
        Assert.Equal(new[] { "interstitial" }, AdDevice.Shown.Select(a => a.kind));
        Assert.Equal(1f, AudioListener.volume);

        PlayerPrefs.SetString("NoAds", "OK");
        map.OnShowAds();
        EngineHost.Step();
        Assert.Single(AdDevice.Shown);

        // A rewarded video on the map's heart button gives its heart once watched.
        GameConstan.SetHeart(3);
        map.topBarMap.BuyHeart();
        EngineHost.Step();
        Assert.Equal(4, GameConstan.GetHeart());
        Assert.Equal("4", map.topBarMap.txtHeart.text);
        Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("Exception"));
    }

    /// <summary>Spending is adding a negative amount; the map's top bar shows a change at once unless the caller shows it later.</summary>
    [Fact]
    public void CoinsAndGemsAreKeptAndShownOnTheMap()
    {
        GameScene.Reset();
        UIMapHandle map = GameScene.ShopMap(10);
        GameConstan.AddCoin(300);
        GameConstan.AddCoin(-120);
        GameConstan.AddGem(7);
        GameConstan.AddGem(-2);
        Assert.Equal((180, 5), (PlayerPrefs.GetInt("PlayerCoins"), PlayerPrefs.GetInt("PlayerGems1")));
        Assert.Equal(("180", "5"), (map.topBarMap.txtCoins.text, map.topBarMap.txtGems.text));
        GameConstan.AddCoin(20, false);
        GameConstan.AddGem(1, false);
        Assert.Equal((200, 6), (GameConstan.GetCoin(), GameConstan.GetGem()));
        Assert.Equal(("180", "5"), (map.topBarMap.txtCoins.text, map.topBarMap.txtGems.text));
    }

    [Fact]
    public void HeartsStayBetweenNoneAndFive()
    {
        GameScene.Reset();
        Assert.Equal(5, GameConstan.GetHeart());
        GameConstan.SetHeart(9);
        Assert.Equal(5, GameConstan.GetHeart());
        GameConstan.AddHeart(-7);
        Assert.Equal(0, GameConstan.GetHeart());
        GameConstan.AddHeart(2);
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerHeart"));
        PlayerPrefs.SetInt("PlayerHeart", 8);
        Assert.Equal(5, GameConstan.GetHeart());
        PlayerPrefs.SetInt("PlayerHeart", -3);
        Assert.Equal(0, GameConstan.GetHeart());
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerHeart"));
    }
}
