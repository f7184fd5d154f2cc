/*
 * Runs one level of a food-serving game. It spawns pooled customers on a random timer, sends the
 * selected customer or the player character to touch targets, and ticks a 0.1-second level clock
 * that decides between a win, a loss, a chance popup or a purchase popup. Almost all the state it
 * reads and writes lives in the static GameSetting, and Type_Level chooses the rules:
 * customer-budget types count down CusNum_Level, while timed types count down seconds held in
 * GameSetting.CUS_NUM, and CheckTimesInitCus tells the two apart. OnEnable and Start reset the
 * per-level lists and counters, Update spawns customers, and CountTime starts CountDownTimer,
 * which reaches EndGame either directly or through EndgameLevelTime. Wins and losses are reported
 * to analytics through sendTrackingEndlevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using Firebase.Analytics;
    
public class GamePlay : Singleton<GamePlay>
{
    /// <summary>
    /// Images whose sprites LoadItem replaces according to each station's upgrade level.
    /// </summary>
    public Image FoodItemSoda, FoodItemFried, FoodItemMeat, FoodItemBunBurger, FoodItemTomato, FoodItemLectuce, FoodItemSausage, FoodItemBunHotdog, FoodItemKetchup;
    public Image PanBurger, PanHotdog;

    /// <summary>
    /// Wait-slot number passed to each new customer's init call and increased after every spawn.
    /// Start resets it to 0, so customers receive 0, 1, 2 and so on in spawn order.
    /// </summary>
    public int IndexCustomerWait;
    /// <summary>
    /// Cycling visit number handed to each customer at spawn. It is increased before use and wraps
    /// to 2 once it passes GameSetting.Max_Cus; with Max_Cus at 5 the sequence is 1, 2, 3, 4, 5, 2,
    /// 3, 4, 5, 2. ResetData sets it back to 0.
    /// </summary>
    public int CountCusTus = 0;
    /// <summary>
    /// CountDownTimer checks this for zero before it ends a customer-budget level, so the level
    /// stays open while it is nonzero; this class never changes it.
    /// </summary>
    public int CountCoinsTip;
    /// <summary>
    /// Pool templates cycled through by Cus_Index. Every level needs at least one, and level 1
    /// needs at least two because its rotation starts at index 1.
    /// </summary>
    public GameObject[] ObjCustomerPrefab;
    public GameObject LstCustomer;
    public GameObject _panel;
    public GameObject _LockClick;
    /// <summary>
    /// Seconds to wait before the next spawn. OnEnable zeroes it so the first customer can appear
    /// on the first eligible Update, and Update re-rolls it after each spawn attempt.
    /// </summary>
    private float TimeCreateCustomer = 0;
    /// <summary>
    /// Seconds since the last spawn, advanced by Update and reset to 0 by CreateCustomer and
    /// CreateCustomerTus2.
    /// </summary>
    public float time;
    public List<PlayYummy> LstYummy;
    public List<ProductObject> ListProductObj;

    public List<ChairObject> ListChairObj;
    public List<MenuBarAdd> ListMenuBar;
    public TypePosChar TypePos;
    /// <summary>
    /// Armed by SelectCustomer and cleared by MoveCustomer, so one tap on a customer allows exactly
    /// one move.
    /// </summary>
    public bool IsSelectedCustomer;
    public CustomerObject ObjCustomerCurrentSelect;
    public CustomerObject ObjCus;
    public int CurrentIndexTouch;
    /// <summary>
    /// Index into ObjCustomerPrefab for the next spawn, advanced round-robin; Start picks the first
    /// value.
    /// </summary>
    int Cus_Index = 0;
    public ClickCoin _clickCoins;
    public CoinEffects _coinsEffect;
    public CharacterObject ObjCharacter;
    public bool IsHaveCustomer;
    /// <summary>
    /// Set when a level ends. CountDownTimer's end and failure checks require it to be false, so
    /// once it is set they stop triggering.
    /// </summary>
    public bool _endGame = false;
    public GameObject Tutorial;

    public Transform canvas;
    public GameObject you, win, cupcake, starWin, LstPath, DoorL, DoorR;

    /// <summary>
    /// LstUpgradeEffect and LstEffectItem are read by the same index in LoadItem, one index per
    /// upgradeable item from 0 to 10. Both arrays need at least 11 entries, in the same item order,
    /// whenever an upgrade flag is set.
    /// </summary>
    [SerializeField]
    private SelfDestroy[] LstUpgradeEffect;

    [SerializeField]
    private UIEffectItem[] LstEffectItem;

    /// <summary>
    /// Set only on the loss paths of CountDownTimer, these record which rule was broken and are
    /// sent to analytics as ItemFire, ItemRecycle and CusLeave.
    /// </summary>
    private bool isItemFire = false, isItemTrash = false, isCusHungry = false;

    /// <summary>
    /// Customers still to spawn in a customer-budget level. OnEnable fills it from
    /// GameSetting.CUS_NUM, each spawn lowers it by one, and CountDownTimer compares it with 0 to
    /// decide when the level can end.
    /// </summary>
    public int CusNum_Level;

    /// <summary>
    /// Set customer can creat in topbar
    /// </summary>
    public void SetCusnumTopbar()
    {
        // ShowCloseCus is called only when the budget is zero. The count text is written only for
        // the customer-budget level types 1, 3, 4, 5, 9, 11, 13, 14, 15, 16 and 17; timed types
        // leave the text alone, because their CUS_NUM counts seconds.
        if (CusNum_Level == 0) TopBar.instance.ShowCloseCus(true);
        switch (GameSetting.Type_Level)
        {
            case 1:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
            case 5:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
            case 13:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
            case 14:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
            case 3:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
            case 4:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
            case 9:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
            case 11:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
            case 15:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
            case 16:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
            case 17:
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
        }
    }

    /// <summary>
    /// Runs each time the object is enabled, and before Start on the first activation. It seeds the
    /// customer budget, gives GameSetting fresh customer and id lists so that no objects carry over
    /// from an earlier level, applies pending upgrade effects and sprites, and clears the play and
    /// pause flags.
    /// </summary>
    void OnEnable()
    {
        _LockClick.SetActive(true);
        TimeCreateCustomer = 0;
        // Only customer-budget types copy CUS_NUM into CusNum_Level. Timed types keep CUS_NUM as
        // their countdown and leave CusNum_Level as it was.
        switch (GameSetting.Type_Level)
        {
            case 1:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
            case 3:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
            case 4:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
            case 5:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
            case 9:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
            case 11:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
            case 13:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
            case 14:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
            case 15:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
            case 16:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
            case 17:
                CusNum_Level = GameSetting.CUS_NUM;
                break;
        }
        GameSetting.LstCustomerCreate = new List<CustomerObject>();
        GameSetting.LstCustomerComplete = new List<CustomerObject>();
        GameSetting.ListId = new List<int>();
        GameSetting.ListTypePos = new List<TypePosChar>();
        LoadItem();

        GameSetting.isPlayGame = false;
        GameSetting.isPauseGame = false;
    }

    /// <summary>
    /// Plays the one-off upgrade effect for every item whose upgrade flag is raised, then loads
    /// each station's sprite for its current upgrade level.
    /// </summary>
    protected void LoadItem()
    {
        // Each flag is cleared right after its effect plays, so the effect shows once, on the
        // first enable after the upgrade, and not on later levels.
        if (GameSetting.isUpgradeMeat)
        {
            LstEffectItem[0].OnPlayEffectUpgrade();
            LstUpgradeEffect[0].gameObject.SetActive(true);
            GameSetting.isUpgradeMeat = false;
        }

        if (GameSetting.isUpgradePanburger)
        {
            LstEffectItem[1].OnPlayEffectUpgrade();
            LstUpgradeEffect[1].gameObject.SetActive(true);
            GameSetting.isUpgradePanburger = false;
        }

        if (GameSetting.isUpgradeBunBurger)
        {
            LstEffectItem[2].OnPlayEffectUpgrade();
            LstUpgradeEffect[2].gameObject.SetActive(true);
            GameSetting.isUpgradeBunBurger = false;
        }

        if (GameSetting.isUpgradeLectuce)
        {
            LstEffectItem[3].OnPlayEffectUpgrade();
            LstUpgradeEffect[3].gameObject.SetActive(true);
            GameSetting.isUpgradeLectuce = false;
        }

        if (GameSetting.isUpgradeTomato)
        {
            LstEffectItem[4].OnPlayEffectUpgrade();
            LstUpgradeEffect[4].gameObject.SetActive(true);
            GameSetting.isUpgradeTomato = false;
        }

        if (GameSetting.isUpgradeSauce)
        {
            LstEffectItem[5].OnPlayEffectUpgrade();
            LstUpgradeEffect[5].gameObject.SetActive(true);
            GameSetting.isUpgradeSauce = false;
        }

        if (GameSetting.isUpgradePanHotdog)
        {
            LstEffectItem[6].OnPlayEffectUpgrade();
            LstUpgradeEffect[6].gameObject.SetActive(true);
            GameSetting.isUpgradePanHotdog = false;
        }

        if (GameSetting.isUpgradeBunHotdog)
        {
            LstEffectItem[7].OnPlayEffectUpgrade();
            LstUpgradeEffect[7].gameObject.SetActive(true);
            GameSetting.isUpgradeBunHotdog = false;
        }

        if (GameSetting.isUpgradeKetchup)
        {
            LstEffectItem[8].OnPlayEffectUpgrade();
            LstUpgradeEffect[8].gameObject.SetActive(true);
            GameSetting.isUpgradeKetchup = false;
        }

        if (GameSetting.isUpgradeCoffee)
        {
            LstEffectItem[9].OnPlayEffectUpgrade();
            LstUpgradeEffect[9].gameObject.SetActive(true);
            GameSetting.isUpgradeCoffee = false;
        }

        if (GameSetting.isUpgradeFried)
        {
            LstEffectItem[10].OnPlayEffectUpgrade();
            LstUpgradeEffect[10].gameObject.SetActive(true);
            GameSetting.isUpgradeFried = false;
        }

        // Each path is built from Burger/Up, the level number and a file name; with Pan_Burger_Up
        // equal to 2 the first load reads Burger/Up2/burgerpan. Resources.Load returns null when
        // no asset matches, which leaves that image with no sprite.
        PanBurger.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Pan_Burger_Up + "/burgerpan");
        PanHotdog.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Pan_Hotdog_Up + "/sausagepan");
        FoodItemFried.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Machine_Fried_Up + "/potato_machine");
        FoodItemMeat.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Meat_Up + "/meat_disk");
        FoodItemBunBurger.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg_bun");
        FoodItemTomato.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Tomato_Up + "/tomato");
        FoodItemLectuce.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Lectuce_Up + "/lettuce");
        FoodItemSausage.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Sausage_Up + "/sausage_disk");
        FoodItemBunHotdog.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd_bun");
        FoodItemKetchup.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Chetkup_Up + "/sauce");
    }

    /// <summary>
    /// reset data before enter new gameplay
    /// </summary>
    private void ResetData()
    {
        // Clears the per-level flags and score counters that EndGame, onCheckStar and the
        // analytics payload read. Start calls it, so each level starts these at zero.
        GameSetting.isOpenEfeectTimeEnd = false;
        CountCusTus = 0;
        GameSetting.isHungry = false;
        GameSetting.isItemFire = false;
        GameSetting.isItemRecebin = false;

        GameSetting.Current_Coins = 0;
        GameSetting.Current_Dishes = 0;
        GameSetting.Current_Likes = 0;
        GameSetting.Coins_Tip = 0;
        GameSetting.Coins_Combo = 0;
    }

    /// <summary>
    /// Data boost using gameplay
    /// </summary>
    /// <returns></returns>
    int BoostNofire()
    {
        // BoostNofire, BoostNoTimer and BoostNoPrice each turn the matching GameSetting flag into
        // 1 when it is set and 0 when it is not.
        if (GameSetting.isNofire == false)
            return 0;
        else
            return 1;
    }

    int BoostNoTimer()
    {
        if (GameSetting.isNoTimer == false)
            return 0;
        else
            return 1;
    }

    int BoostNoPrice()
    {
        if (GameSetting.isNoPrice == false)
            return 0;
        else
            return 1;
    }

    void SetUsingBoost()
    {
        // Builds a fresh list whose first three entries are the boost flags in the fixed order
        // no-fire, no-timer, no-price. For example, it holds "1","0","0" when only no-fire is on.
        // AddUsingBoostGameplay later appends the per-level counts after them.
        GameSetting.LstUsingBoost = new List<string>();
        GameSetting.LstUsingBoost.Add(BoostNofire().ToString());
        GameSetting.LstUsingBoost.Add(BoostNoTimer().ToString());
        GameSetting.LstUsingBoost.Add(BoostNoPrice().ToString());
    }

    /// <summary>
    /// Runs once, after the first OnEnable, and prepares the spawn rotation and the counters for a
    /// new level.
    /// </summary>
    void Start()
    {
        // Random.Range with ints excludes the upper bound, so any prefab index from 0 to Length -
        // 1 can start the rotation. On level 1 the rotation always starts at index 1.
        if (GameSetting.Num_Levels > 1)
        {
            Cus_Index = UnityEngine.Random.Range(0, ObjCustomerPrefab.Length);
        }
        else
        {
            Cus_Index = 1;
        }
        // The cupcake object is shown only when the OpenCupcake key exists in PlayerPrefs; the
        // key's value is not read.
        if (PlayerPrefs.HasKey("OpenCupcake"))
        {
            cupcake.SetActive(true);
        }
        else
        {
            cupcake.SetActive(false);
        }
        ResetData();
        IndexCustomerWait = 0;
        time = 0;
        IsHaveCustomer = false;
        IsSelectedCustomer = false;
        // The customer id list and the boost counters start empty here, so the analytics payload
        // sent at the end covers this level only.
        GameSetting.LstCusID = new List<int>();
        GameSetting.ResetCountUsingBoost();
        SetUsingBoost();
    }

    #region ---Count_Cus
    /// <summary>
    /// Grows by 0.1 on each CountDownTimer tick in timed levels and is reset after each whole
    /// second is taken off CUS_NUM.
    /// </summary>
    float countSeconds;
    /// <summary>
    /// Calls CountDownTimer at once and then every 0.1 seconds. The method is found by its name
    /// string, so renaming CountDownTimer breaks this without a compile error; StopCountTimes
    /// cancels it the same way.
    /// </summary>
    public void CountTime()
    {
        InvokeRepeating("CountDownTimer", 0f, 0.1f);
    }

    public void StopCountTimes()
    {
        CancelInvoke("CountDownTimer");
    }
    #endregion

    /// <summary>
    /// Spawns customers on a random interval while the level runs.
    /// </summary>
    void Update()
    {
        // Nothing spawns while a tutorial is active, before the level starts, while paused, or
        // while CountPointNull is 6 or more. Each spawn adds one to CountPointNull, so at most six
        // spawns happen unless that count is lowered.
        if (TutorialHC.Instance != null
            || !GameSetting.isStartGame || GameSetting.CountPointNull >= 6 || GameSetting.isOnPause) return;

        // On level 16, spawning also waits for the UNLOCK_CUPCAKE_GAMEPLAY key in PlayerPrefs.
        if (GameSetting.Num_Levels == 16 && !PlayerPrefs.HasKey("UNLOCK_CUPCAKE_GAMEPLAY")) return;

        time += Time.deltaTime;
        // CheckTypeLevel gives the customers left or, in timed levels, the seconds left. A spawn
        // is attempted only while that number is above 0 and the current interval has passed.
        if (CheckTypeLevel() > 0 && time >= TimeCreateCustomer)
        {
            CreateCustomer();
            // The next interval is drawn between TimeInitCusMin and TimeInitCusMax. With 3 and 6,
            // the next customer comes 3 to 6 seconds after this one.
            TimeCreateCustomer = UnityEngine.Random.Range(GameSetting.TimeInitCusMin, GameSetting.TimeInitCusMax);
        }
    }

    #region --- Close door
    /// <summary>
    /// Slides both door halves apart over Common.TimeWalkCus seconds and schedules them to close.
    /// In local x the left half goes from -405 to -491 and the right half from -322 to -240, 86
    /// units each way.
    /// </summary>
    public void OpenDoor()
    {
        iTween.MoveTo(DoorL, iTween.Hash("position", new Vector3(-491, 28, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(DoorR, iTween.Hash("position", new Vector3(-240, 28, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));
        // Closing starts after twice the walk time. With TimeWalkCus at 1, the doors open from 0
        // to 1 second, stay open from 1 to 2, and close from 2 to 3.
        StartCoroutine(CloseDoor(Common.TimeWalkCus * 2));
    }

    /// <summary>
    /// After the delay, moves both halves back to their closed local positions over the same walk
    /// time.
    /// </summary>
    IEnumerator CloseDoor(float delay)
    {
        yield return new WaitForSeconds(delay);
        iTween.MoveTo(DoorL, iTween.Hash("position", new Vector3(-405, 28, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(DoorR, iTween.Hash("position", new Vector3(-322, 28, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));
    }
    #endregion

    /// <summary>
    /// Returns false for the timed level types 2, 6, 7, 8, 10, 12 and 18, and true for every other
    /// value, including types not listed. The same split decides whether CheckTypeLevel reads the
    /// customer budget or the seconds left, and which purchase popup EndGame opens.
    /// </summary>
    public bool CheckTimesInitCus()
    {
        switch (GameSetting.Type_Level)
        {
            case 2:
                return false;
            case 3:
                return true;
            case 4:
                return true;
            case 5:
                return true;
            case 6:
                return false;
            case 7:
                return false;
            case 8:
                return false;
            case 9:
                return true;
            case 10:
                return false;
            case 11:
                return true;
            case 12:
                return false;
            case 18:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Spawns the next customer from the pool under LstCustomer and registers it in
    /// GameSetting.LstCustomerCreate. It then advances the wait slot, the visit number, the prefab
    /// rotation, the budget and CountPointNull.
    /// </summary>
    public void CreateCustomer()
    {
        // In timed levels, no customer is spawned once CUS_NUM shows five seconds or fewer. This
        // check never stops customer-budget levels.
        if (!CheckTimesInitCus() && GameSetting.CUS_NUM <= 5) return;
        Common.IsFinishMoveToWaitPosition = false;

        time = 0;
        CountCusTus++;
        // After passing Max_Cus, the visit number wraps to 2, not 1.
        if (CountCusTus > GameSetting.Max_Cus) CountCusTus = 2;
        CustomerObject Obj = ObjectPoolExtensions.Spawn(ObjCustomerPrefab[Cus_Index], LstCustomer.transform).GetComponent<CustomerObject>();
        Obj.InitDataCustomerObject(IndexCustomerWait, CountCusTus);
        // During a tutorial the new customer also becomes ObjCustomerCurrentSelect, so that field
        // always refers to the latest spawn while the tutorial runs.
        if (TutorialHC.Instance != null)
            ObjCustomerCurrentSelect = Obj;
        GameSetting.LstCustomerCreate.Add(Obj);
        IndexCustomerWait++;
        Cus_Index += 1;
        // Rotation example: with four prefabs and a start index of 2, the spawns use prefabs 2, 3,
        // 0, 1, 2 and so on.
        if (Cus_Index == ObjCustomerPrefab.Length) Cus_Index = 0;
        CusNum_Level -= 1;
        // CusNum_Level goes down in timed levels as well, although spawning there reads CUS_NUM
        // instead.
        GameSetting.CountPointNull += 1;
    }

    /// <summary>
    /// Initial type 2
    /// </summary>
    /// <param name="_index"></param>
    public void CreateCustomerTus2(int _index, int _indexTouch)
    {
        // Variant spawn that skips the timed-level cut-off and the tutorial selection. It passes
        // the caller's index and touch index to InitDataCusTus2, and it advances the counters
        // exactly as CreateCustomer does.
        Common.IsFinishMoveToWaitPosition = false;

        time = 0;
        CountCusTus++;
        if (CountCusTus > GameSetting.Max_Cus) CountCusTus = 2;
        CustomerObject Obj = ObjectPoolExtensions.Spawn(ObjCustomerPrefab[Cus_Index], LstCustomer.transform).GetComponent<CustomerObject>();
        Obj.InitDataCusTus2(_index, IndexCustomerWait, CountCusTus, _indexTouch);
        GameSetting.LstCustomerCreate.Add(Obj);
        IndexCustomerWait += 1;
        Cus_Index += 1;
        if (Cus_Index == ObjCustomerPrefab.Length) Cus_Index = 0;
        CusNum_Level -= 1;
        GameSetting.CountPointNull += 1;
    }

    /// <summary>
    /// Spawn budget for Update. In customer-budget levels it is the number of customers left; in
    /// timed levels it is the seconds left on CUS_NUM, so those levels keep spawning until the
    /// clock nears its end.
    /// </summary>
    int CheckTypeLevel()
    {
        if (CheckTimesInitCus())
            return CusNum_Level;
        else
            return GameSetting.CUS_NUM;
    }

    /// <summary>
    /// First half of a two-step move: remembers the tapped customer and arms MoveCustomer.
    /// </summary>
    public void SelectCustomer(CustomerObject ObjCustomer)
    {
        IsSelectedCustomer = true;
        ObjCustomerCurrentSelect = ObjCustomer;
    }

    /// <summary>
    /// Sends the selected customer to a target. It does nothing unless SelectCustomer ran since the
    /// last move, and it disarms the selection, so each selection produces one move.
    /// </summary>
    public void MoveCustomer(int index, Target MoveTarget, Transform target)
    {
        if (IsSelectedCustomer)
        {
            IsHaveCustomer = true;
            IsSelectedCustomer = false;
            CurrentIndexTouch = index;
            // The touch index and the target are written onto the customer before its own
            // MoveCustomer is called, so they are in place when that call runs.
            ObjCustomerCurrentSelect.CurrentIndexTouch = CurrentIndexTouch;
            ObjCustomerCurrentSelect.MoveTarget = MoveTarget;
            ObjCustomerCurrentSelect.StatusPopup.SetActive(false);
            ObjCustomerCurrentSelect.MoveCustomer();
        }
    }

    /// <summary>
    /// Moves the player character to a target. Unlike customers, the character needs no prior
    /// selection.
    /// </summary>
    public void MoveCharacter(int index, Target MoveTarget)
    {
        CurrentIndexTouch = index;
        ObjCharacter.CurrentIndexTouch = CurrentIndexTouch;
        ObjCharacter.MoveTarget = MoveTarget;
        ObjCharacter.MoveCharacter();
    }

    /// <summary>
    /// Ends a level: removes all customers, pauses the game, then checks the level's goal against
    /// STAR1.
    /// </summary>
    public void EndGame()
    {
        GameSetting.DestroyAllCus();
        GameSetting.OnPauseGame();
        // The goal is coins in types 1, 2, 5, 6, 7, 8, 9 and 11, dishes in 4, 14, 16, 17 and 18,
        // and likes in 3, 10, 12, 13 and 15. A win plays the happy animation and starts the win
        // sequence. Falling short opens the customer purchase popup in customer-budget types and
        // the time purchase popup in timed types. For example, with STAR1 at 300 coins, 280 opens
        // a popup and 300 wins.
        switch (GameSetting.Type_Level)
        {
            case 1:
                if (GameSetting.Current_Coins >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                    InitNeedBuyCus();
                break;
            case 5:
                if (GameSetting.Current_Coins >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                    InitNeedBuyCus();
                break;
            case 9:
                if (GameSetting.Current_Coins >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                    InitNeedBuyCus();
                break;
            case 11:
                if (GameSetting.Current_Coins >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                    InitNeedBuyCus();
                break;
            case 4:
                if (GameSetting.Current_Dishes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyCus();
                }
                break;
            case 14:
                if (GameSetting.Current_Dishes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyCus();
                }
                break;
            case 16:
                if (GameSetting.Current_Dishes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyCus();
                }
                break;
            case 17:
                if (GameSetting.Current_Dishes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyCus();
                }
                break;
            case 3:
                if (GameSetting.Current_Likes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyCus();
                }
                break;
            case 13:
                if (GameSetting.Current_Likes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyCus();
                }
                break;
            case 15:
                if (GameSetting.Current_Likes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyCus();
                }
                break;
            case 18:
                if (GameSetting.Current_Dishes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyTimer();
                }
                break;
            case 6:
                if (GameSetting.Current_Coins >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyTimer();
                }
                break;
            case 7:
                if (GameSetting.Current_Coins >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyTimer();
                }
                break;
            case 8:
                if (GameSetting.Current_Coins >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyTimer();
                }
                break;
            case 10:
                if (GameSetting.Current_Likes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyTimer();
                }
                break;
            case 12:
                if (GameSetting.Current_Likes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyTimer();
                }
                break;
            case 2:
                if (GameSetting.Current_Coins >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyTimer();
                }
                break;
        }
        // _endGame is true on every path, including unknown types, so CountDownTimer's end checks
        // stop after the first EndGame.
        _endGame = true;
    }

    /// <summary>
    /// Forces an outcome by ID. ID 1 raises coins, dishes and likes to STAR3 and runs the win
    /// sequence, so every goal type reads at least STAR3. ID 2 triggers a loss of type 1. Other IDs
    /// do nothing.
    /// </summary>
    public void TestButton(int ID)
    {
        switch (ID)
        {
            case 1:
                // The win shortcut runs only when a UIGamePlayHandle instance exists, because the
                // win popup is reached through it.
                if (UIGamePlayHandle.Instance)
                {
                    GameSetting.OnPauseGame();
                    GameSetting.Current_Coins = GameSetting.STAR3;
                    GameSetting.Current_Dishes = GameSetting.STAR3;
                    GameSetting.Current_Likes = GameSetting.STAR3;
                    ObjCharacter.CharHappy();
                    _LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                break;
            case 2:
                InitGameLose(1);
                break;
        }
    }

    /// <summary>
    /// First stage of the win sequence. After 2.5 seconds it sets the exposed MusicVol mixer
    /// parameter to -80, marks the game as won, shows starWin and turns _LockClick off. The popup
    /// follows 1.5 seconds later, four seconds after this coroutine starts.
    /// </summary>
    IEnumerator startAnimGameWin()
    {
        yield return new WaitForSeconds(2.5f);
        AudioManage.instance.ManageSound.SetFloat("MusicVol", -80);
        GameSetting.isGamewin = true;
        starWin.SetActive(true);
        _LockClick.SetActive(false);
        StartCoroutine(InitGameWin(1.5f));
    }

    private void PlayParticle()
    {
        starWin.SetActive(true);
    }

    void EndAnim()
    {
        you.SetActive(false);
        win.SetActive(false);
    }

    /// <summary>
    /// Final win step: reports the win to analytics, hides starWin, stops the level clock, clears
    /// customers and opens the win popup.
    /// </summary>
    IEnumerator InitGameWin(float delay)
    {
        yield return new WaitForSeconds(delay);
        GameSetting.isNeedTimer = false;
        // The win report is sent before the popup opens, so the payload carries this level's final
        // counters.
        sendTrackingEndlevel(1, 0);
        starWin.SetActive(false);
        StopCountTimes();
        GameSetting.DestroyAllCus();
        UIGamePlayHandle.Instance.gameWin.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.gameWin.ShowGamewin();
    }

    /// <summary>
    /// Shows the popup that offers more customers, in the given mode. EndGame uses it for
    /// customer-budget levels that miss the goal.
    /// </summary>
    public void InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE type = GameSupport.NEED_BOOST_TYPE.NORMAL)
    {
        UIGamePlayHandle.Instance.needBuyCus.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.needBuyCus.ShowNeedCus(type);
    }

    /// <summary>
    /// Timed-level counterpart of InitNeedBuyCus; it clears the customers again before showing the
    /// time popup.
    /// </summary>
    public void InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE type = GameSupport.NEED_BOOST_TYPE.NORMAL)
    {
        GameSetting.DestroyAllCus();
        UIGamePlayHandle.Instance.needBuyTimes.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.needBuyTimes.ShowNeedTime(type);
    }

    /// <summary>
    /// Shows the loss popup and reports the loss, sending typelost as Gamelost.
    /// </summary>
    public void InitGameLose(int typelost)
    {
        // Does nothing while GameSetting.isPauseGame is set.
        if (GameSetting.isPauseGame) return;
        AudioManage.instance.Music.Stop();
        sendTrackingEndlevel(0, typelost);
        ObjCharacter.gameObject.SetActive(false);
        // Stopping the clock halts CountDownTimer, so no further end or failure checks run behind
        // the loss popup.
        StopCountTimes();
        GameSetting.DestroyAllCus();
        UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.gameLost.ShowGamelose();
    }

    /// <summary>
    /// Delayed loss, used when a rule is broken after the chance boost was already used.
    /// WaitForSecondsRealtime ignores Time.timeScale, so the 3.5-second wait completes even if game
    /// time is scaled down. _endGame is set after the popup.
    /// </summary>
    IEnumerator OnShowGameLost(int typelost)
    {
        yield return new WaitForSecondsRealtime(3.5f);
        InitGameLose(typelost);
        _endGame = true;
    }

    /// <summary>
    /// Shows the chance popup 3.5 real seconds after a rule break. Kill(true) completes the top-bar
    /// tween before killing it, so the bar is at its end state when the popup appears.
    /// </summary>
    IEnumerator OnShowChancePopup(GameSupport.LEVEL_TYPE levelType)
    {
        yield return new WaitForSecondsRealtime(3.5f);
        TopBar.instance.tween.Kill(true);
        UIGamePlayHandle.Instance.OnShowChancePopup(levelType);
        // isShowChane is raised only after the popup shows. CountDownTimer checks this flag before
        // starting this coroutine again.
        GameSetting.isShowChane = true;
    }

    /// <summary>
    /// After the delay, customers heading to the bar (or seated, TAKEACHAIR) pay if they
    /// have nothing left to receive and have not paid. Otherwise they leave. Customers still at
    /// START are hidden and taken out of the list.
    /// </summary>
    IEnumerator EndgameLevelTime(float delay)
    {
        // The wait gives customers the given number of seconds after the clock stops, before they
        // are settled.
        yield return new WaitForSeconds(delay);
        // The loop runs backwards because customers at START are removed inside it; a forward loop
        // would skip the element after each removal.
        for (int i = GameSetting.LstCustomerCreate.Count - 1; i >= 0; i--)
        {
            Target target = GameSetting.LstCustomerCreate[i].MoveTarget;
            // Seated customers (TAKEACHAIR) are handled the same as GOTOBAR.
            if (target == Target.GOTOBAR || target == Target.TAKEACHAIR)
            {
                // A customer pays only when its ProductID list is empty and it has not paid yet.
                // If an item is still owed, or it has already paid, it leaves instead.
                if (GameSetting.LstCustomerCreate[i].ProductID.Count == 0 && !GameSetting.LstCustomerCreate[i].isPayment)
                {
                    GameSetting.LstCustomerCreate[i].PaymentEndTime();
                }
                else
                    GameSetting.LstCustomerCreate[i].ExitTimeLest(false);
            }
            else if (GameSetting.LstCustomerCreate[i].MoveTarget == Target.START)
            {
                GameSetting.LstCustomerCreate[i].gameObject.SetActive(false);
                GameSetting.LstCustomerCreate.Remove(GameSetting.LstCustomerCreate[i]);
            }
        }
        // Invoke finds EndGame by name and runs it three seconds after the customers are settled.
        // Called with 3, the goal check therefore happens about six seconds after the clock
        // reached zero.
        Invoke("EndGame", 3);
    }

    /// <summary>
    /// When time runs out, locks product slots 7 and 8 and every chair, so ListProductObj needs at
    /// least nine entries. OpenGame clears exactly these locks.
    /// </summary>
    void CloseGame()
    {
        ListProductObj[7].IsLock = true;
        ListProductObj[8].IsLock = true;
        for (var i = 0; i < ListChairObj.Count; i++)
            ListChairObj[i].IsLock = true;
    }

    public void OpenGame()
    {
        ListProductObj[7].IsLock = false;
        ListProductObj[8].IsLock = false;
        for (var i = 0; i < ListChairObj.Count; i++)
            ListChairObj[i].IsLock = false;
    }

    /// <summary>
    /// Level clock, run every 0.1 seconds through CountTime; each level type has its own end and
    /// failure rules.
    /// </summary>
    void CountDownTimer()
    {
        // A pause or an active tutorial skips the whole tick, so timed levels also stop counting
        // down.
        if (GameSetting.isOnPause || TutorialHC.Instance != null) return;

        switch (GameSetting.Type_Level)
        {
            // Customer-budget levels end only when four things hold at once: no customers left to
            // spawn, none left in LstCustomerCreate, the level not yet ended, and CountCoinsTip at
            // 0. Types 1, 3 and 4 have no other rule.
            case 1:
                if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0)
                {
                    EndGame();
                }
                break;
            case 4:
                if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0)
                {
                    EndGame();
                }
                break;
            // Types 5, 13 and 14 add a rule on GameSetting.isHungry. While that flag is set, the
            // normal end is held back and the failure path below runs instead.
            case 5:
                {
                    if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0 && !GameSetting.isHungry)
                    {
                        EndGame();
                    }
                    if (GameSetting.isHungry && !_endGame)
                    {
                        // If the chance boost has not been used, a break pauses the game, updates
                        // the top-bar goal text, and opens the chance popup 3.5 seconds later.
                        // Once the boost has been used, the same break records the rule in its
                        // field and leads to the loss popup instead.
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            GameSetting.OnPauseGame();
                            if (!GameSetting.isShowChane)
                            {
                                TopBar.instance.RotateIfinishNomal();
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                                // The goal text is formatted with 0 in its first placeholder.
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE));
                            }
                        }
                        else
                        {
                            isCusHungry = true;
                            GameSetting.OnPauseGame();
                            TopBar.instance.RotateIfinishNomal();
                            string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                            TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }
                    }
                }
                break;
            case 13:
                {
                    if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0 && !GameSetting.isHungry)
                    {
                        EndGame();
                    }
                    if (GameSetting.isHungry && !_endGame)
                    {
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            GameSetting.OnPauseGame();
                            if (!GameSetting.isShowChane)
                            {
                                TopBar.instance.RotateIfinishNomal();
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE));
                            }
                        }
                        else
                        {
                            isCusHungry = true;
                            GameSetting.OnPauseGame();
                            TopBar.instance.RotateIfinishNomal();
                            string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                            TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }
                    }
                }
                break;
            case 14:
                {
                    if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0 && !GameSetting.isHungry)
                    {
                        EndGame();
                    }
                    if (GameSetting.isHungry && !_endGame)
                    {
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            GameSetting.OnPauseGame();
                            if (!GameSetting.isShowChane)
                            {
                                TopBar.instance.RotateIfinishNomal();
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE));
                            }
                        }
                        else
                        {
                            isCusHungry = true;
                            GameSetting.OnPauseGame();
                            TopBar.instance.RotateIfinishNomal();
                            string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                            TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }
                    }
                }
                break;
            // Timed type 6 counts CUS_NUM down as seconds and fails on GameSetting.isItemFire,
            // using the fire variants of the top-bar animations.
            case 6:
                {
                    if ((GameSetting.CUS_NUM) > 0)
                    {
                        // One second comes off CUS_NUM after about ten ticks, when countSeconds
                        // reaches 1. With CUS_NUM at 60, the level lasts about a minute of
                        // unpaused time. The display is refreshed on every tick.
                        countSeconds += 0.1f;
                        if (countSeconds >= 1)
                        {
                            GameSetting.CUS_NUM -= 1;
                            TopBar.instance.TimeProgress();
                            countSeconds = 0;
                        }
                        TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                        if (GameSetting.isItemFire && !_endGame)
                        {
                            if (!GameSetting.isUsedChanceBoost)
                            {
                                GameSetting.OnPauseGame();
                                if (!GameSetting.isShowChane)
                                {
                                    StartCoroutine(TopBar.instance.RotateIfinish3());
                                    string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_BURN);
                                    TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                    StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_BURN));
                                }
                            }
                            else
                            {
                                isItemFire = true;

                                GameSetting.OnPauseGame();
                                StartCoroutine(TopBar.instance.RotateIfinish4());
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_BURN);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowGameLost(1));
                            }
                        }
                        else if ((GameSetting.CUS_NUM) == 0 && !GameSetting.isItemFire)
                        {
                            // When the clock reaches 0 without a broken rule, the level closes:
                            // stations lock, isNeedTimer is set, and EndgameLevelTime settles the
                            // customers. The outer check needs CUS_NUM above 0, so this branch
                            // runs on exactly one tick.
                            _LockClick.SetActive(true);
                            GameSetting.isNeedTimer = true;
                            CloseGame();
                            StartCoroutine(EndgameLevelTime(3));
                        }
                    }
                }
                break;
            case 7:
                {
                    // Timed type 7 follows the same steps as type 6, with
                    // GameSetting.isItemRecebin as the rule and the recycle variants of the text
                    // and animations.
                    if ((GameSetting.CUS_NUM) > 0)
                    {
                        countSeconds += 0.1f;
                        if (countSeconds >= 1)
                        {
                            GameSetting.CUS_NUM -= 1;
                            TopBar.instance.TimeProgress();
                            countSeconds = 0;
                        }
                        TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                        if (GameSetting.isItemRecebin && !_endGame)
                        {
                            if (!GameSetting.isUsedChanceBoost)
                            {
                                GameSetting.OnPauseGame();
                                if (!GameSetting.isShowChane)
                                {
                                    StartCoroutine(TopBar.instance.RotateIfinish());
                                    string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                                    TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                    StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_RECYLE));
                                }
                            }
                            else
                            {
                                isItemTrash = true;
                                GameSetting.OnPauseGame();
                                StartCoroutine(TopBar.instance.RotateIfinish1());
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowGameLost(1));
                            }
                        }
                        else if ((GameSetting.CUS_NUM) == 0 && !GameSetting.isItemRecebin)
                        {
                            CloseGame();
                            _LockClick.SetActive(true);
                            GameSetting.isNeedTimer = true;
                            StartCoroutine(EndgameLevelTime(3));
                        }
                    }
                }
                break;
            case 8:
                {
                    // Timed type 8 uses GameSetting.isHungry as its rule, as type 12 does further
                    // down.
                    if ((GameSetting.CUS_NUM) > 0)
                    {
                        countSeconds += 0.1f;
                        if (countSeconds >= 1)
                        {
                            GameSetting.CUS_NUM -= 1;
                            TopBar.instance.TimeProgress();
                            countSeconds = 0;
                        }
                        TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                        if (GameSetting.isHungry && !_endGame)
                        {
                            if (!GameSetting.isUsedChanceBoost)
                            {
                                GameSetting.OnPauseGame();
                                if (!GameSetting.isShowChane)
                                {
                                    TopBar.instance.RotateIfinishNomal();
                                    string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                                    TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                    StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE));
                                }
                            }
                            else
                            {
                                isCusHungry = true;
                                GameSetting.OnPauseGame();
                                TopBar.instance.RotateIfinishNomal();
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowGameLost(1));
                            }
                        }
                        else if ((GameSetting.CUS_NUM) == 0 && !GameSetting.isHungry)
                        {
                            CloseGame();
                            _LockClick.SetActive(true);
                            GameSetting.isNeedTimer = true;
                            StartCoroutine(EndgameLevelTime(3));
                        }
                    }
                }
                break;
            case 9:
                {
                    // Types 9, 15 and 16 are customer-budget levels with the isItemRecebin rule;
                    // the normal end is blocked while that flag is set.
                    if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0 && !GameSetting.isItemRecebin)
                    {
                        EndGame();
                    }
                    if (GameSetting.isItemRecebin && !_endGame)
                    {
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            GameSetting.OnPauseGame();
                            if (!GameSetting.isShowChane)
                            {
                                StartCoroutine(TopBar.instance.RotateIfinish());
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_RECYLE));
                            }
                        }
                        else
                        {
                            isItemTrash = true;
                            GameSetting.OnPauseGame();
                            StartCoroutine(TopBar.instance.RotateIfinish1());
                            string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                            TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }
                    }
                }
                break;
            case 15:
                {
                    if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0 && !GameSetting.isItemRecebin)
                    {
                        EndGame();
                    }
                    if (GameSetting.isItemRecebin && !_endGame)
                    {
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            GameSetting.OnPauseGame();
                            if (!GameSetting.isShowChane)
                            {
                                StartCoroutine(TopBar.instance.RotateIfinish());
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_RECYLE));
                            }
                        }
                        else
                        {
                            isItemTrash = true;
                            GameSetting.OnPauseGame();
                            StartCoroutine(TopBar.instance.RotateIfinish1());
                            string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                            TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }
                    }
                }
                break;
            case 16:
                {
                    if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0 && !GameSetting.isItemRecebin)
                    {
                        EndGame();
                    }
                    if (GameSetting.isItemRecebin && !_endGame)
                    {
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            GameSetting.OnPauseGame();
                            if (!GameSetting.isShowChane)
                            {
                                StartCoroutine(TopBar.instance.RotateIfinish());
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_RECYLE));
                            }
                        }
                        else
                        {
                            isItemTrash = true;
                            GameSetting.OnPauseGame();
                            StartCoroutine(TopBar.instance.RotateIfinish1());
                            string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                            TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }
                    }
                }
                break;
            case 10:
                {
                    // Types 10, 18 and 2 are plain timed levels with no failure rule: the clock
                    // runs down and the level closes at 0.
                    if (GameSetting.CUS_NUM > 0)
                    {
                        countSeconds += 0.1f;
                        if (countSeconds >= 1)
                        {
                            GameSetting.CUS_NUM -= 1;
                            TopBar.instance.TimeProgress();
                            countSeconds = 0;
                        }
                        TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                        if (GameSetting.CUS_NUM == 0)
                        {
                            CloseGame();
                            _LockClick.SetActive(true);
                            GameSetting.isNeedTimer = true;
                            StartCoroutine(EndgameLevelTime(3));
                        }
                    }
                }
                break;
            case 18:
                {
                    if (GameSetting.CUS_NUM > 0)
                    {
                        countSeconds += 0.1f;
                        if (countSeconds >= 1)
                        {
                            GameSetting.CUS_NUM -= 1;
                            TopBar.instance.TimeProgress();
                            countSeconds = 0;
                        }
                        TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                        if (GameSetting.CUS_NUM == 0)
                        {
                            CloseGame();
                            _LockClick.SetActive(true);
                            GameSetting.isNeedTimer = true;
                            StartCoroutine(EndgameLevelTime(3));
                        }
                    }
                }
                break;
            case 11:
                {
                    // Types 11 and 17 are customer-budget levels with the isItemFire rule.
                    if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0 && !GameSetting.isItemFire)
                    {
                        EndGame();
                    }
                    if (GameSetting.isItemFire && !_endGame)
                    {
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            GameSetting.OnPauseGame();
                            if (!GameSetting.isShowChane)
                            {
                                StartCoroutine(TopBar.instance.RotateIfinish3());
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_BURN);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_BURN));
                            }
                        }
                        else
                        {
                            isItemFire = true;
                            GameSetting.OnPauseGame();
                            StartCoroutine(TopBar.instance.RotateIfinish4());
                            string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_BURN);
                            TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }
                    }
                }
                break;
            case 17:
                {
                    if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0 && !GameSetting.isItemFire)
                    {
                        EndGame();
                    }
                    if (GameSetting.isItemFire && !_endGame)
                    {
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            GameSetting.OnPauseGame();
                            if (!GameSetting.isShowChane)
                            {
                                StartCoroutine(TopBar.instance.RotateIfinish3());
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_BURN);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_BURN));
                            }
                        }
                        else
                        {
                            isItemFire = true;
                            GameSetting.OnPauseGame();
                            StartCoroutine(TopBar.instance.RotateIfinish4());
                            string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_BURN);
                            TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }
                    }
                }
                break;
            case 3:
                if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && _endGame == false && CountCoinsTip == 0)
                {
                    EndGame();
                }
                break;
            case 12:
                {
                    if (GameSetting.CUS_NUM > 0)
                    {
                        countSeconds += 0.1f;
                        if (countSeconds >= 1)
                        {
                            GameSetting.CUS_NUM -= 1;
                            TopBar.instance.TimeProgress();
                            countSeconds = 0;
                        }
                        TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                        if (GameSetting.isHungry && !_endGame)
                        {
                            if (!GameSetting.isUsedChanceBoost)
                            {
                                GameSetting.OnPauseGame();
                                if (!GameSetting.isShowChane)
                                {
                                    TopBar.instance.RotateIfinishNomal();
                                    string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                                    TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                    StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE));
                                }
                            }
                            else
                            {
                                isCusHungry = true;
                                GameSetting.OnPauseGame();
                                TopBar.instance.RotateIfinishNomal();
                                string goalText = OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                                TopBar.instance.NoteIsfinish.text = string.Format(goalText, 0);
                                StartCoroutine(OnShowGameLost(1));
                            }
                        }
                        else if ((GameSetting.CUS_NUM) == 0 && !GameSetting.isHungry)
                        {
                            CloseGame();
                            _LockClick.SetActive(true);
                            GameSetting.isNeedTimer = true;
                            StartCoroutine(EndgameLevelTime(3));
                        }
                    }
                }
                break;
            case 2:
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += 0.1f;
                    if (countSeconds >= 1)
                    {
                        GameSetting.CUS_NUM -= 1;
                        TopBar.instance.TimeProgress();

                        countSeconds = 0;
                    }
                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                    if (GameSetting.CUS_NUM == 0)
                    {
                        CloseGame();
                        _LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        StartCoroutine(EndgameLevelTime(3));
                    }
                }
                break;

        }
    }

    /// <summary>
    /// Maps a goal type to its localized text by a fixed key; any type without a key returns null.
    /// CountDownTimer asks only for NO_BURN, NO_CUSTOMER_LEAVE and NO_RECYLE, each of which has a
    /// key.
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

    #region --- TUTORIAL

    /// <summary>
    /// Win path used from the tutorial. It starts the same win sequence as EndGame, but without
    /// pausing the game or checking a goal.
    /// </summary>
    public void OnShowGameWin()
    {
        GameSetting.DestroyAllCus();
        ObjCharacter.CharHappy();
        _LockClick.SetActive(true);
        StartCoroutine(startAnimGameWin());
        _endGame = true;
    }
    #endregion

    //Check_Star_DT
    bool onCheckStar()
    {
        // Star rating from the level's goal value: below STAR2 gives 1, STAR3 or more gives 3, and
        // anything between gives 2. With STAR2 at 100 and STAR3 at 150, a value of 80 gives 1, 120
        // gives 2 and 150 gives 3. Each type reads the same value that EndGame compares with
        // STAR1.
        int star = 0;
        switch (GameSetting.Type_Level)
        {
            case 1:
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 2:
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 3:
                if (GameSetting.Current_Likes < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Likes >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 4:
                if (GameSetting.Current_Dishes < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Dishes >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 5:

                if (GameSetting.Current_Coins < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 6:
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 7:
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 8:
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 9:
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 10:
                if (GameSetting.Current_Likes < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Likes >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 11:
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 12:
                if (GameSetting.Current_Likes < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Likes >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 13:
                if (GameSetting.Current_Likes < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Likes >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 14:
                if (GameSetting.Current_Dishes < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Dishes >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 15:
                if (GameSetting.Current_Likes < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Likes >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 16:
                if (GameSetting.Current_Dishes < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Dishes >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 17:
                if (GameSetting.Current_Dishes < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Dishes >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
            case 18:
                if (GameSetting.Current_Dishes < GameSetting.STAR2)
                    star = 1;
                else if (GameSetting.Current_Dishes >= GameSetting.STAR3)
                    star = 3;
                else
                    star = 2;
                break;
        }
        // Returns true when fewer than three stars were earned and false at three. An unknown type
        // leaves star at 0 and returns true.
        if (star < 3)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Appends six per-level counters after the three flags from SetUsingBoost, which gives nine
    /// entries on the first call; each further call appends six more.
    /// </summary>
    void AddUsingBoostGameplay()
    {
        GameSetting.LstUsingBoost.Add(GameSetting.Count_NMC.ToString());
        GameSetting.LstUsingBoost.Add(GameSetting.Count_NMT.ToString());
        GameSetting.LstUsingBoost.Add(GameSetting.Count_2nd.ToString());
        GameSetting.LstUsingBoost.Add(GameSetting.Count_Speed.ToString());
        GameSetting.LstUsingBoost.Add(GameSetting.Count_Pacitence.ToString());
        GameSetting.LstUsingBoost.Add(GameSupport.GameData.boostFastCook.ToString());
    }

    /// <summary>
    /// Sends one end-of-level event. gamewin and gamelost are 1 and 0 on a win, and 0 and the loss
    /// type on a loss.
    /// </summary>
    void sendTrackingEndlevel(int gamewin, int gamelost)
    {
        AddUsingBoostGameplay();
        // The customer id list and the boost list are serialized to JSON strings; for example, ids
        // 3 and 7 become [3,7].
        string _stringLstCusID = JsonConvert.SerializeObject(GameSetting.LstCusID);
        string _stringLstUsingBoost = JsonConvert.SerializeObject(GameSetting.LstUsingBoost);
        // Every value except level becomes a string through concatenation, so the three bools
        // arrive as "True" or "False". Coins_Level is the coins not earned from tips or combos:
        // 500 coins with 60 from tips and 40 from combos gives 400.
        MyFirebaseTracking.EndLevel(new Dictionary<string, object>
        {
            { "level", GameSetting.Num_Levels },
            { "XP", GameSetting.Current_XP + "" },
            { "Dishes", GameSetting.Current_Dishes + "" },
            { "Likes", GameSetting.Current_Likes + "" },
            { "Coins", GameSetting.Current_Coins + "" },
            { "Type_Level", GameSetting.Type_Level + "" },
            { "STAR1", GameSetting.STAR1 + "" },
            { "STAR2", GameSetting.STAR2 + "" },
            { "STAR3", GameSetting.STAR3 + "" },
            { "NumPlayLevel", PlayerPrefs.GetInt("CountPlayLevel")+ "" },
            { "ItemFire", isItemFire +  ""},
            { "ItemRecycle",isItemTrash +  "" },
            { "CusLeave",isCusHungry +  "" },
            { "LstCusID",_stringLstCusID +  "" },
            { "LstBoostUsingGameplay", _stringLstUsingBoost + "" },
            { "Coins_Tip", GameSetting.Coins_Tip + "" },
            { "Coins_Combo", GameSetting.Coins_Combo + "" },
            { "Coins_Level", (GameSetting.Current_Coins - (GameSetting.Coins_Tip + GameSetting.Coins_Combo)) + "" },
            { "GameWin", gamewin + "" },
            { "Gamelost", gamelost + "" },
        });
    }
}
