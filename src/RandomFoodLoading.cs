/*
 * Picks which food panel and matching icon to show on a loading screen. Start chooses an index
 * from GameSetting.IDRestaurant, the saved Levels value and unlock keys in PlayerPrefs, then
 * activates ListFoodRandom and sets icon from ListIconFood at that index, so both arrays must
 * cover every index that can be drawn. The panel helpers below fill a panel's image boxes from a
 * sprite array.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomFoodLoading : MonoBehaviour
{
    public Image[] imgBox0;

    public Image[] imgBox1;

    public Image[] imgBox2;

    public Image[] imgBox3;
   public Image[] imgBox4;
    public GameObject[] ListFoodRandom;
    public Sprite[] ListIconFood;
    public Sprite[] spriteFoodBurger;

    public Sprite[] spriteFoodSeafood;
    public Sprite[] spriteFoodSteakHouse;
    public Image icon;
    /// <summary>
    /// Stays 0 for any restaurant ID other than 1 or 2, so panel 0 is shown.
    /// </summary>
    int rand;
    void Start()
    {
          switch (GameSetting.IDRestaurant)
          {
            // Restaurant 1 unlocks panels one at a time: key1, key2 and key3 mark unlocks, and
            // reaching level 4, 18 or 25 while MapController.instance exists forces the new panel
            // and sets the next key. E.g. with only key1 set, level 18 on the map shows panel 2
            // and stores key2; otherwise the draw is 0 or 1.
            case 1:
            if(PlayerPrefs.HasKey("key3")){
                rand = UnityEngine.Random.Range(0, 5);
            }else if (PlayerPrefs.HasKey("key2"))
            {
                if (PlayerPrefs.GetInt("Levels") == 25 && MapController.instance != null)
                {
                    rand = 3;
                    UserDataUtils.SetInt("key3", 1);
                }
                else
                {
                    rand = UnityEngine.Random.Range(0, 3);
                }
            }else if (PlayerPrefs.HasKey("key1"))
            {
                if (PlayerPrefs.GetInt("Levels") == 18 && MapController.instance != null)
                {
                    rand = 2;
                    UserDataUtils.SetInt("key2", 1);
                }
                else
                {
                    rand = UnityEngine.Random.Range(0, 2);
                }
            }else{
                if (PlayerPrefs.GetInt("Levels") == 4 && MapController.instance != null)
                {
                    rand = 1;
                    UserDataUtils.SetInt("key1", 1);
                }
                else
                {
                    // Range(0, 1) excludes its upper bound, so this is always 0.
                    rand = UnityEngine.Random.Range(0, 1);
                }    
            }
                break;
            // Restaurant 2 widens the pool with level: above 43 draws 2 to 8, above 41 draws 2 to
            // 7, above 33 draws 2 to 7 but rerolls 4 and 5, otherwise shows 2.
            case 2:
            if(PlayerPrefs.GetInt("Levels") > 43){
                    rand = UnityEngine.Random.Range(2, 9);
                }else if(PlayerPrefs.GetInt("Levels") > 41){
                    rand = UnityEngine.Random.Range(2, 8);
                }else if(PlayerPrefs.GetInt("Levels") > 35){
                    rand = UnityEngine.Random.Range(2, 8);
                    while(rand == 4 || rand == 5){
                    rand = UnityEngine.Random.Range(2, 8);
                    }
                }else if(PlayerPrefs.GetInt("Levels") > 33){
                     rand = UnityEngine.Random.Range(2, 8);
                    while(rand == 4 || rand == 5){
                    rand = UnityEngine.Random.Range(2, 8);
                    }
                }else{
                    rand = 2;
                 }
                
                break;
          }
        ListFoodRandom[rand].SetActive(true);
        icon.sprite = ListIconFood[rand];
        icon.SetNativeSize();
    }
    void OnSetData()
    {
      
    }
    /// <summary>
    /// Cases 1 to 3 all pass burger sprites 3 to 5, each to a different panel.
    /// </summary>
    void OnSetDataBurger(int idFood)
    {
        switch (idFood)
        {
            case 0:
                OnSetDataPanel0(new Sprite[] { spriteFoodBurger[0], spriteFoodBurger[1], spriteFoodBurger[2] });
                break;
            case 1:
                OnSetDataPanel0( new Sprite[] { spriteFoodBurger[3], spriteFoodBurger[4], spriteFoodBurger[5] });
                break;
            case 2:
                OnSetDataPanel2(new Sprite[] { spriteFoodBurger[3], spriteFoodBurger[4], spriteFoodBurger[5] });
                break;
            case 3:
                OnSetDataPanel3(new Sprite[] { spriteFoodBurger[3], spriteFoodBurger[4], spriteFoodBurger[5] });
                break;
        }
    }
    /// <summary>
    /// spriteFood needs at least imgBox0.Length entries, one sprite per box in order.
    /// </summary>
    void OnSetDataPanel0(Sprite[] spriteFood)
    {
        ListFoodRandom[0].SetActive(true);
                for (int i = 0; i < imgBox0.Length; i++)
                {
                    imgBox0[i].sprite = spriteFood[i];
                }
    }
     void OnSetDataPanel1(Sprite[] spriteFood)
    {
        ListFoodRandom[1].SetActive(true);
                for (int i = 0; i < imgBox1.Length; i++)
                {
                    imgBox1[i].sprite = spriteFood[i];
                }
    }
          void OnSetDataPanel2(Sprite[] spriteFood)
    {
        ListFoodRandom[2].SetActive(true);
                for (int i = 0; i < imgBox2.Length; i++)
                {
                    imgBox2[i].sprite = spriteFood[i];
                }
    }
          void OnSetDataPanel3(Sprite[] spriteFood)
    {
        ListFoodRandom[3].SetActive(true);
                for (int i = 0; i < imgBox3.Length; i++)
                {
                    imgBox3[i].sprite = spriteFood[i];
                }
    }
          void OnSetDataPanel4(Sprite[] spriteFood)
    {
        ListFoodRandom[4].SetActive(true);
                for (int i = 0; i < imgBox4.Length; i++)
                {
                    imgBox4[i].sprite = spriteFood[i];
                }
    }
}
