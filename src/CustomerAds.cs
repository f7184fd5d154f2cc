using System;
using ExternalModules.UpLTV;
using UnityEngine;

/// <summary>
/// Customer offering a reward for a video, shown on the map every Customerads_State wins. The
/// reward is drawn from the CustomerAds table: row 2 weighs coins, gems, infinite hearts and the
/// eight boosters, and row 1 holds the amount of each.
/// </summary>
public class CustomerAds : UIPopupHandle
{
    void OnEnable()
    {
        ShowPopup();
    }

    public void OnClickWatch()
    {
        if (!SkeletonIRVExample.HasInternet())
        {
            UIMapHandle.Instance.OnInitUINoInternet();
            return;
        }
        Singleton<UpLtvController>.Instance.showRewardVideo((b) =>
        {
            if (b)
            {
                OnGiveReward();
            }
        }, "CustomerAds");
    }

    void OnGiveReward()
    {
        int[] weights = { GameSetting.Per_customerAds_coins, GameSetting.Per_customerAds_gem, GameSetting.Per_customerAds_heart,
            GameSetting.Per_customerAds_boost1, GameSetting.Per_customerAds_boost2, GameSetting.Per_customerAds_boost3, GameSetting.Per_customerAds_boost4,
            GameSetting.Per_customerAds_boost5, GameSetting.Per_customerAds_boost6, GameSetting.Per_customerAds_boost7, GameSetting.Per_customerAds_boost8 };
        int[] amounts = { GameSetting.Customerads_coins, GameSetting.Customerads_gems, GameSetting.Customerads_HeartIntinifi,
            GameSetting.Customerads_Boost1, GameSetting.Customerads_Boost2, GameSetting.Customerads_Boost3, GameSetting.Customerads_Boost4,
            GameSetting.Customerads_Boost5, GameSetting.Customerads_Boost6, GameSetting.Customerads_Boost7, GameSetting.Customerads_Boost8 };
        int pick = PickIndex(weights);
        GiveReward(pick, amounts[pick]);
        Close();
    }

    public void Close()
    {
        ClosePopup();
    }

    /// <summary>
    /// Draws an index with chance proportional to its weight. For example, weights 1 and 3 give
    /// index 1 three times in four. All weights 0 give index 0.
    /// </summary>
    public static int PickIndex(int[] weights)
    {
        int total = 0;
        foreach (int w in weights)
        {
            total += w;
        }
        int roll = UnityEngine.Random.Range(0, total);
        for (int i = 0; i < weights.Length; i++)
        {
            if (roll < weights[i])
            {
                return i;
            }
            roll -= weights[i];
        }
        return 0;
    }

    /// <summary>
    /// kind 0 coins, 1 gems, 2 infinite hearts, 3 to 10 booster slots 0 to 7. Infinite hearts start
    /// now and last Common.SpinRewardPack8 minutes, as GameSetting.CheckImmortalHeart counts them.
    /// </summary>
    public static void GiveReward(int kind, int amount)
    {
        switch (kind)
        {
            case 0:
                GameSetting.UpdateCoinGemEffect(amount, 0);
                break;
            case 1:
                GameSetting.UpdateCoinGemEffect(0, amount);
                break;
            case 2:
                UserDataUtils.SetString("ImmortalHeart", DateTime.Now.ToString());
                break;
            default:
                AddBoost(kind - 3, amount);
                break;
        }
    }

    /// <summary>
    /// slot follows the booster shop: 0 no fire, 1 timer, 2 double coin, 3 speed, 4 patience,
    /// 5 fast cook, 6 three customers, 7 thirty seconds.
    /// </summary>
    public static void AddBoost(int slot, int number)
    {
        switch (slot)
        {
            case 0: GameSupport.GameData.boostNoFire += number; break;
            case 1: GameSupport.GameData.boostTimer += number; break;
            case 2: GameSupport.GameData.boostPrice += number; break;
            case 3: GameSupport.GameData.boostShoeSpeed += number; break;
            case 4: GameSupport.GameData.boostPatience += number; break;
            case 5: GameSupport.GameData.boostFastCook += number; break;
            case 6: GameSupport.GameData.boostNeedMoreCus += number; break;
            case 7: GameSupport.GameData.boostNeedMoreTime += number; break;
        }
    }
}
