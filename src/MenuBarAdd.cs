/*
 * Handles a tap on a menu bar slot: it either cancels a customer selection or queues the slot for
 * the worker to visit. It also draws the slot's food icon and the minus-coin popup. Taps go into
 * the shared GameSetting.ListId and ListTypePos queues. Only a tap that finds the queue empty
 * starts the walk through GamePlay; later taps just wait in line.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuBarAdd : MonoBehaviour
{
    public GameObject CoinsMinus;
    public GameObject CheckClick;
    public bool isFull;
    public int idFood;
    public TypePosChar TypePos;
    public Image Img1;

    /// <summary>
    /// Squash-and-stretch bounce made of four 0.1 s scale steps, ending at normal scale.
    /// </summary>
    public void OnPlayEffect()
    {
        LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(1f, 1.2f, 0), 0.1f).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete(() =>
                {
                    LeanTween.scale(gameObject, new Vector3(1f, 1f, 1f), 0.1f);
                });
            });
        });
    }

    public void StartMoveCharacter(int index)
    {
        // When a customer is selected, the tap only deselects: selected customers refresh their
        // animation state and nothing is queued.
        if (Singleton<GamePlay>.Instance.IsSelectedCustomer)
        {
            for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
            {
                if (GameSetting.LstCustomerCreate[i].isSelect)
                    GameSetting.LstCustomerCreate[i].CheckStateAnim();
            }
            Singleton<GamePlay>.Instance.IsSelectedCustomer = false;
        }
        else {
            OnPlayEffect();
            CheckClick.SetActive(true);
            AudioManage.instance.PlayButtonClick();
            // Example: a first tap on an empty queue adds the index and starts the worker toward
            // it; a second tap before that trip is done only appends.
            if (GameSetting.ListId.Count == 0)
            {
                GameSetting.ListId.Add(index);
                GameSetting.ListTypePos.Add(TypePos);
                Singleton<GamePlay>.Instance.MoveCharacter(index, Target.PAYMENT);
            }
            else if (GameSetting.ListId.Count != 0)
            {
                GameSetting.ListId.Add(index);
                GameSetting.ListTypePos.Add(TypePos);
            }
            // GamePlay.TypePos ends up holding the type of the latest tapped slot, which may
            // differ from the slot at the head of the queue.
            Singleton<GamePlay>.Instance.TypePos = TypePos;
        }
    }

    /// <summary>
    /// Spawns the popup as a child at this slot's centre with the fixed text -3.
    /// </summary>
    public void EffectMinusCoin()
    {
        GameObject spawn = Instantiate(CoinsMinus);
        spawn.transform.SetParent(gameObject.transform, false);
        spawn.transform.localPosition = Vector3.zero;
        spawn.transform.localScale = Vector3.one;
        spawn.GetComponent<BonusController>().textCoin.text = "-" + "3";
    }

    /// <summary>
    /// Stores the id. The icon is only set up in restaurant 1, with each id getting its own sprite,
    /// scale and offset to fit the slot. Id 7 and ids outside 0 to 10 turn the image on but leave
    /// its previous sprite.
    /// </summary>
    public void InitFoodBar(int id)
    {
        idFood = id;

        if (GameSetting.IDRestaurant == 1)
        {
            Img1.gameObject.SetActive(true);
            switch (id)
            {
                case 0:
                    Img1.sprite = ManageSprite.LstSprBurger[4];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.3f;
                    Img1.transform.localPosition = new Vector3(3.5f, 15, 0);
                    break;
                case 1:
                    Img1.sprite = ManageSprite.LstSprCoffee[1];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.4f;
                    Img1.transform.localPosition = new Vector3(12, 18, 0);
                    break;
                case 2:
                    Img1.sprite = ManageSprite.LstSprBurger[6];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.3f;
                    Img1.transform.localPosition = new Vector3(3.5f, 19, 0);
                    break;
                case 3:
                    Img1.sprite = ManageSprite.LstSprBurger[5];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.3f;
                    Img1.transform.localPosition = new Vector3(3.5f, 16, 0);
                    break;
                case 4:
                    Img1.sprite = ManageSprite.LstSprBurger[7];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.3f;
                    Img1.transform.localPosition = new Vector3(3.5f, 19, 0);
                    break;
                case 5:
                    Img1.sprite = ManageSprite.LstSprHotdog[5];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.6f;
                    Img1.transform.localPosition = new Vector3(3.5f, 6, 0);
                    break;
                case 6:
                    Img1.sprite = ManageSprite.LstSprHotdog[6];
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.6f;
                    Img1.transform.localPosition = new Vector3(3.5f, 6, 0);
                    break;
                case 7:
                    break;
                case 8:
                    Img1.sprite = ManageSprite.SprPotato;
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one;
                    Img1.transform.localPosition = new Vector3(3.5f, 20, 0);
                    break;
                case 9:
                    Img1.sprite = ManageSprite.SprMuffin;
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.5f;
                    Img1.transform.localPosition = new Vector3(3.5f, 22, 0);
                    break;
                case 10:
                    Img1.sprite = ManageSprite.SprSnack;
                    Img1.SetNativeSize();
                    Img1.transform.localScale = Vector3.one * 0.8f;
                    Img1.transform.localPosition = new Vector3(3.5f, 17, 0);
                    break;
            }
        }
    }
}
