/*
 * Loads the food sprites and prefabs for one restaurant into static fields, chosen by the ID
 * passed to LoadSprite. Restaurant 1 reads sprites from Resources folders picked by each
 * ingredient's upgrade level. Restaurants 2 and 3 take them from bundles held in GameSetting,
 * through its Sprite_FoodDone and Obj_FoodDone helpers. A call replaces only the chosen
 * restaurant's fields; the others keep what an earlier call left, or null if never loaded. Names
 * embed the upgrade levels read at call time, so a later upgrade is seen only after LoadSprite
 * runs again.
 */
using I2.Loc;
using UnityEngine;

public class ManageSprite : MonoBehaviour
{
    #region Burger
    /// <summary>
    /// Filled by LoadSprite(1): indices 0 to 2 are meat sprites and 3 to 7 are bun sprites.
    /// </summary>
    public static Sprite[] LstSprBurger;
    /// <summary>
    /// Indices 0 to 3 are sausage sprites, with 3 being Sausage_Food, and indices 4 to 6 are hotdog
    /// bun sprites.
    /// </summary>
    public static Sprite[] LstSprHotdog;
    /// <summary>
    /// Index 0 is cup0 and index 1 is cup1, both from the folder chosen by Coffee_Up.
    /// </summary>
    public static Sprite[] LstSprCoffee;
    public static Sprite SprSnack;
    public static Sprite SprMuffin;
    public static Sprite SprPotato;
    #endregion
    #region BBQ
    /// <summary>
    /// Indices 0 to 2 follow meat_&lt;level&gt;_1 to _3 and index 3 is meat_food_&lt;level&gt;.
    /// LstSprBBQShirmp uses the same layout.
    /// </summary>
    public static Sprite[] LstSprBBQMeat;
    public static Sprite[] LstSprBBQShirmp;
    public static Sprite[] LstSprBBQBeer;
    #endregion
    #region Seafood
    public static Sprite[] LstSprSFFish;
    public static Sprite[] LstSprSFLobster;
    public static Sprite[] LstSprSFCoca;
    public static Sprite[] LstSprSFSoup;
    #endregion
    #region Other
    public static Sprite BBQSprSoup;
    public static Sprite BBQSprCheese;
    /// <summary>
    /// Filled only by LoadSprite(2): indices 0 to 3 are the bbq_meat prefabs and 4 to 6 the
    /// bbq_shirmp prefabs. These names carry no upgrade level.
    /// </summary>
    public static GameObject[] LstFoodPrefab;
    #endregion
    /// <summary>
    /// IDRes values other than 1, 2 and 3 change nothing. Arrays are allocated anew on each call,
    /// so any reference to an earlier array keeps the old sprites.
    /// </summary>
    public static void LoadSprite(int IDRes)
    {
        switch (IDRes)
        {
            case 1:
                LstSprCoffee = new Sprite[2];
                LstSprBurger = new Sprite[8];
                LstSprHotdog = new Sprite[7];
                // Muffin and snack always load from Up1 whatever the upgrades; potato follows
                // Fried_Up.
                SprMuffin = Resources.Load<Sprite>("Burger/Up1/muffin");
                SprSnack = Resources.Load<Sprite>("Burger/Up1/snack");
                // Paths are built by concatenation, so Fried_Up 2 loads Burger/Up2/potato.
                // Resources.Load returns null when nothing exists at the path, so an upgrade level
                // with no matching folder leaves a null entry instead of an error.
                SprPotato = Resources.Load<Sprite>("Burger/Up" + GameSetting.Fried_Up + "/potato");
                LstSprCoffee[0] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Coffee_Up + "/cup0");
                LstSprCoffee[1] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Coffee_Up + "/cup1");
                LstSprBurger[0] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Meat_Up + "/meat1");
                LstSprBurger[1] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Meat_Up + "/meat2");
                LstSprBurger[2] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Meat_Up + "/meat3");
                // Buns follow Bun_Burger_Up while the meat above follows Meat_Up, so the two parts
                // of a burger can come from different upgrade folders.
                LstSprBurger[3] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg1");
                LstSprBurger[4] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg2");
                LstSprBurger[5] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg3");
                LstSprBurger[6] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg4");
                LstSprBurger[7] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg5");
                LstSprHotdog[0] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Sausage_Up + "/sausage1");
                LstSprHotdog[1] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Sausage_Up + "/sausage2");
                LstSprHotdog[2] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Sausage_Up + "/sausage3");
                LstSprHotdog[3] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Sausage_Up + "/Sausage_Food");
                LstSprHotdog[4] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd1");
                LstSprHotdog[5] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd2");
                LstSprHotdog[6] = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd3");
                break;
            case 2:
                LstSprBBQBeer = new Sprite[2];
                LstSprBBQMeat = new Sprite[4];
                LstSprBBQShirmp = new Sprite[4];
                LstFoodPrefab = new GameObject[7];
                // Cheese has no upgrade suffix. Soup appends BBQSoup_Up, so a level of 3 asks the
                // BBQ bundle for soup_3.
                BBQSprCheese = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_chesse");
                BBQSprSoup = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "soup_" + GameSetting.BBQSoup_Up);
                LstSprBBQBeer[0] = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "beer_null_" + GameSetting.BBQBeer_Up);
                LstSprBBQBeer[1] = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "beer_full_" + GameSetting.BBQBeer_Up);
                // With BBQMeat_Up 2 the four entries are meat_2_1, meat_2_2, meat_2_3 and
                // meat_food_2.
                LstSprBBQMeat[0] = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "meat_" + GameSetting.BBQMeat_Up + "_1");
                LstSprBBQMeat[1] = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "meat_" + GameSetting.BBQMeat_Up + "_2");
                LstSprBBQMeat[2] = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "meat_" + GameSetting.BBQMeat_Up + "_3");
                LstSprBBQMeat[3] = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "meat_food_" + GameSetting.BBQMeat_Up);
                LstSprBBQShirmp[0] = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "shirmp_" + GameSetting.BBQShirmp_Up + "_1");
                LstSprBBQShirmp[1] = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "shirmp_" + GameSetting.BBQShirmp_Up + "_2");
                LstSprBBQShirmp[2] = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "shirmp_" + GameSetting.BBQShirmp_Up + "_3");
                LstSprBBQShirmp[3] = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "shirmp_food_" + GameSetting.BBQShirmp_Up);
                LstFoodPrefab[0] = GameSetting.Obj_FoodDone(GameSetting.myBundleBBQ, "bbq_meat1");
                LstFoodPrefab[1] = GameSetting.Obj_FoodDone(GameSetting.myBundleBBQ, "bbq_meat2");
                LstFoodPrefab[2] = GameSetting.Obj_FoodDone(GameSetting.myBundleBBQ, "bbq_meat3");
                LstFoodPrefab[3] = GameSetting.Obj_FoodDone(GameSetting.myBundleBBQ, "bbq_meat4");
                LstFoodPrefab[4] = GameSetting.Obj_FoodDone(GameSetting.myBundleBBQ, "bbq_shirmp1");
                LstFoodPrefab[5] = GameSetting.Obj_FoodDone(GameSetting.myBundleBBQ, "bbq_shirmp2");
                LstFoodPrefab[6] = GameSetting.Obj_FoodDone(GameSetting.myBundleBBQ, "bbq_shirmp3");
                break;
            case 3:
                LstSprSFCoca = new Sprite[3];
                LstSprSFFish = new Sprite[4];
                LstSprSFLobster = new Sprite[4];
                LstSprSFSoup = new Sprite[2];
                LstSprSFCoca[0] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_null_" + GameSetting.Coca_Up);
                LstSprSFCoca[1] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up);
                // Index 2 follows Machine_Soda_Up rather than Coca_Up, so the cup pair and the
                // machine sprite upgrade independently.
                LstSprSFCoca[2] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfmachine_juice_" + GameSetting.Machine_Soda_Up);
                LstSprSFFish[0] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sffish_" + GameSetting.Fish_Up + "_1");
                LstSprSFFish[1] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sffish_" + GameSetting.Fish_Up + "_2");
                LstSprSFFish[2] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sffish_" + GameSetting.Fish_Up + "_3");
                // The last fish entry has no index suffix: with Fish_Up 4 it is sffish_4, after
                // sffish_4_1 to sffish_4_3. Lobsters follow the same pattern.
                LstSprSFFish[3] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sffish_" + GameSetting.Fish_Up);
                LstSprSFLobster[0] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflobster_" + GameSetting.Lobster_Up + "_1");
                LstSprSFLobster[1] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflobster_" + GameSetting.Lobster_Up + "_2");
                LstSprSFLobster[2] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflobster_" + GameSetting.Lobster_Up + "_3");
                LstSprSFLobster[3] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflobster_" + GameSetting.Lobster_Up);
                LstSprSFSoup[0] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsoup_" + GameSetting.Soup_Up);
                // Index 1 follows Pan_Soup_Up while index 0 follows Soup_Up.
                LstSprSFSoup[1] = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfpan_soup_" + GameSetting.Pan_Soup_Up);
                break;
        }
    }
}
