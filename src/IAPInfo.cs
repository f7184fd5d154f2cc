/*
 * Fills currency and price labels from GameSetting on each enable, but only when the IAP
 * controller instance exists. Best-fit sizing is switched by currency symbol.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPInfo : MonoBehaviour
{
    public Text[] arrayCurrencyText;
    public Text[] arrayPriceText;
    [SerializeField] private Text[] numReward;

    public Text priceStarterPack;
    public GameObject buttonBuyLife;
    public GameObject loadingObject;
    public GameObject popupErorrIAP;
    public GameObject loadingWaitIapInit;

    public static IAPInfo intance;

    void Start()
    {
        intance = this;

        // Turns multi-touch off globally, so only one touch is handled at a time.
        Input.multiTouchEnabled = false;
    }

    public static bool isBuyIAP = false;

    public void OnEnable()
    {
        intance = this;

        //set price andcurrency
        if (IAPControler.instance)
        {
            for (int i = 0; i < arrayCurrencyText.Length; i++)
            {
                if (arrayCurrencyText[i])
                {
                    arrayCurrencyText[i].text = GameSetting.IAP_Currency;
                }
            }

            // Labels are paired with localPriceArray by index, so that array must be at least as
            // long as arrayPriceText; null label slots are skipped.
            for (int i = 0; i < arrayPriceText.Length; i++)
            {
                if (arrayPriceText[i])
                {
                    arrayPriceText[i].text = GameSetting.localPriceArray[i];
                    OnSetBestFit(arrayPriceText[i]);
                }
            }
        }


    }

    /// <summary>
    /// "$" and "€" keep the label's fixed font size, while any other currency string lets Unity
    /// shrink the text to fit.
    /// </summary>
    void OnSetBestFit(Text txtToSet)
    {
        if (GameSetting.IAP_Currency.Equals("$") || GameSetting.IAP_Currency.Equals("€"))
        {
            txtToSet.resizeTextForBestFit = false;

        }
        else
        {
            txtToSet.resizeTextForBestFit = true;
        }
    }

   
   
}
