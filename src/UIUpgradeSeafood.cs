/// <summary>
/// Kitchen upgrade screen of the seafood restaurant, listing ItemSeafoodHandle cards.
/// </summary>
public class UIUpgradeSeafood : UIUpgradePopup<UIUpgradeSeafood>
{
    /// <summary>
    /// Card of item id N at index N - 1.
    /// </summary>
    public ItemSeafoodHandle[] LstItemHandle;

    public override void CheckRecomend()
    {
        base.CheckRecomend();
        ItemSeafoodHandle best = null;
        foreach (ItemSeafoodHandle item in LstItemHandle)
        {
            item.LoadUnlockUpgrade();
            item.ObjRecomemend.SetActive(false);
            if (IsBetterRecommend(item.indexRecomed, item.levelUnlock, best == null ? 0 : best.indexRecomed))
            {
                best = item;
            }
        }
        if (best != null)
        {
            best.ObjRecomemend.SetActive(true);
        }
    }

    public void OnRefreshData()
    {
        ShowBalance();
    }
}
