/*
 * One level button on the map. UpdateLayoutUI compares the button's idLevel with the saved
 * "Levels" value (default 1) and puts the button in one of three states: passed, current or
 * locked. It then wires the Button click to ClickButton. ClickButton checks the unlock flag and
 * the hearts, and chooses a restaurant ID from the level. It then loads that restaurant's customer
 * and gameplay data, loads its asset bundle if needed, and shows the LevelScreen. Instance holds
 * the first button to wake; later buttons leave it unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragSelectLevel : MonoBehaviour
{
    public bool isTutorialMap;

    public int idLevel;

    public int numberStar;
    public Image star, imageButton;
    public bool unlock;
    int count;
    public static DragSelectLevel Instance { get; private set; }
    string path = "";
    private LevelScreen _lvScreen;

    Vector2 posLevel = new Vector2(32, -4.5f);
    private Text txtLevel;

    private void Awake()
    {
        txtLevel = imageButton.transform.GetChild(0).GetComponent<Text>();
        if (Instance == null)
        {
            Instance = this;
        }
        // txtLevel must be fetched before this call, because UpdateLayoutUI toggles it.
        UpdateLayoutUI();
    }

    public void UpdateLayoutUI()
    {
        int level = GameSupport.GameData.OnGetLevel();
        // Start from the hidden, locked state. When idLevel equals "Levels" and isTutorialMap is
        // true, no branch below runs, so the button stays hidden and unclickable.
        unlock = false;
        imageButton.gameObject.SetActive(false);
        imageButton.raycastTarget = false;
        txtLevel.gameObject.SetActive(false);
        star.gameObject.SetActive(false);

        // Example with "Levels" = 5: levels 1–4 take this branch, 5 takes the next, and 6 and up
        // take the last. When OnGetLevel equals TOTAL_LEVEL_RESTAURANT, every button takes this
        // branch.
        if (idLevel < PlayerPrefsX.GetInt("Levels", 1) || level == GameSupport.GameData.TOTAL_LEVEL_RESTAURANT)
        {
            imageButton.gameObject.SetActive(true);
            imageButton.sprite = Resources.Load<Sprite>("MapScreen/img-level-unlock");
            unlock = true;
            imageButton.raycastTarget = true;
            txtLevel.gameObject.SetActive(true);
            imageButton.SetNativeSize();

            try
            {
                // LstStar is indexed from zero, so level n reads entry n-1. An out-of-range index
                // or any other exception falls back to the "numberStar"+idLevel pref, which
                // defaults to 0.
                numberStar = GameSetting.LstStar[idLevel - 1];
            }
            catch(System.Exception)
            {
                 numberStar = PlayerPrefsX.GetInt("numberStar" + idLevel, 0);
            }

            star.gameObject.SetActive(true);
        }
        else if (idLevel == PlayerPrefsX.GetInt("Levels", 1) && false == isTutorialMap)
        {
            imageButton.gameObject.SetActive(true);
            imageButton.raycastTarget = true;
            txtLevel.gameObject.SetActive(true);
            unlock = true;
            // Each call adds a new instance of this prefab under the button.
            GameObject questPanel = Instantiate(Resources.Load("prefabLevel")) as GameObject;
            questPanel.transform.SetParent(imageButton.transform);
            questPanel.transform.localScale = new Vector3(1, 1, 1);
            questPanel.transform.localPosition = new Vector3(0, 0, 0);
            // UI siblings draw in order, so moving the text last keeps the level number above the
            // new prefab.
            txtLevel.transform.SetAsLastSibling();
            GameSupport.GameSupportUI.OnSetAlphaImage(imageButton, 0);

            star.gameObject.SetActive(false);
        }
        else if (idLevel > PlayerPrefsX.GetInt("Levels", 1))
        {
            imageButton.raycastTarget = false;
            imageButton.gameObject.SetActive(true);
        }

        // Clearing first stops repeated UpdateLayoutUI calls from stacking several ClickButton
        // handlers.
        gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        gameObject.GetComponent<Button>().onClick.AddListener(delegate
        {
            ClickButton();
        });
    }

    /// <summary>
    /// The comparisons are strict, so a level equal to level_Rest1 still maps to restaurant 1.
    /// Level_Rest1 + 1 maps to 2, and anything above level_Rest3 maps to 4.
    /// </summary>
    private void SetIDRestaurant(int level)
    {
        if (level > GameConstan.level_Rest3)
            GameSetting.IDRestaurant = 4;
        else if (level > GameConstan.level_Rest2)
            GameSetting.IDRestaurant = 3;
        else if (level > GameConstan.level_Rest1)
            GameSetting.IDRestaurant = 2;

        else
            GameSetting.IDRestaurant = 1;
    }

    public void ClickButton()
    {
        if (!unlock)
        {
            return;
        }
        
        // With zero hearts and no immortal heart, the heart purchase opens and the level does not
        // start.
        if(GameConstan.GetHeart() == 0 && !GameSetting.CheckImmortalHeart())
        {
            TopBarMap.Instance.BuyHeart();
            return;
        }

        // This must run before the loads below, because their keys are built from IDRestaurant, as
        // in "Gameplay" + the ID.
        SetIDRestaurant(idLevel);

        ConnectDB.LoadCusNum("Cus_Order" + GameSetting.IDRestaurant, idLevel);
        AudioManage.instance.PlayButtonClick();

        GameSetting.Num_Levels = idLevel;

        ConnectDB.LoadInfoGameplay("Gameplay" + GameSetting.IDRestaurant, idLevel);
        MapController.instance.levelScreen.SetActive(true);
        // Here the star count comes from prefs, not from LstStar as in UpdateLayoutUI, and it is
        // handed to LevelScreen through a static field.
        numberStar = PlayerPrefsX.GetInt("numberStar" + idLevel, 0);
        LevelScreen.numberStar = numberStar;

        // Restaurant 1 has no bundle case. For the others, a bundle loads only when its pref key
        // exists and it has not been loaded yet.
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                if (PlayerPrefs.HasKey("BundleBBQ") && GameSetting.myBundleBBQ == null)
                {
                    GameSetting.LoadBundleBBQ("bbq");
                }
                break;
            case 3:

                if (PlayerPrefs.HasKey("BundleSeafood") && GameSetting.myBundleSeafood == null)
                {
                    GameSetting.LoadBundleSeafood("seafood");
                }
                break;
            case 4:

                if (PlayerPrefs.HasKey("BundleSteakhouse") && GameSetting.myBundleSteakhouse == null)
                {
                    GameSetting.LoadBundleSteakhouse("steakhouse");
                }
                break;
        }
        _lvScreen = MapController.instance.levelScreen.GetComponent<LevelScreen>();
        _lvScreen.Show();

    }
}
