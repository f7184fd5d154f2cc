/*
 * Drives the upgrade detail panel for one kitchen item in one of four restaurants.
 * GameSetting.IDRestaurant picks the restaurant (1 to 4), and items are ids 1 to 13, or 1 to 12 in
 * restaurant 3. A caller first fills the panel through ShowLockItem or ShowUnlockItem, which cache
 * the item id, the current and next values of up to two stats, and the coin and gem prices in
 * fields. OnClickUpgradeButton checks the balance, and the per-restaurant upgrade method then does
 * one of two things. It either spends the prices, writes Up1 (and Up2 for cook-and-burn items)
 * into Common, raises the item's level counter in GameSetting and in most branches stores them
 * through UserDataUtils, or it opens the shop through OnShowPopupIAP. After a purchase the panel
 * replays a scale animation, reloads the item sprite for the new level and redraws the progress
 * bars. Two delayed coroutines then tell whichever restaurant upgrade screen exists to refresh
 * that list entry and its recommendation.
 */
using DG.Tweening;
using System.Collections;
using I2.Loc;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A MonoBehaviour so it can receive OnEnable and run coroutines. The gameplay state it reads and
/// writes lives in the static GameSetting, Common and GameConstan classes, while its own fields
/// only carry what the shown item needs between the show call and the upgrade click.
/// </summary>
public class InfoUpgrade : MonoBehaviour
{
    private SqliteCommand _cmd;
    private SqliteCommand _cmd1;
    private SqliteDataReader _reader;
    private SqliteDataReader _reader1;

    /// <summary>
    /// ObjInfo1 and ObjInfo2 hold the current-to-next rows. ShowUpgradeFull hides them and
    /// ShowUnlockItem shows them again whenever the index is not MaxUpgrade.
    /// </summary>
    [SerializeField]
    private GameObject ObjInfo1, ObjInfo2;
    /// <summary>
    /// ObjLock and ObjUnlock are shown as alternatives: ShowLockItem turns on only the lock panel
    /// and ShowUnlockItem only the unlock panel.
    /// </summary>
    [SerializeField]
    private GameObject ObjLock, ObjUnlock;
    /// <summary>
    /// ObjOption2 holds the second stat row, shown only when the item has a non-zero second current
    /// value. ObjCoins and ObjGems are the price chips, each hidden when its price is zero or
    /// below.
    /// </summary>
    [SerializeField]
    private GameObject ObjOption2, ObjCoins, ObjGems;
    /// <summary>
    /// btnUpgrade and ObjPrice are hidden in the maxed state, and ObjBest is shown only there. The
    /// button is also hidden as soon as an affordable upgrade click starts.
    /// </summary>
    [SerializeField]
    private GameObject btnUpgrade, ObjPrice, ObjBest;

    [SerializeField]
    private Text txtName, txtLock;

    [SerializeField]
    private Text txtCur1, txtUp1, txtCur2, txtUp2;
    [SerializeField]
    private Text txtCoins, txtGems;

    /// <summary>
    /// txtMax1 and txtMax2 replace the current-to-next texts only in the maxed state, where they
    /// show the Up values.
    /// </summary>
    [SerializeField]
    private Text txtTitle1, txtTitle2, txtMax1, txtMax2;

    [SerializeField]
    private Image imgType1, imgType2, imgItem, imgProgress1, imgProgress2;
    [SerializeField]
    private Image imgObj1, imgObj2;

    /// <summary>
    /// SetTypeUp reads elements 0 to 2 for type codes 1 to 3, so the array needs at least three
    /// sprites whenever those codes are passed.
    /// </summary>
    [SerializeField]
    private Sprite[] LstSprType;
    /// <summary>
    /// Prices cached by ShowUnlockItem and spent by AddCoinsGem. A price of 0 hides its chip and
    /// adds no requirement in OnCheckUpgradePrice as long as that balance is not negative.
    /// </summary>
    private int coinsPrice;
    private int gemsPrice;
    /// <summary>
    /// Up1 and Up2 are the values written into Common when the upgrade is bought. Cur2 of 0 marks
    /// an item with no second stat, and OnUpdateProgress relies on that to decide whether to show
    /// the second row.
    /// </summary>
    private int Up1, Up2, Cur1, Cur2;

    /// <summary>
    /// One-based id of the item shown for upgrade, used both in the restaurant switches and as
    /// LstItemHandle[IDItem - 1]. A value of 0 means no unlocked item has been shown since the last
    /// enable.
    /// </summary>
    private int IDItem;
    /// <summary>
    /// Reassigned on every OnEnable, so the most recently enabled panel is the one other code
    /// reaches through this property.
    /// </summary>
    public static InfoUpgrade Instance { get; set; }

