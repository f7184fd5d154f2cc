/// <summary>
/// Starter pack popup. IAPControler refreshes its price when the store loads and closes it when the
/// pack is bought.
/// </summary>
public class IAPManagerStarterPack : UIOfferHandle
{
    /// <summary>
    /// Set only while the popup is shown.
    /// </summary>
    public static IAPManagerStarterPack instance;

    void OnEnable()
    {
        instance = this;
        ShowPopup();
        RefreshData();
    }

    void OnDisable()
    {
        instance = null;
    }

    public void RefreshData()
    {
        ShowOffer(GameSetting.CoinStarterPack, GameSetting.GemStarterPack);
    }
}
