/*
 * Runs a shop panel of coin and gem packs. Each time the panel is enabled it registers itself as
 * the static instance, collapses to a compact layout, plays its entrance animations once if the
 * shop controller has flagged the shop as shown, and refreshes the price labels. Start fills the
 * amount labels with regular values, and OnSetDataSales can later overwrite them with sale values.
 * Both paths end by showing the gem and coin parts of packs 7 to 10 only when that amount is
 * nonzero. MoreIAP switches to the expanded layout and slides the scroll view in.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class IAPCoins : MonoBehaviour
{
    /// <summary>
    /// Index 0 to 3 belong to packs 7 to 10; each entry is shown only while that pack's coin amount
    /// is nonzero.
    /// </summary>
    [SerializeField] GameObject[] LstCoins;
    /// <summary>
    /// Index 0 to 3 belong to packs 7 to 10; each entry is shown only while that pack's gem amount
    /// is nonzero.
    /// </summary>
    [SerializeField] GameObject[] LstGems;

    string _Currency;
    /// <summary>
    /// Ten labels that RefeshData fills in a fixed order, one per product id.
    /// </summary>
    public Text[] arrayPriceText;
    /// <summary>
    /// Indices 0 to 5 hold coin amounts for packs 1 to 6, then gem and coin amounts alternate for
    /// packs 7 to 10, so index 6 is pack 7 gems and index 7 is pack 7 coins.
    /// </summary>
    public Text[] arrayCoinsText;
    /// <summary>
    /// The first five get the extra percentage for packs 2 to 6, while the toggle methods loop over
    /// every entry.
    /// </summary>
    public Text[] txtMore;
    /// <summary>
    /// Index 7 is visible only in the compact layout; indices 2, 3, 8, 9 and 10 are visible only in
    /// the expanded one. Other entries are never touched here.
    /// </summary>
    [SerializeField] GameObject[] LstItem;
    [SerializeField] Transform LstSmallItem;
    [SerializeField] ScrollRect _scroll;
    /// <summary>
    /// Indices 0 to 5 play the entrance animation, and indices 0, 1, 6 and 7 play the expansion
    /// animation.
    /// </summary>
    [SerializeField] StartAnimator[] Lstanimator;
    /// <summary>
    /// DOTween needs a float with a getter and setter to animate, so the tween writes here and
    /// OnUpdate copies each step into the scroll rect.
    /// </summary>
    float scrollPos;
    /// <summary>
    /// Holds the most recently enabled panel; it is set in OnEnable and never cleared.
    /// </summary>
    public static IAPCoins instance { get; set; }
    /// <summary>
    /// ResetItem runs first, so the panel always opens compact. The flag is cleared after use, so
    /// the entrance animation plays once for each time the controller sets it.
    /// </summary>
    void OnEnable()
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
    void ResetItem()
    {
        _scroll.horizontalNormalizedPosition = 0;
        // With scrolling disabled, the compact layout cannot be dragged away from the left edge.
        _scroll.enabled = false;
        LstItem[2].SetActive(false);
        LstItem[3].SetActive(false);
        LstItem[7].SetActive(true);
        LstItem[8].SetActive(false);
        LstItem[9].SetActive(false);
        LstItem[10].SetActive(false);
        // Undoes the 505 unit shift applied by MoreIAP.
        LstSmallItem.localPosition = new Vector3(0, 0, 0);
    }

    public void MoreIAP()
    {
        _scroll.enabled = true;
        // The scroll rect must be enabled before its position is set. Starting just past the left
        // edge at -0.1 and tweening to 0 over 0.4 seconds makes the content slide in.
        // SetUpdate(true) runs the tween on unscaled time, so it still plays while Time.timeScale
        // is 0.
        _scroll.horizontalNormalizedPosition = -0.1f;
        scrollPos = _scroll.horizontalNormalizedPosition;
        DOTween.To(() => scrollPos, x => scrollPos = x, 0f, 0.4f).SetUpdate(true).OnUpdate(delegate { _scroll.horizontalNormalizedPosition = scrollPos; });
        LstItem[2].SetActive(true);
        LstItem[3].SetActive(true);
        LstItem[7].SetActive(false);
        LstItem[8].SetActive(true);
        LstItem[9].SetActive(true);
        LstItem[10].SetActive(true);
        LstSmallItem.localPosition = new Vector3(505, 0, 0);
        StartAnimMore();
    }

    public void StartAnimMore()
    {
        Lstanimator[0].OnPlayAnimMore();
        Lstanimator[1].OnPlayAnimMore();
        Lstanimator[6].OnPlayAnimMore();
        Lstanimator[7].OnPlayAnimMore();
    }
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
    /// Called on every enable, so the labels pick up whatever price text GameSetting returns at
    /// that moment.
    /// </summary>
    public void RefeshData()
    {
        arrayPriceText[0].text = GameSetting.getIAPPriceText("com.belronex.cookingstarchef.coinpack1");
        arrayPriceText[1].text = GameSetting.getIAPPriceText("com.belronex.cookingstarchef.coinpack2");
        arrayPriceText[2].text = GameSetting.getIAPPriceText("com.belronex.cookingstarchef.coinpack3");
        arrayPriceText[3].text = GameSetting.getIAPPriceText("com.belronex.cookingstarchef.coinpack4");
        arrayPriceText[4].text = GameSetting.getIAPPriceText("com.belronex.cookingstarchef.coinpack5");
        arrayPriceText[5].text = GameSetting.getIAPPriceText("com.belronex.cookingstarchef.coinpack6");
        arrayPriceText[6].text = GameSetting.getIAPPriceText("com.belronex.cheffevercombopack");
        arrayPriceText[7].text = GameSetting.getIAPPriceText("com.belronex.cookingstarchef.packx2");
        arrayPriceText[8].text = GameSetting.getIAPPriceText("com.belronex.cookingstarchef.combo3");
        arrayPriceText[9].text = GameSetting.getIAPPriceText("com.belronex.cookingstarchef.combo4");
    }

    /// <summary>
    /// Unity calls Start once, after the first OnEnable, so the regular amounts are written only
    /// once unless OnSetData is called again.
    /// </summary>
    private void Start() { OnSetData(); }
    /// <summary>
    /// Overwrites indices 1 to 13 with sale amounts. Each percentage label reads as "Extra +"
    /// followed by the value and a percent sign, so 20 gives "Extra +20%".
    /// </summary>
    public void OnSetDataSales()
    {
        arrayCoinsText[1].text = GameSetting.CoinsPack2Sales.ToString();
        arrayCoinsText[2].text = GameSetting.CoinsPack3Sales.ToString();
        arrayCoinsText[3].text = GameSetting.CoinsPack4Sales.ToString();
        arrayCoinsText[4].text = GameSetting.CoinsPack5Sales.ToString();
        arrayCoinsText[5].text = GameSetting.CoinsPack6Sales.ToString();
        arrayCoinsText[6].text = GameSetting.GemsPack7Sales.ToString();
        arrayCoinsText[7].text = GameSetting.CoinsPack7Sales.ToString();
        arrayCoinsText[8].text = GameSetting.GemsPack8Sales.ToString();
        arrayCoinsText[9].text = GameSetting.CoinsPack8Sales.ToString();
        arrayCoinsText[10].text = GameSetting.GemsPack9Sales.ToString();
        arrayCoinsText[11].text = GameSetting.CoinsPack9Sales.ToString();
        arrayCoinsText[12].text = GameSetting.GemsPack10Sales.ToString();
        arrayCoinsText[13].text = GameSetting.CoinsPack10Sales.ToString();
        txtMore[0].text = "Extra +" + GameSetting.CoinsPack2SalesOff.ToString() + "%";
        txtMore[1].text = "Extra +" + GameSetting.CoinsPack3SalesOff.ToString() + "%";
        txtMore[2].text = "Extra +" + GameSetting.CoinsPack4SalesOff.ToString() + "%";
        txtMore[3].text = "Extra +" + GameSetting.CoinsPack5SalesOff.ToString() + "%";
        txtMore[4].text = "Extra +" + GameSetting.CoinsPack6SalesOff.ToString() + "%";
        CheckDataSale();
    }
    public void OnSetData()
    {
        arrayCoinsText[0].text = GameSetting.CoinsPack1.ToString();
        arrayCoinsText[1].text = GameSetting.CoinsPack2.ToString();
        arrayCoinsText[2].text = GameSetting.CoinsPack3.ToString();
        arrayCoinsText[3].text = GameSetting.CoinsPack4.ToString();
        arrayCoinsText[4].text = GameSetting.CoinsPack5.ToString();
        arrayCoinsText[5].text = GameSetting.CoinsPack6.ToString();
        arrayCoinsText[6].text = GameSetting.GemsPack7.ToString();
        arrayCoinsText[7].text = GameSetting.CoinsPack7.ToString();
        arrayCoinsText[8].text = GameSetting.GemsPack8.ToString();
        arrayCoinsText[9].text = GameSetting.CoinsPack8.ToString();
        arrayCoinsText[10].text = GameSetting.GemsPack9.ToString();
        arrayCoinsText[11].text = GameSetting.CoinsPack9.ToString();
        arrayCoinsText[12].text = GameSetting.GemsPack10.ToString();
        arrayCoinsText[13].text = GameSetting.CoinsPack10.ToString();
        txtMore[0].text = "Extra +" + GameSetting.CoinsPack2SalesOff.ToString() + "%";
        txtMore[1].text = "Extra +" + GameSetting.CoinsPack3SalesOff.ToString() + "%";
        txtMore[2].text = "Extra +" + GameSetting.CoinsPack4SalesOff.ToString() + "%";
        txtMore[3].text = "Extra +" + GameSetting.CoinsPack5SalesOff.ToString() + "%";
        txtMore[4].text = "Extra +" + GameSetting.CoinsPack6SalesOff.ToString() + "%";
        // Visibility is recomputed from the same values just shown, so the shown pack parts always
        // match the regular amounts.
        CheckData();
    }
    /// <summary>
    /// Sets every one of the eight objects on each call, so switching between regular and sale data
    /// fully replaces the previous visibility. For example, GemsPack8 = 0 with CoinsPack8 = 500
    /// hides LstGems[1] and shows LstCoins[1].
    /// </summary>
    void CheckData()
    {
        if (GameSetting.GemsPack7 != 0)
        {
            LstGems[0].SetActive(true);
        }else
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
    /// Mirrors CheckData but reads the sale amounts, keeping visibility consistent with the labels
    /// OnSetDataSales just wrote.
    /// </summary>
    void CheckDataSale()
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
    /// Shows the GameObject of every extra label, including any beyond the five that the set
    /// methods fill.
    /// </summary>
    public void OnSetActiveTextMore()
    {
        for (int i = 0; i < txtMore.Length; i++)
        {
            txtMore[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides every extra label's GameObject, leaving its text in place for the next time it is
    /// shown.
    /// </summary>
    public void OnDisableTextMore()
    {
        for (int i = 0; i < txtMore.Length; i++)
        {
            txtMore[i].gameObject.SetActive(false);
        }
    }
}
