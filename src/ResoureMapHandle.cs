/*
 * Holds sprites assigned in the Inspector and exposes them through a static Instance, so other
 * scripts can reach the shared goal and map sprites without their own references.
 */
using UnityEngine;
using UnityEngine.UI;


public class ResoureMapHandle : MonoBehaviour {
    [Header("Sprite Goal Handle")]
    public Sprite spriteLike;
    public Sprite spriteDish;
    public Sprite spriteCoin;
    public Sprite spriteBurn;
    public Sprite spriteRecycle;
    public Sprite spriteCustomer;
    public Sprite spriteMedal;
    public Sprite spriteMedalDis;
    public Sprite spriteButtonEnable;
    public Sprite spriteButtonDis;

    [Header("Sprite Map Handle")]
    public Sprite spriteNetworkOff;
    [Header("Sprite Map Handle")]
    public Sprite spriteNetWorkOn;
    public Sprite spriteLockBoost;
    public Sprite spriteUnlockBoost;
    public Sprite spriteCircleGreen;
    public Sprite spriteCircleRed;
    public Sprite spriteBGGreen;
    public Sprite spriteBGPink;
    public Sprite spriteSeafoodRes;
    public Sprite spriteSteakHouse;
    public Sprite spriteBBQ;
    public Sprite spriteSpecialOffer;
    public Sprite spriteStarterPack;

    public static ResoureMapHandle Instance { get; private set; }

    /// <summary>
    /// The first instance to wake becomes Instance; later ones leave it unchanged and are not
    /// destroyed.
    /// </summary>
    void Awake()
    {
        if (Instance == null) {
            Instance = this;
        }
    }
}
