using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows what a bought pack gave. IAPControler adds the coins and gems without refreshing the
/// labels; Hide, reached when the collect effect lands, refreshes them.
/// </summary>
public class GroupRewardIAP : UIPopupHandle
{
    /// <summary>
    /// Set only while the popup is shown.
    /// </summary>
    public static GroupRewardIAP Instance { get; private set; }
    public GameObject groupCoin, groupGem;
    public Text txtCoins, txtGems;

    void OnEnable()
    {
        Instance = this;
        ShowPopup();
    }

    void OnDisable()
    {
        Instance = null;
    }

    /// <summary>
    /// The amounts are those IAPControler credits for the pack: sale amounts for coin and gem packs
    /// while ShopController.isOffer is set, and combo packs 1-4 as coin and gem packs 7-10.
    /// </summary>
    public void setValue(PACK_IAP pack)
    {
        bool sale = ShopController.isOffer;
        int[] coins = sale
            ? new[] { GameSetting.CoinsPack1Sales, GameSetting.CoinsPack2Sales, GameSetting.CoinsPack3Sales, GameSetting.CoinsPack4Sales, GameSetting.CoinsPack5Sales, GameSetting.CoinsPack6Sales }
            : new[] { GameSetting.CoinsPack1, GameSetting.CoinsPack2, GameSetting.CoinsPack3, GameSetting.CoinsPack4, GameSetting.CoinsPack5, GameSetting.CoinsPack6 };
        int[] gems = sale
            ? new[] { GameSetting.GemsPack1Sales, GameSetting.GemsPack2Sales, GameSetting.GemsPack3Sales, GameSetting.GemsPack4Sales, GameSetting.GemsPack5Sales, GameSetting.GemsPack6Sales }
            : new[] { GameSetting.GemsPack1, GameSetting.GemsPack2, GameSetting.GemsPack3, GameSetting.GemsPack4, GameSetting.GemsPack5, GameSetting.GemsPack6 };
        int[] comboCoins = { GameSetting.CoinsPack7, GameSetting.CoinsPack8, GameSetting.CoinsPack9, GameSetting.CoinsPack10 };
        int[] comboGems = { GameSetting.GemsPack7, GameSetting.GemsPack8, GameSetting.GemsPack9, GameSetting.GemsPack10 };
        int coin = 0, gem = 0;
        if (pack <= PACK_IAP.COINS_PACK6)
        {
            coin = coins[pack - PACK_IAP.COINS_PACK1];
        }
        else if (pack <= PACK_IAP.GEMS_PACK6)
        {
            gem = gems[pack - PACK_IAP.GEMS_PACK1];
        }
        else if (pack == PACK_IAP.STARTERPACK)
        {
            coin = GameSetting.CoinStarterPack;
            gem = GameSetting.GemStarterPack;
        }
        else if (pack == PACK_IAP.SPECIAL_OFFER)
        {
            coin = GameSetting.CoinSpecialOffer;
            gem = GameSetting.GemSpecialOffer;
        }
        else
        {
            coin = comboCoins[pack - PACK_IAP.COMBO_PACK1];
            gem = comboGems[pack - PACK_IAP.COMBO_PACK1];
        }
        groupCoin.SetActive(coin > 0);
        groupGem.SetActive(gem > 0);
        txtCoins.text = "+" + coin;
        txtGems.text = "+" + gem;
    }

    public void Hide()
    {
        ClosePopup(() =>
        {
            // The shop refreshes the map's top bar too.
            if (ShopController.Instance)
            {
                ShopController.Instance.UpdateCoinGemShop(true);
            }
            else if (TopBarMap.Instance)
            {
                TopBarMap.Instance.UpdateCoinsGemEffect();
            }
            if (BoostShopController.Instance)
            {
                BoostShopController.Instance.UpdateCoinGemShop(true);
            }
        });
    }
}
