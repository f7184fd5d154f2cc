using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The order bubble over a guest: one or two dishes (food ids as in Cus_Order), a tick on each dish
/// served, the badge telling an extra order follows, and the patience bar (TimeLest), which starts
/// full with each order and gains a little for every dish served.
/// </summary>
public class StatusObject : MonoBehaviour
{
    public Canvas ObjCanvas;
    public GameObject OrderNum;
    public Text txtOrderNum;
    public bool isExtraOrder;
    /// <summary>The dish plates: _disk1 alone for one dish, _disk1 and _disk2 for two.</summary>
    public Image _disk1, _disk2;
    /// <summary>Restaurants 2-4 put each dish's picture under these.</summary>
    public Transform LstFood1, LstFood2;
    /// <summary>The ticks: 0 for a single dish, 1 and 2 for the two plates.</summary>
    public GameObject[] LstDone;
    public HeartTimeLest TimeLest;
    /// <summary>Seconds of patience a served dish gives back.</summary>
    public int TimeAddServe = 5;

    public void ResetBubble()
    {
        isExtraOrder = false;
        OrderNum.SetActive(false);
        _disk1.gameObject.SetActive(false);
        _disk2.gameObject.SetActive(false);
        foreach (GameObject done in LstDone) done.SetActive(false);
        ClearFood(LstFood1);
        ClearFood(LstFood2);
    }

    public void CheckMaxFood1(int idFood)
    {
        ResetOrder();
        ShowDish(_disk1, LstFood1, idFood);
        SetPatience(1, idFood, 0);
    }

    public void CheckMaxFood2(int idFood1, int idFood2)
    {
        ResetOrder();
        ShowDish(_disk1, LstFood1, idFood1);
        ShowDish(_disk2, LstFood2, idFood2);
        SetPatience(2, idFood1, idFood2);
    }

    /// <summary>A guest who orders the cupcake (food 10 of the burger restaurant) comes in at a quarter of their patience.</summary>
    void SetPatience(int bubbleType, int idFood1, int idFood2)
    {
        TimeLest.SetTypeBubble(bubbleType);
        TimeLest.ResetTime();
        if (GameSetting.IDRestaurant == 1 && (idFood1 == 10 || idFood2 == 10)) TimeLest.SetTimeCupcake();
    }

    public void ActiveDoneOrder(int index)
    {
        if (index < LstDone.Length) LstDone[index].SetActive(true);
        TimeLest.AddTimes(TimeAddServe);
        AudioManage.instance.PlayShowBubble();
    }

    void ResetOrder()
    {
        foreach (GameObject done in LstDone) done.SetActive(false);
        ClearFood(LstFood1);
        ClearFood(LstFood2);
        _disk2.gameObject.SetActive(false);
    }

    void ShowDish(Image disk, Transform foods, int idFood)
    {
        disk.gameObject.SetActive(true);
        if (GameSetting.IDRestaurant == 1)
        {
            disk.sprite = BurgerSprite(idFood);
            return;
        }
        var food = new GameObject("Food" + idFood, typeof(Image));
        food.transform.SetParent(foods, false);
    }

    static void ClearFood(Transform foods)
    {
        for (int i = foods.childCount - 1; i >= 0; i--) Destroy(foods.GetChild(i).gameObject);
    }

    /// <summary>The picture of a burger-restaurant dish, by its Cus_Order1 id.</summary>
    static Sprite BurgerSprite(int idFood)
    {
        switch (idFood)
        {
            case 1: return ManageSprite.LstSprBurger[4];
            case 2: return ManageSprite.LstSprCoffee[1];
            case 3: return ManageSprite.LstSprBurger[6];
            case 4: return ManageSprite.LstSprBurger[5];
            case 5: return ManageSprite.LstSprBurger[7];
            case 6: return ManageSprite.LstSprHotdog[5];
            case 7:
            case 8: return ManageSprite.LstSprHotdog[6];
            case 9: return ManageSprite.SprPotato;
            case 10: return ManageSprite.SprMuffin;
            case 11: return ManageSprite.SprSnack;
        }
        return null;
    }
}
