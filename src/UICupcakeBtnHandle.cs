using UnityEngine;

/// <summary>
/// Cupcake button of the map. Its badge shows while the gems cover the next cupcake level: level
/// L (from 1) is raised for GameSetting.PriceCup L gems, and level 7 is the last.
/// </summary>
public class UICupcakeBtnHandle : MonoBehaviour
{
    /// <summary>
    /// Set only while the button is shown.
    /// </summary>
    public static UICupcakeBtnHandle Instance { get; private set; }
    public GameObject imgUpgrade;

    void OnEnable()
    {
        Instance = this;
        checkUpgradeCupcake();
    }

    void OnDisable()
    {
        Instance = null;
    }

    public void checkUpgradeCupcake()
    {
        int[] prices = { GameSetting.PriceCup1, GameSetting.PriceCup2, GameSetting.PriceCup3, GameSetting.PriceCup4, GameSetting.PriceCup5, GameSetting.PriceCup6 };
        int level = GameSetting.Cupcake_Up;
        imgUpgrade.SetActive(level >= 1 && level <= prices.Length && GameConstan.GetGem() >= prices[level - 1]);
    }
}
