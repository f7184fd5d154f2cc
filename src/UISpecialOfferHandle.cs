/// <summary>
/// Special offer popup, offered once the starter pack is bought. IAPControler refreshes its price
/// when the store loads and closes it when the offer is bought.
/// </summary>
public class UISpecialOfferHandle : UIOfferHandle
{
    /// <summary>
    /// Set only while the popup is shown.
    /// </summary>
    public static UISpecialOfferHandle Instance { get; private set; }

    void OnEnable()
    {
        Instance = this;
        ShowPopup();
        RefreshData();
    }

    void OnDisable()
    {
        Instance = null;
    }

    public void RefreshData()
    {
        ShowOffer(GameSetting.CoinSpecialOffer, GameSetting.GemSpecialOffer);
    }
}
