/// <summary>
/// Upgrade screen whose cards are ItemUpgradeHandle: burger, BBQ and steakhouse.
/// </summary>
public class UIUpgradeItems<T> : UIUpgradePopup<T> where T : UIUpgradeItems<T>
{
    /// <summary>
    /// Card of item id N at index N - 1.
    /// </summary>
    public ItemUpgradeHandle[] LstItemHandle;

    public override void CheckRecomend()
    {
        base.CheckRecomend();
        ItemUpgradeHandle best = null;
        foreach (ItemUpgradeHandle item in LstItemHandle)
        {
            item.LoadUnlockUpgrade();
            item.ObjRecomemend.SetActive(false);
            if (IsBetterRecommend(item.indexRecomed, item.levelRecomed, best == null ? 0 : best.indexRecomed))
            {
                best = item;
            }
        }
        if (best != null)
        {
            best.ObjRecomemend.SetActive(true);
        }
    }
}
