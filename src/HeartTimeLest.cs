/*
 * Runs a customer's patience timer. The bar drains over the customer's wait time and switches
 * between green, yellow and red as the share left crosses one half and one quarter, starting the
 * matching idle, sad or angry animation on the linked customer once per change. ResetTime or
 * SetTimeCupcake loads the duration, OnEnable resets the bar when the customer is heading to the
 * bar, Update drains it each frame, and AddTimes and AddTimesBoost put time back. The mood is kept
 * both here in isSad/isAngry and on the customer script; the yellow and red changes set both
 * copies. Once the bar is empty while already angry, Update asks the customer to leave.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HeartTimeLest : MonoBehaviour
{
    [SerializeField]
    public Image TimeBar;
    [SerializeField]
    public Image _heart;
    [SerializeField]
    public Image BgBubble;

    /// <summary>
    /// Full duration of the current wait in seconds; the fill is timeTemp divided by this.
    /// </summary>
    public float times;
    /// <summary>
    /// Seconds left; Update subtracts frame time, and additions are capped at times.
    /// </summary>
    public float timeTemp;
    public Sprite Yellow;
    public Sprite Red;
    public Sprite Green;
    public Sprite SprBubble1;
    public Sprite SprBubble2;
    public CustomerObject _CusScript;
    public bool isSad;
    public bool isAngry;
    public bool isAddTime;
    public bool isAddTimeBoost;

    /// <summary>
    /// Latest mood animation coroutine, kept so OnDisable can stop it.
    /// </summary>
    private Coroutine _moodAnimRoutine;

    [SerializeField] private RectTransform RftTimeBar;
    [SerializeField] private RectTransform ObjTime;

    public float deltaWaitTime;
    /// <summary>
    /// Share of time left, timeTemp / times, mirrored into TimeBar.fillAmount; it starts at 1 so a
    /// fresh timer reads as full.
    /// </summary>
    private float _fillAmount = 1;

    /// <summary>
    /// Base duration loaded by SetTimeCupcake or ResetTime; OnEnable copies it into times and
    /// timeTemp.
    /// </summary>
    private float timeWait;

    private int currentBubbleType = 1;

    /// <summary>
    /// While true, Update neither drains the timer nor changes the mood.
    /// </summary>
    public bool isCupcakeAnimationRunning;
    public Image creamImg;

    /// <summary>
    /// Starts the timer with one quarter left, already red and angry: with TIME_CUS 40, times is
    /// 40, timeTemp is 10 and the fill is 0.25. Because isAngry is already set, the red branch in
    /// Update does not fire again as the bar drains below 0.25.
    /// </summary>
    public void SetTimeCupcake()
    {
        timeWait = GameSetting.TIME_CUS;
        times = timeWait;
        timeTemp = times / 4.0f;
        _fillAmount = timeTemp / times;
        TimeBar.fillAmount = _fillAmount;
        TimeBar.sprite = Red;
        _CusScript.isOrder = true;
        _CusScript.isSad = false;
        _CusScript.isAngry = true;
        isSad = false;
        isAngry = true;
    }


    private const int timeBarType1Lengh = 42;
    private const int timeBarType2Lengh = 75;

    /// <summary>
    /// ID 1 uses the small bubble and squeezes the bar to 65% width; ID 2 uses the large bubble at
    /// full width. Any other ID changes nothing. GetTypeBubble returns the last applied ID.
    /// </summary>
    public void SetTypeBubble(int ID)
    {
        switch (ID)
        {
            case 1:
                currentBubbleType = 1;
                BgBubble.sprite = SprBubble1;
                BgBubble.SetNativeSize();
                        RftTimeBar.localScale = new Vector3(0.65f, 1, 1);
                break;
            case 2:
                currentBubbleType = 2;
                RftTimeBar.localScale = Vector3.one;
                BgBubble.sprite = SprBubble2;
                BgBubble.SetNativeSize();
                break;
        }
    }

    public int GetTypeBubble()
    {
        return currentBubbleType;
    }

    /// <summary>
    /// Adds whole seconds, capped at the full duration, and marks isAddTime so the mood animation
    /// started here waits one second first.
    /// </summary>
    public void AddTimes(int _time)
    {
        isAddTime = true;
        timeTemp += _time;
        if (timeTemp > times)
        {
            timeTemp = times;
        }

        // These checks read _fillAmount as last stored, since only timeTemp changes here; the bar
        // shows the added time from the next Update.
        if (_fillAmount >= 0.5f)
        {
            if ((isSad == true) || (isAngry == true))
            {
                TimeBar.sprite = Green;
                isSad = false;
                isAngry = false;
                _moodAnimRoutine = StartCoroutine(CheckStateAnim(1));
            }
        }
        else if ((_fillAmount < 0.5f) && (isSad == false) && (_fillAmount >= 0.25f))
        {
            TimeBar.sprite = Yellow;
            isSad = true;
            isAngry = false;
            _CusScript.isSad = true;
            _CusScript.isAngry = false;
            _moodAnimRoutine = StartCoroutine(CheckStateAnim(2));
            _CusScript.isPlusHeart = true;
            _heart.gameObject.SetActive(false);

        }
        else if ((_fillAmount < 0.25f) && (isAngry == false))
        {
            _moodAnimRoutine = StartCoroutine(CheckStateAnim(3));
            TimeBar.sprite = Red;
            _CusScript.isSad = false;
            _CusScript.isAngry = true;
            isSad = false;
            isAngry = true;
        }

    }
    /// <summary>
    /// Adds time, capped at times, and turns the bar green at once with the fill recomputed.
    /// isSad/isAngry are not cleared here, so the next Update at half or more still runs the green
    /// branch and plays the idle animation.
    /// </summary>
    public void AddTimesBoost(float _time)
    {
        isAddTimeBoost = true;
        timeTemp += _time;
        if (timeTemp > times)
        {
            timeTemp = times;
        }
        TimeBar.sprite = Green;
        _fillAmount = timeTemp / times;
        TimeBar.fillAmount = _fillAmount;

        // isPlusHeart is set when the customer turns sad. A boost then clears the customer's sad
        // and hungry flags and shows the heart again only on level types 3, 10, 12, 13 and 15.
        if (_CusScript.isPlusHeart == true)
        {
            _CusScript.isSad = _CusScript.isHungry = false;
            switch (GameSetting.Type_Level)
            {
                case 3:
                case 10:
                case 12:
                case 13:
                case 15:
                    _heart.gameObject.SetActive(true);
                    break;

                default:
                    _heart.gameObject.SetActive(false);
                    break;
            }
            _CusScript.isPlusHeart = false;
        }
        // isAddTimeBoost stays true for GameSetting.TimeWait seconds, and then StopBosst30s clears
        // it.
        Invoke("StopBosst30s", GameSetting.TimeWait);
    }

    private void StopBosst30s()
    {
        isAddTimeBoost = false;
    }

    /// <summary>
    /// The full duration is TIME_CUS plus the extra wait from game data. The bar is refilled, but
    /// its sprite and the mood flags are left as they are.
    /// </summary>
    public void ResetTime()
    {
        timeWait = GameSetting.TIME_CUS;
        timeWait += GameSupport.GameData.OnGetDeltaTimeWait();
        times = timeWait;
        timeTemp = times;
        TimeBar.fillAmount = 1;
    }

    private void OnEnable()
    {
        // Only a customer heading to the bar gets the large bubble and a full green timer built
        // from the last loaded timeWait.
        if ((_CusScript.MoveTarget == Target.GOTOBAR) && (_CusScript.MoveTarget == Target.GOTOBAR))
        {
            SetTypeBubble(2);
            _CusScript.isSad = false;
            _CusScript.isAngry = false;
            TimeBar.sprite = Green;
            timeTemp = times = timeWait;
            TimeBar.fillAmount = 1;
            // In the tutorial the timer is rebound to the currently selected customer, taken from
            // GamePlay in restaurant 1 and from GameManage otherwise.
            if (TutorialHC.Instance != null)
            {
                if (GameSetting.IDRestaurant == 1)
                {
                    if (Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect != null)
                    {
                        _CusScript = Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect;
                    }
                }
                else
                {
                    if (Singleton<GameManage>.Instance.ObjCustomerCurrentSelect != null)
                    {
                        _CusScript = Singleton<GameManage>.Instance.ObjCustomerCurrentSelect;
                    }
                }


            }
        }
        // The heart shows only if the customer has not turned sad yet and the level type is one
        // that uses hearts.
        if (_CusScript.isPlusHeart == false)
        {
            switch (GameSetting.Type_Level)
            {
                case 3:
                case 10:
                case 12:
                case 13:
                case 15:
                    _heart.gameObject.SetActive(true);
                    break;

                default:
                    _heart.gameObject.SetActive(false);
                    break;
            }
        }
        else
        {
            _heart.gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        // Stops the latest mood animation so it does not play on a disabled timer.
        if (_moodAnimRoutine != null)
        {
            StopCoroutine(_moodAnimRoutine);
        }
    }

    /// <summary>
    /// Waits one second when time was just added, and otherwise yields with zero delay. It then
    /// plays idle (1), sad (2) or angry (3), standing if the customer is heading to the bar and the
    /// sitting variant otherwise; any other id plays nothing. isAddTime is cleared at the end.
    /// </summary>
    public IEnumerator CheckStateAnim(int id)
    {
        if (isAddTime == true)
        {
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForSeconds(0f);
        }


        switch (id)
        {
            case 1:
                if (_CusScript.MoveTarget == Target.GOTOBAR)
                {
                    _CusScript.AnimationPlay("idle", true, 1, false);
                }
                else
                {
                    _CusScript.AnimationPlay("sitting-idle", true, 1, false);
                }
                break;
            case 2:
                if (_CusScript.MoveTarget == Target.GOTOBAR)
                {
                    _CusScript.AnimationPlay("sad", true, 1, false);
                }
                else
                {
                    _CusScript.AnimationPlay("sitting-sad", true, 1, false);
                }
                break;
            case 3:
                if (_CusScript.MoveTarget == Target.GOTOBAR)
                {
                    _CusScript.AnimationPlay("angry", true, 1, false);
                }
                else
                {
                    _CusScript.AnimationPlay("sitting-angry", true, 1, false);
                }
                break;
            default:
                break;
        }
        isAddTime = false;
    }
    private void Update()
    {

        // The timer is frozen during the tutorial and while the game is paused.
        if (TutorialHC.Instance != null || GameSetting.isOnPause)
        {
            return;
        }
        if (isCupcakeAnimationRunning)
        {
            return;
        }

        timeTemp -= Time.deltaTime;
        _fillAmount = timeTemp / times;
        TimeBar.fillAmount = _fillAmount;

        // Example with times 40: the fill drops below 0.5 at 20 s left (yellow, sad) and below
        // 0.25 at 10 s left (red, angry). Each branch fires once per change because it checks the
        // current flag first.
        if (_fillAmount >= 0.5f)
        {
            if ((isSad == true) || (isAngry == true))
            {
                TimeBar.sprite = Green;
                isSad = false;
                isAngry = false;
                _moodAnimRoutine = StartCoroutine(CheckStateAnim(1));
            }
        }
        else if ((_fillAmount < 0.5f) && (isSad == false) && (_fillAmount >= 0.25f))
        {
            TimeBar.sprite = Yellow;
            isSad = true;
            isAngry = false;
            _CusScript.isSad = true;
            _CusScript.isAngry = false;
            _moodAnimRoutine = StartCoroutine(CheckStateAnim(2));
            // Turning sad marks isPlusHeart and hides the heart; AddTimesBoost can show it again.
            _CusScript.isPlusHeart = true;
            _heart.gameObject.SetActive(false);
        }
        else if ((_fillAmount < 0.25f) && (isAngry == false))
        {
            _moodAnimRoutine = StartCoroutine(CheckStateAnim(3));
            TimeBar.sprite = Red;
            _CusScript.isSad = false;
            _CusScript.isAngry = true;
            isSad = false;
            isAngry = true;
        }
        else if (_fillAmount <= 0f)
        {
            // This branch is reached only when the customer is already angry, so
            // ExitTimeLest(true) is called on each Update that finds the bar empty.
            _CusScript.ExitTimeLest(true);
        }
    }

    /// <summary>
    /// Returns the seconds left as of the last fill update; with a fill of 0.5 and times 40 it
    /// returns 20.
    /// </summary>
    public float GetTimeWait()
    {
        return _fillAmount * times;
    }


    /// <summary>
    /// Shows the cream at the bar's current level, y = -15 + fill × 82 (a fill of 0.5 gives 26). It
    /// pops the cream to scales 1.6, 0.9 and 1.2 over 0.2 s each, then moves it to y 67 in 0.4 s,
    /// hides it and clears the customer's sad and angry flags. The timer values themselves are not
    /// changed.
    /// </summary>
    public void runCupcakeAnimation()
    {
        creamImg.gameObject.SetActive(true);
        creamImg.transform.localPosition = new Vector3(-108, -15 + _fillAmount * 82f, 0);
        creamImg.transform.DOScale(new Vector3(1.6f,1.6f,1f) , 0.2f).SetEase(Ease.OutBack).OnComplete(()=>
        {
         creamImg.transform.DOScale(new Vector3(0.9f,0.9f,1f) , 0.2f).SetEase(Ease.OutBack).OnComplete(()=>
        {
          creamImg.transform.DOScale(new Vector3(1.2f,1.2f,1f) , 0.2f).SetEase(Ease.OutBack).OnComplete(()=>
        {
         creamImg.transform.DOLocalMoveY(67, 0.4f).OnComplete(()=>
        {
        creamImg.gameObject.SetActive(false);
        _CusScript.isSad = false;
        _CusScript.isAngry = false;
        });
      });
     });
    });
    }
}
