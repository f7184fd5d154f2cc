using Mono.Data.Sqlite;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Upgrade card for one kitchen item of the burger, BBQ or steakhouse screen, chosen by id 1 to 13,
/// as ItemSeafoodHandle is for seafood. Each time it is enabled it reloads its rank rows from the
/// restaurant's Upgrade table and shows itself locked, unlocked or fully upgraded. The restaurant
/// is GameSetting.IDRestaurant, which is set before an upgrade screen opens.
/// </summary>
public class ItemUpgradeHandle : MonoBehaviour
{
    static readonly string[] tables = { null, "Upgrade_Burger", "Upgrade_BBQ", "Upgrade_Seafood", "Upgrade_Stekhouse" };
    /// <summary>
    /// The saved level key of each item id, as InfoUpgrade raises them, per restaurant.
    /// </summary>
    static readonly string[][] keys =
    {
        null,
        new[] { "Machine_Coffee_Up", "Pan_Burger_Up", "Pan_Hotdog_Up", "Machine_Fried_Up", "Bun_Burger_Up", "Meat_Up", "Lectuce_Up",
            "Tomato_Up", "Bun_Hotdog_Up", "Sausage_Up", "Chetkup_Up", "Coffee_Up", "Fried_Up" },
        new[] { "BBQMachineBeer_Up", "BBQPanMeat_up", "BBQPanShirmp_Up", "BBQPotSoup_Up", "BBQMeat_Up", "BBQCorn_Up", "BBQChili_Up",
            "BBQSuppose_Up", "BBQShirmp_Up", "BBQCucumber_Up", "BBQLemon_Up", "BBQSoup_Up", "BBQBeer_Up" },
        null,
        new[] { "Machine_Votka_Up", "Pan_Meat_Up", "Pan_Chicken_Up", "Pot_Soup_Up", "Bittet_Up", "Mangtay_Up", "Bap_Up",
            "SotBittet_Up", "Duiga_Up", "Rauga_Up", "Tuongot_Up", "Votka_Up", "Khoaitay_Up" },
    };

    public SkeletonGraphic _spineEffect;
    public GameObject ObjLockItem, objUnlockItem, objBest, ObjRecomemend;
    public int id;
    /// <summary>
    /// Main and second stat (cook time and burn time, or price) at the current and the next rank.
    /// </summary>
    public int[] itemData = new int[2];
    public int[] itemDataUpgrade = new int[2];
    public int coinPrice, gemPrice;
    /// <summary>
    /// Recommendation index and unlock level of the next rank, for the screen's CheckRecomend.
    /// </summary>
    public int indexRecomed, levelRecomed;

    void OnEnable()
    {
        OnSetData();
    }

    /// <summary>
    /// A level never saved reads as 1, as the GameSetting properties read it.
    /// </summary>
    int GetLevel()
    {
        return PlayerPrefsX.GetInt(keys[GameSetting.IDRestaurant][id - 1], 1);
    }

    /// <summary>
    /// The price is that of the next rank; at rank 3 both rows are the same.
    /// </summary>
    void OnSetData()
    {
        int level = GetLevel();
        int[] cur = ReadRank(level);
        int[] next = ReadRank(Mathf.Min(level + 1, GameConstan.MaxUpgrade));
        itemData[0] = cur[2];
        itemData[1] = cur[8];
        itemDataUpgrade[0] = next[2];
        itemDataUpgrade[1] = next[8];
        coinPrice = next[3];
        gemPrice = next[6];
        // A missing "Levels" key reads as 0, as in ItemSeafoodHandle.
        bool isLock = cur[4] > PlayerPrefs.GetInt("Levels");
        ObjLockItem.SetActive(isLock);
        objUnlockItem.SetActive(!isLock);
        objBest.SetActive(!isLock && level >= GameConstan.MaxUpgrade);
    }

    /// <summary>
    /// Columns of the row at this rank: 2 main stat, 3 coin price, 4 unlock level, 6 gem price, 7
    /// recommendation index, 8 second stat. A missing row gives zeros.
    /// </summary>
    int[] ReadRank(int rank)
    {
        int[] row = new int[9];
        ConnectDB.Connect();
        SqliteCommand cmd = new SqliteCommand("select * from " + tables[GameSetting.IDRestaurant] + " where IdProduct=@id and Rank=@rank", ConnectDB._conn);
        cmd.Parameters.AddWithValue("@id", id.ToString());
        cmd.Parameters.AddWithValue("@rank", rank.ToString());
        SqliteDataReader reader = cmd.ExecuteReader();
        while (reader.Read())
        {
            foreach (int column in new[] { 2, 3, 4, 6, 7, 8 })
            {
                row[column] = reader.GetInt32(column);
            }
        }
        reader.Close();
        cmd.Dispose();
        ConnectDB._conn.Close();
        return row;
    }

    public void OnPlayEffectSpine()
    {
        _spineEffect.gameObject.SetActive(true);
        _spineEffect.Initialize(true);
        _spineEffect.AnimationState.SetAnimation(0, "animation", true);
    }

    public void OnUpgradeSuccess(int id)
    {
        AudioManage.instance.PlayUpgrade();
        ObjRecomemend.SetActive(false);
        OnSetData();
    }

    /// <summary>
    /// A fully upgraded item has no next rank and clears its recommendation.
    /// </summary>
    public void LoadUnlockUpgrade()
    {
        int level = GetLevel();
        if (level >= GameConstan.MaxUpgrade)
        {
            indexRecomed = 0;
            return;
        }
        int[] next = ReadRank(level + 1);
        indexRecomed = next[7];
        levelRecomed = next[4];
    }

    /// <summary>
    /// Highlights this card only and opens its stats in InfoUpgrade, the way ItemSeafoodHandle
    /// shows them: machines (1, 4) add slots, pans (2, 3) a burn time from level 2 on, and the
    /// other items a price.
    /// </summary>
    public void OnClickUpgradeButton()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameSetting.isClickUpgrade)
        {
            return;
        }
        foreach (ItemUpgradeHandle item in GetComponentInParent<UIPopupHandle>().GetComponentsInChildren<ItemUpgradeHandle>(true))
        {
            if (item == this)
            {
                item.OnPlayEffectSpine();
            }
            else
            {
                item._spineEffect.gameObject.SetActive(false);
            }
        }
        int level = GetLevel();
        if (id == 1 || id == 4)
        {
            InfoUpgrade.Instance.ShowUnlockItem(level, id, itemData[0], itemDataUpgrade[0], level, level + 1, coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
        }
        else if (id <= 3)
        {
            InfoUpgrade.Instance.ShowUnlockItem(level, id, itemData[0], itemDataUpgrade[0], itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", level == 1 ? "Slots" : "Time Burn", 2, level == 1 ? 3 : 2);
        }
        else
        {
            InfoUpgrade.Instance.ShowUnlockItem(level, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
        }
    }
}
