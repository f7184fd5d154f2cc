/*
 * Drives a clickable kitchen station: it plays its click and item effects and queues worker trips
 * the same way as the menu bar slots. On the burger and hotdog pans, a quick double tap throws
 * away a finished item for a coin fee. The pan logic works on the first two clocks of the linked
 * ControlPan, and the fee popup appears on the third entry of GamePlay's product list.
 */
using System.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ProductObject : MonoBehaviour
{
    [SerializeField]
    public SkeletonGraphic ObjSkeleton;
    public bool IsLock = false;
    public bool isNull = false;
    public TypePosChar TypePos;
    public CustomerObject ObjCustomerCurrent;
    public ClockManage _clock;
    public Text txtNumSnack;
    public GameObject CoinsTips;
    public GameObject CheckClick;
    public GameObject CoinsMinus;
    public GameObject clickEffectPrefab;
    public UIEffectItem ItemClickEffect;
    public ControlPan _controPan;
    public GameObject ObjException;
    public int numFried;
    public ItemSpine[] itemSpines;

    /// <summary>
    /// Scale captured on enable and used as the base for the bounce, so repeated bounces return to
    /// it.
    /// </summary>
    Vector3 _localScale;

    public void PlayClickSpineAnimation()
    {
        // With no spine items, there is no click effect.
        if (itemSpines == null || itemSpines.Length == 0)
            return;
        foreach(var item in itemSpines)
        {
            item.PlayItemClickEffect();
        }
    }

    /// <summary>
    /// The potato and coffee effects act only on the first spine item, so the array needs at least
    /// one entry.
    /// </summary>
    public void PlayEffectPotato(int num)
    {
        numFried = num;
        itemSpines[0].PlayPotatoEffect(num);
    }

    public void PlayEffectCoffee(bool isOpen)
    {
        itemSpines[0].PlayCoffeeEffect(isOpen);
    }

    private void OnEnable()
    {
        IsLock = false;
        _localScale = transform.localScale;
    }
    public void hideRound(string nameRound)
    {
        StartCoroutine(HideRound(nameRound));
    }
    /// <summary>
    /// Deactivates the named object after 0.6 s. GameObject.Find only sees active objects, so one
    /// that is already hidden is left alone.
    /// </summary>
    IEnumerator HideRound(string name)
    {
        yield return new WaitForSeconds(0.6f);
        GameObject objHide = GameObject.Find(name);
        if (objHide)
        {
            objHide.SetActive(false);
        }
    }
    public void OnPlayEffect()
    {
        LeanTween.scale(gameObject, new Vector3(_localScale.x * 1.1f,_localScale.y * 0.95f , 1f), 0.1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(_localScale.x * 1f,_localScale.y * 1.2f, 0), 0.1f).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector3(_localScale.x *1.1f,_localScale.y *0.95f, 1f), 0.1f).setOnComplete(() =>
                {
                    LeanTween.scale(gameObject, _localScale, 0.1f);
                });
            });
        });
    }

    /// <summary>
    /// Refreshes the animation state of every selected customer.
    /// </summary>
    private void CheckAnimAllCus()
    {
        for(int i = 0; i < GameSetting.LstCustomerCreate.Count;i++)
        {
            CustomerObject temp = GameSetting.LstCustomerCreate[i];
            if(temp.isSelect == true)
            {
                temp.CheckStateAnim();
            }
        }
    }

    /// <summary>
    /// Longest gap in seconds between two pan taps that still counts as a double tap.
    /// </summary>
    private float delay = 0.5f;
    float timeClick;
    bool onClick;
    /// <summary>
    /// Example: taps at 3.0 s and 3.4 s are 0.4 apart, within 0.5, so a finished item is discarded.
    /// Taps at 3.0 and 3.7 are too far apart, so 3.7 becomes the new first tap. Clock 0 is checked
    /// before clock 1, and at most one item is discarded per double tap.
    /// </summary>
    public void CheckItemBurn()
    {
        if (TypePos == TypePosChar.PANBURGER || TypePos == TypePosChar.PANHOTDOG)
        {
            
            if (!onClick)
            {
                onClick = true;
                timeClick = Time.time;
                return;
            }
            else
            {
                if (Time.time - timeClick <= delay)
                {
                    // Discarding clears the clock's flags, hides its product, plays the open
                    // animation and charges coinRecycleBin.
                    if (_controPan.LstClock[0].isDone == true)
                    {
                        _controPan.LstClock[0].ImgProduct.gameObject.SetActive(false);
                        _controPan.LstClock[0].isDone = false;
                        _controPan.LstClock[0].isNull = false;
                        _controPan.LstClock[0].isOpenClock = false;
                        ObjSkeleton.AnimationState.SetAnimation(0, "open", false);
                        Singleton<GamePlay>.Instance.ListProductObj[2].EffectMinusCoin();
                        GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                        TopBar.instance.updateProgressCoin();
                        GameSetting.isItemRecebin = true;
                    }
                    else if (_controPan.LstClock[1].isDone == true)
                    {
                        _controPan.LstClock[1].ImgProduct.gameObject.SetActive(false);
                        _controPan.LstClock[1].isDone = false;
                        _controPan.LstClock[1].isNull = false;
                        _controPan.LstClock[1].isOpenClock = false;
                        ObjSkeleton.AnimationState.SetAnimation(0, "open", false);
                        Singleton<GamePlay>.Instance.ListProductObj[2].EffectMinusCoin();
                        GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                        TopBar.instance.updateProgressCoin();
                        GameSetting.isItemRecebin = true;
                    }
                    // The double-tap state resets whether or not an item was discarded. The
                    // item-burn tutorial is finished here if it is showing and not yet recorded.
                    onClick = false;
                    timeClick = 0;
                    if (!PlayerPrefs.HasKey("TutorialItemBurn") && TutorialHC.Instance)
                    {
                        UserDataUtils.SetString("TutorialItemBurn", "ok");
                        TutorialHC.Instance.gameObject.SetActive(false);
                        GameSetting.UnPauseGame();
                    }
                }
                else if (Time.time - timeClick > delay)
                {
                    timeClick = Time.time;
                }
            }
        }

    }

    public void StartMoveCharacter(int index)
    {
        // Every tap passes through the double-tap check first, which returns at once for stations
        // that are not pans.
        CheckItemBurn();

        AudioManage.instance.PlayFoodSound();
        // An assigned ItemClickEffect replaces the bounce, which is otherwise used only for the
        // soda, burger pan, payment and recycle bin stations.
        if (ItemClickEffect != null)
        {
            ItemClickEffect.OnPlayEffectUpgrade();
        }
        else if(TypePos == TypePosChar.SODA || TypePos == TypePosChar.PANBURGER || TypePos == TypePosChar.PAYMENT  || TypePos == TypePosChar.RECYCLEBIN)
        {
            OnPlayEffect();
        }
        CheckClick.SetActive(true);
        // Same queue rule as the menu bar: only a tap on an empty queue starts the worker.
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
        Singleton<GamePlay>.Instance.TypePos = TypePos;
    }

    /// <summary>
    /// Shows the cooking clock only while it has not completed.
    /// </summary>
    public void InitFried()
    {
        if (_clock.isComplete == false)
        {
            _clock.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Places a new exception marker as a child 120 units above this station.
    /// </summary>
    public void InitException()
    {
        GameObject temp = Instantiate(ObjException);

        temp.transform.SetParent(transform, false);

        temp.transform.localPosition = new Vector3(0, 120, 0);
        temp.transform.localScale = Vector3.one;
    }



    /// <summary>
    /// Parents the popup to the object named Canvas and then sets its local position, so it lands
    /// at (-11, -176) on that canvas with the fixed text -3.
    /// </summary>
    public void EffectMinusCoin()
    {
        GameObject spawn = Instantiate(CoinsMinus);
        spawn.transform.SetParent(GameObject.Find("Canvas").transform);
        spawn.transform.localPosition = new Vector3(-11f, -176f, 0);
        spawn.transform.localScale = Vector3.one;
        spawn.GetComponent<BonusController>().textCoin.text = "-" + "3";
    }

    public VVClickEffectPool pool { get; private set; }
}
