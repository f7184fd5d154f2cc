/*
 * Drives a boost shop panel with eight slots. On enable it writes how many of each boost the
 * player owns, and it shows each slot as either locked with an unlock hint or open with its gem
 * price. ClickBuyBoost spends gems to add three of one boost to the shared GameSupport.GameData
 * counters, then refreshes the top bar and any open shop controllers. Slot ids and counter labels
 * use different orders, so buying slot 0 updates counter label 5. When gems run short, the player
 * gets a no-internet popup if offline, otherwise ShowStarterPack picks an offer from PlayerPrefs
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using I2.Loc;
using UnityEngine.Analytics;
using BuildConfig;

/// <summary>
/// All per-slot arrays are indexed by slot id 0 to 7, except txtNumBosst, which follows counter
/// order.
/// </summary>
public class BuyBosster : MonoBehaviour
{
    /// <summary>
    /// Highest level reached, read from PlayerPrefs "Levels" on each enable with a default of 1.
    /// Slots 3, 4 and 5 open once it passes 4, 5 and 6.
    /// </summary>
    private int _levelUnlock;
    /// <summary>
    /// Per-slot objects that OnEnable shows for open slots and hides for locked ones. Only indices
    /// 0 to 5 are toggled, so slots 6 and 7 keep their scene state.
    /// </summary>
    [SerializeField]
    private GameObject[] LstNumBoost;
    /// <summary>
    /// Shared warning popup. BuyBossterItem activates it, sets ID to choose the message, then calls
    /// ShowWarning.
    /// </summary>
    [SerializeField]
    private WarningManage _warning;
    /// <summary>
    /// Price label per slot id. ShowOpenItem writes the gem price as plain digits and
    /// BuyBossterItem parses it back with int.Parse, so the text must stay an integer.
    /// </summary>
    [SerializeField]
    private Text[] txtPrice;
    /// <summary>
    /// Owned-count labels in counter order: 0 boostNeedMoreCus, 1 boostNeedMoreTime, 2
    /// boostShoeSpeed, 3 boostPatience, 4 boostFastCook, 5 boostNoFire, 6 boostTimer, 7 boostPrice.
    /// </summary>
    public Text[] txtNumBosst;
    [SerializeField]
    private Image[] LstBtnPrice;
    /// <summary>
    /// Lock artwork per slot id, applied by ShowLockItem. listIcon holds the matching open artwork
    /// used by ShowOpenItem.
    /// </summary>
    [SerializeField]
    private Sprite[] Spr_Lock;
    /// <summary>
    /// Per-slot level label that ShowLockItem fills with the localized unlock hint.
    /// </summary>
    public Text[] txtLvUnlock;
    /// <summary>
    /// Set in OnEnable and cleared in OnDisable, so it is non-null only while this panel is active.
    /// </summary>
    public static BuyBosster Instance { get; set; }
    public GameObject PopupInfor;
    /// <summary>
    /// Fallback popup shown by ShowStarterPack once both the starter pack key and the special offer
    /// key exist.
    /// </summary>
    public GameObject PopupMoney;
    [SerializeField]
    private Image[] LstIconBoost;
    public Text txtNameBoost;
    public Text txtContent;
    public Image iconBoost;
    [SerializeField]
    private Sprite[] listIcon;
    [SerializeField]
    private GameObject[] listSpine;

    void OnEnable()
    {
        Instance = this;
        // Read again on every enable, so a level gained while the panel was hidden opens its slots
        // the next time it appears.
        _levelUnlock = PlayerPrefs.GetInt("Levels", 1);
        #region Num
        // Counts of zero or below are displayed as 0; for example, boostNeedMoreCus = -1 shows
        // "You have 0". OnUpdateNumboost writes the raw value without this clamp.
        if (GameSupport.GameData.boostNeedMoreCus > 0)
        {
            txtNumBosst[0].text = "You have " + GameSupport.GameData.boostNeedMoreCus;
        }
        else
        {
            txtNumBosst[0].text = "You have 0";
        }
        if (GameSupport.GameData.boostNeedMoreTime > 0)
        {
            txtNumBosst[1].text = "You have " + GameSupport.GameData.boostNeedMoreTime;
        }
        else
        {
            txtNumBosst[1].text = "You have 0";
        }
        if (GameSupport.GameData.boostShoeSpeed > 0)
        {
            txtNumBosst[2].text = "You have " + GameSupport.GameData.boostShoeSpeed;
        }
        else
        {
            txtNumBosst[2].text = "You have 0";
        }
        if (GameSupport.GameData.boostPatience > 0)
        {
            txtNumBosst[3].text = "You have " + GameSupport.GameData.boostPatience;
        }
        else
        {
            txtNumBosst[3].text = "You have 0";
        }
        if (GameSupport.GameData.boostFastCook > 0)
        {
            txtNumBosst[4].text = "You have " + GameSupport.GameData.boostFastCook;
        }
        else
        {
            txtNumBosst[4].text = "You have 0";
        }
        if (GameSupport.GameData.boostNoFire > 0)
        {
            txtNumBosst[5].text = "You have " + GameSupport.GameData.boostNoFire;
        }
        else
        {
            txtNumBosst[5].text = "You have 0";
        }
        if (GameSupport.GameData.boostTimer > 0)
        {
            txtNumBosst[6].text = "You have " + GameSupport.GameData.boostTimer;
        }
        else
        {
            txtNumBosst[6].text = "You have 0";
        }
        if (GameSupport.GameData.boostPrice > 0)
        {
            txtNumBosst[7].text = "You have " + GameSupport.GameData.boostPrice;
        }
        else
        {
            txtNumBosst[7].text = "You have 0";
        }
        #endregion
        // Slots 0 to 2 open only when their PlayerPrefs unlock key exists, whatever the level.
        // While locked, the hint appends the level number from GameSetting.
        if (PlayerPrefs.HasKey("UnlockNofire"))
        {
            LstNumBoost[0].SetActive(true);
            ShowOpenItem(0, GameSetting.PriceNoFire);
        }
        else
        {
            LstNumBoost[0].SetActive(false);
            // Unlock hint is the localized "Unlockatlevel" text, a space, then the level number.
            ShowLockItem(0, LocalizationManager.GetTranslation("Unlockatlevel") + " " + GameSetting.LevBossterNofire);
        }
        if (PlayerPrefs.HasKey("UnlockTimer"))
        {
            LstNumBoost[1].SetActive(true);
            ShowOpenItem(1, GameSetting.PriceTimer);
        }
        else
        {
            LstNumBoost[1].SetActive(false);
            ShowLockItem(1, LocalizationManager.GetTranslation("Unlockatlevel") + " " + GameSetting.LevBossterTimer);
        }
        if (PlayerPrefs.HasKey("UnlockPrice"))
        {
            LstNumBoost[2].SetActive(true);
            ShowOpenItem(2, GameSetting.PriceDoubleCoin);
        }
        else
        {
            LstNumBoost[2].SetActive(false);
            ShowLockItem(2, LocalizationManager.GetTranslation("Unlockatlevel") + " " + GameSetting.LevBossterPrice);
        }
        // Slots 3 to 5 open when their tutorial key exists or the level is strictly above 4, 5 or
        // 6. Example: Levels = 4 with no TutorialSpeed key keeps slot 3 locked with the hint
        // ending in 4, while Levels = 5 opens it.
        if (PlayerPrefs.HasKey("TutorialSpeed") || _levelUnlock > 4)
        {
            LstNumBoost[3].SetActive(true);
            ShowOpenItem(3, GameSetting.PriceSpeed);
        }
        else
        {
            LstNumBoost[3].SetActive(false);
            ShowLockItem(3, LocalizationManager.GetTranslation("Unlockatlevel") + " " + 4);
        }
        if (PlayerPrefs.HasKey("TutorialPatience") || _levelUnlock > 5)
        {
            LstNumBoost[4].SetActive(true);
            ShowOpenItem(4, GameSetting.PricePartience);
        }
        else
        {
            LstNumBoost[4].SetActive(false);
            ShowLockItem(4, LocalizationManager.GetTranslation("Unlockatlevel") + " " + 5);
        }
        if (PlayerPrefs.HasKey("TutorialFastcook") || _levelUnlock > 6)
        {
            LstNumBoost[5].SetActive(true);
            ShowOpenItem(5, GameSetting.PriceFastcook);
        }
        else
        {
            LstNumBoost[5].SetActive(false);
            ShowLockItem(5, LocalizationManager.GetTranslation("Unlockatlevel") + " " + 6);
        }
        // Slots 6 and 7 have no lock condition and always open with their price.
        ShowOpenItem(6, GameSetting.Price3Customer);
        ShowOpenItem(7, GameSetting.Price30s);
    }

    void OnDisable()
    {
        // Clearing the static reference lets other scripts test Instance to learn whether the
        // panel is showing.
        Instance = null;
    }

    /// <summary>
    /// Compares the gem balance with the price parsed from slot id's label. If affordable, slots 0,
    /// 1 and 2 open the warning with ID 1, 2 and 3; affordable ids above 2 do nothing. If not
    /// affordable, any id opens the warning with ID 0. int.Parse throws if the label does not hold
    /// an integer.
    /// </summary>
    public void BuyBossterItem(int id)
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= int.Parse(txtPrice[id].text))
        {
            switch (id)
            {
                case 0:
                    // The warning object is activated before ShowWarning so the popup is visible
                    // when its content is set.
                    _warning.gameObject.SetActive(true);
                    _warning.ID = 1;
                    _warning.ShowWarning();
                    break;
                case 1:
                    _warning.gameObject.SetActive(true);
                    _warning.ID = 2;
                    _warning.ShowWarning();
                    break;
                case 2:
                    _warning.gameObject.SetActive(true);
                    _warning.ID = 3;
                    _warning.ShowWarning();
                    break;
                default:
                    break;
            }
        }
        else
        {
            _warning.gameObject.SetActive(true);
            _warning.ID = 0;
            _warning.ShowWarning();
        }
    }

    /// <summary>
    /// Rewrites all eight counter labels from GameData in txtNumBosst order, showing negative
    /// counts as they are.
    /// </summary>
    public void OnUpdateNumboost()
    {
        txtNumBosst[0].text = "You have " + GameSupport.GameData.boostNeedMoreCus;
        txtNumBosst[1].text = "You have " + GameSupport.GameData.boostNeedMoreTime;
        txtNumBosst[2].text = "You have " + GameSupport.GameData.boostShoeSpeed;
        txtNumBosst[3].text = "You have " + GameSupport.GameData.boostPatience;
        txtNumBosst[4].text = "You have " + GameSupport.GameData.boostFastCook;
        txtNumBosst[5].text = "You have " + GameSupport.GameData.boostNoFire;
        txtNumBosst[6].text = "You have " + GameSupport.GameData.boostTimer;
        txtNumBosst[7].text = "You have " + GameSupport.GameData.boostPrice;
    }

    /// <summary>
    /// Buys a pack of three of the boost in slot typeBoost, and every case repeats the same steps.
    /// It saves the balance in Current_Gems_Temp, checks it against the GameSetting price, deducts
    /// the price, and adds 3 to the GameData counter. It then updates the counter label, refreshes
    /// the gem displays and logs the purchase. Example: 50 gems with a price of 30 leave 20 gems
    /// and raise the counter by 3. Unknown typeBoost values do nothing.
    /// </summary>
    public void ClickBuyBoost(int typeBoost)
    {
        AudioManage.instance.PlayButtonClick();
        switch (typeBoost)
        {
            case 0:
                // Saved before the check and the deduction, so after a purchase Current_Gems_Temp
                // still holds the old balance.
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PriceNoFire)
                {

                    // Deduction happens before the refresh calls below, so the top bar and the
                    // shops display the new balance.
                    GameConstan.AddGem(-GameSetting.PriceNoFire);
                    // Top bar and both shop controllers are optional; each is refreshed only if
                    // its Instance is set.
                    if (TopBarMap.Instance != null)
                    {
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    }
                    GameSupport.GameData.boostNoFire += 3;
                    // Slot 0 updates counter label 5, because the labels follow counter order, not
                    // slot order.
                    txtNumBosst[5].text = "You have " + GameSupport.GameData.boostNoFire;
                    if (ShopController.Instance)
                    {
                        ShopController.Instance.UpdateCoinGemShop(true);
                    }
                    if (BoostShopController.Instance)
                    {
                        BoostShopController.Instance.UpdateCoinGemShop(true);
                    }
                    // Logged only after a successful purchase.
                    MyFirebaseTracking.ClickBuyItem("boost_pack_0" , "booster_no_fire" , false);
                }
                else
                {
                    // Short of gems: offline shows the no-internet popup, online hands off to
                    // ShowStarterPack. This same fallback appears in every case.
                    if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
                        GameSetting.showNoInternetPopup();
                    else
                        ShowStarterPack();
                }
                break;
            case 1:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PriceTimer)
                {
                    GameConstan.AddGem(-GameSetting.PriceTimer);
                    if (TopBarMap.Instance != null)
                    {
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    }
                    GameSupport.GameData.boostTimer += 3;
                    // Slot 1 updates counter label 6, and slot 2 below updates label 7.
                    txtNumBosst[6].text = "You have " + GameSupport.GameData.boostTimer;
                    if (ShopController.Instance)
                    {
                        ShopController.Instance.UpdateCoinGemShop(true);
                    }
                    if (BoostShopController.Instance)
                    {
                        BoostShopController.Instance.UpdateCoinGemShop(true);
                    }
                    MyFirebaseTracking.ClickBuyItem("boost_pack_1" , "booster_timer" , false);
                }
                else
                {
                    if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
                        GameSetting.showNoInternetPopup();
                    else
                        ShowStarterPack();
                }
                break;
            case 2:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PriceDoubleCoin)
                {
                    GameConstan.AddGem(-GameSetting.PriceDoubleCoin);
                    if (TopBarMap.Instance != null)
                    {
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    }
                    GameSupport.GameData.boostPrice += 3;
                    txtNumBosst[7].text = "You have " + GameSupport.GameData.boostPrice;
                    if (ShopController.Instance)
                    {
                        ShopController.Instance.UpdateCoinGemShop(true);
                    }
                    if (BoostShopController.Instance)
                    {
                        BoostShopController.Instance.UpdateCoinGemShop(true);
                    }
                    MyFirebaseTracking.ClickBuyItem("boost_pack_2" , "booster_price" , false);
                }
                else
                {
                    if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
                        GameSetting.showNoInternetPopup();
                    else
                        ShowStarterPack();
                }
                break;
            case 3:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PriceSpeed)
                {
                    GameConstan.AddGem(-GameSetting.PriceSpeed);
                    if (TopBarMap.Instance != null)
                    {
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    }
                    GameSupport.GameData.boostShoeSpeed += 3;
                    // From slot 3 on, slots 3, 4, 5, 6 and 7 update counter labels 2, 3, 4, 0 and
                    // 1.
                    txtNumBosst[2].text = "You have " + GameSupport.GameData.boostShoeSpeed;
                    if (ShopController.Instance)
                    {
                        ShopController.Instance.UpdateCoinGemShop(true);
                    }
                    if (BoostShopController.Instance)
                    {
                        BoostShopController.Instance.UpdateCoinGemShop(true);
                    }
                    // Tracking pack ids are not in slot order: slot 3 logs boost_pack_6, slot 4
                    // boost_pack_5 and slot 5 boost_pack_7.
                    MyFirebaseTracking.ClickBuyItem("boost_pack_6" , "booster_gameplay1" , false);
                }
                else
                {
                    if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
                        GameSetting.showNoInternetPopup();
                    else
                        ShowStarterPack();
                }
                break;
            case 4:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PricePartience)
                {
                    GameConstan.AddGem(-GameSetting.PricePartience);
                    if (TopBarMap.Instance != null)
                    {
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    }
                    GameSupport.GameData.boostPatience += 3;
                    txtNumBosst[3].text = "You have " + GameSupport.GameData.boostPatience;
                    if (ShopController.Instance)
                    {
                        ShopController.Instance.UpdateCoinGemShop(true);
                    }
                    if (BoostShopController.Instance)
                    {
                        BoostShopController.Instance.UpdateCoinGemShop(true);
                    }
                    MyFirebaseTracking.ClickBuyItem("boost_pack_5", "booster_gameplay2", false);
                }
                else
                {
                    if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
                        GameSetting.showNoInternetPopup();
                    else
                        ShowStarterPack();
                }
                break;
            case 5:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PriceFastcook)
                {
                    GameConstan.AddGem(-GameSetting.PriceFastcook);
                    if (TopBarMap.Instance != null)
                    {
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    }
                    GameSupport.GameData.boostFastCook += 3;
                    txtNumBosst[4].text = "You have " + GameSupport.GameData.boostFastCook;
                    if (ShopController.Instance)
                    {
                        ShopController.Instance.UpdateCoinGemShop(true);
                    }
                    if (BoostShopController.Instance)
                    {
                        BoostShopController.Instance.UpdateCoinGemShop(true);
                    }
                    MyFirebaseTracking.ClickBuyItem("boost_pack_7" , "booster_gameplay3" , false);
                }
                else
                {
                    if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
                        GameSetting.showNoInternetPopup();
                    else
                        ShowStarterPack();
                }
                break;
            case 6:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.Price3Customer)
                {
                    GameConstan.AddGem(-GameSetting.Price3Customer);
                    if (TopBarMap.Instance != null)
                    {
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    }
                    GameSupport.GameData.boostNeedMoreCus += 3;
                    txtNumBosst[0].text = "You have " + GameSupport.GameData.boostNeedMoreCus;
                    if (ShopController.Instance)
                    {
                        ShopController.Instance.UpdateCoinGemShop(true);
                    }
                    if (BoostShopController.Instance)
                    {
                        BoostShopController.Instance.UpdateCoinGemShop(true);
                    }
                    MyFirebaseTracking.ClickBuyItem("boost_pack_3" , "booster_customer" , false);
                }
                else
                {
                    if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
                        GameSetting.showNoInternetPopup();
                    else
                        ShowStarterPack();
                }
                break;
            case 7:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.Price30s)
                {
                    GameConstan.AddGem(-GameSetting.Price30s);
                    if (TopBarMap.Instance != null)
                    {
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    }
                    GameSupport.GameData.boostNeedMoreTime += 3;
                    txtNumBosst[1].text = "You have " + GameSupport.GameData.boostNeedMoreTime;
                    if (ShopController.Instance)
                    {
                        ShopController.Instance.UpdateCoinGemShop(true);
                    }
                    if (BoostShopController.Instance)
                    {
                        BoostShopController.Instance.UpdateCoinGemShop(true);
                    }
                    MyFirebaseTracking.ClickBuyItem("boost_pack_4" , "booster_30s" , false);
                }
                else
                {
                    if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
                        GameSetting.showNoInternetPopup();
                    else
                        ShowStarterPack();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Activates the info popup and has its UIPopupInfo fill in the details for typeBoost.
    /// CloseInfor only deactivates it again.
    /// </summary>
    public void ShowInforBoost(int typeBoost)
    {
        AudioManage.instance.PlayButtonClick();
        PopupInfor.SetActive(true);
        PopupInfor.GetComponent<UIPopupInfo>().ShowInforBoost(typeBoost);
    }

    public void CloseInfor()
    {
        AudioManage.instance.PlayButtonClick();
        PopupInfor.SetActive(false);
    }

    /// <summary>
    /// Puts slot id in its locked look: lock sprite, icon child 0 on and child 1 off, price button
    /// hidden and not interactable, and textUnlock in the level label at font size 23. ShowOpenItem
    /// reverses each of these except the level label's text and size.
    /// </summary>
    void ShowLockItem(int id, string textUnlock)
    {
        LstIconBoost[id].sprite = Spr_Lock[id];
        LstIconBoost[id].transform.GetChild(0).gameObject.SetActive(true);
        LstIconBoost[id].transform.GetChild(1).gameObject.SetActive(false);
        LstBtnPrice[id].gameObject.SetActive(false);
        LstBtnPrice[id].GetComponent<Button>().interactable = false;
        txtLvUnlock[id].text = textUnlock;
        txtLvUnlock[id].fontSize = 23;
    }

    /// <summary>
    /// Undoes ShowLockItem: hides lock child 0, shows child 1 and the price button, and writes the
    /// price text.
    /// </summary>
    void ShowOpenItem(int id, int price)
    {
        LstIconBoost[id].sprite = listIcon[id];
        LstIconBoost[id].transform.GetChild(0).gameObject.SetActive(false);
        LstIconBoost[id].transform.GetChild(1).gameObject.SetActive(true);
        LstBtnPrice[id].gameObject.SetActive(true);
        LstBtnPrice[id].GetComponent<Button>().interactable = true;
        // Digits only, so int.Parse in BuyBossterItem can read the label back.
        txtPrice[id].text = price + "";
    }

    /// <summary>
    /// Picks one offer: the starter pack while the BuyStaterPack key is absent, then the special
    /// offer while BUY_SPECIAL_OFFER is absent, otherwise PopupMoney. The map UI takes precedence
    /// over the gameplay UI; with neither Instance set, nothing is shown.
    /// </summary>
    private void ShowStarterPack()
    {
        if (UIMapHandle.Instance)
        {
            if (!PlayerPrefs.HasKey("BuyStaterPack"))
            {
                UIMapHandle.Instance.OnShowStarterPack();
                // Only the starter pack display is logged; the special offer and the money popup
                // are not.
                MyFirebaseTracking.ShowStarterPack();
            }
            else
            {
                if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                {
                    UIMapHandle.Instance.OnShowSpecialOffer();
                }
                else
                {
                    PopupMoney.SetActive(true);

                }
            }
        } 
        else if (UIGamePlayHandle.Instance)
        {
            if (!PlayerPrefs.HasKey("BuyStaterPack"))
            {
                UIGamePlayHandle.Instance.OnShowStarterPack();
                MyFirebaseTracking.ShowStarterPack();
            }
            else
            {
                if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                {
                    UIGamePlayHandle.Instance.OnShowSpecialOffer();
                }
                else
                {
                    PopupMoney.SetActive(true);
                }
            }
        }
    }
}