    /// <summary>
    /// Returns the panel to a blank state each time it is enabled, so callers must call
    /// ShowLockItem or ShowUnlockItem after enabling it before anything is visible.
    /// </summary>
    private void OnEnable()
    {
        Instance = this;
        // With IDItem back at 0, OnClickUpgradeButton returns at once until ShowUnlockItem stores
        // a real id.
        IDItem = 0;
        ObjBest.SetActive(false);
        ObjUnlock.SetActive(false);
        ObjLock.SetActive(false);
        txtName.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows an item that is not yet available. It sets only the lock panel, the name and the lock
    /// text, and leaves IDItem, the prices and the cached stat values as they were.
    /// </summary>
    public void ShowLockItem(int id, int levelUnlock)
    {
        ObjUnlock.SetActive(false);
        ObjLock.SetActive(true);
        ObjBest.SetActive(false);
        OnSetItemName(id);
        // The lock text is the translation of the "Up5" key, a space and the level number. For
        // example, levelUnlock 7 gives the translated text followed by " 7".
        txtLock.text = I2.Loc.LocalizationManager.GetTranslation("Up5") + " " + levelUnlock;
    }

    /// <summary>
    /// Fills the unlock panel and caches everything the upgrade click needs. index is the item's
    /// step compared against GameConstan.MaxUpgrade for the bars and the maxed state. _cur1 and
    /// _up1 are the first stat's current and next values; a _cur2 of 0 means there is no second
    /// stat. _typeOp1 and _typeOp2 pick the stat icons through SetTypeUp.
    /// </summary>
    public void ShowUnlockItem(int index, int id, int _cur1, int _up1, int _cur2, int _up2, int _coins, int _gems, string _title1, string _title2, int _typeOp1, int _typeOp2)
    {
        // Cur2 is only assigned below when _cur2 is non-zero, so clearing it first keeps a
        // single-stat item from inheriting the previous item's Cur2. That matters because
        // OnUpdateProgress shows the second row whenever Cur2 is non-zero.
        Cur1 = Cur2 = 0;
        ObjUnlock.SetActive(true);
        ObjLock.SetActive(false);
        imgType1.gameObject.SetActive(true);
        // IDItem is stored before any upgrade can be bought. The restaurant switch, the sprite
        // lookup and the delayed list refresh all read this field.
        IDItem = id;
        Cur1 = _cur1;
        Up1 = _up1;
        coinsPrice = _coins;
        gemsPrice = _gems;
        OnSetItemName(id);
        txtTitle1.text = _title1;
        SetTypeUp(_typeOp1, imgType1);
        txtCur1.text = "" + Cur1;
        txtUp1.text = "" + Up1;
        txtCoins.text = coinsPrice.ToString();
        txtGems.text = gemsPrice.ToString();
        ObjCoins.SetActive(true);
        ObjGems.SetActive(true);
        // Both chips are turned on first and then hidden one by one. For example, coins 200 with
        // gems 0 leaves only the coin chip visible, while both at 0 hide both chips.
        if (gemsPrice <= 0)
        {
            ObjGems.SetActive(false);
        }
        if (coinsPrice <= 0)
        {
            ObjCoins.SetActive(false);
        }
        // The first bar is drawn from the same index as the maxed-state check further down, so the
        // bar and the panel state agree.
        SetProgress(index, imgProgress1);
        // The second row is shown only for a non-zero second current value. Otherwise ObjOption2
        // is hidden, and its texts and bar keep whatever they held before.
        if (_cur2 != 0)
        {
            Cur2 = _cur2;
            Up2 = _up2;
            imgType2.gameObject.SetActive(true);
            ObjOption2.SetActive(true);
            txtTitle2.text = _title2;
            SetTypeUp(_typeOp2, imgType2);
            // For ids 2 and 3 at index 1, the second row shows the fixed texts "1" and "2" instead
            // of the passed values. Cur2 and Up2 still hold _cur2 and _up2 from the assignment
            // above, so later redraws and ShowUpgradeFull use those.
            if (id == 2 || id == 3)
            {
                if (index == 1)
                {
                    txtCur2.text = "1";
                    txtUp2.text = "2";
                }
                else
                {
                    Cur2 = _cur2;
                    Up2 = _up2;
                    txtCur2.text = "" + Cur2;
                    txtUp2.text = "" + Up2;
                }
            }
            else
            {
                Cur2 = _cur2;
                Up2 = _up2;
                txtCur2.text = "" + Cur2;
                txtUp2.text = "" + Up2;
            }
            // The second bar shares the first bar's index, so both stats always show the same
            // fill.
            SetProgress(index, imgProgress2);
        }
        else
        {
            ObjOption2.SetActive(false);
        }
        // The item picture is chosen from the GameSetting level counter for IDItem in the current
        // restaurant, not from the index argument.
        OnSetItemData(IDItem);
        // Only an exact match with MaxUpgrade switches to the maxed state. Any other index,
        // including one above it, takes the else branch and keeps the button and price, while
        // SetProgress has already drawn full bars for it.
        if (index == GameConstan.MaxUpgrade)
        {
            ShowUpgradeFull();
        }
        else
        {
            // Undoes everything ShowUpgradeFull hides, which is needed because the same panel is
            // reused for item after item.
            txtMax1.gameObject.SetActive(false);
            txtMax2.gameObject.SetActive(false);
            btnUpgrade.SetActive(true);
            ObjPrice.SetActive(true);
            ObjInfo1.SetActive(true);
            ObjInfo2.SetActive(true);
            ObjBest.SetActive(false);
        }
    }

    /// <summary>
    /// Switches the panel into the maxed state: it shows the Up values as final numbers, fills both
    /// bars and removes the button, price and stat icons. It is called from ShowUnlockItem and from
    /// OnUpdateProgress.
    /// </summary>
    public void ShowUpgradeFull()
    {
        ObjBest.SetActive(true);
        ObjInfo1.SetActive(false);
        ObjInfo2.SetActive(false);
        txtMax1.gameObject.SetActive(true);
        // At max level the Up values cached by ShowUnlockItem are shown as the final values,
        // without a current-to-next pair.
        txtMax1.text = "" + Up1;
        txtMax2.gameObject.SetActive(true);
        txtMax2.text = "" + Up2;
        imgProgress1.fillAmount = 1f;
        imgProgress2.fillAmount = 1f;
        btnUpgrade.SetActive(false);
        ObjPrice.SetActive(false);
        // OnUpdateProgress turns imgType1 back on right after calling this method, and turns
        // imgType2 back on too when Cur2 is non-zero.
        imgType1.gameObject.SetActive(false);
        imgType2.gameObject.SetActive(false);
    }

    /// <summary>
    /// Redraws the panel after a purchase. The upgrade methods pass the level counter after
    /// incrementing it, so index here is the new level.
    /// </summary>
    public void OnUpdateProgress(int index)
    {
        // This does not return after ShowUpgradeFull, so the text, bar and icon updates below
        // still run on top of the maxed state.
        if (index >= GameConstan.MaxUpgrade)
        {
            ShowUpgradeFull();
        }
        // These come from the fields set by the last ShowUnlockItem, since the upgrade methods
        // copy Up1 into Common but never change Cur1, Up1 or the prices.
        txtCur1.text = "" + Cur1;
        txtUp1.text = "" + Up1;
        txtCoins.text = coinsPrice.ToString();
        txtGems.text = gemsPrice.ToString();
        SetProgress(index, imgProgress1);
        imgType1.gameObject.SetActive(true);
        // Cur2 still reflects the item passed to the last ShowUnlockItem, so the second row
        // reappears exactly for items that had a second stat there.
        if (Cur2 != 0)
        {
            imgType2.gameObject.SetActive(true);
            ObjOption2.SetActive(true);
            // Here the fixed "1" and "2" texts depend only on the new level being 2, for any item
            // with a second stat. ShowUnlockItem uses a different test: ids 2 and 3 at index 1.
            if (index == 2)
            {
                txtCur2.text = "1";
                txtUp2.text = "2";
            }
            else
            {
                txtCur2.text = "" + Cur2;
                txtUp2.text = "" + Up2;
            }

            SetProgress(index, imgProgress2);
        }
        else
        {
            ObjOption2.SetActive(false);
        }

        // Both coroutines start at the same moment, so the list refresh fires 1.5 s later and the
        // recommendation step 2.5 s later. Unity stops them if this object is deactivated first,
        // and then neither list update happens.
        StartCoroutine(UpdateItem());
        StartCoroutine(PlayRecommend());
    }

    /// <summary>
    /// Tells the restaurant upgrade list that its entry changed. Entry IDItem - 1 is used, so id 1
    /// maps to element 0. IDItem is read when the delay ends, so if another unlocked item is shown
    /// within 1.5 s, that item's entry is refreshed instead.
    /// </summary>
    private IEnumerator UpdateItem()
    {
        yield return new WaitForSeconds(1.5f);
        // Each of the four screens is checked on its own rather than through IDRestaurant, so
        // every screen whose Instance is non-null gets the call.
        if (UIUpgradeHandle.Instance != null)
        {
            UIUpgradeHandle.Instance.LstItemHandle[IDItem - 1].OnUpgradeSuccess(IDItem);
        }
        if (UIUpgradeBBQ.Instance != null)
        {
            UIUpgradeBBQ.Instance.LstItemHandle[IDItem - 1].OnUpgradeSuccess(IDItem);
        }
        if (UIUpgradeSeafood.Instance != null)
        {
            UIUpgradeSeafood.Instance.LstItemHandle[IDItem - 1].OnUpgradeSuccess(IDItem);
        }
        if (UIUpgradeSteakHouse.Instance != null)
        {
            UIUpgradeSteakHouse.Instance.LstItemHandle[IDItem - 1].OnUpgradeSuccess(IDItem);
        }
    }

    /// <summary>
    /// One second after UpdateItem, this hides the entry's spine effect and asks the same screens
    /// to recompute their recommendation, using the same IDItem - 1 indexing and per-screen null
    /// checks.
    /// </summary>
    private IEnumerator PlayRecommend()
    {
        yield return new WaitForSeconds(2.5f);
        if (UIUpgradeHandle.Instance != null)
        {
            // The effect object is switched off before CheckRecomend runs, so that check starts
            // with this entry's effect hidden.
            UIUpgradeHandle.Instance.LstItemHandle[IDItem - 1]._spineEffect.gameObject.SetActive(false);
            UIUpgradeHandle.Instance.CheckRecomend();
        }
        if (UIUpgradeBBQ.Instance != null)
        {
            UIUpgradeBBQ.Instance.LstItemHandle[IDItem - 1]._spineEffect.gameObject.SetActive(false);
            UIUpgradeBBQ.Instance.CheckRecomend();
        }
        if (UIUpgradeSeafood.Instance != null)
        {
            UIUpgradeSeafood.Instance.LstItemHandle[IDItem - 1]._spineEffect.gameObject.SetActive(false);
            UIUpgradeSeafood.Instance.CheckRecomend();
        }
        if (UIUpgradeSteakHouse.Instance != null)
        {
            UIUpgradeSteakHouse.Instance.LstItemHandle[IDItem - 1]._spineEffect.gameObject.SetActive(false);
            UIUpgradeSteakHouse.Instance.CheckRecomend();
        }
    }

    /// <summary>
    /// Maps an upgrade step to one of three bar fills: full at or beyond MaxUpgrade, half at
    /// exactly 2, and empty for anything else. For example, step 1 gives 0 and step 2 gives 0.5,
    /// provided MaxUpgrade is above 2.
    /// </summary>
    private void SetProgress(int _index, Image imgProgress)
    {
        if (_index >= GameConstan.MaxUpgrade)
        {
            imgProgress.fillAmount = 1;
            return;
        }
        // The half-fill case is tested after the max case, so when MaxUpgrade itself is 2 the bar
        // is full rather than half.
        if (_index == 2)
        {
            imgProgress.fillAmount = 0.5f;
            return;
        }
        imgProgress.fillAmount = 0f;
    }

    /// <summary>
    /// Clamps a level number to MaxUpgrade so sprite names never ask for a level beyond the last.
    /// The callers pass counter + 1, so a counter equal to MaxUpgrade gives MaxUpgrade + 1, which
    /// returns MaxUpgrade.
    /// </summary>
    private int IndexUpgrade(int index)
    {
        if (index < GameConstan.MaxUpgrade)
        {
            return index;
        }
        return GameConstan.MaxUpgrade;
    }

    /// <summary>
    /// Sets imgItem to the picture for item id at its next level in the current restaurant.
    /// Restaurant 1 loads from Resources folders. Restaurants 2 to 4 ask
    /// GameSetting.Sprite_FoodDone for a named sprite from that restaurant's bundle, except seafood
    /// ids 11 and 12, which use Resources. An id with no case leaves the old sprite.
    /// </summary>
    private void OnSetItemData(int id)
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                switch (id)
                {
                    case 1:
                        // The folder number is the clamped counter + 1. For example,
                        // Machine_Coffee_Up at 1 loads "Burger/Up2/coffee", provided MaxUpgrade is
                        // at least 2. A failed Resources.Load returns null, which leaves imgItem
                        // with no sprite.
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Machine_Coffee_Up + 1) + "/coffee");
                        break;

