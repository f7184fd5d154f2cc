/// <summary>
/// Kitchen upgrade screen of the burger restaurant.
/// </summary>
public class UIUpgradeHandle : UIUpgradeItems<UIUpgradeHandle>
{
    public void ResetBalance()
    {
        ShowBalance();
    }
}
