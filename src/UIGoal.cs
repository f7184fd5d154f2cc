/*
 * Shows a level-goal banner each time the object is enabled. The background slides in beside
 * SpineMC, and after a 1.5 s wait both slide off, the current restaurant's food is opened and the
 * banner deactivates. Start fills the banner once from GameSetting with three parts: CUS_NUM as a
 * count or an m:ss time, the main goal text formatted with STAR1, and for some level types a
 * second condition line. The tweens use SetUpdate(true), so they run on unscaled time.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UIGoal : MonoBehaviour
{
    [SerializeField]
    private Animator _anim;
    [SerializeField]
    private Transform imgBG;
    [SerializeField]
    private Image imgType, imgCondition, iconType;
    [SerializeField]
    private Text txtCusNum, txtCondition, txtIsFinish;
    [SerializeField]
    private Transform SpineMC;
    /// <summary>
    /// Seconds holds the zero-padded seconds part built by ConvertIntToTime.
    /// </summary>
    private string Minutes, Seconds;

    /// <summary>
    /// Runs on every enable, so the entrance replays each time, while Start's text is filled only
    /// once in the object's lifetime.
    /// </summary>
    void OnEnable()
    {
        AudioManage.instance.PlayGoalSound();
        Show();
        MoveMC();
        
    }
    void OnDisable()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        // For level types 2, 6, 7, 8, 10, 12 and 18, CUS_NUM is shown as a time with the time
        // icon; every other type shows it as a plain count with the customer icon.
        switch (GameSetting.Type_Level)
        {
            case 2:
            case 6:
            case 7:
            case 8:
            case 10:
            case 12:
            case 18:
                ConvertIntToTime(GameSetting.CUS_NUM);
                iconType.sprite = Resources.Load<Sprite>("Topbar/ic-time");
                break;
            default:
                txtCusNum.text = GameSetting.CUS_NUM.ToString();
                iconType.sprite = Resources.Load<Sprite>("Topbar/ic-cus");
                break;
        }
        // Each listed type sets the main goal text from STAR1. Types with a second condition also
        // fill txtCondition with 0, while types 1, 2, 3, 4, 10 and 18 hide the condition image.
        // Unlisted types leave the goal texts and images unchanged.
        switch (GameSetting.Type_Level)
        {           
            case 1:
                imgType.sprite = Resources.Load<Sprite>("Topbar/coinstopbar");

                imgCondition.gameObject.SetActive(false);
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.COIN, GameSetting.STAR1);
                break;
            case 2:
                imgType.sprite = Resources.Load<Sprite>("Topbar/coinstopbar");
                imgCondition.gameObject.SetActive(false);
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.COIN, GameSetting.STAR1);
                break;
            case 3:
            case 10:
                imgCondition.gameObject.SetActive(false);
                imgType.sprite = Resources.Load<Sprite>("Topbar/Like");
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.LIKE, GameSetting.STAR1);
                break;
            case 4:
            case 18:
                imgCondition.gameObject.SetActive(false);
                imgType.sprite = Resources.Load<Sprite>("Topbar/Dishes");
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.DISH, GameSetting.STAR1);
                break;
            case 5:
            case 8:
                imgType.sprite = Resources.Load<Sprite>("Topbar/coinstopbar");
                imgCondition.sprite = Resources.Load<Sprite>("Topbar/No_Angry");
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0);
                break;
            case 6:
            case 11:
                imgType.sprite = Resources.Load<Sprite>("Topbar/coinstopbar");
                imgCondition.sprite = Resources.Load<Sprite>("Topbar/No_Fire");
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(GameSupport.LEVEL_TYPE.NO_BURN, 0);
                break;
            case 7:
            case 9:
                imgType.sprite = Resources.Load<Sprite>("Topbar/coinstopbar");
                imgCondition.sprite = Resources.Load<Sprite>("Topbar/No_Recycle");
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.COIN, GameSetting.STAR1);
                OnSetDataGoal2(GameSupport.LEVEL_TYPE.NO_RECYLE, 0);
                break;
            case 12:
            case 13:
                imgType.sprite = Resources.Load<Sprite>("Topbar/Like");
                imgCondition.sprite = Resources.Load<Sprite>("Topbar/No_Angry");
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.LIKE, GameSetting.STAR1);
                OnSetDataGoal2(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0);
                break;
            case 14:
                imgType.sprite = Resources.Load<Sprite>("Topbar/Dishes");
                imgCondition.sprite = Resources.Load<Sprite>("Topbar/No_Angry");
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetDataGoal2(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE, 0);
                break;
            case 15:
                imgType.sprite = Resources.Load<Sprite>("Topbar/Like");
                imgCondition.sprite = Resources.Load<Sprite>("Topbar/No_Recycle");
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.LIKE, GameSetting.STAR1);
                OnSetDataGoal2(GameSupport.LEVEL_TYPE.NO_RECYLE, 0);
                break;
            case 16:
                imgType.sprite = Resources.Load<Sprite>("Topbar/Dishes");
                imgCondition.sprite = Resources.Load<Sprite>("Topbar/No_Recycle");
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetDataGoal2(GameSupport.LEVEL_TYPE.NO_RECYLE, 0);
                break;
            case 17:
                imgType.sprite = Resources.Load<Sprite>("Topbar/Dishes");
                imgCondition.sprite = Resources.Load<Sprite>("Topbar/No_Fire");
                OnSetDataGoal1(GameSupport.LEVEL_TYPE.DISH, GameSetting.STAR1);
                OnSetDataGoal2(GameSupport.LEVEL_TYPE.NO_BURN, 0);
                break;

        }
    }
    /// <summary>
    /// Splits seconds into minutes and a two-digit seconds part; for example, 125 gives "2:05" and
    /// 600 gives "10:00". Minutes are never padded.
    /// </summary>
    public void ConvertIntToTime(int time)
    {
        int minute = time / 60;
        int seconds = time % 60;

        if (seconds < 10)
            Seconds = "0" + seconds;
        else
            Seconds = "" + seconds;
        txtCusNum.text = minute + ":"+Seconds;
    }
    void Show()
    {
        // The background moves to y 400 in 0.3 s, then to 450 in 0.2 s. Only then is the animator
        // enabled and the Hide countdown started.
        imgBG.DOLocalMoveY(400f, 0.3f).OnComplete(() => {
            imgBG.DOLocalMoveY(450, 0.2f).OnComplete(() => {
                _anim.enabled = true;
                StartCoroutine(Hide());
            }).SetUpdate(true);
        }).SetUpdate(true);
    }
    void MoveMC()
    {
        // iPad scenes tween the whole local position, first to (-400, 65) and then to (-430, 65);
        // other scenes tween only X and keep Y as placed.
        if (GameSetting.isSceneIPAD)
        {
            SpineMC.DOLocalMove(new Vector2(-400f, 65), 0.3f).OnComplete(() => {
                SpineMC.DOLocalMove(new Vector2(-430f, 65), 0.2f).OnComplete(() => {

                }).SetUpdate(true);
            }).SetUpdate(true);
        }
        else
        {
            SpineMC.DOLocalMoveX(-400f, 0.3f).OnComplete(() => {
                SpineMC.DOLocalMoveX(-430f, 0.2f).OnComplete(() => {

                }).SetUpdate(true);
            }).SetUpdate(true);
        }
        
    }
    /// <summary>
    /// WaitForSeconds uses scaled time. When the wait ends, audio resumes and the background slides
    /// to y 1200, while SpineMC slides out in parallel and then calls TopBar.showTimeCusLevel.
    /// </summary>
    IEnumerator Hide()
    {
        yield return new WaitForSeconds(1.5f);
        GameSetting.PlayAllAudio();
        imgBG.DOLocalMoveY(1200f, 0.5f).OnComplete(() => {
            switch (GameSetting.IDRestaurant)
            {
                // Restaurant 1 also checks boost unlocks and sets the top-bar tutorial before
                // opening food; an unknown ID opens nothing but still deactivates the banner.
                case 1:
                    BoostGameplay.Instance.CheckUnlockBoost();
                    TopBar.instance.SetTutorial();
                    ManageFood.Instance.OpenFood();
                    break;
                case 2:
                    BBQResources.Instance.OpenFood();
                    break;
                case 3:
                    LoadItemSeafood.Instance.OpenFood();
                    break;
                case 4:
                    ManageItem.Instance.OpenFood();
                    break;
            }

            this.gameObject.SetActive(false);
        }).SetUpdate(true);
        SpineMC.DOLocalMoveX(-1200f, 0.5f).OnComplete(() => {
            TopBar.instance.showTimeCusLevel();
        }).SetUpdate(true);
    }
    
    /// <summary>
    /// Fills {0} in the localized template for type with data; the main goal receives STAR1 and the
    /// condition line always receives 0.
    /// </summary>
    private void OnSetDataGoal1(GameSupport.LEVEL_TYPE type, int data = 0)
    {
        string loadDes = OnGetGoalDescription(type);
        txtIsFinish.text = string.Format(loadDes, data);
    }
    private void OnSetDataGoal2(GameSupport.LEVEL_TYPE type, int data = 0)
    {
        string loadDes = OnGetGoalDescription(type);
        txtCondition.text = string.Format(loadDes, data);
    }
    /// <summary>
    /// Maps each goal type to its localization key; any other type returns null.
    /// </summary>
    public string OnGetGoalDescription(GameSupport.LEVEL_TYPE type)
    {
        switch (type)
        {
            case GameSupport.LEVEL_TYPE.COIN:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen5");
            case GameSupport.LEVEL_TYPE.DISH:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen6");
            case GameSupport.LEVEL_TYPE.LIKE:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen3");
            case GameSupport.LEVEL_TYPE.NO_BURN:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen9");
            case GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen8");
            case GameSupport.LEVEL_TYPE.NO_RECYLE:
                return I2.Loc.LocalizationManager.GetTranslation("Levscreen7");
            default:
                return null;

        }
    }
}
