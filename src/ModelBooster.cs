using System;
using UnityEngine.UI;

/// <summary>
/// The parts of one pre-level booster slot on LevelScreen, which sets them for the locked, buy,
/// unused and used looks.
/// </summary>
[Serializable]
public class ModelBooster
{
    public Image imgBG, imgIcon, imgLock, imgQuanity, imgCheck, imgBGuse, imgUse, imgPlus;
    public Text txtQuantity, txtUnlockLevel;
}
