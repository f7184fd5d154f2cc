/*
 * Runs a gem and coin shop panel. On each enable it resets the panel to its collapsed layout,
 * plays the entry animation once if the shop controller's flag is set, and refreshes store prices.
 * Start writes the pack amounts and shows or hides the extra gem and coin rows. MoreIAP expands
 * the panel by showing a second set of items, shifting LstSmallItem and tweening the scroll in.
 * OnSetData and OnSetDataSales write the same text slots and row toggles, so whichever runs last
 * decides what is shown.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class IAPGems : MonoBehaviour
{
    [SerializeField] private GameObject[] LstCoins;

    [SerializeField] private GameObject[] LstGems;

    private string _Currency;

    public Text[] arrayPriceText;
    public Text[] arrayGemtext;
    public Text[] txtMore;

    [SerializeField] private GameObject[] LstItem;

    [SerializeField] private Transform LstSmallItem;

    /// <summary>
    /// Set in OnEnable, so with several panels it holds whichever was enabled last; nothing here
    /// clears it when the panel is disabled.
    /// </summary>
    public static IAPGems instance { get; set; }

    [SerializeField] private ScrollRect _scroll;

    [SerializeField] private StartAnimator[] Lstanimator;

    private void Awake()
    {
    }

    /// <summary>
    /// The MoreIAP tween writes into this field, and its OnUpdate copies the value into the
    /// ScrollRect each frame.
    /// </summary>
    private float scrollPos;

    /// <summary>
    /// ResetItem runs first so the collapsed layout is in place before StartAnim begins. The shop
    /// controller flag is cleared right after, so the entry animation plays once each time the flag
    /// is set, while prices refresh on every enable.
    /// </summary>
    private void OnEnable()
    {
        instance = this;
        ResetItem();
        if (ShopController.Instance.isShowShopDone)
        {
            StartAnim();
            ShopController.Instance.isShowShopDone = false;
        }

        RefeshData();
    }

    /// <summary>
    /// Puts the panel back in the collapsed state that MoreIAP undoes. Scrolling is disabled at the
    /// left edge, items 2, 3 and 8 to 10 are hidden, item 7 is shown, and LstSmallItem returns to
    /// the origin. LstItem needs at least 11 entries.
    /// </summary>
    private void ResetItem()
    {
        _scroll.horizontalNormalizedPosition = 0;
        _scroll.enabled = false;
        LstItem[2].SetActive(false);
        LstItem[3].SetActive(false);

        LstItem[7].SetActive(true);
        LstItem[8].SetActive(false);
        LstItem[9].SetActive(false);
        LstItem[10].SetActive(false);

        LstSmallItem.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Expands the panel by reversing ResetItem step for step, so any item toggled in one must be
    /// toggled in the other.
    /// </summary>
    public void MoreIAP()
    {
        
        _scroll.enabled = true;
        // Starts slightly past the left edge at -0.1, and the tween below eases it to 0 over 0.4
        // seconds, which gives a short slide-in.
        _scroll.horizontalNormalizedPosition = -0.1f;
        scrollPos = _scroll.horizontalNormalizedPosition;
        // SetUpdate(true) makes DOTween run this tween on unscaled time, so it still plays when
        // Time.timeScale is 0.
        DOTween.To(() => scrollPos, x => scrollPos = x, 0, 0.4f).SetUpdate(true).OnUpdate(delegate
        {
            _scroll.horizontalNormalizedPosition = scrollPos;
        });
        LstItem[2].SetActive(true);
        LstItem[3].SetActive(true);

        LstItem[7].SetActive(false);
        LstItem[8].SetActive(true);
        LstItem[9].SetActive(true);
        LstItem[10].SetActive(true);

        // Moves the small-item group 505 units right in local space while the extra items are
        // shown; ResetItem puts it back at 0.
        LstSmallItem.localPosition = new Vector3(505, 0, 0);
        StartAnimMore();
    }

    /// <summary>
    /// Price slots are matched to store IDs by index. Slots 0 to 5 take the six gem packs and slots
    /// 6 to 9 the combo packs, the same IDs IAPItem buys. While the store controller is null
    /// nothing is written, so the texts keep their previous content until a later enable.
    /// </summary>
    public void RefeshData()
    {
        if (IAPControler.m_StoreController != null)
        {
            arrayPriceText[0].text =
                GameSetting.getIAPPriceText("com.belronex.cookingstarchef.gempack1"
                    .ToString());
            arrayPriceText[1].text =
                GameSetting.getIAPPriceText("com.belronex.cookingstarchef.gempack2"
                    .ToString());
            arrayPriceText[2].text =
                GameSetting.getIAPPriceText("com.belronex.cookingstarchef.gempack3"
                    .ToString());
            arrayPriceText[3].text =
                GameSetting.getIAPPriceText("com.belronex.cookingstarchef.gempack4"
                    .ToString());
            arrayPriceText[4].text =
                GameSetting.getIAPPriceText("com.belronex.cookingstarchef.gempack5"
                    .ToString());
            arrayPriceText[5].text =
                GameSetting.getIAPPriceText("com.belronex.cookingstarchef.gempack6"
                    .ToString());
            arrayPriceText[6].text =
                GameSetting.getIAPPriceText("com.belronex.cheffevercombopack"
                    .ToString());
            arrayPriceText[7].text =
                GameSetting.getIAPPriceText("com.belronex.cookingstarchef.packx2"
                    .ToString());
            arrayPriceText[8].text =
                GameSetting.getIAPPriceText("com.belronex.cookingstarchef.combo3"
                    .ToString());
            arrayPriceText[9].text =
                GameSetting.getIAPPriceText("com.belronex.cookingstarchef.combo4"
                    .ToString());
        }
    }

    /// <summary>
    /// Amounts are written once here rather than on every enable, so a change in GameSetting shows
    /// only after OnSetData or OnSetDataSales is called again.
    /// </summary>
    private void Start()
    {
        OnSetData();
    }

    /// <summary>
    /// Plays the extra animation only on animators 0, 1, 6 and 7, so Lstanimator needs at least
    /// eight entries.
    /// </summary>
    public void StartAnimMore()
    {
        Lstanimator[0].OnPlayAnimMore();
        Lstanimator[1].OnPlayAnimMore();
        Lstanimator[6].OnPlayAnimMore();
        Lstanimator[7].OnPlayAnimMore();
    }
    /// <summary>
    /// Plays the entry animation on animators 0 to 5.
    /// </summary>
    public void StartAnim()
    {
        Lstanimator[0].OnPlayAnim();
        Lstanimator[1].OnPlayAnim();
        Lstanimator[2].OnPlayAnim();
        Lstanimator[3].OnPlayAnim();
        Lstanimator[4].OnPlayAnim();
        Lstanimator[5].OnPlayAnim();
    }


    /// <summary>
    /// Pressing Space replays the entry animation at any time while the panel is enabled.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            StartAnim();
        }
    }


    /// <summary>
    /// Writes the sale amounts into slots 1 to 13 and leaves slot 0 with its current text, then
    /// toggles the rows from the sale values.
    /// </summary>
    public void OnSetDataSales()
    {
        arrayGemtext[1].text = GameSetting.GemsPack2Sales.ToString();
        arrayGemtext[2].text = GameSetting.GemsPack3Sales.ToString();
        arrayGemtext[3].text = GameSetting.GemsPack4Sales.ToString();
        arrayGemtext[4].text = GameSetting.GemsPack5Sales.ToString();
        arrayGemtext[5].text = GameSetting.GemsPack6Sales.ToString();
        arrayGemtext[6].text = GameSetting.GemsPack7Sales.ToString();
        arrayGemtext[7].text = GameSetting.CoinsPack7Sales.ToString();
        arrayGemtext[8].text = GameSetting.GemsPack8Sales.ToString();
        arrayGemtext[9].text = GameSetting.CoinsPack8Sales.ToString();
        arrayGemtext[10].text = GameSetting.GemsPack9Sales.ToString();
        arrayGemtext[11].text = GameSetting.CoinsPack9Sales.ToString();
        arrayGemtext[12].text = GameSetting.GemsPack10Sales.ToString();
        arrayGemtext[13].text = GameSetting.CoinsPack10Sales.ToString();

        // The bonus labels are built from the SalesOff values both here and in OnSetData, so they
        // read the same in both modes. For example, a GemsPack3SalesOff of 20 shows "Extra +20%".
        txtMore[0].text = "Extra +" + GameSetting.GemsPack2SalesOff.ToString() + "%";
        txtMore[1].text = "Extra +" + GameSetting.GemsPack3SalesOff.ToString() + "%";
        txtMore[2].text = "Extra +" + GameSetting.GemsPack4SalesOff.ToString() + "%";
        txtMore[3].text = "Extra +" + GameSetting.GemsPack5SalesOff.ToString() + "%";
        txtMore[4].text = "Extra +" + GameSetting.GemsPack6SalesOff.ToString() + "%";

        CheckDataSale();
    }


    /// <summary>
    /// In arrayGemtext, slots 0 to 6 hold gem amounts for packs 1 to 7 and slot 7 holds coin pack
    /// 7. Slots 8 to 13 then pair gems and coins for packs 8, 9 and 10, so the array needs 14
    /// entries.
    /// </summary>
    public void OnSetData()
    {
        arrayGemtext[0].text = GameSetting.GemsPack1.ToString();
        arrayGemtext[1].text = GameSetting.GemsPack2.ToString();
        arrayGemtext[2].text = GameSetting.GemsPack3.ToString();
        arrayGemtext[3].text = GameSetting.GemsPack4.ToString();
        arrayGemtext[4].text = GameSetting.GemsPack5.ToString();
        arrayGemtext[5].text = GameSetting.GemsPack6.ToString();
        arrayGemtext[6].text = GameSetting.GemsPack7.ToString();
        arrayGemtext[7].text = GameSetting.CoinsPack7.ToString();
        arrayGemtext[8].text = GameSetting.GemsPack8.ToString();
        arrayGemtext[9].text = GameSetting.CoinsPack8.ToString();
        arrayGemtext[10].text = GameSetting.GemsPack9.ToString();
        arrayGemtext[11].text = GameSetting.CoinsPack9.ToString();
        arrayGemtext[12].text = GameSetting.GemsPack10.ToString();
        arrayGemtext[13].text = GameSetting.CoinsPack10.ToString();

        txtMore[0].text = "Extra +" + GameSetting.GemsPack2SalesOff.ToString() + "%";
        txtMore[1].text = "Extra +" + GameSetting.GemsPack3SalesOff.ToString() + "%";
        txtMore[2].text = "Extra +" + GameSetting.GemsPack4SalesOff.ToString() + "%";
        txtMore[3].text = "Extra +" + GameSetting.GemsPack5SalesOff.ToString() + "%";
        txtMore[4].text = "Extra +" + GameSetting.GemsPack6SalesOff.ToString() + "%";


        // Runs after the texts are written, so a row whose amount is zero is hidden even though
        // its text was just set.
        CheckData();
    }


    /// <summary>
    /// check gem,coin = 0
    /// </summary>
    private void CheckData()
    {
        // Packs 7 to 10 each have one gem row (LstGems[0..3]) and one coin row (LstCoins[0..3]),
        // and a row is shown only when its amount is nonzero. For example, GemsPack9 = 0 with
        // CoinsPack9 = 500 hides LstGems[2] but shows LstCoins[2].
        if (GameSetting.GemsPack7 != 0)
        {
            LstGems[0].SetActive(true);
        }
        else
        {
            LstGems[0].SetActive(false);
        }

        if (GameSetting.GemsPack8 != 0)
        {
            LstGems[1].SetActive(true);
        }
        else
        {
            LstGems[1].SetActive(false);
        }

        if (GameSetting.GemsPack9 != 0)
        {
            LstGems[2].SetActive(true);
        }
        else
        {
            LstGems[2].SetActive(false);
        }

        if (GameSetting.GemsPack10 != 0)
        {
            LstGems[3].SetActive(true);
        }
        else
        {
            LstGems[3].SetActive(false);
        }

        if (GameSetting.CoinsPack7 != 0)
        {
            LstCoins[0].SetActive(true);
        }
        else
        {
            LstCoins[0].SetActive(false);
        }

        if (GameSetting.CoinsPack8 != 0)
        {
            LstCoins[1].SetActive(true);
        }
        else
        {
            LstCoins[1].SetActive(false);
        }

        if (GameSetting.CoinsPack9 != 0)
        {
            LstCoins[2].SetActive(true);
        }
        else
        {
            LstCoins[2].SetActive(false);
        }

        if (GameSetting.CoinsPack10 != 0)
        {
            LstCoins[3].SetActive(true);
        }
        else
        {
            LstCoins[3].SetActive(false);
        }
    }

    /// <summary>
    /// Uses the same row mapping as CheckData but tests the sale amounts, so a row can be visible
    /// in one mode and hidden in the other.
    /// </summary>
    private void CheckDataSale()
    {
        if (GameSetting.GemsPack7Sales != 0)
        {
            LstGems[0].SetActive(true);
        }
        else
        {
            LstGems[0].SetActive(false);
        }

        if (GameSetting.GemsPack8Sales != 0)
        {
            LstGems[1].SetActive(true);
        }
        else
        {
            LstGems[1].SetActive(false);
        }

        if (GameSetting.GemsPack9Sales != 0)
        {
            LstGems[2].SetActive(true);
        }
        else
        {
            LstGems[2].SetActive(false);
        }

        if (GameSetting.GemsPack10Sales != 0)
        {
            LstGems[3].SetActive(true);
        }
        else
        {
            LstGems[3].SetActive(false);
        }

        if (GameSetting.CoinsPack7Sales != 0)
        {
            LstCoins[0].SetActive(true);
        }
        else
        {
            LstCoins[0].SetActive(false);
        }

        if (GameSetting.CoinsPack8Sales != 0)
        {
            LstCoins[1].SetActive(true);
        }
        else
        {
            LstCoins[1].SetActive(false);
        }

        if (GameSetting.CoinsPack9Sales != 0)
        {
            LstCoins[2].SetActive(true);
        }
        else
        {
            LstCoins[2].SetActive(false);
        }

        if (GameSetting.CoinsPack10Sales != 0)
        {
            LstCoins[3].SetActive(true);
        }
        else
        {
            LstCoins[3].SetActive(false);
        }
    }

    /// <summary>
    /// Shows every bonus label; OnDisableTextMore below hides them all. Neither method touches the
    /// label text.
    /// </summary>
    public void OnSetActiveTextMore()
    {
        for (int i = 0; i < txtMore.Length; i++)
        {
            txtMore[i].gameObject.SetActive(true);
        }
    }

    public void OnDisableTextMore()
    {
        for (int i = 0; i < txtMore.Length; i++)
        {
            txtMore[i].gameObject.SetActive(false);
        }
    }
}
