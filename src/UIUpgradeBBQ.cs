/// <summary>
/// Kitchen upgrade screen of the BBQ restaurant.
/// </summary>
public class UIUpgradeBBQ : UIUpgradeItems<UIUpgradeBBQ>
{
    public void ResetBalance()
    {
        ShowBalance();
    }
}
