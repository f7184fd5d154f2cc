/*
 * Turns a button press into a store purchase. The iapType set on the component picks one product
 * ID string, which is passed to the IAP controller's BuyProductID. The static intance is set on
 * each enable, so it refers to the item enabled last.
 */
using UnityEngine;
using UnityEngine.Purchasing.Security;

public class IAPItem : MonoBehaviour
{
    public IAPType iapType;
    public static IAPItem intance;
    private void OnEnable()
    {
        intance = this;
    }

    /// <summary>
    /// IAPControler.instance must be set when this is clicked. An iapType with no case here falls
    /// through the switch and buys nothing.
    /// </summary>
    public void ButtonClick()
    {
        switch (iapType)
        {

            case IAPType.IAP_10_GEMS:
                {
                    // The six gem cases map in order to gem pack IDs 1 to 6, the same IDs whose
                    // prices IAPGems writes into its price slots 0 to 5.
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack1");
                    break;
                }
            // gem
            case IAPType.IAP_35_GEMS:
                {
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack2");
                    break;
                }
            case IAPType.IAP_125_GEMS:
                {
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack3");
                    break;
                }
            case IAPType.IAP_300_GEMS:
                {
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack4");
                    break;
                }
            case IAPType.IAP_1000_GEMS:
                {
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack5");
                    break;
                }
            case IAPType.IAP_2500_GEMS:
                {
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack6");
                    break;
                }

            // coin
            case IAPType.IAP_2500_COINS:
                {

                    // The six coin cases map in order to coin pack IDs 1 to 6; IAPGems writes no
                    // price text for these IDs.
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack1");
                    break;
                }
            case IAPType.IAP_5000_COINS:
                {
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack2");
                    break;
                }
            case IAPType.IAP_15000_COINS:
                {
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack3");
                    break;
                }
            case IAPType.IAP_30000_COINS:
                {
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack4");
                    break;
                }
            case IAPType.IAP_50000_COINS:
                {
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack5");
                    break;
                }
            case IAPType.IAP_100000_COINS:
                {
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack6");
                    break;
                }
            case IAPType.IAP_STARTERPARK:
                {
                    // The regular and sale-off starter packs use two distinct IDs, so a button
                    // must carry the iapType that matches the variant it displays.
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.starterpark");

                    break;
                }
            case IAPType.IAP_BONUS:
                {

                    // This ID matches IAPGems price slot 6. The three combo cases after the
                    // sale-off starter pack match slots 7, 8 and 9 in order.
                    IAPControler.instance.BuyProductID("com.belronex.cheffevercombopack");


                    break;
                }
            case IAPType.IAP_STARTERPARK_SALESOFF:
                {

                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.starterparksaleoff");
                    break;

                }
            case IAPType.IAP_CHEF_COMBO_PACK:
                {

                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.packx2");

                    break;

                }
            case IAPType.IAP_Sous_Chef_Pack:
                {

                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.combo3");

                    break;
                }
            case IAPType.IAP_Apprentice_Pack:
                {

                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.combo4");

                    break;

                }
        }
    }
}
