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
        int coin = 0, gem = 0;
        switch (pack)
        {
            case PACK_IAP.COINS_PACK1: coin = sale ? GameSetting.CoinsPack1Sales : GameSetting.CoinsPack1; break;
            case PACK_IAP.COINS_PACK2: coin = sale ? GameSetting.CoinsPack2Sales : GameSetting.CoinsPack2; break;
            case PACK_IAP.COINS_PACK3: coin = sale ? GameSetting.CoinsPack3Sales : GameSetting.CoinsPack3; break;
            case PACK_IAP.COINS_PACK4: coin = sale ? GameSetting.CoinsPack4Sales : GameSetting.CoinsPack4; break;
            case PACK_IAP.COINS_PACK5: coin = sale ? GameSetting.CoinsPack5Sales : GameSetting.CoinsPack5; break;
            case PACK_IAP.COINS_PACK6: coin = sale ? GameSetting.CoinsPack6Sales : GameSetting.CoinsPack6; break;
            case PACK_IAP.GEMS_PACK1: gem = sale ? GameSetting.GemsPack1Sales : GameSetting.GemsPack1; break;
            case PACK_IAP.GEMS_PACK2: gem = sale ? GameSetting.GemsPack2Sales : GameSetting.GemsPack2; break;
            case PACK_IAP.GEMS_PACK3: gem = sale ? GameSetting.GemsPack3Sales : GameSetting.GemsPack3; break;
            case PACK_IAP.GEMS_PACK4: gem = sale ? GameSetting.GemsPack4Sales : GameSetting.GemsPack4; break;
            case PACK_IAP.GEMS_PACK5: gem = sale ? GameSetting.GemsPack5Sales : GameSetting.GemsPack5; break;
            case PACK_IAP.GEMS_PACK6: gem = sale ? GameSetting.GemsPack6Sales : GameSetting.GemsPack6; break;
            case PACK_IAP.STARTERPACK: coin = GameSetting.CoinStarterPack; gem = GameSetting.GemStarterPack; break;
            case PACK_IAP.SPECIAL_OFFER: coin = GameSetting.CoinSpecialOffer; gem = GameSetting.GemSpecialOffer; break;
            case PACK_IAP.COMBO_PACK1: coin = GameSetting.CoinsPack7; gem = GameSetting.GemsPack7; break;
            case PACK_IAP.COMBO_PACK2: coin = GameSetting.CoinsPack8; gem = GameSetting.GemsPack8; break;
            case PACK_IAP.COMBO_PACK3: coin = GameSetting.CoinsPack9; gem = GameSetting.GemsPack9; break;
            case PACK_IAP.COMBO_PACK4: coin = GameSetting.CoinsPack10; gem = GameSetting.GemsPack10; break;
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
