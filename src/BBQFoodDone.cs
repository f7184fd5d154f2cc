/*
 * Shows the finished-food picture for a BBQ item: when enabled, it takes a sprite from the shared
 * ManageSprite lists according to _foodInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class BBQFoodDone : MonoBehaviour
{
    public enum FoodDone { Meat1, Meat2, Meat3, Meat4,Shirmp1,Shirmp2,Shirmp3}
    [SerializeField]
    private Image ImgItem;
    public FoodDone _foodInfo;

    private void OnEnable()
    {
        // Every meat value maps to index 3 of the meat list and every shrimp value to index 3 of
        // the shrimp list, so both lists need at least four entries.
        switch (_foodInfo)
        {
            case FoodDone.Meat1:
            case FoodDone.Meat2:
            case FoodDone.Meat3:
            case FoodDone.Meat4:
                ImgItem.sprite = ManageSprite.LstSprBBQMeat[3];
                break;
            case FoodDone.Shirmp1:
            case FoodDone.Shirmp2:
            case FoodDone.Shirmp3:
                ImgItem.sprite = ManageSprite.LstSprBBQShirmp[3];
                break;
        }
      
    }
}
