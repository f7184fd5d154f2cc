/*
 * Runs one restaurant level. It spawns customers on a random timer, routes taps to customers and
 * the character, and ticks a 0.1 s level clock that checks each level type's goal and failure
 * rule. A level ends with a win, a lose screen, or an offer to buy more customers or time. Most
 * state lives in the static GameSetting, which OnEnable and Start reset before play; CountTime
 * must then be called to start the clock. In count levels CusNum_Level holds the customers left to
 * spawn; in timer levels GameSetting.CUS_NUM holds the seconds left. Both the win and the lose
 * path report through sendTrackingEndlevel.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManage : Singleton<GameManage>
{
    /// <summary>
    /// Wait slot handed to each new customer in CreateCustomer. It rises by one per spawn and Start
    /// sets it back to 0, so the first three customers get 0, 1 and 2.
    /// </summary>
    public int IndexCustomerWait = 0;

    /// <summary>
    /// Must be zero for count levels to end in CountDownTimer; nothing in this class changes it.
    /// </summary>
    public int CountCoinsTip = 0;

    /// <summary>
    /// Seconds that must pass since the last spawn before Update spawns again. It starts at 0, so
    /// the first customer appears on the first eligible frame; after that each spawn draws a new
    /// value between GameSetting.TimeInitCusMin and TimeInitCusMax.
    /// </summary>
    [Header("Customer")]
    [SerializeField]
    private float TimeCreateCustomer = 0;

    /// <summary>
    /// Index into ObjCustomerPrefab of the next prefab to spawn. OnEnable picks a random start and
    /// CreateCustomer steps it round-robin.
    /// </summary>
    [SerializeField]
    private int Cus_Index;

    /// <summary>
    /// Customer prefabs, spawned in turn starting from Cus_Index; with three prefabs and a start of
    /// 2 the order is 2, 0, 1, 2.
    /// </summary>
    public GameObject[] ObjCustomerPrefab;
    public GameObject LstCustomer;
    /// <summary>
    /// Seconds since the last spawn, grown in Update and reset to 0 in CreateCustomer and Start.
    /// </summary>
    public float time;

    [Header("Choose Target")]
    public List<int> ListId;

    public List<TypeMovePos> ListTypePos;
    public TypeMovePos TypePos;

    [Header("Customer")]
    public bool IsSelectedCustomer;
    /// <summary>
    /// Customer that the next MoveCustomer call sends, picked by SelectCustomer. During the
    /// tutorial CreateCustomer also sets it to each new customer.
    /// </summary>
    public CustomerObject ObjCustomerCurrentSelect;
    public CustomerObject ObjCus; // Move Character
    public int CurrentIndexTouch;
    /// <summary>
    /// Sequence number passed as the second argument to InitDataCustomerObject; it wraps from
    /// Max_Cus back to 2 (see CreateCustomer).
    /// </summary>
    public int CountCusTus = 0;

    [Header("Character")]
    public CharacterObject ObjCharacter;
    /// <summary>
    /// Set once any customer has been moved by MoveCustomer; Start clears it.
    /// </summary>
    public bool IsHaveCustomer = false;
    /// <summary>
    /// Guard for end-of-level logic: CountDownTimer checks it before calling EndGame and before its
    /// failure handling. EndGame sets it on every outcome, win or not.
    /// </summary>
    public bool _endGame = false;

    [Header("Hướng dẫn")]
    public GameObject Tutorial;

    public Transform canvas;

    [Space]
    [SerializeField]
    public GameObject you, win, LockClick, starWin, DoorL, DoorR;

    #region "Gameplay handle"

    /// <summary>
    /// Cooking stations. CloseGame and OpenGame lock and unlock fixed slots by index, so the scene
    /// order of this list must match those indices.
    /// </summary>
    public List<ItemClick> LstItemClick;
    /// <summary>
    /// Item images whose sprites LoadItem sets from upgrade levels; restaurants 3 and 4 both fill
    /// indices 0 to 9.
    /// </summary>
    public Image[] LstItem;
    public List<PlayYummy> LstYummy;

    #endregion "Gameplay"

    /// <summary>
    /// Shows the remaining customer count in the top bar for count levels and marks the bar closed
    /// once none are left to spawn. Timer level types are left untouched, since their CUS_NUM is a
    /// clock.
    /// </summary>
    public void SetCusnumTopbar()
    {
        switch (GameSetting.Type_Level)
        {
            case 1:
            case 3:
            case 4:
            case 5:
            case 9:
            case 11:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
                if (CusNum_Level == 0)
                {
                    TopBar.instance.ShowCloseCus(true);
                }
                TopBar.instance.txtCUS_NUM.text = CusNum_Level.ToString();
                break;
        }
    }

    /// <summary>
    /// Runs before Start when the object is enabled. It picks a random first prefab, makes the
    /// first spawn immediate and, for count levels, copies the level's customer quota so
    /// CreateCustomer can count it down; CUS_NUM 12 gives twelve spawns before CusNum_Level reaches
    /// 0.
    /// </summary>
    private void OnEnable()
    {
        CountCusTus = 0;
        // The integer overload of Random.Range excludes the upper bound, so the result is always a
        // valid prefab index.
        Cus_Index = UnityEngine.Random.Range(0, ObjCustomerPrefab.Length);

        TimeCreateCustomer = 0;
        switch (GameSetting.Type_Level)
        {      
            case 1: //Food chain                   
            case 3: //Liked Dish                    
            case 4: //Dish                          
            case 5: //Coins&Hungry output        
            case 9: //Coins non-output           
            case 11://Liked non-output          
            case 13://Liked&Hungry                    
            case 14://Dish&Hungry              
            case 15://Liked&Dish
            case 16://Liked&Dish&Hungry
            case 17://Dish&Hungry
                           
                CusNum_Level = GameSetting.CUS_NUM;
                break;
        }

        // Fresh lists on each enable, so customers from an earlier run do not count in the end
        // checks that test LstCustomerCreate.Count.
        GameSetting.LstCustomerCreate = new List<CustomerObject>();
        GameSetting.LstCustomerComplete = new List<CustomerObject>();

        LoadItem();

        GameSetting.isPlayGame = false;
        GameSetting.isPauseGame = false;
    }

    #region "External effect"

    [SerializeField] private SelfDestroy[] LstUpgradeEffect;

    [SerializeField] private UIEffectItem[] LstEffectItem;

    /// <summary>
    /// Applies shop upgrades to the scene for restaurants 3 and 4. Each pending upgrade flag plays
    /// its item effect and shows its upgrade effect, then is cleared so a later enable does not
    /// replay it. Item sprites are then loaded by name from the restaurant's bundle, the name being
    /// a prefix plus the stored upgrade level: "sfpan_fish_" with level 2 gives "sfpan_fish_2".
    /// Other restaurant IDs change nothing here.
    /// </summary>
    protected void LoadItem()
    {
        GameSetting.isOpenEfeectTimeEnd = false;
        switch (GameSetting.IDRestaurant)
        {
            case 3:
                //========External effect==============
                if (GameSetting.isUpgradeFish)
                {
                    LstEffectItem[0].OnPlayEffectUpgrade();
                    LstUpgradeEffect[0].gameObject.SetActive(true);
                    GameSetting.isUpgradeFish = false;
                }

                if (GameSetting.isUpgradePanFish)
                {
                    LstEffectItem[1].OnPlayEffectUpgrade();
                    LstUpgradeEffect[1].gameObject.SetActive(true);
                    GameSetting.isUpgradePanFish = false;
                }

                if (GameSetting.isUpgradeFishVegie)
                {
                    LstEffectItem[2].OnPlayEffectUpgrade();
                    LstUpgradeEffect[2].gameObject.SetActive(true);
                    GameSetting.isUpgradeFishVegie = false;
                }

                if (GameSetting.isUpgradeFishSauce)
                {
                    LstEffectItem[3].OnPlayEffectUpgrade();
                    LstUpgradeEffect[3].gameObject.SetActive(true);
                    GameSetting.isUpgradeFishSauce = false;
                }

                if (GameSetting.isUpgradeLobster)
                {
                    LstEffectItem[4].OnPlayEffectUpgrade();
                    LstUpgradeEffect[4].gameObject.SetActive(true);
                    GameSetting.isUpgradeLobster = false;
                }

                if (GameSetting.isUpgradePanLobster)
                {
                    LstEffectItem[5].OnPlayEffectUpgrade();
                    LstUpgradeEffect[5].gameObject.SetActive(true);
                    GameSetting.isUpgradePanLobster = false;
                }

                if (GameSetting.isUpgradeLemon)
                {
                    LstEffectItem[6].OnPlayEffectUpgrade();
                    LstUpgradeEffect[6].gameObject.SetActive(true);
                    GameSetting.isUpgradeLemon = false;
                }

                if (GameSetting.isUpgradeSalad)
                {
                    LstEffectItem[7].OnPlayEffectUpgrade();
                    LstUpgradeEffect[7].gameObject.SetActive(true);
                    GameSetting.isUpgradeSalad = false;
                }

                if (GameSetting.isUpgradeCoca)
                {
                    LstEffectItem[8].OnPlayEffectUpgrade();
                    LstUpgradeEffect[8].gameObject.SetActive(true);
                    GameSetting.isUpgradeCoca = false;
                }

                if (GameSetting.isUpgradeSoup)
                {
                    LstEffectItem[9].OnPlayEffectUpgrade();
                    LstUpgradeEffect[9].gameObject.SetActive(true);
                    GameSetting.isUpgradeSoup = false;
                }

                //==========Increased=========
                //-----Delicious fish--------
                LstItem[0].sprite = ManageSprite.LstSprSFFish[3];
                LstItem[0].SetNativeSize();

                LstItem[1].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfpan_fish_" + GameSetting
                    .Pan_Fish_Up);
                LstItem[0].SetNativeSize();

                LstItem[2].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfvegie_" + GameSetting
                    .Fish_Vegie_Up);
                LstItem[0].SetNativeSize();

                LstItem[3].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsauce_" + GameSetting
                    .Fish_Sauce_Up);
                LstItem[0].SetNativeSize();

                //=======Delicious Lobster=======
                LstItem[4].sprite = ManageSprite.LstSprSFLobster[3];
                LstItem[0].SetNativeSize();

                LstItem[5].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfpan_lobster_" + GameSetting
                    .Pan_Lobster_Up);
                LstItem[0].SetNativeSize();

                LstItem[6].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflemon_" + GameSetting
                    .Lobster_Lemon_Up);
                LstItem[0].SetNativeSize();

                LstItem[7].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsalad_" + GameSetting
                    .Lobster_Salad_Up);
                LstItem[0].SetNativeSize();

                //=======Sous and coca========
                LstItem[8].sprite = ManageSprite.LstSprSFSoup[1];
                LstItem[0].SetNativeSize();

                LstItem[9].sprite = ManageSprite.LstSprSFCoca[2];
                LstItem[0].SetNativeSize();
                break;

            case 4:

                //========External effect==============
                if (GameSetting.isUpgradeBittet)
                {
                    LstEffectItem[0].OnPlayEffectUpgrade();
                    LstUpgradeEffect[0].gameObject.SetActive(true);
                    GameSetting.isUpgradeBittet = false;
                }

                if (GameSetting.isUpgradePanBitet)
                {
                    LstUpgradeEffect[1].gameObject.SetActive(true);
                    GameSetting.isUpgradePanBitet = false;
                }

                if (GameSetting.isUpgradeMangtay)
                {
                    LstEffectItem[1].OnPlayEffectUpgrade();
                    LstUpgradeEffect[2].gameObject.SetActive(true);
                    GameSetting.isUpgradeMangtay = false;
                }

                if (GameSetting.isUpgradeBap)
                {
                    LstEffectItem[2].OnPlayEffectUpgrade();
                    LstUpgradeEffect[3].gameObject.SetActive(true);
                    GameSetting.isUpgradeBap = false;
                }

                if (GameSetting.isUpgradeBitetSauce)
                {
                    LstEffectItem[3].OnPlayEffectUpgrade();
                    LstUpgradeEffect[4].gameObject.SetActive(true);
                    GameSetting.isUpgradeBitetSauce = false;
                }

                if (GameSetting.isUpgradeDuiga)
                {
                    LstEffectItem[4].OnPlayEffectUpgrade();
                    LstUpgradeEffect[5].gameObject.SetActive(true);
                    GameSetting.isUpgradeDuiga = false;
                }
                if (GameSetting.isUpgradePanDuiga)
                {
                    LstUpgradeEffect[6].gameObject.SetActive(true);
                    GameSetting.isUpgradePanDuiga = false;
                }
                if (GameSetting.isUpgradeKhoaitay)
                {
                    LstEffectItem[5].OnPlayEffectUpgrade();
                    LstUpgradeEffect[7].gameObject.SetActive(true);
                    GameSetting.isUpgradeKhoaitay = false;
                }

                if (GameSetting.isUpgradeRau)
                {
                    LstEffectItem[6].OnPlayEffectUpgrade();
                    LstUpgradeEffect[8].gameObject.SetActive(true);
                    GameSetting.isUpgradeRau = false;
                }

                if (GameSetting.isUpgradeDuigaSauce)
                {
                    LstEffectItem[7].OnPlayEffectUpgrade();
                    LstUpgradeEffect[9].gameObject.SetActive(true);
                    GameSetting.isUpgradeDuigaSauce = false;
                }

                if (GameSetting.isUpgradeMayruou)
                {
                    LstEffectItem[8].OnPlayEffectUpgrade();
                    LstUpgradeEffect[10].gameObject.SetActive(true);
                    GameSetting.isUpgradeMayruou = false;
                }

                if (GameSetting.isUpgradePotSoup)
                {
                    LstEffectItem[9].OnPlayEffectUpgrade();
                    LstUpgradeEffect[11].gameObject.SetActive(true);
                    GameSetting.isUpgradePotSoup = false;
                }

                //==========Increased=========
                LstItem[0].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shmayruou_" + GameSetting
                    .Machine_Votka_Up);
                LstItem[0].SetNativeSize();

                LstItem[1].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_" + GameSetting
                .Bittet_Up);
                LstItem[0].SetNativeSize();

                LstItem[2].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shmangtay_" + GameSetting
                .Mangtay_Up);
                LstItem[0].SetNativeSize();

                LstItem[3].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbap_" + GameSetting
                .Bap_Up);
                LstItem[0].SetNativeSize();

                LstItem[4].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsauce_" + GameSetting
                .SotBittet_Up);
                LstItem[0].SetNativeSize();

                LstItem[5].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_" + GameSetting
                .Duiga_Up);
                LstItem[0].SetNativeSize();

                LstItem[6].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkhoaitay_" + GameSetting
                .Khoaitay_Up); ;
                LstItem[0].SetNativeSize();

                LstItem[7].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shlectuce_" + GameSetting
                .Rauga_Up);
                LstItem[0].SetNativeSize();

                LstItem[8].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shketchup_" + GameSetting
                .Tuongot_Up);
                LstItem[0].SetNativeSize();

                LstItem[9].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shnoisoup_" + GameSetting
                .Pot_Soup_Up);
                LstItem[0].SetNativeSize();
                break;
        }
    }

    #endregion "External effect"

    /// <summary>
    /// Clears the per-level score counters and failure flags that the end checks and tracking read.
    /// Start calls it so each level begins at zero.
    /// </summary>
    private void ResetData()
    {
        GameSetting.isHungry = false;
        GameSetting.isItemFire = false;
        GameSetting.isItemRecebin = false;
        GameSetting.Current_Coins = 0;
        GameSetting.Current_Dishes = 0;
        GameSetting.Current_Likes = 0;
        GameSetting.Coins_Tip = 0;
        GameSetting.Coins_Combo = 0;
    }

    #region "Using Boost In Gameplay"

    /// <summary>
    /// Each of these three helpers turns one boost flag into 1 or 0 for the tracking list.
    /// </summary>
    private int BoostNofire()
    {
        if (GameSetting.isNofire)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    private int BoostNoTimer()
    {
        if (GameSetting.isNoTimer)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    private int BoostNoPrice()
    {
        if (GameSetting.isNoPrice)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Builds the tracking list with the three pre-level boost flags as "1" or "0" strings, in the
    /// order no-fire, no-timer, no-price. AddUsingBoostGameplay appends six counts at level end, so
    /// after one tracking call the list holds nine entries with these three first.
    /// </summary>
    private void SetUsingBoost()
    {
        GameSetting.LstUsingBoost = new List<string>();
        GameSetting.LstUsingBoost.Add(BoostNofire().ToString());
        GameSetting.LstUsingBoost.Add(BoostNoTimer().ToString());
        GameSetting.LstUsingBoost.Add(BoostNoPrice().ToString());
    }

    #endregion "Using Boost In Gameplay"

    /// <summary>
    /// Resets per-level state after OnEnable. It does not start the clock, which waits for
    /// CountTime.
    /// </summary>
    void Start()
    {
        ResetData();

        IndexCustomerWait = 0;
        time = 0;
        IsHaveCustomer = false;
        IsSelectedCustomer = false;
        GameSetting.LstCusID = new List<int>();
        GameSetting.ResetCountUsingBoost();

        SetUsingBoost();
    }

    /// <summary>
    /// Starts CountDownTimer at once and then every 0.1 s until StopCountTimes cancels it; the
    /// second counter in CountDownTimer assumes this 0.1 s step.
    /// </summary>
    public void CountTime()
    {
        InvokeRepeating("CountDownTimer", 0, 0.1f);
    }

    #region Create Customer

    /// <summary>
    /// Spawns customers on a timer once the game has started. Nothing spawns during the tutorial,
    /// while paused, or while GameSetting.CountPointNull is 6 or more; CreateCustomer adds one to
    /// that count per spawn. Spawning also stops once CheckTypeLevel returns 0 or less, meaning no
    /// quota left in count levels or no seconds left in timer levels.
    /// </summary>
    private void Update()
    {
        if (TutorialHC.Instance != null || !GameSetting.isStartGame || GameSetting.isOnPause || GameSetting
            .CountPointNull >= 6)
        {
            return;
        }

        time += Time.deltaTime;
        if (CheckTypeLevel() > 0)
        {
            if (time >= TimeCreateCustomer)
            {
                CreateCustomer();

                // The next delay is drawn after the spawn, so gaps vary: with a min of 3 and a max
                // of 6, the next customer comes 3 to 6 s after the last.
                TimeCreateCustomer = UnityEngine.Random.Range(GameSetting.TimeInitCusMin, GameSetting.TimeInitCusMax);
            }
        }
    }

    /// <summary>
    /// Customers still to spawn in count levels. OnEnable sets it from CUS_NUM, each spawn lowers
    /// it, and 0 is one of the conditions for ending those levels.
    /// </summary>
    public int CusNum_Level = 0;

    /// <summary>
    /// Returns what remains for the current level: the spawn quota in count levels, or the seconds
    /// left (CUS_NUM) in timer levels. Update keeps spawning while it is above 0.
    /// </summary>
    private int CheckTypeLevel()
    {
        if (CheckTimesInitCus())
        {
            return CusNum_Level;
        }
        return GameSetting.CUS_NUM;
    }

    /// <summary>
    /// Slides DoorR open over Common.TimeWalkCus seconds, to a local position chosen for the iPad
    /// or the default layout, then schedules the close. With TimeWalkCus 1 the door opens during
    /// the first second, starts closing at 2 s and is shut at 3 s.
    /// </summary>
    public void OpenDoor()
    {
        if (GameSetting.isSceneIPAD)
        {
            iTween.MoveTo(DoorR, iTween.Hash("position", new Vector3(-530f, 240.6f, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));
        }
        else
        {
            iTween.MoveTo(DoorR, iTween.Hash("position", new Vector3(-516f, 9.6f, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));
        }

        StartCoroutine(CloseDoor(Common.TimeWalkCus * 2));
    }

    /// <summary>
    /// After the given delay, moves DoorR back to the closed local position for the same layout,
    /// taking the same time it took to open.
    /// </summary>
    private IEnumerator CloseDoor(float delay)
    {
        yield return new WaitForSeconds(delay);

        if (GameSetting.isSceneIPAD)
        {
            iTween.MoveTo(DoorR, iTween.Hash("position", new Vector3(-352.6f, 240.6f, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));
        }
        else
        {
            iTween.MoveTo(DoorR, iTween.Hash("position", new Vector3(-353.3f, 9.6f, 0), "islocal", true, "time", Common.TimeWalkCus, "easetype", iTween.EaseType.linear));
        }
    }

    /// <summary>
    /// True for count levels; false for timer level types 2, 6, 7, 8, 10, 12 and 18, whose CUS_NUM
    /// counts seconds instead of customers. Any type not listed is treated as a count level.
    /// </summary>
    public bool CheckTimesInitCus()
    {
        switch (GameSetting.Type_Level)
        {
            case 2:
            case 6:
            case 7:
            case 8:
            case 10:
            case 12:
            case 18:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Spawns one customer from the pool and registers it. In timer levels no customer is created
    /// once five or fewer seconds are left: CUS_NUM 5 returns here, 6 spawns. Otherwise it resets
    /// the spawn timer, passes the wait slot and sequence number to the customer, and advances the
    /// prefab index, which wraps to 0 after the last prefab.
    /// </summary>
    public void CreateCustomer()
    {
        if (!CheckTimesInitCus() && GameSetting.CUS_NUM <= 5)
        {
            return;
        }

        Common.IsFinishMoveToWaitPosition = false;

        time = 0;
        CountCusTus += 1;
        // The sequence number wraps to 2, not 1, after passing Max_Cus; with Max_Cus 4 the numbers
        // run 1, 2, 3, 4, 2, 3, 4.
        if (CountCusTus > GameSetting.Max_Cus)
        {
            CountCusTus = 2;
        }
        CustomerObject _tempObjCustomer =
            ObjectPoolExtensions.Spawn(ObjCustomerPrefab[Cus_Index], LstCustomer.transform).GetComponent<CustomerObject>();
        _tempObjCustomer.InitDataCustomerObject(IndexCustomerWait, CountCusTus);
        // Tutorial steps act on the newest customer, so it is preselected here.
        if(TutorialHC.Instance != null)
        {
            ObjCustomerCurrentSelect = _tempObjCustomer;
        }

        // Listed for the end checks in CountDownTimer and the wind-down in EndgameLevelTime.
        GameSetting.LstCustomerCreate.Add(_tempObjCustomer);

        IndexCustomerWait += 1;
        Cus_Index += 1;
        if (Cus_Index == ObjCustomerPrefab.Length)
        {
            Cus_Index = 0;
        }
        // One less in the spawn quota and one more in the count that Update caps at 6.
        CusNum_Level -= 1;
        GameSetting.CountPointNull++;
    }

    #endregion Create Customer

    /// <summary>
    /// First half of a two-step tap: remembers the customer until MoveCustomer sends it.
    /// </summary>
    public void SelectCustomer(CustomerObject ObjCustomer)
    {
        IsSelectedCustomer = true;
        ObjCustomerCurrentSelect = ObjCustomer;
    }

    /// <summary>
    /// Sends the selected customer toward MoveTarget at the touched index. Without a prior
    /// SelectCustomer the call does nothing. It also clears the selection, so each move needs a
    /// fresh selection. The customer's status popup is hidden before it starts moving.
    /// </summary>
    public void MoveCustomer(int index, Target MoveTarget, Transform target)
    {
        if (IsSelectedCustomer)
        {
            IsHaveCustomer = true;
            IsSelectedCustomer = false;
            CurrentIndexTouch = index;

            ObjCustomerCurrentSelect.CurrentIndexTouch = CurrentIndexTouch;
            ObjCustomerCurrentSelect.MoveTarget = MoveTarget;
            ObjCustomerCurrentSelect.StatusPopup.SetActive(false);
            ObjCustomerCurrentSelect.MoveCustomer();
        }
    }

    /// <summary>
    /// Sends the player character to the touched index and target; unlike MoveCustomer it needs no
    /// selection first.
    /// </summary>
    public void MoveCharacter(int index, Target MoveTarget)
    {
        ObjCharacter.CurrentIndexTouch = index;
        ObjCharacter.MoveTarget = MoveTarget;
        ObjCharacter.MoveCharacter();
    }

    /// <summary>
    /// Closes a level by comparing its goal value with the one-star threshold STAR1: coins for
    /// types 1, 2, 5, 6, 7, 8, 9 and 11, dishes for 4, 14, 16, 17 and 18, likes for 3, 10, 12, 13
    /// and 15. Reaching STAR1 starts the win sequence. Falling short offers more customers in count
    /// levels or more time in timer levels. Customers are cleared and the game paused first, and
    /// _endGame is set whatever the outcome.
    /// </summary>
    public void EndGame()
    {
        GameSetting.DestroyAllCus();
        GameSetting.OnPauseGame();
        switch (GameSetting.Type_Level)
        {
            case 1:
            case 5:
            case 9:
            case 11:

                // With STAR1 at 300, 310 coins wins and 290 opens the buy-customers offer.
                if (GameSetting.Current_Coins >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyCus();
                }
                break;

            case 4:
            case 14:
            case 16:
            case 17:
                if (GameSetting.Current_Dishes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyCus();
                }
                break;

            case 3:
            case 13:
            case 15:
                if (GameSetting.Current_Likes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyCus();
                }
                break;

            //Timer Gamewin
            case 6:
            case 7:
            case 8:
                if (GameSetting.Current_Coins >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyTimer();
                }
                break;

            case 18:
                if (GameSetting.Current_Dishes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyTimer();
                }
                break;

            case 10:
            case 12:
                if (GameSetting.Current_Likes >= GameSetting.STAR1)
                {
                    ObjCharacter.CharHappy();
                    LockClick.SetActive(true);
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
                    LockClick.SetActive(true);
                    StartCoroutine(startAnimGameWin());
                    _endGame = true;
                }
                else
                {
                    InitNeedBuyTimer();
                }
                break;
        }

        _endGame = true;
    }

    public void StopCountTimes()
    {
        CancelInvoke("CountDownTimer");
    }

    /// <summary>
    /// Debug helper. ID 1 sets coins, dishes and likes to the three-star value and runs the win
    /// sequence, but only when the gameplay UI exists. ID 2 goes straight to the lose screen with
    /// loss type 1. Other IDs do nothing.
    /// </summary>
    public void TestButton(int ID)
    {
        switch (ID)
        {
            case 1:
                if (UIGamePlayHandle.Instance)
                {
                    GameSetting.Current_Coins = GameSetting.STAR3;
                    GameSetting.Current_Dishes = GameSetting.STAR3;
                    GameSetting.Current_Likes = GameSetting.STAR3;

                    ObjCharacter.CharHappy();
                    LockClick.SetActive(true);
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
    /// First part of the win sequence. After 2.5 s it sets the exposed MusicVol mixer value to -80
    /// dB, the mixer floor, flags the win, shows the star effect and frees input. It then hands on
    /// to InitGameWin, so the win panel appears about 4 s after the call.
    /// </summary>
    IEnumerator startAnimGameWin()
    {
        yield return new WaitForSeconds(2.5f);
        AudioManage.instance.ManageSound.SetFloat("MusicVol", -80);
        GameSetting.isGamewin = true;
        starWin.SetActive(true);
        LockClick.SetActive(false);
        StartCoroutine(InitGameWin(1.5f));
    }

    private void PlayParticle()
    {
        starWin.SetActive(true);
    }

    /// <summary>
    /// Shows the "you" and "win" objects and sets the win flag; EndAnim hides the same two objects.
    /// </summary>
    private void PlayAnim()
    {
        GameSetting.isGamewin = true;
        you.SetActive(true);
        win.SetActive(true);
    }

    private void EndAnim()
    {
        you.SetActive(false);
        win.SetActive(false);
    }

    /// <summary>
    /// Second part of the win sequence: reports a win to tracking, stops the clock, clears
    /// customers and opens the win panel. isNeedTimer, which the clock-out path sets, is cleared
    /// here.
    /// </summary>
    private IEnumerator InitGameWin(float timewaits)
    {
        yield return new WaitForSeconds(timewaits);
        GameSetting.isNeedTimer = false;
        sendTrackingEndlevel(1, 0);
        starWin.SetActive(false);
        StopCountTimes();
        GameSetting.DestroyAllCus();
        UIGamePlayHandle.Instance.gameWin.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.gameWin.ShowGamewin();
    }

    /// <summary>
    /// Opens the offer for extra customers; type selects the popup variant.
    /// </summary>
    public void InitNeedBuyCus(GameSupport.NEED_BOOST_TYPE type = GameSupport.NEED_BOOST_TYPE.NORMAL)
    {
        UIGamePlayHandle.Instance.needBuyCus.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.needBuyCus.ShowNeedCus(type);
    }

    /// <summary>
    /// Clears customers first, then opens the offer for extra time.
    /// </summary>
    public void InitNeedBuyTimer(GameSupport.NEED_BOOST_TYPE type = GameSupport.NEED_BOOST_TYPE.NORMAL)
    {
        GameSetting.DestroyAllCus();
        UIGamePlayHandle.Instance.needBuyTimes.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.needBuyTimes.ShowNeedTime(type);
    }

    /// <summary>
    /// Shows the lose screen unless GameSetting.isPauseGame is set. It stops the music, reports the
    /// loss type to tracking, hides the character, stops the clock and clears customers, in that
    /// order.
    /// </summary>
    public void InitGameLose(int typelost)
    {
        if (GameSetting.isPauseGame)
        {
            return;
        }

        AudioManage.instance.Music.Stop();
        sendTrackingEndlevel(0, typelost);
        ObjCharacter.gameObject.SetActive(false);
        StopCountTimes();
        GameSetting.DestroyAllCus();
        UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.gameLost.ShowGamelose();
    }

    /// <summary>
    /// Wind-down after the clock runs out. Customers seated or heading to the bar with no products
    /// left and not yet paid are paid out. Others with orders leave. Customers still at the start
    /// point are hidden and dropped. EndGame follows 3 s later, so the result appears about 6 s
    /// after the clock reaches zero.
    /// </summary>
    private IEnumerator EndgameLevelTime(float timewaits)
    {
        yield return new WaitForSeconds(timewaits);

        // Walks the list backwards because Remove shrinks it; removing entry i does not shift the
        // earlier indices still to visit.
        for (int i = GameSetting.LstCustomerCreate.Count - 1; i >= 0; i--)
        {
            Target target = GameSetting.LstCustomerCreate[i].MoveTarget;
            if (target == Target.TAKEACHAIR || target == Target.GOTOBAR)
            {
                // Seated or bar customers with every product served who have not yet paid are paid
                // out now instead of leaving.
                if (GameSetting.LstCustomerCreate[i].ProductID.Count == 0 && !GameSetting.LstCustomerCreate[i].isPayment)
                {
                    GameSetting.LstCustomerCreate[i].PaymentEndTime();
                }
                else
                {
                    GameSetting.LstCustomerCreate[i].ExitTimeLest(false);
                }
            }
            else if (GameSetting.LstCustomerCreate[i].MoveTarget == Target.START)
            {
                GameSetting.LstCustomerCreate[i].gameObject.SetActive(false);
                GameSetting.LstCustomerCreate.Remove(GameSetting.LstCustomerCreate[i]);
            }
        }

        // Invoke looks up EndGame by its name string, so renaming that method would stop this call
        // without a compile error.
        Invoke("EndGame", 3f);
    }

    /// <summary>
    /// Locks six fixed cooking stations per restaurant so nothing new can be started once the clock
    /// runs out; other restaurant IDs lock nothing. OpenGame must unlock the same indices.
    /// </summary>
    private void CloseGame()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 3:
                LstItemClick[16].IsLock = true;
                LstItemClick[17].IsLock = true;
                LstItemClick[20].IsLock = true;
                LstItemClick[21].IsLock = true;
                LstItemClick[22].IsLock = true;
                LstItemClick[23].IsLock = true;
                break;

            case 4:
                LstItemClick[9].IsLock = true;
                LstItemClick[10].IsLock = true;
                LstItemClick[15].IsLock = true;
                LstItemClick[16].IsLock = true;
                LstItemClick[17].IsLock = true;
                LstItemClick[18].IsLock = true;
                break;
        }
    }

    /// <summary>
    /// Undoes CloseGame on the same six slots for restaurants 3 and 4.
    /// </summary>
    public void OpenGame()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 3:
                LstItemClick[16].IsLock = false;
                LstItemClick[17].IsLock = false;
                LstItemClick[20].IsLock = false;
                LstItemClick[21].IsLock = false;
                LstItemClick[22].IsLock = false;
                LstItemClick[23].IsLock = false;
                break;

            case 4:
                LstItemClick[9].IsLock = false;
                LstItemClick[10].IsLock = false;
                LstItemClick[15].IsLock = false;
                LstItemClick[16].IsLock = false;
                LstItemClick[17].IsLock = false;
                LstItemClick[18].IsLock = false;
                break;
        }
    }

    /// <summary>
    /// Tenths of a second gathered by CountDownTimer; each full second lowers CUS_NUM and resets
    /// this to 0.
    /// </summary>
    private float countSeconds = 0f;

    /// <summary>
    /// Level clock, run every 0.1 s after CountTime, doing nothing while paused or in the tutorial.
    /// Count levels end once no customers are left to spawn or still listed and the tip counter is
    /// zero. Timer levels lower CUS_NUM once a second and start the wind-down when it reaches 0.
    /// Types with a rule (no burning, no recycling, no customer leaving) check a failure flag each
    /// tick. A first breach offers a chance popup; a breach after the chance was used leads to the
    /// lose screen.
    /// </summary>
    private void CountDownTimer()
    {
        if (GameSetting.isOnPause || TutorialHC.Instance != null)
        {
            return;
        }
        switch (GameSetting.Type_Level)
        {
            //-------End level with no counter
            case 1:   //Food chain versions
            case 3:   //Liked Dish
            case 4:   //Dish 
                // All four must hold: quota spent, no customer still listed, level not ended, tip
                // counter zero.
                if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && !_endGame && CountCoinsTip == 0)
                {
                    EndGame();
                }
                break;

            case 5:  //Coins&Hungry output
            case 13://Liked&Hungry
            case 14://Dish&Hungry  
                // A hungry customer leaving blocks the normal end, so the failure handling below
                // decides instead.
                if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && !_endGame && CountCoinsTip == 0
                    && !GameSetting.isHungry)
                {
                    EndGame();
                }
                if (GameSetting.isHungry && _endGame == false)
                {
                    // First breach: pause, show the goal in the top bar and open the chance popup
                    // 3.5 s later. isShowChane is set by that popup coroutine; once it is set,
                    // this branch no longer runs.
                    if (!GameSetting.isUsedChanceBoost)
                    {
                        if (!GameSetting.isShowChane)
                        {
                            GameSetting.OnPauseGame();
                            TopBar.instance.RotateIfinishNomal();
                            var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                            TopBar.instance.NoteIsfinish.text = string.Format(str, 0);

                            StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE));
                        }
                    }
                    else
                    {
                        // Chance already used: record the cause for tracking and go to the lose
                        // screen after 3.5 s.
                        isCusHungry = true;
                        GameSetting.OnPauseGame();
                        TopBar.instance.RotateIfinishNomal();
                        var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                        TopBar.instance.NoteIsfinish.text = string.Format(str, 0);

                        StartCoroutine(OnShowGameLost(1));
                    }
                }
                break;

            case 6:   //Cook without burning
                if (GameSetting.CUS_NUM > 0)
                {
                    // Ten ticks of 0.1 s make about one second; CUS_NUM 60 drops to 59 after
                    // roughly ten ticks, and the top bar is redrawn from the current value on
                    // every tick.
                    countSeconds += 0.1f;
                    if (countSeconds >= 1)
                    {
                        GameSetting.CUS_NUM--;

                        TopBar.instance.TimeProgress();

                        countSeconds = 0;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);

                    if (GameSetting.isItemFire && _endGame == false)
                    {
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            if (!GameSetting.isShowChane)
                            {
                                GameSetting.OnPauseGame();
                                StartCoroutine(TopBar.instance.RotateIfinish3());
                                var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_BURN);
                                TopBar.instance.NoteIsfinish.text = string.Format(str, 0);

                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_BURN));
                            }
                        }
                        else
                        {
                            isItemFire = true;
                            GameSetting.OnPauseGame();
                            StartCoroutine(TopBar.instance.RotateIfinish4());
                            var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_BURN);
                            TopBar.instance.NoteIsfinish.text = string.Format(str, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }
                    }

                    // This check sits inside the CUS_NUM > 0 block, so it runs only on the tick
                    // that takes CUS_NUM to 0. Later ticks skip the block, so the wind-down starts
                    // once. A fire breach at that moment blocks it and leaves the outcome to the
                    // failure path.
                    if (GameSetting.CUS_NUM == 0 && !GameSetting.isItemFire)
                    {
                        CloseGame();
                        LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        StartCoroutine(EndgameLevelTime(3f));
                    }
                }
                break;

            case 7://Cook without moving table
                // Same countdown as type 6, with the recycle flag as the failure rule.
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += 0.1f;
                    if (countSeconds >= 1)
                    {
                        GameSetting.CUS_NUM--;

                        TopBar.instance.TimeProgress();

                        countSeconds = 0;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);

                    if (GameSetting.isItemRecebin && _endGame == false)
                    {
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            if (!GameSetting.isShowChane)
                            {
                                GameSetting.OnPauseGame();
                                StartCoroutine(TopBar.instance.RotateIfinish());
                                var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                                TopBar.instance.NoteIsfinish.text = string.Format(str, 0);

                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_RECYLE));
                            }
                        }
                        else
                        {
                            isItemTrash = true;
                            GameSetting.OnPauseGame();
                            StartCoroutine(TopBar.instance.RotateIfinish1());
                            var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                            TopBar.instance.NoteIsfinish.text = string.Format(str, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }                       
                    }

                    if (GameSetting.CUS_NUM == 0 && !GameSetting.isItemRecebin)
                    {
                        CloseGame();
                        LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        StartCoroutine(EndgameLevelTime(3f));
                    }
                }
                break;

            case 8://No customers allowed to leave
            case 12:
                // Timer levels 8 and 12 fail when a customer leaves hungry.
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += 0.1f;
                    if (countSeconds >= 1f)
                    {
                        GameSetting.CUS_NUM--;
                        TopBar.instance.TimeProgress();
                        countSeconds = 0;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);

                    if (GameSetting.isHungry && _endGame == false)
                    {
                        if (!GameSetting.isUsedChanceBoost)
                        {
                            if (!GameSetting.isShowChane)
                            {
                                GameSetting.OnPauseGame();
                                TopBar.instance.RotateIfinishNomal();
                                var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                                TopBar.instance.NoteIsfinish.text = string.Format(str, 0);

                                StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE));
                            }
                        }
                        else
                        {
                            isCusHungry = true;
                            GameSetting.OnPauseGame();
                            TopBar.instance.RotateIfinishNomal();
                            var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_CUSTOMER_LEAVE);
                            TopBar.instance.NoteIsfinish.text = string.Format(str, 0);
                            StartCoroutine(OnShowGameLost(1));
                        }                       
                    }

                    // Runs once, on the tick CUS_NUM reaches 0, and only if no hungry breach is
                    // pending.
                    if (GameSetting.CUS_NUM == 0 && !GameSetting.isHungry)
                    {
                        CloseGame();
                        LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        StartCoroutine(EndgameLevelTime(3f));
                    }
                }
                break;
                    // Count levels with the recycle rule: the end test also needs no recycle
                    // breach.
                    case 9:// end level non output food type 9
            case 15:
            case 16:
                            if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && !_endGame && CountCoinsTip == 0 && !GameSetting.isItemRecebin)
                {
                    EndGame();
                }
                if (GameSetting.isItemRecebin && _endGame == false)
                {
                    if (!GameSetting.isUsedChanceBoost)
                    {
                        if (!GameSetting.isShowChane)
                        {
                            GameSetting.OnPauseGame();
                            StartCoroutine(TopBar.instance.RotateIfinish());
                            var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                            TopBar.instance.NoteIsfinish.text = string.Format(str, 0);

                            StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_RECYLE));
                        }
                    }
                    else
                    {
                        isItemTrash = true;
                        GameSetting.OnPauseGame();
                        StartCoroutine(TopBar.instance.RotateIfinish1());
                        var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_RECYLE);
                        TopBar.instance.NoteIsfinish.text = string.Format(str, 0);

                        StartCoroutine(OnShowGameLost(1));
                    }
                }
                break;

            // Plain timer levels: no failure rule, only the countdown and the wind-down at 0.
            case 2: //End level by countdown time
            case 10:
            case 18:
                if (GameSetting.CUS_NUM > 0)
                {
                    countSeconds += 0.1f;
                    if (countSeconds >= 1)
                    {
                        GameSetting.CUS_NUM--;

                        TopBar.instance.TimeProgress();

                        countSeconds = 0;
                    }

                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                    if (GameSetting.CUS_NUM == 0)
                    {
                        CloseGame();
                        LockClick.SetActive(true);
                        GameSetting.isNeedTimer = true;
                        StartCoroutine(EndgameLevelTime(3f));
                    }
                }
                break;

            // Count levels with the no-burn rule: the end test also needs no fire breach.
            case 11://Cook without burning
            case 17:
                if (CusNum_Level == 0 && GameSetting.LstCustomerCreate.Count == 0 && !_endGame && CountCoinsTip == 0 && !GameSetting.isItemFire)
                {
                    EndGame();
                }
                if (GameSetting.isItemFire && _endGame == false)
                {
                    if (!GameSetting.isUsedChanceBoost)
                    {
                        if (!GameSetting.isShowChane)
                        {
                            GameSetting.OnPauseGame();
                            StartCoroutine(TopBar.instance.RotateIfinish3());
                            var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_BURN);
                            TopBar.instance.NoteIsfinish.text = string.Format(str, 0);

                            StartCoroutine(OnShowChancePopup(GameSupport.LEVEL_TYPE.NO_BURN));
                        }
                    }
                    else
                    {
                        isItemFire = true;
                        GameSetting.OnPauseGame();
                        StartCoroutine(TopBar.instance.RotateIfinish4());
                        var str = LevelScreen.instance.OnGetGoalDescription(GameSupport.LEVEL_TYPE.NO_BURN);
                        TopBar.instance.NoteIsfinish.text = string.Format(str, 0);

                        StartCoroutine(OnShowGameLost(1));
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Waits 3.5 s of real time, which keeps counting even if pausing stops scaled time. It then
    /// completes the top bar tween at once and opens the chance popup. Setting isShowChane
    /// afterwards stops CountDownTimer's first-breach branch from running again.
    /// </summary>
    private IEnumerator OnShowChancePopup(GameSupport.LEVEL_TYPE levelType)
    {
        yield return new WaitForSecondsRealtime(3.5f);
        TopBar.instance.tween.Kill(true);
        UIGamePlayHandle.Instance.OnShowChancePopup(levelType);
        GameSetting.isShowChane = true;
    }

    /// <summary>
    /// Same real-time delay, then the lose screen. _endGame is set after InitGameLose, so the
    /// clock's failure checks stop.
    /// </summary>
    private IEnumerator OnShowGameLost(int typelost)
    {
        yield return new WaitForSecondsRealtime(3.5f);
        InitGameLose(typelost);
        _endGame = true;
    }


    /// <summary>
    /// Win without the STAR1 check: clears customers and runs the same win sequence as EndGame.
    /// </summary>
    public void OnShowGameWin()
    {
        GameSetting.DestroyAllCus();
        ObjCharacter.CharHappy();
        LockClick.SetActive(true);
        StartCoroutine(startAnimGameWin());
        _endGame = true;
    }

    /// <summary>
    /// Returns true when the result is below three stars. The goal value follows the same coin,
    /// like and dish grouping as EndGame. Below STAR2 is one star, STAR3 or more is three, anything
    /// between is two. With STAR2 100, STAR3 200 and 150 coins the result is two stars, so it
    /// returns true. A type not listed keeps star at 0 and also returns true.
    /// </summary>
    private bool onCheckStar()
    {
        int star = 0;
        switch (GameSetting.Type_Level)
        {
            case 1:
            case 2:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                {
                    star = 1;
                }
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
                    star = 2;
                }
                break;

            case 3:
            case 10:
            case 12:
            case 13:
            case 15:
                if (GameSetting.Current_Likes < GameSetting.STAR2)
                {
                    star = 1;
                }
                else if (GameSetting.Current_Likes >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
                    star = 2;
                }
                break;

            case 4:
            case 14:
            case 16:
            case 17:
            case 18:
                if (GameSetting.Current_Dishes < GameSetting.STAR2)
                {
                    star = 1;
                }
                else if (GameSetting.Current_Dishes >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
                    star = 2;
                }
                break;
        }
        if (star < 3)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Appends the six in-level boost counts after the three flags from SetUsingBoost, keeping a
    /// fixed order in the tracked list.
    /// </summary>
    private void AddUsingBoostGameplay()
    {
        GameSetting.LstUsingBoost.Add(GameSetting.Count_NMC.ToString());
        GameSetting.LstUsingBoost.Add(GameSetting.Count_NMT.ToString());
        GameSetting.LstUsingBoost.Add(GameSetting.Count_2nd.ToString());
        GameSetting.LstUsingBoost.Add(GameSetting.Count_Speed.ToString());
        GameSetting.LstUsingBoost.Add(GameSetting.Count_Pacitence.ToString());
        GameSetting.LstUsingBoost.Add(GameSupport.GameData.boostFastCook.ToString());
    }

    /// <summary>
    /// Cause flags for tracking, set only on the lose-after-chance paths of CountDownTimer; they
    /// are sent as "True" or "False".
    /// </summary>
    private bool isItemFire = false;

    private bool isItemTrash = false;

    private bool isCusHungry = false;

    /// <summary>
    /// Reports the level result to Firebase tracking. Boost counts are appended first, then
    /// customer IDs and boosts are sent as JSON arrays such as [3,7]. Coins_Level is the coins
    /// earned minus tips and combos: 500 coins with a 40 tip and a 60 combo gives 400. gamewin is 1
    /// on a win, and gamelost holds the loss type, 0 on a win. NumPlayLevel reads 0 if the
    /// PlayerPrefs key is absent.
    /// </summary>
    private void sendTrackingEndlevel(int gamewin, int gamelost)
    {
        AddUsingBoostGameplay();

        var cusjson = JsonConvert.SerializeObject(GameSetting.LstCusID);
        var boostjson = JsonConvert.SerializeObject(GameSetting.LstUsingBoost);

        Dictionary<string, object> parameters = new Dictionary<string, object> {
        {"level", GameSetting.Num_Levels},
        {"XP", GameSetting.Current_XP.ToString()},
        {"Dishes",  GameSetting.Current_Dishes.ToString()},
        {"Likes",  GameSetting.Current_Likes.ToString()},
        {"Coins",  GameSetting.Current_Coins.ToString()},
        {"Type_Level",  GameSetting.Type_Level.ToString()},
        {"STAR1",  GameSetting.STAR1.ToString()},
        {"STAR2",  GameSetting.STAR2.ToString()},
        {"STAR3",  GameSetting.STAR3.ToString()},
        {"NumPlayLevel",  PlayerPrefs.GetInt("CountPlayLevel").ToString()},
        {"ItemFire",  isItemFire.ToString() ?? ""},
        {"ItemRecycle",  isItemTrash.ToString() ?? ""},
        {"CusLeave",  isCusHungry.ToString() ?? ""},
        {"LstCusID",  cusjson ?? ""},
        {"LstBoostUsingGameplay",  boostjson ?? ""},
        {"Coins_Tip",  GameSetting.Coins_Tip.ToString()},
        {"Coins_Combo",  GameSetting.Coins_Combo.ToString()},
        {"Coins_Level",  (GameSetting.Current_Coins - (GameSetting.Coins_Tip + GameSetting.Coins_Combo)).ToString()},
        {"GameWin", gamewin.ToString()},
        {"Gamelost", gamelost.ToString()},
        };
        MyFirebaseTracking.EndLevel(parameters);
    }
}
