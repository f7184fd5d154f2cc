/// <summary>
/// Kitchen upgrade screen of the steakhouse.
/// </summary>
public class UIUpgradeSteakHouse : UIUpgradeItems<UIUpgradeSteakHouse>
{
    public void OnRefreshData()
    {
        ShowBalance();
    }
}
