/*
 * Runs the game's in-app store on Unity IAP: it registers the consumable packs and one
 * subscription, listens for the store's callbacks, turns localized prices into display strings,
 * and grants coins, gems, boosts and flags when a purchase arrives. Start waits five seconds and
 * calls InitializePurchasing, and Unity IAP then calls OnInitialized, which stores the controller
 * in static fields that IsInitialized, BuyProductID and RestorePurchases all read. A tap calls
 * BuyProductID, which sets isClickBuy and starts the purchase. ProcessPurchase validates the
 * receipt on Apple platforms, grants the pack only while isClickBuy is set, and records spend
 * through SetMoney and GetTypeCustomer. Results go to GameSetting, GameSupport.GameData and
 * UserDataUtils, and are pushed to whichever shop, map or gameplay screens are open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Facebook.Unity;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Purchasing.Security;



/// <summary>
/// One persistent component that both drives the store and acts as its IStoreListener; one copy
/// survives scene loads, and the static store handles let a later copy reuse a store that is
/// already initialized.
/// </summary>
public class IAPControler : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Backing field of instance; OnEnable claims it for the first enabled copy and destroys any
    /// later one.
    /// </summary>
    public static IAPControler _instance;

    /// <summary>
    /// Set by OnInitialized. It is static, so it outlives this component, and InitIAP skips
    /// initialization when it is already non-null.
    /// </summary>
    public static IStoreController m_StoreController;
    /// <summary>
    /// Paired with m_StoreController: IsInitialized needs both, and RestorePurchases gets the Apple
    /// extension from this one.
    /// </summary>
    public static IExtensionProvider m_StoreExtensionProvider;

    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    /// <summary>
    /// Generic id of the subscription; InitializePurchasing maps it to the store-specific ids for
    /// the Apple and Google Play stores.
    /// </summary>
    public static string kProductIDSubscription = "subscription";
    /// <summary>
    /// True from a BuyProductID call until ProcessPurchase uses it up; while it is false,
    /// ProcessPurchase returns without granting anything.
    /// </summary>
    private bool isClickBuy = false;

    /// <summary>
    /// Store-specific subscription id for the Apple entry; the Google Play field below holds the
    /// same text, so both stores are asked for one id.
    /// </summary>
    private static string kProductNameAppleSubscription =
        "com.belronex.CookingStarChef";

    private static string kProductNameGooglePlaySubscription =
        "com.belronex.CookingStarChef";
    

    /// <summary>
    /// Rebuilt on each purchase that goes through validation, from the tangle data and the
    /// application identifier.
    /// </summary>
    CrossPlatformValidator validator;

    /// <summary>
    /// Transaction id of the last purchase handed to ProcessPurchase, overwritten on each call.
    /// </summary>
    private string m_LastTransationID;

    /// <summary>
    /// Raw receipt of the last purchase handed to ProcessPurchase, overwritten on each call.
    /// </summary>
    private string m_LastReceipt;
    

    private bool m_PurchaseInProgress;

    /// <summary>
    /// When true, ProcessPurchase parses the unified receipt JSON, and together with
    /// m_FetchReceiptPayloadOnPurchase it also turns on receipt validation on any platform.
    /// </summary>
    private bool m_IsUnityChannelSelected = false;

    /// <summary>
    /// When true, ProcessPurchase validates receipts whatever the running platform is.
    /// </summary>
    private bool m_IsGooglePlayStoreSelected = false;

    private bool m_FetchReceiptPayloadOnPurchase = true;
    /// <summary>
    /// Set to a label when the combo pack is granted.
    /// </summary>
    private string packageName = String.Empty;
    
    /// <summary>
    /// Lazy accessor: it returns the stored copy, else one found in the scene, else a new
    /// persistent GameObject carrying this component.
    /// </summary>
    public static IAPControler instance
    {
        get
        {
            // This is Unity's overloaded null test, so a copy that was destroyed also counts as
            // missing and is replaced.
            if (_instance == null)
            {
                _instance = FindObjectOfType<IAPControler>();
                if (_instance == null)
                {
                    var obj = new GameObject("IAPControler");
                    // AddComponent runs OnEnable at once; with _instance still null, the new copy
                    // claims the slot and marks itself persistent there, and this assignment
                    // stores the same copy again.
                    _instance = obj.AddComponent<IAPControler>();
                    DontDestroyOnLoad(obj);
                }
            }

            return _instance;
        }
    }

    void Awake() { }

    void OnEnable()
    {
        // The first copy to be enabled wins, and any copy enabled after it, for example one placed
        // in a scene that loads later, removes itself.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // Destroys the whole GameObject, not just this component, so anything else attached to
            // a duplicate goes with it.
            Destroy(this.gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Runs the delayed start as a coroutine so Start returns at once; the coroutine stops if
        // this object is destroyed.
        StartCoroutine(InitIAP());
    }

    IEnumerator InitIAP()
    {
        // Waits five seconds before contacting the store. The static controller is checked only
        // afterwards, so a store that another copy finished initializing in the meantime is not
        // initialized twice.
        yield return new WaitForSeconds(5);
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Registers every product with Unity IAP and starts initialization; the result arrives later
    /// in OnInitialized or OnInitializeFailed.
    /// </summary>
    public void InitializePurchasing()
    {
        // Blocks a second initialization once both handles are set. A call made while the first
        // one is still running is not blocked, because the handles are set only in OnInitialized.
        if (IsInitialized())
        {
            return;
        }

        // StandardPurchasingModule chooses the store for the running platform, and the builder
        // collects the product catalog passed to Initialize.
        var Builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Every pack is a consumable, so the store lets each be bought again and again. These id
        // strings must match the ones ProcessPurchase compares against, or a purchase falls
        // through to its error log.
        Builder.AddProduct("com.belronex.cookingstarchef.gempack1", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.gempack2", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.gempack3", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.gempack4", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.gempack5", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.gempack6", ProductType.Consumable);
        
        Builder.AddProduct("com.belronex.cookingstarchef.coinpack1", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.coinpack2", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.coinpack3", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.coinpack4", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.coinpack5", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.coinpack6", ProductType.Consumable);
        
        // The starter pack and the special offer each come as a normal id and a sale id, and
        // ProcessPurchase grants both ids of a pair in the same way.
        Builder.AddProduct("com.belronex.cookingstarchef.starterpark", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cheffevercombopack", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.starterparksaleoff", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.packx2", ProductType.Consumable);
        Builder.AddProduct("com.belronex.specialoffer", ProductType.Consumable);
        Builder.AddProduct("com.belronex.specialoffersaleoff", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.combo3", ProductType.Consumable);
        Builder.AddProduct("com.belronex.cookingstarchef.combo4", ProductType.Consumable);
        
        // The subscription is added under the generic id with a store-specific id for each store;
        // it is the only product registered with an IDs map.
        Builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs()
        {
            {kProductNameAppleSubscription, AppleAppStore.Name},
            {kProductNameGooglePlaySubscription, GooglePlay.Name},
        });
        // Passes this component as the listener, so its OnInitialized, OnInitializeFailed,
        // ProcessPurchase and OnPurchaseFailed receive the store's callbacks.
        UnityPurchasing.Initialize(this, Builder);
    }

    /// <summary>
    /// Both handles are assigned together in OnInitialized, so this becomes true only after a
    /// successful initialization.
    /// </summary>
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Asks the store for the product. Goods are given only in ProcessPurchase, once the store has
    /// taken the payment; the branches below it are not reached.
    /// </summary>
    public void BuyProductID(string productId)
    {
        // Set even when the store is not ready, in which case the flag stays true until some
        // purchase reaches ProcessPurchase.
        isClickBuy = true;
        // If the store is not initialized, the request is dropped without any message; otherwise
        // the outcome arrives later through ProcessPurchase or OnPurchaseFailed.
        if (IsInitialized()) m_StoreController.InitiatePurchase(productId);
        return;
        if (string.Equals(productId, "com.belronex.cookingstarchef.coinpack1", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("coins_pack_0", "coins",
                "iap_2500_coins",true,0.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack1Sales:GameSetting.CoinsPack1 );
                if (ShopController.isOffer)
            {
                OnAddCoin(GameSetting.CoinsPack1Sales);
            }
            else
            {
              OnAddCoin(GameSetting.CoinsPack1);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(1f);
            OnShowRewardIAP(0.99f, PACK_IAP.COINS_PACK1);
            GameSetting.OnLogEvent("BuyCoins_1", 1);
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.coinpack2", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("coins_pack_1", "coins",
                "iap_5000_coins",true,1.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack2Sales:GameSetting.CoinsPack2 );
            if (ShopController.isOffer)
            {
                OnAddCoin(GameSetting.CoinsPack2Sales);
            }
            else
            {
              OnAddCoin(GameSetting.CoinsPack2);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(2f);
            OnShowRewardIAP(2.99f, PACK_IAP.COINS_PACK2);
            GameSetting.OnLogEvent("BuyCoins_3", 1);
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.coinpack3", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("coins_pack_2", "coins",
                "iap_15000_coins",true,4.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack3Sales:GameSetting.CoinsPack3 );
            if (ShopController.isOffer)
            {
                OnAddCoin(GameSetting.CoinsPack3Sales);
            }
            else
            {
              OnAddCoin(GameSetting.CoinsPack3);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(4f);
            OnShowRewardIAP(4.99f, PACK_IAP.COINS_PACK3);
            GameSetting.OnLogEvent("BuyCoins_5", 1);
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.coinpack4", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("coins_pack_3", "coins",
                "iap_30000_coins",true,6.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack4Sales:GameSetting.CoinsPack4 );
            if (ShopController.isOffer)
            {
                OnAddCoin(GameSetting.CoinsPack4Sales);
            }
            else
            {
              OnAddCoin(GameSetting.CoinsPack4);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(5f);
            OnShowRewardIAP(6.99f, PACK_IAP.COINS_PACK4);
            GameSetting.OnLogEvent("BuyCoins_7", 1);
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.coinpack5", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("coins_pack_4", "coins",
                "iap_50000_coins",true,9.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack5Sales:GameSetting.CoinsPack5 );
            if (ShopController.isOffer)
            {
                OnAddCoin(GameSetting.CoinsPack5Sales);
            }
            else
            {
              OnAddCoin(GameSetting.CoinsPack5);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(10f);
            OnShowRewardIAP(9.99f, PACK_IAP.COINS_PACK5);
            GameSetting.OnLogEvent("BuyCoins_10", 1);
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.coinpack6", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("coins_pack_5", "coins",
                "iap_100000_coins",true,19.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack6Sales:GameSetting.CoinsPack6 );
            if (ShopController.isOffer)
            {
                OnAddCoin(GameSetting.CoinsPack6Sales);
            }
            else
            {
              OnAddCoin(GameSetting.CoinsPack6);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(20f);
            OnShowRewardIAP(19.99f, PACK_IAP.COINS_PACK6);
            GameSetting.OnLogEvent("BuyCoins_20", 1);
        }

        else if (string.Equals(productId, "com.belronex.cookingstarchef.gempack1", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("gems_pack_0", "gems",
                "iap_10_gems",true,0.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack1Sales:GameSetting.GemsPack1 );
            if (ShopController.isOffer)
            {
                OnAddGem(GameSetting.GemsPack1Sales);
            }
            else
            {
              OnAddGem(GameSetting.GemsPack1);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(1f);
            OnShowRewardIAP(0.99f, PACK_IAP.GEMS_PACK1);
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.gempack2", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("gems_pack_1", "gems",
                "iap_35_gems",true,1.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack2Sales:GameSetting.GemsPack2 );
            if (ShopController.isOffer)
            {
                OnAddGem(GameSetting.GemsPack2Sales);
            }
            else
            {
              OnAddGem(GameSetting.GemsPack2);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(2f);
            OnShowRewardIAP(2.99f, PACK_IAP.GEMS_PACK2);
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.gempack3", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("gems_pack_2", "gems",
                "iap_125_gems",true,4.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack3Sales:GameSetting.GemsPack3 );
            if (ShopController.isOffer)
            {
                OnAddGem(GameSetting.GemsPack3Sales);
            }
            else
            {
              OnAddGem(GameSetting.GemsPack3);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(4f);
            OnShowRewardIAP(4.99f, PACK_IAP.GEMS_PACK3);
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.gempack4", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("gems_pack_3", "gems",
                "iap_300_gems",true,6.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack4Sales:GameSetting.GemsPack4 );
            if (ShopController.isOffer)
            {
                OnAddGem(GameSetting.GemsPack4Sales);
            }
            else
            {
              OnAddGem(GameSetting.GemsPack4);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(5f);
            OnShowRewardIAP(6.99f, PACK_IAP.GEMS_PACK4);
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.gempack5", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("gems_pack_4", "gems",
                "iap_1000_gems",true,9.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack5Sales:GameSetting.GemsPack5 );
            if (ShopController.isOffer)
            {
                OnAddGem(GameSetting.GemsPack5Sales);
            }
            else
            {
              OnAddGem(GameSetting.GemsPack5);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(10f);
            OnShowRewardIAP(9.99f, PACK_IAP.GEMS_PACK5);
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.gempack6", StringComparison.OrdinalIgnoreCase))
        {
            MyFirebaseTracking.BuyItemSucessfully("gems_pack_5", "gems",
                "iap_2500_gems",true,19.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack6Sales:GameSetting.GemsPack6 );
            if (ShopController.isOffer)
            {
                OnAddGem(GameSetting.GemsPack6Sales);
            }
            else
            {
              OnAddGem(GameSetting.GemsPack6);
            }
            UserDataUtils.SetString("NoAds", "OK");
            SetMoney(20f);
            OnShowRewardIAP(19.99f, PACK_IAP.GEMS_PACK6);
        }
        else if (string.Equals(productId, "com.belronex.cheffevercombopack", StringComparison.OrdinalIgnoreCase))
        {
            GameConstan.AddCoin(GameSetting.CoinsPack7, false);
            GameConstan.AddGem(GameSetting.GemsPack7, false);
            SetBoostCB1();
            UserDataUtils.SetString("NoAds", "OK");
            packageName = "Bonus IAP";
            SetMoney(50f);
            OnShowRewardIAP(30.99f, PACK_IAP.COMBO_PACK1);
            MyFirebaseTracking.BuyItemSucessfully("gems_pack_6", "gems",
                "iap_bonus_gems",true,30.99f, ShopController.isOffer ? 1 : 0,GameSetting.GemsPack7 );
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.packx2", StringComparison.OrdinalIgnoreCase))
        {
            GameConstan.AddCoin(GameSetting.CoinsPack8, false);
            GameConstan.AddGem(GameSetting.GemsPack8, false);
            SetBoostCb2();
            UserDataUtils.SetString("NoAds", "OK");
            OnShowRewardIAP(9.99f, PACK_IAP.COMBO_PACK2);
            MyFirebaseTracking.BuyItemSucessfully("gems_pack_8", "gems",
                "iap_chef_combo_pack",true,9.99f, ShopController.isOffer ? 1 : 0,GameSetting.GemsPack8 );
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.combo3", StringComparison.OrdinalIgnoreCase))
        {
            GameConstan.AddCoin(GameSetting.CoinsPack9, false);
            GameConstan.AddGem(GameSetting.GemsPack9, false);
            SetBoostCb3();
            UserDataUtils.SetString("NoAds", "OK");
            OnShowRewardIAP(9.99f, PACK_IAP.COMBO_PACK3);
            MyFirebaseTracking.BuyItemSucessfully("gems_pack_8", "gems",
                "iap_chef_combo_pack",true,9.99f, ShopController.isOffer ? 1 : 0,GameSetting.GemsPack8 );
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.combo4", StringComparison.OrdinalIgnoreCase))
        {
            GameConstan.AddCoin(GameSetting.CoinsPack10, false);
            GameConstan.AddGem(GameSetting.GemsPack10, false);
            SetBoostCb4();
            UserDataUtils.SetString("NoAds", "OK");
            OnShowRewardIAP(9.99f, PACK_IAP.COMBO_PACK4);
            MyFirebaseTracking.BuyItemSucessfully("gems_pack_8", "gems",
                "iap_chef_combo_pack",true,9.99f, ShopController.isOffer ? 1 : 0, GameSetting.GemsPack8);
        }
        else if (string.Equals(productId, "com.belronex.specialoffer", StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(productId, "com.belronex.specialoffersaleoff", StringComparison.OrdinalIgnoreCase))
        {
            GameConstan.AddCoin(GameSetting.CoinSpecialOffer, false);
            GameConstan.AddGem(GameSetting.GemSpecialOffer, false);
            UserDataUtils.SetString("NoAds", "OK");
            UserDataUtils.SetInt("Restored", 1);
            MyFirebaseTracking.BuyItemSucessfully("IAP_SPECIAL_OFFER", "gems",
                productId,true,2.99f, ShopController.isOffer ? 1 : 0, GameSetting.GemSpecialOffer);
            SetMoney(3f);
            LogEvent(2.99f);
            SetBoostCbSP();
            UserDataUtils.SetString("BUY_SPECIAL_OFFER", "OK");
            if (UISpecialOfferHandle.Instance)
                UISpecialOfferHandle.Instance.CompleteBuyStarterPack();
            ShowRewardBuyIAP(PACK_IAP.SPECIAL_OFFER);
            if (UIMapHandle.Instance)
            {
                UIMapHandle.Instance.OnCheckBuyStarterPack();
            }
        }
        else if (string.Equals(productId, "com.belronex.cookingstarchef.starterpark", StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(productId, "com.belronex.cookingstarchef.starterparksaleoff", StringComparison.OrdinalIgnoreCase))
        {
            GameConstan.AddCoin(GameSetting.CoinStarterPack, false);
            GameConstan.AddGem(GameSetting.GemStarterPack, false);
            UserDataUtils.SetString("NoAds", "OK");
            UserDataUtils.SetInt("Restored", 1);
            MyFirebaseTracking.BuyItemSucessfully("IAP_STARTERPARK", "gems",
                productId,true,4.99f, ShopController.isOffer ? 1 : 0, GameSetting.CoinStarterPack);
            SetMoney(3f);
            LogEvent(4.99f);
            SetBoostCbSP();
            UserDataUtils.SetString("BuyStaterPack", "OK");
            ShowRewardBuyIAP(PACK_IAP.STARTERPACK);
            if (UIMapHandle.Instance)
            {
                UIMapHandle.Instance.OnCheckBuyStarterPack();
            }
            if (IAPManagerStarterPack.instance)
            {
                IAPManagerStarterPack.instance.CompleteBuyStarterPack();
            }
        }
    }

    //
    // --- IStoreListener
    //

    public  void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // The handles are stored first, because every other method that uses the store checks or
        // reads these static fields.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        // Walks the whole catalog. A product the store reports as unavailable gets no price entry
        // and adds nothing to the price list, so lookups by its id find nothing.
        foreach (Product item in controller.products.all)
        {
            if (item.availableToPurchase)
            {
                // Numeric price keyed by the generic product id, for code that needs an amount
                // rather than display text.
                GameSetting._priceDictionary[item.definition.id] = (float)item.metadata.localizedPrice;
                // Overwritten for every available product, so the symbol left behind is the one of
                // the last product in the loop; an unknown ISO code is stored unchanged.
                GameSetting.IAP_Currency = GetCurrencySymbol(item.metadata.isoCurrencyCode);
                // The format depends on whether the price has a fractional part: 0.99 keeps two
                // decimals and shows as 0.99, while a whole price such as 25000 gets grouping and
                // shows as 25,000.
                if (item.metadata.localizedPrice != (int) item.metadata.localizedPrice)
                {
                    // InvariantCulture fixes a comma for groups and a period for decimals whatever
                    // the device locale is. The symbol goes in front with no space unless its
                    // table entry ends in one.
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}",item.metadata.localizedPrice)); 
                    GameSetting.localPriceDictionary[item.definition.id] = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}",item.metadata.localizedPrice);

                    
                    // Fires when this product adds the 13th string. The starter pack cost shown is
                    // that product's price plus 60 percent: 4.99 plus 2.994 is 7.984, shown as
                    // 7.98.
                    if (GameSetting.localPriceArray.Count == 13)
                    {
                        GameSetting.startPackCost = GameSetting.IAP_Currency + string.Format(
                            CultureInfo.InvariantCulture, "{0:#,##0.00}",
                            item.metadata.localizedPrice + item.metadata.localizedPrice * 0.6m);
                    }
                    
                    // Same rule at the 15th string, for the sale version of the starter pack cost.
                    // Which product lands at position 13 or 15 depends on the order of
                    // controller.products.all, on how many products before it were available, and
                    // on any entries the list already held.
                    if (GameSetting.localPriceArray.Count == 15)
                    {
                        GameSetting.starterPackSaleCost = GameSetting.IAP_Currency + string.Format(
                            CultureInfo.InvariantCulture, "{0:#,##0.00}",
                            item.metadata.localizedPrice + item.metadata.localizedPrice * 0.6m);
                    }
                }
                else
                {
                    // Whole prices use the pattern with two digit placeholders and grouping, so
                    // 25000 becomes 25,000.
                    GameSetting.localPriceDictionary[item.definition.id] = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:0,0}",item.metadata.localizedPrice);
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency+string.Format(CultureInfo.InvariantCulture, "{0:0,0}",item.metadata.localizedPrice));
                    
                    // The starter pack costs in this branch keep the whole-number pattern, so a
                    // markup with a fraction is rounded: 99 plus 60 percent is 158.4, shown as
                    // 158.
                    if (GameSetting.localPriceArray.Count == 13)
                    {
                        GameSetting.startPackCost = GameSetting.IAP_Currency + string.Format(
                            CultureInfo.InvariantCulture, "{0:0,0}",
                            item.metadata.localizedPrice + item.metadata.localizedPrice * 0.6m);
                    }
                    
                    if (GameSetting.localPriceArray.Count == 15)
                    {
                        GameSetting.starterPackSaleCost = GameSetting.IAP_Currency + string.Format(
                            CultureInfo.InvariantCulture, "{0:0,0}",
                            item.metadata.localizedPrice + item.metadata.localizedPrice * 0.6m);
                    }
                }
            }
        }

        // Each shop screen that is present rebuilds from the prices just written, and any screen
        // that is missing is skipped.
        if (IAPGems.instance)
        {
            IAPGems.instance.RefeshData();
        }
        if (IAPCoins.instance)
        {
            IAPCoins.instance.RefeshData();
        }
        if (IAPManagerStarterPack.instance)
        {
            IAPManagerStarterPack.instance.RefreshData();
        }
        
        if (UISpecialOfferHandle.Instance)
        {
            UISpecialOfferHandle.Instance.RefreshData();
        }

        // Tells other code that the prices are ready; it is set even when no product was
        // available.
        GameSetting.isLoadIAPDone = true;

        // Closes the loading popup if it is still showing; ProcessPurchase and OnPurchaseFailed do
        // the same cleanup.
        if (GameSetting.popupLoadAds != null)
        {
            Destroy(GameSetting.popupLoadAds.gameObject);
        }
    }
    /// <summary>
    /// Reruns the price formatting from the stored handles without a new store initialization.
    /// OnInitialized must have run first, because this dereferences m_StoreController directly.
    /// </summary>
    public void OnInitializedAgain()
    {
        IStoreController controller = m_StoreController;
        IExtensionProvider extensions = m_StoreExtensionProvider;
        // Unlike OnInitialized, this leaves _priceDictionary as it is and keeps appending to
        // localPriceArray, so the 13th and 15th checks match only if the list held fewer entries
        // before this call.
        foreach (Product item in controller.products.all)
        {
            if (item.availableToPurchase)
            {
                GameSetting.IAP_Currency = GetCurrencySymbol(item.metadata.isoCurrencyCode);
                // Uses the same fractional test and the same two formats as OnInitialized, so the
                // display strings written for a product come out identical.
                if (item.metadata.localizedPrice != (int) item.metadata.localizedPrice)
                {
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}",item.metadata.localizedPrice)); 
                    GameSetting.localPriceDictionary[item.definition.id] = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}",item.metadata.localizedPrice);
                    
                    if (GameSetting.localPriceArray.Count == 13)
                    {
                        GameSetting.startPackCost = GameSetting.IAP_Currency + string.Format(
                            CultureInfo.InvariantCulture, "{0:#,##0.00}",
                            item.metadata.localizedPrice + item.metadata.localizedPrice * 0.6m);
                    }
                    
                    if (GameSetting.localPriceArray.Count == 15)
                    {
                        GameSetting.starterPackSaleCost = GameSetting.IAP_Currency + string.Format(
                            CultureInfo.InvariantCulture, "{0:#,##0.00}",
                            item.metadata.localizedPrice + item.metadata.localizedPrice * 0.6m);
                    }
                }
                else
                {
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency+ string.Format(CultureInfo.InvariantCulture, "{0:0,0}",item.metadata.localizedPrice));
                    GameSetting.localPriceDictionary[item.definition.id] = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:0,0}",item.metadata.localizedPrice);
                    if (GameSetting.localPriceArray.Count == 13)
                    {
                        GameSetting.startPackCost = GameSetting.IAP_Currency + string.Format(
                            CultureInfo.InvariantCulture, "{0:0,0}",
                            item.metadata.localizedPrice + item.metadata.localizedPrice * 0.6m);
                    }
                    
                    if (GameSetting.localPriceArray.Count == 15)
                    {
                        GameSetting.starterPackSaleCost = GameSetting.IAP_Currency + string.Format(
                            CultureInfo.InvariantCulture, "{0:0,0}",
                            item.metadata.localizedPrice + item.metadata.localizedPrice * 0.6m);
                    }
                }
            }
        }

        // Screens that are present refresh from the rebuilt strings, as after the first
        // initialization.
        if (IAPGems.instance)
        {
            IAPGems.instance.RefeshData();
        }

        if (IAPCoins.instance)
        {
            IAPCoins.instance.RefeshData();
        }

        if (IAPManagerStarterPack.instance)
        {
            IAPManagerStarterPack.instance.RefreshData();
        }
        
        if (UISpecialOfferHandle.Instance)
        {
            UISpecialOfferHandle.Instance.RefreshData();
        }

        // Set again here, so waiting code is released even if this pass found no available
        // product.
        GameSetting.isLoadIAPDone = true;

        if (GameSetting.popupLoadAds != null)
        {
            Destroy(GameSetting.popupLoadAds.gameObject);
        }
    }

    /// <summary>
    /// Only logs. The handles stay null, so IsInitialized stays false and BuyProductID does nothing
    /// until initialization is tried again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Sends two Facebook app events that carry the price as their value to sum; both names end
    /// with GameSetting.strVersion, so the counts and totals are split by build version.
    /// </summary>
    private void LogEvent(float price)
    {
        // Skipped while the Facebook SDK is not initialized, so purchases made before that point
        // are not counted here.
        if (FB.IsInitialized == false)
            return;
        var eventNameIap = "Number_Buy_IAP_" + GameSetting.strVersion;
        var eventParamsIap = new Dictionary<string, object>();
        // The parameter of each event is keyed by the event's own name, with a count of 1.
        eventParamsIap[eventNameIap] = 1;
        FB.LogAppEvent(eventNameIap, price, eventParamsIap);

        // The revenue event gets the same price again, so each call adds the price to both totals.
        var eventNameRv = "Total_revenue_" + GameSetting.strVersion;
        var eventParamsRv = new Dictionary<string, object>();
        eventParamsRv[eventNameRv] = 1;
        FB.LogAppEvent(eventNameRv, price, eventParamsRv);

    }
    
    /// <summary>
    /// Unity IAP calls this for each delivered purchase: after InitiatePurchase, at initialization
    /// for transactions still pending, and during a restore. It validates the receipt, grants the
    /// pack by matching definition.id, closes the popup and reports the purchase to Facebook.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(  PurchaseEventArgs args)
    {
        // Stays true unless validation throws, and that case returns before the flag is read.
        bool shouldProcessRealReceipt = true;
        // Store-specific id, used only in the Facebook purchase log; the grant branches compare
        // the generic definition.id instead.
        string productId = args.purchasedProduct.definition.storeSpecificId;
        string currencyIsoCode = args.purchasedProduct.metadata.isoCurrencyCode;
        string productTitle = args.purchasedProduct.metadata.localizedTitle;

        // Recorded before any check, so it holds the last delivered transaction even when nothing
        // is granted.
        m_LastTransationID = args.purchasedProduct.transactionID;
        m_LastReceipt = args.purchasedProduct.receipt;
        // Cleared on every delivered purchase, whichever path is taken afterwards.
        m_PurchaseInProgress = false;

        if (m_IsUnityChannelSelected)
        {
            var unifiedReceipt =
                JsonUtility.FromJson<UnifiedReceipt>(args.purchasedProduct.receipt);

            if (unifiedReceipt !=
                null && !string.IsNullOrEmpty(unifiedReceipt.Payload))
            {
                var purchaseReceipt =
                    JsonUtility.FromJson<UnityChannelPurchaseReceipt>(unifiedReceipt.Payload);
            }
        }

        // Validation runs on iPhone, macOS and tvOS players, or when one of the store flags asks
        // for it; on other platforms the receipt is accepted as delivered.
        if (m_IsGooglePlayStoreSelected ||
            (m_IsUnityChannelSelected && m_FetchReceiptPayloadOnPurchase) || Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.tvOS
        )
        {
            // Built from the Google Play and Apple tangle data and the bundle identifier, so a
            // receipt issued for a different app id fails validation.
            validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(),
                Application.identifier);
            try
            {
                // A receipt that fails the checks throws IAPSecurityException from this call.
                var result = validator.Validate(args.purchasedProduct.receipt);
                foreach (IPurchaseReceipt productReceipt in result)
                {
                }
            }
            catch (IAPSecurityException)
            {
                shouldProcessRealReceipt = false;
                // An invalid receipt grants nothing and returns Pending at once, leaving
                // isClickBuy set.
                return PurchaseProcessingResult.Pending;
            }
        }

        //
        // Check type valid
        // 
        bool m_ValidPurchase = shouldProcessRealReceipt;

        // A purchase not started by BuyProductID in this session, such as one delivered again at
        // start-up, is left pending without a grant.
        if (!isClickBuy)
        {
            return PurchaseProcessingResult.Pending;
        }

        // Cleared before granting, so any further delivery in the same session needs a new tap.
        isClickBuy = false;

        if (m_ValidPurchase)
        {
            // Coin packs: ShopController.isOffer picks either the sale amount or the normal
            // amount, and the same amount is reported to Firebase. Each pack then sets NoAds, adds
            // a rounded spend to Money, and opens the reward screen through OnShowRewardIAP.
            if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack1", StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("coins_pack_0", "coins",
                    "iap_2500_coins",true,0.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack1Sales:GameSetting.CoinsPack1 );
                if (ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack1Sales);
                }
                else
                {
                  OnAddCoin(GameSetting.CoinsPack1);
                }
                // Every grant branch sets NoAds, so any completed purchase turns it on.
                UserDataUtils.SetString("NoAds", "OK");
                // Spend is counted in rounded amounts: the 0.99 pack adds 1, and the six coin
                // packs add 1, 2, 4, 5, 10 and 20.
                SetMoney(1f);
                OnShowRewardIAP(0.99f, PACK_IAP.COINS_PACK1);
                // Extra analytics event that only the coin packs send; the gem packs skip it.
                GameSetting.OnLogEvent("BuyCoins_1", 1);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack2",
                StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("coins_pack_1", "coins",
                    "iap_5000_coins",true,1.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack2Sales:GameSetting.CoinsPack2 );
                if (ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack2Sales);
                }
                else
                {
                  OnAddCoin(GameSetting.CoinsPack2);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(2f);
                OnShowRewardIAP(2.99f, PACK_IAP.COINS_PACK2);
                GameSetting.OnLogEvent("BuyCoins_3", 1);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack3",
                StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("coins_pack_2", "coins",
                    "iap_15000_coins",true,4.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack3Sales:GameSetting.CoinsPack3 );
                if (ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack3Sales);
                }
                else
                {
                  OnAddCoin(GameSetting.CoinsPack3);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(4f);
                OnShowRewardIAP(4.99f, PACK_IAP.COINS_PACK3);
                GameSetting.OnLogEvent("BuyCoins_5", 1);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack4",
                StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("coins_pack_3", "coins",
                    "iap_30000_coins",true,6.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack4Sales:GameSetting.CoinsPack4 );
                if (ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack4Sales);
                }
                else
                {
                   OnAddCoin(GameSetting.CoinsPack4);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(5f);
                OnShowRewardIAP(6.99f, PACK_IAP.COINS_PACK4);
                GameSetting.OnLogEvent("BuyCoins_7", 1);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack5",
                StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("coins_pack_4", "coins",
                    "iap_50000_coins",true,9.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.CoinsPack5Sales:GameSetting.CoinsPack5 );
                if (ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack5Sales);
                }
                else
                {
                    OnAddCoin(GameSetting.CoinsPack5);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(10f);
                OnShowRewardIAP(9.99f, PACK_IAP.COINS_PACK5);
                GameSetting.OnLogEvent("BuyCoins_10", 1);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack6",
                StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("coins_pack_5", "coins",
                    "iap_100000_coins",true,19.99f, ShopController.isOffer ? 1 : 0, ShopController.isOffer? GameSetting.CoinsPack6Sales:GameSetting.CoinsPack6);
                if (ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack6Sales);
                }
                else
                {
                   OnAddCoin(GameSetting.CoinsPack6);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(20f);
                OnShowRewardIAP(19.99f, PACK_IAP.COINS_PACK6);
                GameSetting.OnLogEvent("BuyCoins_20", 1);
            }
            //Gem
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack1",
                StringComparison.OrdinalIgnoreCase))
            {
                
                // Gem packs follow the coin pattern through OnAddGem, and across the six packs the
                // spend added is 1, 2, 4, 5, 10 and 20.
                MyFirebaseTracking.BuyItemSucessfully("gems_pack_0", "gems",
                    "iap_10_gems",true,0.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack1Sales:GameSetting.GemsPack1 );
                if (ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack1Sales);
                }
                else
                {
                  OnAddGem(GameSetting.GemsPack1);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(1f);
                OnShowRewardIAP(0.99f, PACK_IAP.GEMS_PACK1);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack2",
                StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("gems_pack_1", "gems",
                    "iap_35_gems",true,1.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack2Sales:GameSetting.GemsPack2 );
                
                if (ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack2Sales);
                }
                else
                {
                  OnAddGem(GameSetting.GemsPack2);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(2f);
                OnShowRewardIAP(2.99f, PACK_IAP.GEMS_PACK2);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack3",
                StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("gems_pack_2", "gems",
                    "iap_125_gems",true,4.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack3Sales:GameSetting.GemsPack3 );
                if (ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack3Sales);
                }
                else
                {
                  OnAddGem(GameSetting.GemsPack3);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(4f);
                OnShowRewardIAP(4.99f, PACK_IAP.GEMS_PACK3);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack4",
                StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("gems_pack_3", "gems",
                    "iap_300_gems",true,6.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack4Sales:GameSetting.GemsPack4 );
                if (ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack4Sales);
                }
                else
                {
                  OnAddGem(GameSetting.GemsPack4);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(5f);
                OnShowRewardIAP(6.99f, PACK_IAP.GEMS_PACK4);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack5",
                StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("gems_pack_4", "gems",
                    "iap_1000_gems",true,9.99f, ShopController.isOffer ? 1 : 0,ShopController.isOffer? GameSetting.GemsPack5Sales:GameSetting.GemsPack5 );
                if (ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack5Sales);
                }
                else
                {
                  OnAddGem(GameSetting.GemsPack5);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(10f);
                OnShowRewardIAP(9.99f, PACK_IAP.GEMS_PACK5);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack6",
                StringComparison.OrdinalIgnoreCase))
            {
                MyFirebaseTracking.BuyItemSucessfully("gems_pack_5", "gems",
                    "iap_2500_gems",true,19.99f, ShopController.isOffer ? 1 : 0, ShopController.isOffer? GameSetting.GemsPack6Sales:GameSetting.GemsPack6);
                if (ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack6Sales);
                }
                else
                {
                  OnAddGem(GameSetting.GemsPack6);
                }
                UserDataUtils.SetString("NoAds", "OK");
                SetMoney(20f);
                OnShowRewardIAP(19.99f, PACK_IAP.GEMS_PACK6);
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cheffevercombopack",
                StringComparison.OrdinalIgnoreCase))
            {
                // Combo pack: fixed coin and gem amounts whatever isOffer is, plus three boosts
                // from SetBoostCB1; here isOffer only changes the flag sent to Firebase.
                GameConstan.AddCoin(GameSetting.CoinsPack7, false);
                GameConstan.AddGem(GameSetting.GemsPack7, false);
                SetBoostCB1();
                UserDataUtils.SetString("NoAds", "OK");
                // Stored in the packageName field, which is set only for this pack.
                packageName = "Bonus IAP";
                // Adds 50 to Money, while the Facebook events receive 30.99 through
                // OnShowRewardIAP.
                SetMoney(50f);
                OnShowRewardIAP(30.99f, PACK_IAP.COMBO_PACK1);
                MyFirebaseTracking.BuyItemSucessfully("gems_pack_6", "gems",
                    "iap_bonus_gems",true,30.99f, ShopController.isOffer ? 1 : 0,GameSetting.GemsPack7 );
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.packx2",
                StringComparison.OrdinalIgnoreCase))
            {
                // packx2 and the two combos after it add coins, gems and a set of boosts but make
                // no SetMoney call, so they leave Money and the VIP label unchanged.
                GameConstan.AddCoin(GameSetting.CoinsPack8, false);
                GameConstan.AddGem(GameSetting.GemsPack8, false);
                SetBoostCb2();
                UserDataUtils.SetString("NoAds", "OK");
                OnShowRewardIAP(9.99f, PACK_IAP.COMBO_PACK2);
                MyFirebaseTracking.BuyItemSucessfully("gems_pack_8", "gems",
                    "iap_chef_combo_pack",true,9.99f, ShopController.isOffer ? 1 : 0,GameSetting.GemsPack8 );
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.combo3",
                StringComparison.OrdinalIgnoreCase))
            {
                // combo3 grants its own coin and gem amounts and adds eight boosts through
                // SetBoostCb3.
                GameConstan.AddCoin(GameSetting.CoinsPack9, false);
                GameConstan.AddGem(GameSetting.GemsPack9, false);
                SetBoostCb3();
                UserDataUtils.SetString("NoAds", "OK");
                OnShowRewardIAP(9.99f, PACK_IAP.COMBO_PACK3);
                MyFirebaseTracking.BuyItemSucessfully("gems_pack_8", "gems",
                    "iap_chef_combo_pack",true,9.99f, ShopController.isOffer ? 1 : 0,GameSetting.GemsPack8 );
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.combo4",
                StringComparison.OrdinalIgnoreCase))
            {
                // combo4 grants its own amounts and all nine boosts through SetBoostCb4.
                GameConstan.AddCoin(GameSetting.CoinsPack10, false);
                GameConstan.AddGem(GameSetting.GemsPack10, false);
                SetBoostCb4();
                UserDataUtils.SetString("NoAds", "OK");
                OnShowRewardIAP(9.99f, PACK_IAP.COMBO_PACK4);
                MyFirebaseTracking.BuyItemSucessfully("gems_pack_8", "gems",
                    "iap_chef_combo_pack",true,9.99f, ShopController.isOffer ? 1 : 0,GameSetting.GemsPack8 );
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.specialoffer",
                StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(args.purchasedProduct.definition.id, "com.belronex.specialoffersaleoff",
                         StringComparison.OrdinalIgnoreCase))
            {
                // Special offer, sale id or not: the same coins and gems, one of each boost
                // through SetBoostCbSP, the NoAds and Restored flags, and the BUY_SPECIAL_OFFER
                // flag that marks it as bought.
                GameConstan.AddCoin(GameSetting.CoinSpecialOffer, false);
                GameConstan.AddGem(GameSetting.GemSpecialOffer, false);
                UserDataUtils.SetString("NoAds", "OK");
                UserDataUtils.SetInt("Restored", 1);
                MyFirebaseTracking.BuyItemSucessfully("IAP_SPECIAL_OFFER", "gems",
                    args.purchasedProduct.definition.id,true,2.99f, ShopController.isOffer ? 1 : 0, GameSetting.GemSpecialOffer);
                // Adds 3 to Money while the Facebook events log 2.99. This branch calls LogEvent
                // and ShowRewardBuyIAP itself instead of going through OnShowRewardIAP.
                SetMoney(3f);
                LogEvent(2.99f);
                SetBoostCbSP();
                UserDataUtils.SetString("BUY_SPECIAL_OFFER", "OK");
                // Each screen is told only if it is present, and the special offer screen is told
                // before the reward screen opens.
                if (UISpecialOfferHandle.Instance)
                    UISpecialOfferHandle.Instance.CompleteBuyStarterPack();
                ShowRewardBuyIAP(PACK_IAP.SPECIAL_OFFER);
                if (UIMapHandle.Instance)
                {
                    UIMapHandle.Instance.OnCheckBuyStarterPack();
                }
            }
            else if (string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.starterpark",
                StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.starterparksaleoff",
                         StringComparison.OrdinalIgnoreCase))
            {
                // Starter pack, normal id or sale id: the grant, the boost set and the flags
                // follow the special offer branch, with BuyStaterPack marking it as bought and the
                // Facebook events logging 4.99.
                GameConstan.AddCoin(GameSetting.CoinStarterPack, false);
                GameConstan.AddGem(GameSetting.GemStarterPack, false);
                UserDataUtils.SetString("NoAds", "OK");
                UserDataUtils.SetInt("Restored", 1);
                MyFirebaseTracking.BuyItemSucessfully("IAP_STARTERPARK", "gems",
                    args.purchasedProduct.definition.id,true,4.99f, ShopController.isOffer ? 1 : 0, GameSetting.CoinStarterPack);
                SetMoney(3f);
                LogEvent(4.99f);
                SetBoostCbSP();
                UserDataUtils.SetString("BuyStaterPack", "OK");
                ShowRewardBuyIAP(PACK_IAP.STARTERPACK);
                if (UIMapHandle.Instance)
                {
                    UIMapHandle.Instance.OnCheckBuyStarterPack();
                }
                // The starter pack manager is told after the map screen, and only if it is
                // present.
                if (IAPManagerStarterPack.instance)
                {
                    IAPManagerStarterPack.instance.CompleteBuyStarterPack();
                }
            }
            else
            {
                // An id matched by no branch grants nothing, yet the code below still closes the
                // popup, logs to Facebook and returns.
                Debug.Log("Error no product !");
            }
        }

        // Closes the loading popup for every purchase that got past the checks above.
        if (GameSetting.popupLoadAds != null)
        {
            Destroy(GameSetting.popupLoadAds.gameObject);
        }

        // Reports the store's localized price and ISO currency instead of a fixed amount, along
        // with the store-specific id and the product title.
        if (FB.IsInitialized)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters["id"] = productId;
            parameters["title"] = productTitle;
            FB.LogPurchase((float) args.purchasedProduct.metadata.localizedPrice, currencyIsoCode, parameters);
        }

        // Every path returns Pending. With Unity IAP a pending purchase stays unconfirmed until
        // ConfirmPendingPurchase is called for that product, and the store can deliver it again on
        // a later initialization, where the isClickBuy check stops it unless a buy was started in
        // that session.
        return PurchaseProcessingResult.Pending;
    }

    /// <summary>
    /// Shared tail of the coin, gem and combo branches: first the Facebook revenue events, then the
    /// reward screen.
    /// </summary>
    void OnShowRewardIAP(float price,PACK_IAP _typack)
    {
         LogEvent(price); 
         ShowRewardBuyIAP(_typack);
    }

    /// <summary>
    /// Opens the reward group on whichever of the map and gameplay screens exist, then sets the
    /// pack on GroupRewardIAP. That instance is used without a check, so it must exist whenever a
    /// purchase is granted.
    /// </summary>
    public void ShowRewardBuyIAP(PACK_IAP pack)
    {
        if (UIMapHandle.Instance)
        {
            UIMapHandle.Instance.onShow_groupIAP_Reward();
        }

        if (UIGamePlayHandle.Instance)
        {
            UIGamePlayHandle.Instance.onShow_groupIAP_Reward();
        }

        // Sets the pack type so the reward group shows the contents of the pack just bought.
        GroupRewardIAP.Instance.setValue(pack);
    }

    /// <summary>
    /// Unity IAP calls this when a purchase fails or is cancelled. It grants nothing and leaves
    /// isClickBuy as it was.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        if (GameSetting.popupLoadAds != null)
        {
            Destroy(GameSetting.popupLoadAds.gameObject);
        }

        // With no internet, the map screen's no-internet UI is shown first, and the gameplay one
        // is used only when no map screen exists.
        if(SkeletonIRVExample.HasInternet() == false)
        {
            if (UIMapHandle.Instance)
            {
                UIMapHandle.Instance.OnInitUINoInternet();
            }
            else if (UIGamePlayHandle.Instance)
            {
                UIGamePlayHandle.Instance.OnInitNoInternet();
            }
        }

        // Logs the store-specific id together with the failure reason.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }


    /// <summary>
    /// Restores only on iPhone and macOS players. On other platforms it returns after the
    /// initialization check without doing anything.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // fetch the Apple store-specific subsystem
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result +
                          ". If no further messages, no purchases available to restore.");
                // Sets NoAds and Restored as soon as the Apple callback fires, whatever its result
                // flag is; the restored products themselves arrive separately through
                // ProcessPurchase.
                UserDataUtils.SetString("NoAds", "OK");
                UserDataUtils.SetInt("Restored", 1);
               
            });
        }
    }

    /// <summary>
    /// Maps an ISO 4217 code to a display symbol, and an unknown code comes back unchanged, so XYZ
    /// stays XYZ. A null code makes ContainsKey throw ArgumentNullException.
    /// </summary>
    public static string GetCurrencySymbol(string code) {
        if (Currencies.ContainsKey(code))
        {
            return Currencies[code];
        }
        return code;
    }

    /// <summary>
    /// Lookup table for GetCurrencySymbol. Several right-to-left symbols end in a space that
    /// separates them from the number, while most others sit right against it. The price code
    /// always puts the symbol in front, whatever the currency's usual position is.
    /// </summary>
    public static Dictionary<string, string> Currencies = new Dictionary<string, string> {
        {"AED", "د.إ.\u200F"},
        {"AFN", "؋ "},
        {"ALL", "Lek"},
        {"AMD", "դր."},
        {"ARS", "$"},
        {"AUD", "$"},
        {"AZN", "man."},
        {"BAM", "KM"},
        {"BDT", "৳"},
        {"BGN", "лв."},
        {"BHD", "د.ب.\u200F "},
        {"BND", "$"},
        {"BOB", "$b"},
        {"BRL", "R$"},
        {"BYR", "р."},
        {"BZD", "BZ$"},
        {"CAD", "$"},
        {"CHF", "fr."},
        {"CLP", "$"},
        {"CNY", "¥"},
        {"COP", "$"},
        {"CRC", "₡"},
        {"CSD", "Din."},
        {"CZK", "Kč"},
        {"DKK", "kr."},
        {"DOP", "RD$"},
        {"DZD", "DZD"},
        {"EEK", "kr"},
        {"EGP", "ج.م.\u200F "},
        {"ETB", "ETB"},
        {"EUR", "€"},
        {"GBP", "£"},
        {"GEL", "Lari"},
        {"GTQ", "Q"},
        {"HKD", "HK$"},
        {"HNL", "L."},
        {"HRK", "kn"},
        {"HUF", "Ft"},
        {"IDR", "Rp"},
        {"ILS", "₪"},
        {"INR", "रु"},
        {"IQD", "د.ع.\u200F "},
        {"IRR", "ريال "},
        {"ISK", "kr."},
        {"JMD", "J$"},
        {"JOD", "د.ا.\u200F "},
        {"JPY", "¥"},
        {"KES", "S"},
        {"KGS", "сом"},
        {"KHR", "៛"},
        {"KRW", "₩"},
        {"KWD", "د.ك.\u200F "},
        {"KZT", "Т"},
        {"LAK", "₭"},
        {"LBP", "ل.ل.\u200F "},
        {"LKR", "රු."},
        {"LTL", "Lt"},
        {"LVL", "Ls"},
        {"LYD", "د.ل.\u200F "},
        {"MAD", "د.م.\u200F "},
        {"MKD", "ден."},
        {"MNT", "₮"},
        {"MOP", "MOP"},
        {"MVR", "ރ."},
        {"MXN", "$"},
        {"MYR", "RM"},
        {"NIO", "N"},
        {"NOK", "kr"},
        {"NPR", "रु"},
        {"NZD", "$"},
        {"OMR", "ر.ع.\u200F "},
        {"PAB", "B/."},
        {"PEN", "S/."},
        {"PHP", "PhP"},
        {"PKR", "Rs"},
        {"PLN", "zł"},
        {"PYG", "Gs"},
        {"QAR", "ر.ق.\u200F "},
        {"RON", "lei"},
        {"RSD", "Din."},
        {"RUB", "р."},
        {"RWF", "RWF"},
        {"SAR", "ر.س.\u200F "},
        {"SEK", "kr"},
        {"SGD", "$"},
        {"SYP", "ل.س.\u200F "},
        {"THB", "฿"},
        {"TJS", "т.р."},
        {"TMT", "m."},
        {"TND", "د.ت.\u200F "},
        {"TRY", "TL"},
        {"TTD", "TT$"},
        {"TWD", "NT$"},
        {"UAH", "₴"},
        {"USD", "$"},
        {"UYU", "$U"},
        {"UZS", "so'm"},
        {"VEF", "Bs. F."},
        {"VND", "₫"},
        {"XOF", "XOF"},
        {"YER", "ر.ي.\u200F "},
        {"ZAR", "R"},
        {"ZWL", "Z$"},
    };
    

    /// <summary>
    /// Coin grants go through GameConstan.AddCoin with false as the second argument, the same call
    /// the combo branches make directly.
    /// </summary>
    private void OnAddCoin(int quantity)
    {
        GameConstan.AddCoin(quantity, false);
    }

    /// <summary>
    /// Adds to the total spend: it reads the stored float Money, falling back first to an integer
    /// Money and then to 0, adds the amount, then refreshes the VIP label and the Firebase Money
    /// property. For example, a stored 4 followed by SetMoney(1f) writes 5.
    /// </summary>
    public void SetMoney(float money)
    {
        UserDataUtils.SetFloat("Money", PlayerPrefsX.GetFloat("Money",PlayerPrefsX.GetInt( "Money",0)) + money);
        // Recomputes the label right after the write, so it follows the new total.
        GetTypeCustomer();
        // The value goes to Firebase as text built by float-to-string concatenation, so 5 is sent
        // as 5.
        MyFirebaseTracking.SetUserProperties("Money", PlayerPrefsX.GetFloat("Money", 0f) + "");
    }

    private void OnAddGem(int gemquantity)
    {
        GameConstan.AddGem(gemquantity, false);
    }

    /// <summary>
    /// Adds Cb1_BoostX to the three customer, time and second-chance boosts only. Unlike the other
    /// sets, it does not refresh the BoostGameplay counts.
    /// </summary>
    private void SetBoostCB1()
    {
        GameSupport.GameData.boostNeedMoreCus += GameSetting.Cb1_BoostX;
        GameSupport.GameData.boostNeedMoreTime += GameSetting.Cb1_BoostX;
        GameSupport.GameData.boost2ndChance += GameSetting.Cb1_BoostX;
    }

    /// <summary>
    /// Adds Cb2_BoostX to the six cooking and shop boosts, then refreshes the boost counts shown in
    /// gameplay when both gameplay objects exist.
    /// </summary>
    private void SetBoostCb2()
    {
        GameSupport.GameData.boostNoFire += GameSetting.Cb2_BoostX;
        GameSupport.GameData.boostTimer += GameSetting.Cb2_BoostX;
        GameSupport.GameData.boostPrice += GameSetting.Cb2_BoostX;
        GameSupport.GameData.boostShoeSpeed += GameSetting.Cb2_BoostX;
        GameSupport.GameData.boostPatience += GameSetting.Cb2_BoostX;
        GameSupport.GameData.boostFastCook += GameSetting.Cb2_BoostX;
        // The refresh runs only during gameplay; elsewhere the new counts sit in GameData until
        // gameplay reads them.
        if (UIGamePlayHandle.Instance && BoostGameplay.Instance)
        {
            BoostGameplay.Instance.ResetNumBoost();
        }
    }
    
    /// <summary>
    /// Adds exactly one to each of the nine boosts; both the special offer and the starter pack use
    /// it.
    /// </summary>
    private void SetBoostCbSP()
    {
        GameSupport.GameData.boostNoFire += 1;
        GameSupport.GameData.boostTimer += 1;
        GameSupport.GameData.boostPrice += 1;
        GameSupport.GameData.boostShoeSpeed += 1;
        GameSupport.GameData.boostPatience += 1;
        GameSupport.GameData.boostFastCook += 1;
        GameSupport.GameData.boostNeedMoreCus += 1;
        GameSupport.GameData.boostNeedMoreTime += 1;
        GameSupport.GameData.boost2ndChance += 1;
        if (UIGamePlayHandle.Instance && BoostGameplay.Instance)
        {
            BoostGameplay.Instance.ResetNumBoost();
        }
    }

    /// <summary>
    /// Adds Cb3_BoostX to eight boosts, every one except boost2ndChance.
    /// </summary>
    private void SetBoostCb3()
    {
        GameSupport.GameData.boostNoFire += GameSetting.Cb3_BoostX;
        GameSupport.GameData.boostTimer += GameSetting.Cb3_BoostX;
        GameSupport.GameData.boostPrice += GameSetting.Cb3_BoostX;
        GameSupport.GameData.boostShoeSpeed += GameSetting.Cb3_BoostX;
        GameSupport.GameData.boostPatience += GameSetting.Cb3_BoostX;
        GameSupport.GameData.boostFastCook += GameSetting.Cb3_BoostX;
        GameSupport.GameData.boostNeedMoreCus += GameSetting.Cb3_BoostX;
        GameSupport.GameData.boostNeedMoreTime += GameSetting.Cb3_BoostX;
        if (UIGamePlayHandle.Instance && BoostGameplay.Instance)
        {
            BoostGameplay.Instance.ResetNumBoost();
        }
    }

    /// <summary>
    /// Adds Cb4_BoostX to all nine boosts.
    /// </summary>
    private void SetBoostCb4()
    {
        GameSupport.GameData.boostNoFire += GameSetting.Cb4_BoostX;
        GameSupport.GameData.boostTimer += GameSetting.Cb4_BoostX;
        GameSupport.GameData.boostPrice += GameSetting.Cb4_BoostX;
        GameSupport.GameData.boostShoeSpeed += GameSetting.Cb4_BoostX;
        GameSupport.GameData.boostPatience += GameSetting.Cb4_BoostX;
        GameSupport.GameData.boostFastCook += GameSetting.Cb4_BoostX;
        GameSupport.GameData.boostNeedMoreCus += GameSetting.Cb4_BoostX;
        GameSupport.GameData.boostNeedMoreTime += GameSetting.Cb4_BoostX;
        GameSupport.GameData.boost2ndChance += GameSetting.Cb4_BoostX;
        if (UIGamePlayHandle.Instance && BoostGameplay.Instance)
        {
            BoostGameplay.Instance.ResetNumBoost();
        }
    }

    /// <summary>
    /// Derives a customer label from total spend, stores it in UserDataUtils and in
    /// GameSetting.VipUser, then sends it to Firebase.
    /// </summary>
    public void GetTypeCustomer()
    {
        float money =
            PlayerPrefsX.GetFloat("Money",
                PlayerPrefsX.GetInt("Money", 0));

        // Exactly zero means no spend has been recorded, which gives the label KM.
        if (money == 0)
        {
            UserDataUtils.SetString("VipUser", "KM");
            GameSetting.VipUser = "KM";
        }
        //if money 0-10
        else if (money < 10)
        {
            // Below 10 the label is PUR_ followed by the amount, so 4 gives PUR_4 and 9.5 gives
            // PUR_9.5.
            UserDataUtils.SetString("VipUser", "PUR_" + money);
            GameSetting.VipUser = "PUR_" + money;
        }
        else
        {
            // From 10 upward it is VIPC followed by the amount with no separator, so 1 plus 2 plus
            // 20 spent gives VIPC23.
            UserDataUtils.SetString("VipUser", "VIPC" + money);
            GameSetting.VipUser = "VIPC" + money;
        }

        // The label is read back with KM as its default, and the null-coalescing operator turns a
        // null result into an empty string.
        MyFirebaseTracking.SetUserProperties("VipUser", PlayerPrefsX.GetString("VipUser", "KM") ?? "");
    }

}