                    case 2:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Pan_Burger_Up + 1) + "/burgerpan");
                        break;

                    case 3:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Pan_Hotdog_Up + 1) + "/sausagepan");
                        break;

                    case 4:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Machine_Fried_Up + 1) + "/potato_machine");
                        break;

                    case 5:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Bun_Burger_Up + 1) + "/hbg_bun");
                        break;

                    case 6:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Meat_Up + 1) + "/meat_disk");
                        break;

                    case 7:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Lectuce_Up + 1) + "/lettuce");
                        break;

                    case 8:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Tomato_Up + 1) + "/tomato");
                        break;

                    case 9:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Bun_Hotdog_Up + 1) + "/hd_bun");
                        break;

                    case 10:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Sausage_Up + 1) + "/sausage_disk");
                        break;

                    case 11:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Chetkup_Up + 1) + "/sauce");
                        break;

                    case 12:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Coffee_Up + 1) + "/coffee-cup");
                        break;

                    case 13:
                        imgItem.sprite = Resources.Load<Sprite>("Burger/Up" + IndexUpgrade(GameSetting.Fried_Up + 1) + "/potato");
                        break;

                }
                break;

            case 2:
                switch (id)
                {
                    case 1:
                        // Bundle sprite names are a prefix plus the clamped counter + 1. For
                        // example, BBQMachineBeer_Up at 0 asks for "machinebeer_1".
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "machinebeer_" + IndexUpgrade(GameSetting.BBQMachineBeer_Up + 1));
                        break;

                    case 2:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "panmeat_" + IndexUpgrade(GameSetting.BBQPanMeat_up + 1));
                        break;

                    case 3:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "panshirmp_" + IndexUpgrade(GameSetting.BBQPanShirmp_Up + 1));
                        break;

                    case 4:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "potSoup_" + IndexUpgrade(GameSetting.BBQPotSoup_Up + 1));
                        break;

                    case 5:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "meat_" + IndexUpgrade(GameSetting.BBQMeat_Up + 1));
                        break;

                    case 6:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "corn_" + IndexUpgrade(GameSetting.BBQCorn_Up + 1));
                        break;

                    case 7:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "chili_" + IndexUpgrade(GameSetting.BBQChili_Up + 1));
                        break;

                    case 8:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "suppose_" + IndexUpgrade(GameSetting.BBQSuppose_Up + 1));
                        break;

                    case 9:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "shirmp_" + IndexUpgrade(GameSetting.BBQShirmp_Up + 1));
                        break;

                    case 10:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "cucumber_" + IndexUpgrade(GameSetting.BBQCucumber_Up + 1));
                        break;

                    case 11:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "lemon_" + IndexUpgrade(GameSetting.BBQLemon_Up + 1));
                        break;

                    case 12:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "soup_" + IndexUpgrade(GameSetting.BBQSoup_Up + 1));
                        break;

                    case 13:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "beer_full_" + IndexUpgrade(GameSetting.BBQBeer_Up + 1));
                        break;

                }
                break;

            case 3:
                switch (id)
                {
                    case 1:
                        // Seafood ids 1 to 10 come from myBundleSeafood, built the same way as the
                        // BBQ names.
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfmachine_juice_" + IndexUpgrade(GameSetting.Machine_Soda_Up + 1));
                        break;

                    case 2:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfPan_Fish_" + IndexUpgrade(GameSetting.Pan_Fish_Up + 1));
                        break;

                    case 3:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfPan_Lobster_" + IndexUpgrade(GameSetting.Pan_Lobster_Up + 1));
                        break;

                    case 4:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfPan_Soup_" + IndexUpgrade(GameSetting.Pan_Soup_Up + 1));
                        break;

                    case 5:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfFish_" + IndexUpgrade(GameSetting.Fish_Up + 1));
                        break;

                    case 6:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfVegie_" + IndexUpgrade(GameSetting.Fish_Vegie_Up + 1));
                        break;

                    case 7:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfSauce_" + IndexUpgrade(GameSetting.Fish_Sauce_Up + 1));
                        break;

                    case 8:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfLobster_" + IndexUpgrade(GameSetting.Lobster_Up + 1));
                        break;

                    case 9:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfLemon_" + IndexUpgrade(GameSetting.Lobster_Lemon_Up + 1));
                        break;

                    case 10:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfSalad_" + IndexUpgrade(GameSetting.Lobster_Salad_Up + 1));
                        break;

                    case 11:
                        // These two seafood items use a flat Resources path instead of the bundle,
                        // such as "Seafood/sfcup_up_" followed by the clamped Coca_Up + 1.
                        imgItem.sprite = Resources.Load<Sprite>("Seafood/sfcup_up_" + IndexUpgrade(GameSetting.Coca_Up + 1));
                        break;

                    case 12:
                        imgItem.sprite = Resources.Load<Sprite>("Seafood/sfSoup_up_" + IndexUpgrade(GameSetting.Soup_Up + 1));
                        break;

                }
                break;

            case 4:
                switch (id)
                {
                    case 1:
                        // Steakhouse sprites all come from myBundleSteakhouse with the same
                        // prefix-plus-level naming.
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shmayruou_" + IndexUpgrade(GameSetting.Machine_Votka_Up + 1));
                        break;

                    case 2:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shoven_meat_" + IndexUpgrade(GameSetting.Pan_Meat_Up + 1));
                        break;

                    case 3:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shoven_chicken_" + IndexUpgrade(GameSetting.Pan_Chicken_Up + 1));
                        break;

                    case 4:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shnoisoup_" + IndexUpgrade(GameSetting.Pot_Soup_Up + 1));
                        break;

                    case 5:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_" + IndexUpgrade(GameSetting.Bittet_Up + 1));
                        break;

                    case 6:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shmangtay_" + IndexUpgrade(GameSetting.Mangtay_Up + 1));
                        break;

                    case 7:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbap_" + IndexUpgrade(GameSetting.Bap_Up + 1));
                        break;

                    case 8:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsauce_" + IndexUpgrade(GameSetting.SotBittet_Up + 1));
                        break;

                    case 9:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_" + IndexUpgrade(GameSetting.Duiga_Up + 1));
                        break;

                    case 10:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shlectuce_" + IndexUpgrade(GameSetting.Rauga_Up + 1));
                        break;

                    case 11:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shketchup_" + IndexUpgrade(GameSetting.Tuongot_Up + 1));
                        break;

                    case 12:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + IndexUpgrade(GameSetting.Votka_Up + 1));
                        break;

                    case 13:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkhoaitay_" + IndexUpgrade(GameSetting.Khoaitay_Up + 1));
                        break;

                }
                break;

            // An IDRestaurant outside 1 to 4 changes nothing, so the previous sprite stays.
            default:
                break;
        }
    }

    /// <summary>
    /// Activates the icon image and maps type codes 1, 2 and 3 to LstSprType elements 0, 1 and 2.
    /// Any other code leaves the icon visible with its previous sprite.
    /// </summary>
    private void SetTypeUp(int index, Image imgType)
    {
        imgType.gameObject.SetActive(true);
        switch (index)
        {
            case 1:
                imgType.sprite = LstSprType[0];
                break;

            case 2:
                imgType.sprite = LstSprType[1];
                break;

            case 3:
                imgType.sprite = LstSprType[2];
                break;
        }
    }

    /// <summary>
    /// Shows the name label and fills it from a localization key built from the restaurant prefix
    /// (UpBurger, UpBBQ, UpSeafood or UpSH) and the item id. An id or restaurant without a case
    /// keeps the previous text.
    /// </summary>
    private void OnSetItemName(int id)
    {
        txtName.gameObject.SetActive(true);
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                switch (id)
                {
                    case 1:
                        // For example, restaurant 1 with id 1 reads the "UpBurger1" key.
                        txtName.text = LocalizationManager.GetTranslation("UpBurger1");
                        break;

                    case 2:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger2");
                        break;

                    case 3:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger3");
                        break;

                    case 4:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger4");
                        break;

                    case 5:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger5");
                        break;

                    case 6:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger6");
                        break;

                    case 7:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger7");
                        break;

                    case 8:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger8");
                        break;

                    case 9:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger9");
                        break;

                    case 10:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger10");
                        break;

                    case 11:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger11");
                        break;

                    case 12:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger12");
                        break;

                    case 13:
                        txtName.text = LocalizationManager.GetTranslation("UpBurger13");
                        break;

                }
                break;

            case 2:
                switch (id)
                {
                    case 1:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ1");
                        break;

                    case 2:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ2");
                        break;

                    case 3:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ3");
                        break;

                    case 4:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ4");
                        break;

                    case 5:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ5");
                        break;

                    case 6:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ6");
                        break;

                    case 7:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ7");
                        break;

                    case 8:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ8");
                        break;

                    case 9:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ9");
                        break;

                    case 10:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ10");
                        break;

                    case 11:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ11");
                        break;

                    case 12:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ12");
                        break;

                    case 13:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ13");
                        break;

                }
                break;

            case 3:
                switch (id)
                {
                    case 1:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood1");
                        break;

                    case 2:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood2");
                        break;

                    case 3:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood3");
                        break;

                    case 4:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood4");
                        break;

                    case 5:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood5");
                        break;

                    case 6:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood6");
                        break;

                    case 7:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood7");
                        break;

                    case 8:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood8");
                        break;

                    case 9:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood9");
                        break;

                    case 10:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood10");
                        break;

                    case 11:
                        txtName.text = LocalizationManager.GetTranslation("UpSeafood11");
                        break;

                    case 12:
                        txtName.text = LocalizationManager.GetTranslation("UpBBQ12");
                        break;

                }
                break;

            case 4:
                switch (id)
                {
                    case 1:
                        txtName.text = LocalizationManager.GetTranslation("UpSH1");
                        break;

                    case 2:
                        txtName.text = LocalizationManager.GetTranslation("UpSH2");
                        break;

                    case 3:
                        txtName.text = LocalizationManager.GetTranslation("UpSH3");
                        break;

                    case 4:
                        txtName.text = LocalizationManager.GetTranslation("UpSH4");
                        break;

                    case 5:
                        txtName.text = LocalizationManager.GetTranslation("UpSH5");
                        break;

                    case 6:
                        txtName.text = LocalizationManager.GetTranslation("UpSH6");
                        break;

                    case 7:
                        txtName.text = LocalizationManager.GetTranslation("UpSH7");
                        break;

                    case 8:
                        txtName.text = LocalizationManager.GetTranslation("UpSH8");
                        break;

                    case 9:
                        txtName.text = LocalizationManager.GetTranslation("UpSH9");
                        break;

                    case 10:
                        txtName.text = LocalizationManager.GetTranslation("UpSH10");
                        break;

                    case 11:
                        txtName.text = LocalizationManager.GetTranslation("UpSH11");
                        break;

                    case 12:
                        txtName.text = LocalizationManager.GetTranslation("UpSH12");
                        break;

                    case 13:
                        txtName.text = LocalizationManager.GetTranslation("UpSH13");
                        break;

                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Pops the item picture in: it scales from zero to 1.2 over 0.5 s, then to 0.9 over 0.2 s,
    /// then to 1 over 0.2 s, 1.1 s in all. Each call first snaps the scale back to zero, so a new
    /// purchase restarts the pop from nothing.
    /// </summary>
    private void OnPlayEffect()
    {
        imgItem.transform.localScale = Vector3.zero;
        imgItem.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).OnComplete(() =>
        {
            imgItem.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).OnComplete(
                () =>
                {
                    imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(
                        () =>
                        {
                            // This last step tweens from 1 to 1 for another 0.2 s, so the picture
                            // holds at normal size with an empty completion callback.
                            imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(
                        () =>
                        {
                        });
                        });
                });
        });
    }

    /// <summary>
    /// Runs after the level counter has been incremented, so OnSetItemData picks the picture for
    /// the new level while the pop animation and upgrade sound play.
    /// </summary>
    private void OnUpgradeSuccess(int id)
    {
        OnPlayEffect();
        OnSetItemData(id);
        AudioManage.instance.PlayUpgrade();
    }

    /// <summary>
    /// Entry point for the upgrade button. It plays the click sound even when nothing can happen,
    /// ignores clicks before an unlocked item has been shown, then hands off to the current
    /// restaurant's upgrade method.
    /// </summary>
    public void OnClickUpgradeButton()
    {
        AudioManage.instance.PlayButtonClick();
        // IDItem is 0 from OnEnable until ShowUnlockItem runs, so a click on a blank or
        // locked-only panel does nothing beyond the sound.
        if (IDItem == 0)
        {
            return;
        }
        // When the price can be paid, the button is hidden before the purchase so it cannot be
        // clicked again until ShowUnlockItem shows it. The restaurant method repeats the same
        // check with the same balances, so it takes the purchase branch too.
        if (OnCheckUpgradePrice())
        {
            GameSetting.isClickUpgrade = true;
            btnUpgrade.SetActive(false);
        }
        // When the check fails, the button stays visible and the restaurant method lands in its
        // OnShowPopupIAP branch.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                UpgradeBurger();
                break;

            case 2:
                UpgradeBBQ();
                break;

            case 3:
                UpgradeSeafood();
                break;

            case 4:
                UpgradeSteakhouse();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Each case follows the same order. It spends the cached prices, copies Up1 (and Up2 for the
    /// two pan items) into Common, stores it with UserDataUtils, raises and stores the item's level
    /// counter, then runs the success visuals and redraws progress with the new counter.
    /// </summary>
    private void UpgradeSteakhouse()
    {
        switch (IDItem)
        {
            case 1:
                if (OnCheckUpgradePrice())
                {
                    // Deduction comes first and uses the cached prices, which still match what
                    // OnCheckUpgradePrice just compared against.
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // The next value shown in the panel becomes the live value. Cooking times are
                    // stored with SetFloat, even though Up1 is an int.
                    Common.TimeCookVotka = Up1;
                    UserDataUtils.SetFloat("TimeCookVotka", Common.TimeCookVotka);
                    // The counter must rise before OnUpgradeSuccess, because that method reads it
                    // to pick the sprite. OnUpdateProgress then gets the new counter as its index.
                    GameSetting.Machine_Votka_Up++;
                    UserDataUtils.SetInt("Machine_Votka_Up", GameSetting.Machine_Votka_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Machine_Votka_Up);
                }
                else
                {
                    // Reached only when a balance falls short. It opens either the no-internet
                    // prompt or the shop on the coin or gem tab.
                    OnShowPopupIAP();
                }
                break;

            case 2:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // Cook-and-burn items carry two stats, so both cached next values are written
                    // and stored as floats.
                    Common.TimeCookBittet = Up1;
                    Common.TimeBurntBittet = Up2;
                    UserDataUtils.SetFloat("TimeCookBittet", Common.TimeCookBittet);
                    UserDataUtils.SetFloat("TimeBurntBittet", Common.TimeBurntBittet);
                    GameSetting.Pan_Meat_Up++;
                    UserDataUtils.SetInt("Pan_Meat_Up", GameSetting.Pan_Meat_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Meat_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 3:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookDuiga = Up1;
                    Common.TimeBurntDuiga = Up2;
                    UserDataUtils.SetFloat("TimeCookDuiga", Common.TimeCookDuiga);
                    UserDataUtils.SetFloat("TimeBurntDuiga", Common.TimeBurntDuiga);
                    GameSetting.Pan_Chicken_Up++;
                    UserDataUtils.SetInt("Pan_Chicken_Up", GameSetting.Pan_Chicken_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Chicken_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 4:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookSoupSH = Up1;
                    UserDataUtils.SetFloat("TimeCookSoupSH", Common.TimeCookSoupSH);
                    GameSetting.Pot_Soup_Up++;
                    UserDataUtils.SetInt("Pot_Soup_Up", GameSetting.Pot_Soup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pot_Soup_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 5:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // Items whose single stat is a price store Up1 with SetInt instead of
                    // SetFloat.
                    Common.Bittet_Price = Up1;
                    UserDataUtils.SetInt("Bittet_Price", Common.Bittet_Price);
                    GameSetting.Bittet_Up++;
                    UserDataUtils.SetInt("Bittet_Up", GameSetting.Bittet_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Bittet_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 6:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.MangTay_Price = Up1;
                    UserDataUtils.SetInt("MangTay_Price", Common.MangTay_Price);
                    GameSetting.Mangtay_Up++;
                    UserDataUtils.SetInt("Mangtay_Up", GameSetting.Mangtay_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Mangtay_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 7:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Bap_Price = Up1;
                    UserDataUtils.SetInt("Bap_Price", Common.Bap_Price);
                    GameSetting.Bap_Up++;
                    UserDataUtils.SetInt("Bap_Up", GameSetting.Bap_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Bap_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 8:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Bittet_Sauce_Price = Up1;
                    UserDataUtils.SetInt("Bittet_Sauce_Price", Common.Bittet_Sauce_Price);
                    GameSetting.SotBittet_Up++;
                    UserDataUtils.SetInt("SotBittet_Up", GameSetting.SotBittet_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.SotBittet_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 9:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Duiga_Price = Up1;
                    UserDataUtils.SetInt("Duiga_Price", Common.Duiga_Price);
                    GameSetting.Duiga_Up++;
                    UserDataUtils.SetInt("Duiga_Up", GameSetting.Duiga_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Duiga_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 10:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.RauDG_Price = Up1;
                    UserDataUtils.SetInt("RauDG_Price", Common.RauDG_Price);
                    GameSetting.Rauga_Up++;
                    UserDataUtils.SetInt("Rauga_Up", GameSetting.Rauga_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Rauga_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 11:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Duiga_Ketchup_Price = Up1;
                    UserDataUtils.SetInt("Duiga_Ketchup_Price", Common.Duiga_Ketchup_Price);
                    GameSetting.Tuongot_Up++;
                    UserDataUtils.SetInt("Tuongot_Up", GameSetting.Tuongot_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Tuongot_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 12:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Votka_Price = Up1;
                    UserDataUtils.SetInt("Votka_Price", Common.Votka_Price);
                    GameSetting.Votka_Up++;
                    UserDataUtils.SetInt("Votka_Up", GameSetting.Votka_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Votka_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 13:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Khoaitay_Price = Up1;
                    UserDataUtils.SetInt("Khoaitay_Price", Common.Khoaitay_Price);
                    GameSetting.Khoaitay_Up++;
                    UserDataUtils.SetInt("Khoaitay_Up", GameSetting.Khoaitay_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Khoaitay_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Same purchase sequence as UpgradeSteakhouse for seafood ids 1 to 12. Ids 2 and 3 write two
    /// timing values, and id 1 and id 4 write one.
    /// </summary>
    private void UpgradeSeafood()
    {
        switch (IDItem)
        {
            case 1:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookCoca = Up1;
                    UserDataUtils.SetFloat("TimeCookCoca", Common.TimeCookCoca);
                    GameSetting.Machine_Soda_Up++;
                    UserDataUtils.SetInt("Machine_Soda_Up", GameSetting.Machine_Soda_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Machine_Soda_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 2:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookFish = Up1;
                    // A burn time taken from Up2 only makes sense if the item was shown with a
                    // non-zero second stat, since ShowUnlockItem otherwise leaves Up2 from an
                    // earlier item.
                    Common.TimeBurntFish = Up2;
                    UserDataUtils.SetFloat("TimeCookFish", Common.TimeCookFish);
                    UserDataUtils.SetFloat("TimeBurntFish", Common.TimeBurntFish);
                    GameSetting.Pan_Fish_Up++;
                    UserDataUtils.SetInt("Pan_Fish_Up", GameSetting.Pan_Fish_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Fish_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 3:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookLobster = Up1;
                    Common.TimeBurntLobster = Up2;
                    UserDataUtils.SetFloat("TimeCookLobster", Common.TimeCookLobster);
                    UserDataUtils.SetFloat("TimeBurntLobster", Common.TimeBurntLobster);
                    GameSetting.Pan_Lobster_Up++;
                    UserDataUtils.SetInt("Pan_Lobster_Up", GameSetting.Pan_Lobster_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Lobster_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 4:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookSoup = Up1;
                    UserDataUtils.SetFloat("TimeCookSoup", Common.TimeCookSoup);
                    GameSetting.Pan_Soup_Up++;
                    UserDataUtils.SetInt("Pan_Soup_Up", GameSetting.Pan_Soup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Soup_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 5:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // From id 5 on, the seafood items store prices with SetInt, each followed by
                    // its level counter.
                    Common.FishPrice = Up1;
                    UserDataUtils.SetInt("FishPrice", Common.FishPrice);
                    GameSetting.Fish_Up++;
                    UserDataUtils.SetInt("Fish_Up", GameSetting.Fish_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Fish_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 6:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Fish_VegiePrice = Up1;
                    UserDataUtils.SetInt("Fish_VegiePrice", Common.Fish_VegiePrice);
                    GameSetting.Fish_Vegie_Up++;
                    UserDataUtils.SetInt("Fish_Vegie_Up", GameSetting.Fish_Vegie_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Fish_Vegie_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 7:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Fish_SaucePrice = Up1;
                    UserDataUtils.SetInt("Fish_SaucePrice", Common.Fish_SaucePrice);
                    GameSetting.Fish_Sauce_Up++;
                    UserDataUtils.SetInt("Fish_Sauce_Up", GameSetting.Fish_Sauce_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Fish_Sauce_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 8:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.LobsterPrice = Up1;
                    UserDataUtils.SetInt("LobsterPrice", Common.LobsterPrice);
                    GameSetting.Lobster_Up++;
                    UserDataUtils.SetInt("Lobster_Up", GameSetting.Lobster_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Lobster_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 9:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Lobster_LemonPrice = Up1;
                    UserDataUtils.SetInt("Lobster_LemonPrice", Common.Lobster_LemonPrice);
                    GameSetting.Lobster_Lemon_Up++;
                    UserDataUtils.SetInt("Lobster_Lemon_Up", GameSetting.Lobster_Lemon_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Lobster_Lemon_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 10:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Lobster_SaladPrice = Up1;
                    UserDataUtils.SetInt("Lobster_SaladPrice", Common.Lobster_SaladPrice);
                    GameSetting.Lobster_Salad_Up++;
                    UserDataUtils.SetInt("Lobster_Salad_Up", GameSetting.Lobster_Salad_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Lobster_Salad_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 11:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.CocaPrice = Up1;
                    UserDataUtils.SetInt("CocaPrice", Common.CocaPrice);
                    GameSetting.Coca_Up++;
                    UserDataUtils.SetInt("Coca_Up", GameSetting.Coca_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Coca_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 12:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.SoupPrice = Up1;
                    UserDataUtils.SetInt("SoupPrice", Common.SoupPrice);
                    GameSetting.Soup_Up++;
                    UserDataUtils.SetInt("SSoup_Up", GameSetting.Soup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Soup_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Same purchase sequence for BBQ ids 1 to 13. Ids 2 and 3 set both cook and burn times, ids 1
    /// and 4 a single time, and ids 5 to 13 a price.
    /// </summary>
    private void UpgradeBBQ()
    {
        switch (IDItem)
        {
            case 1:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQTimeCookBeer = Up1;
                    UserDataUtils.SetFloat("BBQTimeCookBeer", Common.BBQTimeCookBeer);
                    GameSetting.BBQMachineBeer_Up++;
                    UserDataUtils.SetInt("BBQMachineBeer_Up", GameSetting.BBQMachineBeer_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQMachineBeer_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 2:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQTimeCookMeat = Up1;
                    // The burn time comes from the second stat, so the second row shown by
                    // ShowUnlockItem must have been filled for this item.
                    Common.BBQTimeBurntMeat = Up2;
                    UserDataUtils.SetFloat("BBQTimeCookMeat", Common.BBQTimeCookMeat);
                    UserDataUtils.SetFloat("BBQTimeBurntMeat", Common.BBQTimeBurntMeat);
                    GameSetting.BBQPanMeat_up++;
                    UserDataUtils.SetInt("BBQPanMeat_up", GameSetting.BBQPanMeat_up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQPanMeat_up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 3:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                Common.BBQTimeCookShirmp = Up1;
                    Common.BBQTimeBurntShirmp = Up2;
                    UserDataUtils.SetFloat("BBQTimeCookShirmp", Common.BBQTimeCookShirmp);
                    UserDataUtils.SetFloat("BBQTimeBurntShirmp", Common.BBQTimeBurntShirmp);
                    GameSetting.BBQPanShirmp_Up++;
                    UserDataUtils.SetInt("BBQPanShirmp_Up", GameSetting.BBQPanShirmp_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQPanShirmp_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 4:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQTimeCookSoup = Up1;
                    UserDataUtils.SetFloat("BBQTimeCookSoup", Common.BBQTimeCookSoup);
                    GameSetting.BBQPotSoup_Up++;
                    UserDataUtils.SetInt("BBQPotSoup_Up", GameSetting.BBQPotSoup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQPotSoup_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 5:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // The Common field is assigned and then stored under the key passed here, and
                    // the level counter is stored under its own key right after.
                    Common.BBQMeat_Price = Up1;
                    UserDataUtils.SetInt("BBQMea_tPrice", Common.BBQMeat_Price);
                    GameSetting.BBQMeat_Up++;
                    UserDataUtils.SetInt("BBQMeat_Up", GameSetting.BBQMeat_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQMeat_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 6:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQCorn_Price = Up1;
                    UserDataUtils.SetInt("BBQCorn_Price", Common.BBQCorn_Price);
                    GameSetting.BBQCorn_Up++;
                    UserDataUtils.SetInt("BBQCorn_Up", GameSetting.BBQCorn_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQCorn_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 7:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQChili_Price = Up1;
                    UserDataUtils.SetInt("BBQChili_Price", Common.BBQChili_Price);
                    GameSetting.BBQChili_Up++;
                    UserDataUtils.SetInt("BBQChili_Up", GameSetting.BBQChili_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQChili_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 8:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQSuppose_Price = Up1;
                    UserDataUtils.SetInt("BBQSuppose_Price", Common.BBQSuppose_Price);
                    GameSetting.BBQSuppose_Up++;
                    UserDataUtils.SetInt("BBQSuppose_Up", GameSetting.BBQSuppose_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQSuppose_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 9:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQShirmp_Price = Up1;
                    UserDataUtils.SetInt("BBQShirmp_Price", Common.BBQShirmp_Price);
                    GameSetting.BBQShirmp_Up++;
                    UserDataUtils.SetInt("BBQShirmp_Up", GameSetting.BBQShirmp_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQShirmp_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 10:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQCucumer_Price = Up1;
                    UserDataUtils.SetInt("BBQCucumer_Price", Common.BBQCucumer_Price);
                    GameSetting.BBQCucumber_Up++;
                    UserDataUtils.SetInt("BBQCucumber_Up", GameSetting.BBQCucumber_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQCucumber_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 11:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQLemon_Price = Up1;
                    UserDataUtils.SetInt("BBQLemon_Price", Common.BBQLemon_Price);
                    GameSetting.BBQLemon_Up++;
                    UserDataUtils.SetInt("BBQLemon_Up", GameSetting.BBQLemon_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQLemon_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 12:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQSoup_Price = Up1;
                    UserDataUtils.SetInt("BBQSoup_Price", Common.BBQSoup_Price);
                    GameSetting.BBQSoup_Up++;
                    UserDataUtils.SetInt("BBQSoup_Up", GameSetting.BBQSoup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQSoup_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 13:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQBeer_Price = Up1;
                    UserDataUtils.SetInt("BBQBeer_Price", Common.BBQBeer_Price);
                    GameSetting.BBQBeer_Up++;
                    UserDataUtils.SetInt("BBQBeer_Up", GameSetting.BBQBeer_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQBeer_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Burger purchases, which also close the upgrade tutorial. Unlike the other restaurants, cases
    /// 1 to 9 do not call UserDataUtils; instead each raises a matching GameSetting flag after the
    /// visuals.
    /// </summary>
    private void UpgradeBurger()
    {
        // Runs on every burger upgrade click until the "TutorialUpgrade" key is found through
        // PlayerPrefs. It hides the tutorial object if one exists and writes the key through
        // UserDataUtils.
        if (!PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            if (TutorialMap.instance)
            {
                TutorialMap.instance.gameObject.SetActive(false);
            }
            UserDataUtils.SetString("TutorialUpgrade", "Ok");
        }
        // The tutorial step above runs before the affordability check, so even a click that ends
        // in the shop closes the tutorial.
        switch (IDItem)
        {
            case 1:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // The value goes into Common and the counter into GameSetting only, with no
                    // UserDataUtils call in this case.
                    Common.TimeCookCoffee = Up1;
                    GameSetting.Machine_Coffee_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Machine_Coffee_Up);
                    // The flag is raised after OnUpdateProgress, so it is already set when the
                    // delayed UpdateItem and PlayRecommend coroutines fire.
                    GameSetting.isUpgradeCoffee = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 2:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // Both pan items take the cook time from Up1 and the burn time from Up2.
                    Common.TimeCookBurger = Up1;
                    Common.TimeBurntBurger = Up2;
                    GameSetting.Pan_Burger_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Burger_Up);
                    GameSetting.isUpgradePanburger = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 3:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookHotdog = Up1;
                    Common.TimeBurntHotdog = Up2;
                    GameSetting.Pan_Hotdog_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Hotdog_Up);
                    GameSetting.isUpgradePanHotdog = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 4:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookPotato = Up1;
                    GameSetting.Machine_Fried_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Machine_Fried_Up);
                    GameSetting.isUpgradeFried = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 5:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BunBurgerPrice = Up1;
                    GameSetting.Bun_Burger_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Bun_Burger_Up);
                    GameSetting.isUpgradeBunBurger = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 6:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.MeatPrice = Up1;
                    GameSetting.Meat_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Meat_Up);
                    GameSetting.isUpgradeMeat = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 7:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.LectucePrice = Up1;
                    GameSetting.Lectuce_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Lectuce_Up);
                    GameSetting.isUpgradeLectuce = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 8:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TomatoPrice = Up1;
                    GameSetting.Tomato_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Tomato_Up);
                    GameSetting.isUpgradeTomato = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 9:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BunHotdogPrice = Up1;
                    GameSetting.Bun_Hotdog_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Bun_Hotdog_Up);
                    GameSetting.isUpgradeBunHotdog = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 10:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.HotdogPrice = Up1;
                    // Cases 10 to 13 store the new price through UserDataUtils, while their level
                    // counters, like those of cases 1 to 9, are only changed in GameSetting.
                    UserDataUtils.SetInt("HotdogPrice", Common.HotdogPrice);
                    GameSetting.Sausage_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Sausage_Up);
                    GameSetting.isUpgradeSauce = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 11:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TuongPrice = Up1;
                    UserDataUtils.SetInt("TuongPrice", Common.TuongPrice);
                    GameSetting.Chetkup_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Chetkup_Up);
                    GameSetting.isUpgradeKetchup = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 12:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // Cases 12 and 13 raise no GameSetting flag, unlike cases 1 to 11.
                    Common.CoffeePrice = Up1;
                    UserDataUtils.SetInt("CoffeePrice", Common.CoffeePrice);
                    GameSetting.Coffee_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Coffee_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            case 13:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.PotatoPrice = Up1;
                    UserDataUtils.SetInt("PotatoPrice", Common.PotatoPrice);
                    GameSetting.Fried_Up++;
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Fried_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Both balances must cover their prices. For example, coins 500 and gems 3 against prices 400
    /// and 5 fail on the gems alone.
    /// </summary>
    private bool OnCheckUpgradePrice()
    {
        int Gems = GameConstan.GetGem();
        return GameConstan.GetCoin() >= coinsPrice && Gems >= gemsPrice;
    }

    /// <summary>
    /// Spends the prices by passing them negated to GameConstan, so a price of 0 changes nothing.
    /// </summary>
    private void AddCoinsGem(int _coins, int _gems)
    {
        // When the map screen is present, the top bar also plays its coin and gem effect after the
        // deduction. In every other context only the balances change.
        if (UIMapHandle.Instance != null)
        {
            GameConstan.AddCoin(-_coins, false);
            GameConstan.AddGem(-_gems, false);
            TopBarMap.Instance.UpdateCoinsGemEffect();
            return;
        }
        GameConstan.AddCoin(-_coins, false);
        GameConstan.AddGem(-_gems, false);
    }

    /// <summary>
    /// Handles an unaffordable upgrade. Without internet it shows the no-internet prompt; otherwise
    /// it hides the current restaurant's upgrade popup and opens the shop on the tab for the
    /// currency that is short.
    /// </summary>
    private void OnShowPopupIAP()
    {
        // The map screen takes precedence: when it exists, only its prompt is shown. The gameplay
        // prompt is used only without a map screen, and neither path opens the shop.
        if (!SkeletonIRVExample.HasInternet())
        {
            if (UIMapHandle.Instance)
            {
                UIMapHandle.Instance.OnInitUINoInternet();
                return;
            }
            if (UIGamePlayHandle.Instance)
            {
                UIGamePlayHandle.Instance.OnInitNoInternet();
            }
            return;
        }
        // The popup is hidden through the Instance of the screen that matches IDRestaurant. An
        // IDRestaurant outside 1 to 4 skips this step and goes straight to the shop choice.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                UIUpgradeHandle.Instance.HidePopup(true);
                break;

            case 2:
                UIUpgradeBBQ.Instance.HidePopup(true);
                break;

            case 3:
                UIUpgradeSeafood.Instance.HidePopup(true);
                break;

            case 4:
                UIUpgradeSteakHouse.Instance.HidePopup(true);
                break;
        }
        int gem = GameConstan.GetGem();
        int coins = GameConstan.GetCoin();
        // Coins are checked first, so when both currencies are short the coin tab opens. For
        // example, coin price 500 with 300 coins and gem price 10 with 0 gems opens only the coin
        // tab.
        if (coinsPrice > coins)
        {
            OnInitIAP(false);
        }
        else if (gemsPrice > gem)
        {
            OnInitIAP(true);
        }
        // The shop event is logged after the tab choice on every call that reaches this point,
        // with a count of 1.
        GameSetting.OnLogEvent("Click_Upgrade_ShowShop", 1);
    }

    /// <summary>
    /// Opens the shop on the coin or gem tab in whichever screen is present, preferring the map
    /// screen over the gameplay screen, and marks the shop as opened from an upgrade.
    /// </summary>
    private void OnInitIAP(bool isGemTab)
    {
        if (UIMapHandle.Instance != null)
        {
            if (!isGemTab)
            {
                UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
            }
            else
            {
                UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
            }
            // This return keeps the gameplay screen's shop from also opening when both screens
            // exist.
            UIMapHandle.Instance.shopController.isUpgrade = true;
            return;
        }
        // Used only without a map screen. If neither screen exists, no shop opens, although
        // OnShowPopupIAP still logs its event.
        if (UIGamePlayHandle.Instance != null)
        {
            if (!isGemTab)
            {
                UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
            }
            else
            {
                UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
            }
            UIGamePlayHandle.Instance.shopController.isUpgrade = true;
        }
    }
}
