/*
 * Runs the three gameplay boost buttons: speed, patience and fast cook. Their counts come from
 * GameSupport.GameData, and whether each button is usable depends on a saved tutorial key or the
 * current level number. Start stores the singleton and fills the count labels. OnEnable adapts the
 * panel to very wide screens and clears locks that no longer apply. Each UsingBoost method first
 * checks its lock, then spends one boost and logs the use to Facebook and Firebase. When none are
 * left it opens the shared info popup instead.
 */
using I2.Loc;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoostGameplay : MonoBehaviour
{
    [SerializeField]
    private GameObject ObjLock1, ObjLock2, ObjLock3;
    [SerializeField]
    private GameObject ObjUnlock1, ObjUnlock2, ObjUnlock3;
    [SerializeField]
    private GameObject ObjWarning1, ObjWarning2, ObjWarning3;

    [SerializeField]
    private RectTransform rect;

    public static BoostGameplay Instance;

    [HeaderAttribute("Sprite Handle")]
    [SerializeField]
    private Sprite spriteCircleRed;
    [HeaderAttribute("Sprite Handle")]
    [SerializeField]
    private Sprite spriteCircleGreen;
    [HeaderAttribute("Sprite Handle")]
    [SerializeField]
    private Sprite spriteBGGreen;
    [HeaderAttribute("Sprite Handle")]
    [SerializeField]
    private Sprite spriteBGRed;

    [SerializeField]
    public Text txtNumBoost1,
        txtNumBoost2,
        txtNumBoost3;
    [SerializeField]
    private Image[] LstCheck;
    [SerializeField]
    private Image[] LstPlus;
    [SerializeField]
    public GameObject popupInfoBoost;

    [SerializeField]
    private Image[] LstItemBoost;
    /// <summary>
    /// Set to true only when at least one ordering customer received extra patience time; it
    /// decides whether a patience boost is actually spent, and is reset to false after spending.
    /// </summary>
    private bool CheckUser;
    /// <summary>
    /// Each label shows the stored count, or "+" when the count is zero; for example, boostPatience
    /// 3 shows "3" and 0 shows "+".
    /// </summary>
    public void ResetNumBoost()
    {
        if (GameSupport.GameData.boostShoeSpeed == 0)
        {
            txtNumBoost1.text = "+";
        }
        else
        {
            txtNumBoost1.text = GameSupport.GameData.boostShoeSpeed + "";
        }
        if (GameSupport.GameData.boostPatience == 0)
        {
            txtNumBoost2.text = "+";
        }
        else
        {
            txtNumBoost2.text = GameSupport.GameData.boostPatience + "";
        }
        if (GameSupport.GameData.boostFastCook == 0)
        {
            txtNumBoost3.text = "+";
        }
        else
        {
            txtNumBoost3.text = GameSupport.GameData.boostFastCook + "";
        }
    }
    private void OnEnable()
    {
        // An aspect ratio above 2:1 (for example 2340x1080 ≈ 2.17) moves the panel 55 units left
        // and enlarges it 1.3 times; nothing here undoes this on narrower screens.
        if ((float)Screen.width / (float)Screen.height > 2f)
        {
            rect.anchoredPosition = new Vector2(-55, 0);
            rect.transform.localScale = Vector3.one * 1.3f;
        }
        hideLockBoost();
    }
    /// <summary>
    /// Shows the unlocked marker only on exactly level 4, 5 or 6, and only while that boost's
    /// tutorial key is not yet saved; these numbers match the thresholds in hideLockBoost and the
    /// UsingBoost gates.
    /// </summary>
    public void CheckUnlockBoost()
    {
        if (GameSetting.Num_Levels == 4 && !PlayerPrefs.HasKey("TutorialSpeed"))
        {
            ObjUnlock1.SetActive(true);
            ObjLock1.SetActive(false);
            LstPlus[0].gameObject.SetActive(true);
        }
        if (GameSetting.Num_Levels == 5 && !PlayerPrefs.HasKey("TutorialPatience"))
        {
            ObjUnlock2.SetActive(true);
            ObjLock2.SetActive(false);
            LstPlus[1].gameObject.SetActive(true);
        }
        if (GameSetting.Num_Levels == 6 && !PlayerPrefs.HasKey("TutorialFastcook"))
        {
            ObjUnlock3.SetActive(true);
            ObjLock3.SetActive(false);
            LstPlus[2].gameObject.SetActive(true);

        }
    }
    /// <summary>
    /// Once a tutorial key exists or the level is past the boost's threshold, both lock and unlock
    /// markers are hidden and the plus icon shows; at the threshold level without the key, the lock
    /// stays visible.
    /// </summary>
    public void hideLockBoost()
    {
        if (PlayerPrefs.HasKey("TutorialSpeed") || GameSetting.Num_Levels > 4)
        {
            ObjLock1.SetActive(false);
            ObjUnlock1.SetActive(false);
            LstPlus[0].gameObject.SetActive(true);
        }
        if (PlayerPrefs.HasKey("TutorialPatience") || GameSetting.Num_Levels > 5)
        {
            ObjLock2.SetActive(false);
            ObjUnlock2.SetActive(false);
            LstPlus[1].gameObject.SetActive(true);
        }
        if (PlayerPrefs.HasKey("TutorialFastcook") || GameSetting.Num_Levels > 6)
        {
            ObjLock3.SetActive(false);
            ObjUnlock3.SetActive(false);
            LstPlus[2].gameObject.SetActive(true);
        }
    }
    void Start()
    {
        // Instance is assigned in Start, so any script reading it earlier in the same frame gets
        // whatever value was there before.
        Instance = this;
        ResetNumBoost();
    }
    public void UsingBoost1()
    {
        AudioManage.instance.PlayButtonClick();
        // Boost 1 counts as locked while its tutorial key is missing and the level is 4 or lower;
        // the warning appears and nothing is spent. Boosts 2 and 3 use 5 and 6.
        if (!PlayerPrefs.HasKey("TutorialSpeed") && GameSetting.Num_Levels <= 4)
        {
            ObjWarning1.SetActive(true);
            return;
        }
        // An active checkmark means speed was already applied, so further taps are ignored; the
        // patience boost has no such guard and can be used repeatedly.
        if (LstCheck[0].gameObject.activeSelf)
            return;
        if (GameSupport.GameData.boostShoeSpeed > 0)
        {
            GameSupport.GameData.boostShoeSpeed--;
            LstCheck[0].gameObject.SetActive(true);
            GameSetting.UsingBoostSpeed();
            LstItemBoost[0].sprite = Resources.Load<Sprite>("BoostGameplay/bst-4b");
            LstItemBoost[0].raycastTarget = false;
            // The count label is hidden instead of updated, because the checkmark and green circle
            // now mark the boost as used.
            txtNumBoost1.gameObject.SetActive(false);
            LstPlus[0].sprite = spriteCircleGreen;

            if (FB.IsInitialized)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                // Both the event name and the parameter key carry the version string; the value
                // logged is the current level.
                dictionary["Use_Boost_4_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
                FB.LogAppEvent("Use_Boost_4_v" + GameSetting.strVersion, 1f, dictionary);
            }


            MyFirebaseTracking.UseBoost(4);
            GameSetting.Count_Speed++;
        }
        else
        {
            // With no boosts left, the popup opens for boost ID 1 with its localized name, price
            // and description.
            popupInfoBoost.SetActive(true);
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(1, LocalizationManager.GetTranslation("Boost1"),
                GameSetting.PriceSpeed.ToString(), LocalizationManager.GetTranslation("Boost7"));
        }
    }
    public void UsingBoost2()
    {
        AudioManage.instance.PlayButtonClick();
        if (!PlayerPrefs.HasKey("TutorialPatience") && GameSetting.Num_Levels <= 5)
        {
            ObjWarning2.SetActive(true);
            return;
        }
        if (GameSupport.GameData.boostPatience > 0)
        {
            // Every customer with isOrder set gets TIME_CUS plus the delta from OnGetDeltaSpeed
            // added to its remaining time.
            for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
            {
                var ob = GameSetting.LstCustomerCreate[i];
                if (ob.isOrder)
                {
                    ob.StatusObj.TimeLest.AddTimesBoost(GameSetting.TIME_CUS + GameSupport.GameData.OnGetDeltaSpeed());
                    CheckUser = true;
                }
            }
            // If no customer is ordering, the method returns without spending a boost.
            if (!CheckUser)
                return;
            GameSupport.GameData.boostPatience--;
            // Unlike boosts 1 and 3, the label stays visible and shows the new count, or "+" after
            // the last one is spent.
            if (GameSupport.GameData.boostPatience > 0)
            {
                txtNumBoost2.text = GameSupport.GameData.boostPatience + "";
            }
            else
            {
                txtNumBoost2.text = "+";
            }
            if (FB.IsInitialized)
            {
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary["Use_Boost_5_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
                FB.LogAppEvent("Use_Boost_5_v" + GameSetting.strVersion, 1f, dictionary);
            }

            MyFirebaseTracking.UseBoost(5);
            CheckUser = false;
            GameSetting.Count_Pacitence++;
        }
        else
        {
            popupInfoBoost.SetActive(true);
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(2, LocalizationManager.GetTranslation("Boost10"),
                GameSetting.PricePartience.ToString(), LocalizationManager.GetTranslation("Tus27"));
        }
    }

    public void UsingBoost3()
    {
        AudioManage.instance.PlayButtonClick();
        if (!PlayerPrefs.HasKey("TutorialFastcook") && GameSetting.Num_Levels <= 6)
        {
            ObjWarning3.SetActive(true);
            return;
        }
        if (LstCheck[2].gameObject.activeSelf)
            return;
        if (GameSupport.GameData.boostFastCook > 0)
        {
            GameSupport.GameData.boostFastCook--;
            LstCheck[2].gameObject.SetActive(true);
            GameSetting.UsingBoostCook();
            // The fast-cook icon changes the sprite of the item's first child Image, whereas boost
            // 1 replaces the item Image itself.
            LstItemBoost[2].transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("BoostGameplay/bst-6b");
            LstItemBoost[2].raycastTarget = false;
            LstPlus[2].sprite = spriteCircleGreen;
            txtNumBoost3.gameObject.SetActive(false);
            // Unlike the other two boosts, no Facebook event is logged and no usage counter is
            // incremented here.
            MyFirebaseTracking.UseBoost(6);
        }
        else
        {
            popupInfoBoost.SetActive(true);
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(3, LocalizationManager.GetTranslation("Boost11"),
                GameSetting.PriceFastcook.ToString(), LocalizationManager.GetTranslation("Tus28"));
        }
    }
}
