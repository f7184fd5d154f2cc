using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop side of the map and of a level as their scenes hold it: the shop popup with the coin,
/// gem and booster tabs (their buy buttons), the level's booster popup, the four kitchen upgrade
/// screens with their cards and info panel, and the store's controller.
/// </summary>
public static partial class GameScene
{
    /// <summary>The map (BuildMap) at the saved level, with its shop and its four kitchen upgrade screens filled as the scene holds them; online.</summary>
    public static UIMapHandle ShopMap(int level)
    {
        PlayerPrefs.SetInt("Levels", level);
        BuildMap();
        UIMapHandle map = UIMapHandle.Instance;
        Shop(map.shopController);
        map.uiUpgradeBurger.LstItemHandle = UpgradeScreen<ItemUpgradeHandle>(map.uiUpgradeBurger, 13);
        map.uiUpgradeBBQ.LstItemHandle = UpgradeScreen<ItemUpgradeHandle>(map.uiUpgradeBBQ, 13);
        map.uiUpgradeSeafood.LstItemHandle = UpgradeScreen<ItemSeafoodHandle>(map.uiUpgradeSeafood, 12);
        map.uiUpgradeSteakHouse.LstItemHandle = UpgradeScreen<ItemUpgradeHandle>(map.uiUpgradeSteakHouse, 13);
        return map;
    }

    /// <summary>The store's controller, as the start scene holds it, once it has asked the store for its products (5 s in).</summary>
    public static IAPControler Store()
    {
        var store = SceneBuilder.Create<IAPControler>();
        EngineHost.RunUntil(() => IAPControler.m_StoreController != null, 6f, 0.1f);
        return store;
    }

    /// <summary>The shop's buy button of that pack, as the coin and gem tabs hold them.</summary>
    public static Button BuyButton(ShopController shop, IAPType pack) =>
        shop.GetComponentsInChildren<IAPItem>(true).First(i => i.iapType == pack).GetComponent<Button>();

    /// <summary>The card of item id on the upgrade screen that is open (an ItemUpgradeHandle, or an ItemSeafoodHandle for seafood).</summary>
    public static MonoBehaviour UpgradeCard(int id) =>
        (MonoBehaviour)UIUpgradeHandle.Instance?.LstItemHandle[id - 1] ?? (MonoBehaviour)UIUpgradeBBQ.Instance?.LstItemHandle[id - 1] ??
        (MonoBehaviour)UIUpgradeSeafood.Instance?.LstItemHandle[id - 1] ?? UIUpgradeSteakHouse.Instance?.LstItemHandle[id - 1];

    /// <summary>The restaurant's bundle as a finished download keeps it, so its upgrade screen opens from the map.</summary>
    public static void KeepBundle(string key, string file)
    {
        System.IO.File.WriteAllText(System.IO.Path.Combine(Application.persistentDataPath, file), "");
        PlayerPrefs.SetString(key, "OK");
    }

    /// <summary>The popups made from a prefab under the map's canvas that are still there.</summary>
    public static int NoInternetNotices() => UnityEngine.Object.FindObjectsOfType<UINoInternetHandle>().Length;

    static void Shop(ShopController shop)
    {
        FillArrays(shop.iapCoins, 14);
        FillArrays(shop.iapGems, 14);
        Under(shop.iapCoins, shop.tabCoin);
        Under(shop.iapGems, shop.tabGem);
        foreach (IAPType pack in Enum.GetValues(typeof(IAPType)))
        {
            var button = new GameObject(pack.ToString(), typeof(Button), typeof(IAPItem));
            button.transform.SetParent((pack.ToString().EndsWith("GEMS") ? shop.tabGem : shop.tabCoin).transform, false);
            var item = button.GetComponent<IAPItem>();
            item.iapType = pack;
            button.GetComponent<Button>().onClick.AddListener(item.ButtonClick);
        }
        Boosters(shop.tabBoost.transform);
    }

    /// <summary>The booster panel of the shop's booster tab and of the level's booster popup: eight slots, each an icon (lock and open marks) and a price button.</summary>
    static BuyBosster Boosters(Transform under)
    {
        var boosters = FillArrays(SceneBuilder.Create<BuyBosster>("BuyBosster", true, under), 8);
        foreach (Image icon in Field<Image[]>(boosters, "LstIconBoost"))
        {
            new GameObject("Lock").transform.SetParent(icon.transform, false);
            new GameObject("Open").transform.SetParent(icon.transform, false);
        }
        foreach (Image price in Field<Image[]>(boosters, "LstBtnPrice")) price.gameObject.AddComponent<Button>();
        return boosters;
    }

    /// <summary>A burger level's popups (LoadLevel) with the booster shop popup holding its booster panel; online.</summary>
    public static UIGamePlayHandle LevelPopups(int level)
    {
        LoadLevel(1, level);
        Boosters(UIGamePlayHandle.Instance.BoostPopUp.transform);
        return UIGamePlayHandle.Instance;
    }

    /// <summary>An upgrade screen's cards (item id N at index N - 1) and its info panel, shown with the screen.</summary>
    static T[] UpgradeScreen<T>(Component screen, int count) where T : Component
    {
        FillArrays(SceneBuilder.Create<InfoUpgrade>("InfoUpgrade", true, screen.transform), 3);
        var cards = new T[count];
        for (int i = 0; i < count; i++)
        {
            cards[i] = SceneBuilder.Create<T>("Card" + (i + 1), true, screen.transform);
            typeof(T).GetField("id").SetValue(cards[i], i + 1);
            // A seafood card's lock is the unbox animation.
            if (cards[i] is ItemSeafoodHandle seafood) seafood.ObjLockItem.AddComponent<Spine.Unity.SkeletonGraphic>();
        }
        return cards;
    }

    /// <summary>Puts the component's own object under the tab, active, so the tab's opening enables it.</summary>
    static void Under(Component c, GameObject tab)
    {
        c.transform.SetParent(tab.transform, false);
        c.gameObject.SetActive(true);
    }
}
