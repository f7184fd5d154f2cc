/*
 * Moves one customer character through a restaurant scene and runs its whole visit. The customer
 * walks a route of map nodes, takes a free bar spot or chair, shows an order read from a SQLite
 * table, reacts to served dishes, may place an extra order, pays and walks out. MoveCustomer picks
 * a route array from Common, and ActionMove then steps along it with LeanTween tweens until a
 * CheckTargetAction handler decides the next leg from the route's last node.
 * GameSetting.IDRestaurant (1 to 4) selects the route tables, the manager singleton (GamePlay for
 * 1, GameManage otherwise) and the seat lists. Seats are shared with other customers through their
 * IsLock flags and the static GameSetting lists.
 */
using UnityEngine; 
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using System.Data;
using Mono.Data.Sqlite;
using Spine.Unity; 
using System.Linq;


/// <summary>
/// The object is deactivated when its COMPLETE route ends. On reactivation, OnEnable and then
/// InitDataCustomerObject or InitDataCusTus2 reset the per-visit state. Fields neither of them
/// touches, such as IndexLine, isAngry or StateMove, keep their values from the previous visit
/// until an arrival handler overwrites them.
/// </summary>
public class CustomerObject : MonoBehaviour
{
    #region DataBase
    /// <summary>
    /// Shared by both Cus_Order queries. Each query replaces the command and reader, and closes the
    /// reader before the connection. Neither is usable between calls, so always read them inside
    /// the method that ran the query.
    /// </summary>
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    /// <summary>
    /// Dish ids for this customer, read by ordinal from columns 2 to 5 of the matching Cus_Order
    /// row, where 0 means an empty slot. ID_Food1 and ID_Food2 form the first order
    /// (AddLstProductID). ID_Food3 and ID_FastFood form the optional extra order that
    /// CheckOrderExtra builds after the first one is served.
    /// </summary>
    public int ID_Food1;
    public int ID_Food2;
    public int ID_Food3;
    public int ID_FastFood;
    #endregion

    /// <summary>
    /// Read only by CusHappy and CusHappyDone. At the bar, 2 or 8 schedules playCamera half a
    /// second later. Seated, only 2 does.
    /// </summary>
    public int cusNumber;
    
    #region Khởi tạo
    public SkeletonAnimation ObjSkeleton;
    public RectTransform RtfCustomer;
    public RectTransform ObjCoinsTIP;
    public RectTransform ObjBG;
    /// <summary>
    /// Current leg of the visit. It picks the route table in GenerateListPosition* and NextPos*,
    /// and the branch a CheckTargetAction handler runs when the route ends. The usual sequence is
    /// START to the waiting node, then GOTOBAR or TAKEACHAIR, then DONTSERVE towards the exit, then
    /// COMPLETE, whose arrival deactivates the object.
    /// </summary>
    public Target MoveTarget = Target.START;
    public OrderType TypeOrder;

    public GameObject StatusPopup;
    public GameObject BubblePayment; 
    public StatusObject StatusObj;

    public bool isServe = false;
    /// <summary>
    /// Set true by StopSoundWalk when the customer reaches a seat. Cleared by PlessWaitDone,
    /// ExitTimeLest and OnEnable.
    /// </summary>
    public bool isOrder = false;
    /// <summary>
    /// Makes the extra-order check run only once per visit. The first CusHappyDone at the bar, or
    /// the first StartAnimationEating at a chair, starts CheckOrderExtra and sets this. Later calls
    /// schedule ReceiveFoodDone instead. OnEnable clears it.
    /// </summary>
    private bool isCheckOrderExtra;

    public Canvas _ObjCanvas;

    /// <summary>
    /// Map position of the spawn node. InitPostion starts the customer one Common.sizeWidth to the
    /// left of it, while InitDataCusTus2 puts the customer on the node itself.
    /// </summary>
    private Vector2 PosOrigin;
    /// <summary>
    /// Destination of the tween in flight, set by a NextPos* call just before
    /// StartActionMoveCustomer. UnPauseAnimation reuses it to restart an interrupted step toward
    /// the same node.
    /// </summary>
    private Vector2 WalkData;

    /// <summary>
    /// Both lists hold the dish ids of the order on show; for restaurant 1 these are the database
    /// ids minus one. OnEnable allocates fresh lists, AddLstProductID and CheckOrderExtra append to
    /// them, and CheckOrderExtra clears them first. LstIDFoodTemp is the working copy whose matched
    /// entries are set to -1 as dishes arrive.
    /// </summary>
    public List<int> ProductID;
    public List<int> LstIDFoodTemp;
    public int IndexCustomer = 0;
    public int ID_Cus = 0;

    /// <summary>
    /// _typePos is copied from the restaurant-1 bar spot or chair on arrival. _typeMovePos is
    /// copied from the ItemClick seat in restaurants 2 to 4.
    /// </summary>
    public TypePosChar _typePos;
    public TypeMovePos _typeMovePos;

    public RectTransform RtfStatus;

    #endregion

    /// <summary>
    /// At most one of these four is true while walking; they record the direction whose walk
    /// animation is already playing. CheckDirection restarts the "walk" animation only when the new
    /// direction's flag is false. AnimationPlay with keepDirection false clears all four, so the
    /// first step after any other animation restarts the walk.
    /// </summary>
    private bool isLeft = false;
    private bool isRight = false;
    private bool isDown = false;
    private bool isUp = false;

    private int count = 0;
    /// <summary>
    /// Index in LstPositionMove of the node being walked to. -1 means no step has started or the
    /// route has ended. CheckDirection pre-increments it, so after -1 the first step uses index 0,
    /// and it resets it to -1 when the index runs past the end.
    /// </summary>
    private int indexPos = 0;

    /// <summary>
    /// Map node numbers, not positions. CheckDirection compares nextPos with currentPos to choose
    /// the facing, then copies nextPos into currentPos and uses it for the sorting layer.
    /// </summary>
    private int currentPos = 0;
    private int nextPos = 0;
    public int idClick;
    /// <summary>
    /// LeanTween id of the current walk step. OnDisable cancels it so a deactivated customer's
    /// tween cannot run its completion callback.
    /// </summary>
    public int idMove;
    public int IDFlag;

    /// <summary>
    /// Route of map node numbers chosen by GenerateListPosition*. The array is taken from Common
    /// as-is. Its last element is the key the CheckTargetAction handlers switch on, so every route
    /// must have at least one node.
    /// </summary>
    private int[] LstPositionMove;

    private bool addFood = false;

    /// <summary>
    /// Row of the route table used for the current MoveTarget, so the same target can follow
    /// different paths. The START handlers set 0 to 3 for the seat they claim and 6 for leaving
    /// from the waiting node. DoneLest sets it to IndexLine for the exit route. COMPLETE routes
    /// ignore it and use row 0.
    /// </summary>
    public int CurrentIndexTouch;

    /// <summary>
    /// Seat claimed in restaurant 1 at the bar. _chairObj is the chair counterpart and _itemClick
    /// is the seat in restaurants 2 to 4. DoneLest releases whichever one the restaurant uses.
    /// </summary>
    private ProductObject _productObj;

    private ItemClick _itemClick;

    private ChairObject _chairObj;

    #region Sound
    public AudioSource _audio;
    /// <summary>
    /// Clip 0 is the walk loop (PlaySoundWalk) and clip 2 plays in CusHappyDone. StopSoundWalk
    /// plays clip 7 when the array holds exactly 8 clips; when it holds more, it picks 7 to 10,
    /// because Random.Range with ints excludes the upper bound.
    /// </summary>
    public AudioClip[] _audioClip;
    #endregion

    /// <summary>
    /// True from MoveCustomer until ActionMove finds the route exhausted. OnPauseAnimation and
    /// UnPauseAnimation freeze or resume the walk only while it is set.
    /// </summary>
    public bool IsMoving = false;

    /// <summary>
    /// Read by CheckStateAnim, where isSad wins over isAngry. Neither is written inside this class.
    /// </summary>
    public bool isSad;

    public bool isAngry;

    public bool isSelect;

    /// <summary>
    /// Cleared in OnEnable and set from ExitTimeLest's argument. When a DONTSERVE route ends, a
    /// true value is copied into GameSetting.isHungry.
    /// </summary>
    public bool isHungry;

    public bool isPlusHeart;

    /// <summary>
    /// Seat slot of this customer: 0 and 1 are the two bar spots, 2 to 5 the chairs. It picks the
    /// LstYummy entry, the ClickCoin id (IndexLine + 1 when seated) and, through DoneLest, the exit
    /// route row. For example, the chair with IndexLine 4 leaves on DONTSERVE row 4.
    /// </summary>
    public int IndexLine;

    protected Direction drtTemp;

    /// <summary>
    /// True when the customer was reparented under a chair or seat on arrival and false at the bar.
    /// DoneLest reads it to move a seated customer back under the LstCustomer container before
    /// walking out.
    /// </summary>
    protected bool StateMove;

    protected bool NotPlessWait;

    /// <summary>
    /// Reset to 0 in OnEnable and assigned outside this class. PlessWaitDone adds it to the
    /// ClickCoin only when positive; PaymentEndTime adds it unconditionally.
    /// </summary>
    public int PriceFood = 0;

    public int _coinsTIP;

    /// <summary>
    /// Spine mesh renderer. SetLayerMeshRender and the CheckTargetAction handlers mirror its
    /// sorting layer and order onto _ObjCanvas and StatusObj.ObjCanvas, so the order bubble draws
    /// at the same depth as the body.
    /// </summary>
    public MeshRenderer ObjMeshRenderer;

    private bool CheckPlayHi = false;

    public List<ProductObject> LstProduct;
    public List<ChairObject> LstChair;
    public List<ItemClick> LstItemClick;

    /// <summary>
    /// Set in PlessWaitDone: always when seated, and at the bar only when PriceFood is positive.
    /// Both InitData methods clear it.
    /// </summary>
    public bool isPayment = false;

    private bool isIndex1;

    private bool isIndex2 = false; 

    /// <summary>
    /// Number of dishes in the order currently on show, either 1 or 2. ServeProductDone and
    /// PlessWaitServeProductDone branch on it. StartAnimationEating sets it to 0, so dishes served
    /// while eating trigger no effect.
    /// </summary>
    public int randomType;

    /// <summary>
    /// ClickCoin component chosen on arrival: ObjCoinsTIP at the bar, BubblePayment when seated.
    /// Its id is set to the seat number (1 to 6), and payment code adds coins to it.
    /// </summary>
    public ClickCoin _clickCoins;

    /// <summary>
    /// Reads this customer's dish ids for the given level from the restaurant's Cus_Order table,
    /// then builds the order lists. If several rows match, the last one read wins. If none match,
    /// the four id fields keep their previous values.
    /// </summary>
    public void LoadInfoOrder(int idLevels, int idCus)
    {
        ConnectDB.Connect();

        string query = string.Empty;  

        // Only the table name is concatenated, because it varies with IDRestaurant (for example 2
        // gives "Cus_Order2"); the level and customer ids are bound as parameters, passed as
        // strings.
        query = "select * from Cus_Order"+ GameSetting.IDRestaurant + " where ID_Level=@idLevel and ID_Cus=@idCus ";
        _cmd = new SqliteCommand(query, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@idLevel", idLevels.ToString());
        _cmd.Parameters.AddWithValue("@idCus", idCus.ToString());
        _reader = _cmd.ExecuteReader();

        // Columns are read by position from "select *", so this depends on the table's column
        // order: 2 to 4 are the three dishes and 5 is the fast food id.
        while (_reader.Read())
        {
            ID_Food1 = _reader.GetInt32(2);
            ID_Food2 = _reader.GetInt32(3);
            ID_Food3= _reader.GetInt32(4);
            ID_FastFood = _reader.GetInt32(5);
        }
        _reader.Close();
        ConnectDB._conn.Close();
        // Runs after the connection is closed, because AddLstProductID only uses the fields just
        // filled.
        AddLstProductID();
    } 

    /// <summary>
    /// Appends the first-order dish ids, skipping empty (0) slots. Restaurant 1 stores each id
    /// minus one, the others store it unchanged. For example, with IDRestaurant 1, ID_Food1 = 3 and
    /// ID_Food2 = 0, both lists get [2] and randomType becomes 1.
    /// </summary>
    protected void AddLstProductID()
    { 
        if (ID_Food1 != 0 )
        {
            if (GameSetting.IDRestaurant == 1)
            {
                ProductID.Add(ID_Food1 - 1);
                LstIDFoodTemp.Add(ID_Food1 -1);
            }
            else
            {
                ProductID.Add(ID_Food1);
                LstIDFoodTemp.Add(ID_Food1);
            }
            
        }
        if (ID_Food2 != 0 )
        {
            if (GameSetting.IDRestaurant == 1)
            {
                ProductID.Add(ID_Food2- 1);
                LstIDFoodTemp.Add(ID_Food2 - 1);
            }
            else
            {
                ProductID.Add(ID_Food2);
                LstIDFoodTemp.Add(ID_Food2);
            }
        }
        // randomType is the count of the whole list, which OnEnable starts empty for each visit.
        randomType = ProductID.Count;
    }

    private string path = "";

    /// <summary>
    /// Stops the walk tween so its completion callback cannot call ActionMove after the COMPLETE
    /// handler, or anything else, deactivates the object.
    /// </summary>
    private void OnDisable()
    {
        LeanTween.cancel(idMove);
    }

    /// <summary>
    /// Starts a new visit at the door. It resets per-visit counters and picks the spawn node and
    /// START route row from the manager's CountCusTus, then places the customer off-screen and
    /// starts walking. indexPos is set to -1 so the first CheckDirection uses route index 0.
    /// Restaurant 1 caches GamePlay's product and chair lists; the others cache
    /// GameManage.LstItemClick.
    /// </summary>
    public void InitDataCustomerObject(int indexCus, int idCus)
    {
        isPayment = false;
        CheckPlayHi = false;
        IndexCustomer = indexCus;
        ID_Cus = idCus;
        count = 0;
        indexPos = -1;

        switch (GameSetting.IDRestaurant)
        {
            case 1:
                LstProduct = Singleton<GamePlay>.Instance.ListProductObj;
                LstChair = Singleton<GamePlay>.Instance.ListChairObj; 
                // Each branch pairs a spawn node with the START route row in CurrentIndexTouch.
                // currentPos must be the node the customer stands on, since the first
                // CheckDirection compares the route's first node against it. Change both together.
                if (Singleton<GamePlay>.Instance.CountCusTus == 1)
                {
                    currentPos = 208;
                    CurrentIndexTouch = 1;
                }
                else
                {
                    currentPos = 223;
                    CurrentIndexTouch = 0;
                }
                break;
            case 2:
                if (Singleton<GameManage>.Instance.CountCusTus == 1)
                {
                    currentPos = 208;
                    CurrentIndexTouch = 1;
                }
                else
                {
                    currentPos = 223;
                    CurrentIndexTouch = 0;
                }

                LstItemClick = Singleton<GameManage>.Instance.LstItemClick;
                break;
            case 3:
                LstItemClick = Singleton<GameManage>.Instance.LstItemClick;
                if (Singleton<GameManage>.Instance.CountCusTus == 1)
                {
                    currentPos = 208;
                    CurrentIndexTouch = 1;
                }
                else
                {
                    currentPos = 221;
                    CurrentIndexTouch = 0;
                }
                break;
            case 4:
                LstItemClick = Singleton<GameManage>.Instance.LstItemClick;
                if (Singleton<GameManage>.Instance.CountCusTus == 1)
                {
                    currentPos = 203;
                    CurrentIndexTouch = 1;
                }
                else
                {
                    currentPos = 198;
                    CurrentIndexTouch = 0;
                }
                break;
        }
 
        // currentPos is also an index into the map's node positions, so it must be valid for
        // LstNodePostion.
        PosOrigin = Singleton<Map>.Instance.LstNodePostion[currentPos];

        MoveTarget = Target.START;
        // Starts on the Default layer at order 2; CheckDirection changes the layer as soon as the
        // customer reaches nodes in its other ranges.
        SetLayerMeshRender("Default", 2);
        // Clears the bubble left from this object's previous visit before a new order can be
        // shown.
        StatusObj.ResetBubble();
        InitCustomerObject();
        // Runs after InitCustomerObject, so the order-state query has already run and the position
        // is set before the first tween starts.
        MoveCustomer();
    }

    /// <summary>
    /// Starts a visit already standing at node _indexPos, heading for the bar, with no walk.
    /// GOTOBAR is set, the route is built only to read its last node, and CheckTargetAction (the
    /// restaurant-1 handler) seats the customer at once. The caller's _currentIndexTouch picks the
    /// route row and therefore the bar spot.
    /// </summary>
    public void InitDataCusTus2(int _indexPos, int indexCus, int idCus, int _currentIndexTouch)
    {
        CurrentIndexTouch = _currentIndexTouch;
        isPayment = false;
        CheckPlayHi = false;
        IndexCustomer = indexCus;
        ID_Cus = idCus;
        count = 0;
        indexPos = -1;

        LstProduct = Singleton<GamePlay>.Instance.ListProductObj;
        LstChair = Singleton<GamePlay>.Instance.ListChairObj;

        PosOrigin = Singleton<Map>.Instance.LstNodePostion[_indexPos];

        MoveTarget = Target.GOTOBAR;
        // Uses the Player4 layer at order 2 straight away, since this customer starts at the bar
        // without walking through the layer ranges.
        SetLayerMeshRender("Player4", 2);
        StatusObj.ResetBubble();

        // Placed exactly on the node, unlike InitPostion's off-screen offset.
        RtfCustomer.anchoredPosition = PosOrigin;

        InitOrderState(GameSetting.Num_Levels, ID_Cus);

        // The route is needed only for its last element, which CheckTargetAction switches on. No
        // tween is started here.
        GenerateListPosition();
        CheckTargetAction();
    }

    /// <summary>
    /// Runs each time the object is activated, which must happen before an InitData method, because
    /// AddLstProductID appends to these lists. It also drops the stale coroutine handle so
    /// CheckOrderExtra can start again in the new visit.
    /// </summary>
    private void OnEnable()
    {
        _corotineCheckExtra = null;
        isCheckOrderExtra = false;
        PriceFood = 0;
        ProductID = new List<int>();
        LstIDFoodTemp = new List<int>();
        isHungry = false;
        isSad = false;
        isOrder = false;
    }

    /// <summary>
    /// Caches the customer's own RectTransform, which InitPostion, the tweens and the arrival
    /// handlers move.
    /// </summary>
    void Start()
    {
        RtfCustomer = GetComponent<RectTransform>(); 
    }

    /// <summary>
    /// Position first, then the order-state query. InitDataCustomerObject calls MoveCustomer only
    /// after both.
    /// </summary>
    void InitCustomerObject()
    {
        InitPostion();
        InitOrderState(GameSetting.Num_Levels, ID_Cus);
    }

    /// <summary>
    /// Starts one screen width to the left of the spawn node, so the first tween walks the customer
    /// in. For example, PosOrigin (100, -50) with sizeWidth 1000 gives (-900, -50).
    /// </summary>
    void InitPostion()
    {
        RtfCustomer.anchoredPosition = new Vector3(PosOrigin.x - Common.sizeWidth, PosOrigin.y);
    }

    /// <summary>
    /// Runs the same Cus_Order query as LoadInfoOrder and reads column 6 of each matching row. The
    /// order fields are filled later, by LoadInfoOrder, when the customer reaches a seat.
    /// </summary>
    void InitOrderState(int idLevels, int idCus)
    {
        ConnectDB.Connect();

        string query = string.Empty;  

        query = "select * from Cus_Order" + GameSetting.IDRestaurant+ " where ID_Level=@idLevel and ID_Cus=@idCus ";
        _cmd = new SqliteCommand(query, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@idLevel", idLevels.ToString());
        _cmd.Parameters.AddWithValue("@idCus", idCus.ToString());
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        { 
            _reader.GetInt32(6);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }

    /// <summary>
    /// Starts walking the route for the current MoveTarget. It marks the customer moving, picks the
    /// route table for the restaurant, then takes the first step. For an IDRestaurant outside 1 to
    /// 4 neither runs, and IsMoving stays true. indexPos must be -1 here, which CheckDirection
    /// guarantees at the end of every route.
    /// </summary>
    public void MoveCustomer()
    { 
        IsMoving = true;
        switch (GameSetting.IDRestaurant)
        { 
            case 1:
                GenerateListPosition();
                ActionMove();
                break; 
            case 2:
                GenerateListPositionBBQ();
                ActionMove();
                break;
            case 3:
                GenerateListPositionSeafood();
                ActionMove();
                break;
            case 4:
                GenerateListPositionSteakhouse();
                ActionMove();
                break;
        }
 
    }

    /// <summary>
    /// Restaurant 1 route choice: the table depends on the iPad flag, MoveTarget and
    /// CurrentIndexTouch, and must match the tables NextPos reads. For PAYMENT no case assigns, so
    /// the previous route is kept.
    /// </summary>
    void GenerateListPosition()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.IPAD_LstPositionStart[CurrentIndexTouch];
                    break;

                case Target.TAKEACHAIR:
                    LstPositionMove = Common.IPAD_LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;

                case Target.GOTOBAR:
                    LstPositionMove = Common.IPAD_LstTypeCus0TakeABar[CurrentIndexTouch];
                    break;

                case Target.DONTSERVE:
                    LstPositionMove = Common.IPAD_LstTypeCusTakeExit[CurrentIndexTouch];
                    break;

                case Target.COMPLETE:
                    // COMPLETE routes use row 0 whatever CurrentIndexTouch holds.
                    LstPositionMove = Common.IPAD_LstTypeCusComplete[0];
                    break;

                case Target.PAYMENT:
                    break;
            } 
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.LstPositionStart[CurrentIndexTouch];
                    break;

                case Target.TAKEACHAIR:
                    LstPositionMove = Common.LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;

                case Target.GOTOBAR:
                    LstPositionMove = Common.LstTypeCus0TakeABar[CurrentIndexTouch];
                    break;

                case Target.DONTSERVE:
                    LstPositionMove = Common.LstTypeCusTakeExit[CurrentIndexTouch];
                    break;

                case Target.COMPLETE:
                    LstPositionMove = Common.LstTypeCusComplete[0];
                    break;

                case Target.PAYMENT:
                    break;
            }
        }

    }

    /// <summary>
    /// One walk step. CheckDirection advances indexPos. If a node remains, its position becomes the
    /// tween target; otherwise the route is over and the restaurant's arrival handler runs. With a
    /// 3-node route, calls 1 to 3 tween to nodes 0 to 2, and the fourth call (from the last tween's
    /// completion) arrives.
    /// </summary>
    void ActionMove()
    {
        CheckDirection();

        switch (GameSetting.IDRestaurant)
        {  
            case 1:
                if (indexPos != -1)
                {
                    WalkData = NextPos();
                    StartActionMoveCustomer();
                }
                else
                {
                    // Cleared before the handler runs, because the handler may call MoveCustomer
                    // for the next leg, which sets it again.
                    IsMoving = false;
                    CheckTargetAction();
                }
                break; 
            case 2:
                if (indexPos != -1)
                {
                    WalkData = NextPosBBQ();
                    StartActionMoveCustomer();
                }
                else
                {
                    IsMoving = false;
                    CheckTargetActionBBQ();
                }
                break;
            case 3:
                if (indexPos != -1)
                {
                    WalkData = NextPosSeafood();
                    StartActionMoveCustomer();
                }
                else
                {
                    IsMoving = false;
                    CheckTargetActionSeafood();
                }
                break;
            case 4:
                if (indexPos != -1)
                {
                    WalkData = NextPosSteakhouse();
                    StartActionMoveCustomer();
                }
                else
                {
                    IsMoving = false;
                    CheckTargetActionSteakhouse();
                }
                break;
        }

    }

    /// <summary>
    /// Position of the node at indexPos on the current restaurant-1 route, read from the same
    /// tables as GenerateListPosition. The result equals LstNodePostion[LstPositionMove[indexPos]].
    /// The zero vector is returned only when MoveTarget has no case (PAYMENT).
    /// </summary>
    Vector2 NextPos()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstPositionStart[CurrentIndexTouch][indexPos]];

                case Target.GOTOBAR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];

                case Target.TAKEACHAIR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];

                case Target.DONTSERVE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTypeCusTakeExit[CurrentIndexTouch][indexPos]];

                case Target.COMPLETE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstTypeCusComplete[0][indexPos]];
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Singleton<Map>.Instance.LstNodePostion[Common.LstPositionStart[CurrentIndexTouch][indexPos]];

                case Target.GOTOBAR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.LstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];

                case Target.TAKEACHAIR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];

                case Target.DONTSERVE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.LstTypeCusTakeExit[CurrentIndexTouch][indexPos]];

                case Target.COMPLETE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.LstTypeCusComplete[0][indexPos]];
            }
        }
        
        return new Vector2(0f, 0f);
    }


    /// <summary>
    /// Happy reaction to a dish that does not finish the order: it plays the standing or seated
    /// "happy" animation once. CheckStateAnim runs after one second to return to the idle, sad or
    /// angry loop. MoveTarget picks the pose, so it must still be GOTOBAR or TAKEACHAIR.
    /// </summary>
    public void CusHappy()
    {
        AudioManage.instance.PlayOrderFinishSound();
        if (MoveTarget == Target.GOTOBAR)
        {
            AnimationPlay("happy", false, 1f,false); 
            if (cusNumber == 2 || cusNumber == 8)
            {
                Invoke("playCamera", 0.5f);
            }
        }
        else if (MoveTarget == Target.TAKEACHAIR)
        {
            AnimationPlay("sitting-happy", false, 1f, false);
            if (cusNumber == 2)
            {
                Invoke("playCamera", 0.5f);
            } 
        }
        // Invoke calls by method name, so renaming CheckStateAnim (or playCamera above) silently
        // stops these calls.
        Invoke("CheckStateAnim", 1f);
    }

    /// <summary>
    /// Reaction to the dish that completes the order. At the bar, after 1.6 seconds, it either
    /// checks for an extra order (first time in the visit) or finishes with ReceiveFoodDone.
    /// Seated, it starts eating after 1.6 seconds, and StartAnimationEating makes the same choice.
    /// </summary>
    public void CusHappyDone()
    {
        AudioManage.instance.PlayOrderFinishSound();
        if (MoveTarget == Target.GOTOBAR)
        {
            AnimationPlay("happy", false, 1f, false);
            if (cusNumber == 2 || cusNumber == 8)
            {
                Invoke("playCamera", 0.5f);
            } 
            if (!isCheckOrderExtra)
            {
                // The handle check stops a second CheckOrderExtra from starting while one is still
                // pending.
                if(_corotineCheckExtra == null)
                {
                    _corotineCheckExtra = StartCoroutine(CheckOrderExtra(1.6f));
                }
               
                isCheckOrderExtra = true;
            }
            else
            {
                // Second completion in the visit, meaning the extra order is done, so the customer
                // finishes without another check.
                Invoke("ReceiveFoodDone", 1.6f);
            }
        }
        else if (MoveTarget == Target.TAKEACHAIR)
        {
            AnimationPlay("sitting-happy", false, 1f, false);
            if (cusNumber == 2 )
            {
                Invoke("playCamera", 0.5f);
            }
            Invoke("StartAnimationEating", 1.6f);
        }

        // Clip 2 plays on top of whatever the source is playing, since PlayOneShot does not
        // replace the main clip.
        _audio.PlayOneShot(_audioClip[2]);
    }

    /// <summary>
    /// Called only by name through Invoke in CusHappy and CusHappyDone.
    /// </summary>
    private void playCamera()
    {
        AudioManage.instance.PlayCameraSound(); 
    }

    /// <summary>
    /// Sets track 0, and the speed applies to that track entry only. Passing false for keepDirection
    /// clears the direction flags, so the next CheckDirection restarts the walk animation even when
    /// the direction is unchanged.
    /// </summary>
    public void AnimationPlay(string AnimName, bool loop, float speed,bool keepDirection)
    {
        // The component's loop flag is set as well as the track entry's, so both agree on whether
        // the animation repeats.
        ObjSkeleton.loop = loop;
        ObjSkeleton.state.SetAnimation(0, AnimName, loop).timeScale = speed;

        if (!keepDirection)
        {
            isLeft = isRight = isDown = isUp = false;
        }
    }

    /// <summary>
    /// Starts the looping walk clip (index 0) only when the source is silent, so repeated calls do
    /// not restart it.
    /// </summary>
    void PlaySoundWalk()
    {
        if (_audio == null) return;

        if (_audio.isPlaying == false)
        { 
            PlaySound(true, _audioClip[0]);
        }
    }


    /// <summary>
    /// Arrival sound handling, called by every seat branch of the arrival handlers. It marks the
    /// customer as ordering, stops the walk loop and plays one arrival voice clip from index 7
    /// upward, when the clip array is long enough.
    /// </summary>
    void StopSoundWalk()
    {
           
        isOrder = true;

        if (_audio != null && _audio.isPlaying == true)
        {
            _audio.Stop();
        }

        // With 8 clips, clip 7 plays. With 11 clips, one of 7, 8, 9 or 10 plays at random. With 7
        // or fewer, nothing plays.
        if (_audioClip.Length > 7)
        {
            if (_audioClip.Length == 8)
            {
                _audio.PlayOneShot(_audioClip[7]);
            }else
            {
                int index = Random.Range(7, 11);
                _audio.PlayOneShot(_audioClip[index]);
            }
        }
    }

    /// <summary>
    /// Moves to the next route node, picks the walk direction and sorting layer, and fires the door
    /// and top-bar events. With currentPos 150: nextPos 178 gives 178 - 28 = 150 ≥ 150, so up; 151
    /// gives right; 122 gives 122 + 28 = 150 ≤ 150, so down; 149 gives left. The walk restarts only
    /// on a change of direction.
    /// </summary>
    void CheckDirection()
    {
        indexPos += 1;

        if (indexPos < LstPositionMove.Length)
        {
            nextPos = LstPositionMove[indexPos];
            // The manager events fire whenever the node about to be walked to is the listed one,
            // once per occurrence in a route. Restaurant 1 also opens the door; restaurants 2 and
            // 3 only update the top bar.
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    if ( nextPos == 206)
                    {
                        Singleton<GamePlay>.Instance.SetCusnumTopbar();
                        Singleton<GamePlay>.Instance.OpenDoor();
                    }
                    break;
                case 2:
                case 3:
                    if (nextPos == 206)
                    {
                        Singleton<GameManage>.Instance.SetCusnumTopbar();
                    }
                    break;
                case 4:
                    if (nextPos == 204)
                    {
                        Singleton<GameManage>.Instance.SetCusnumTopbar();
                        Singleton<GameManage>.Instance.OpenDoor();
                    }
                    break;
            }

            // Only the difference in node numbers is used. A step of 28 or more upward counts as
            // up, a smaller upward step as right, and the same rule applies downward for down and
            // left.
            if (nextPos > currentPos)
            {
                if (nextPos - 28 >= currentPos && !isUp)
                {
                    ObjBG.eulerAngles = new Vector3(0, 0f, 0f);
                    AnimationPlay("walk", true, 1.2f, true);
                    isUp = true;
                    isLeft = false;
                    isRight = false;
                    isDown = false;
                }
                else if (nextPos - 28 < currentPos && !isRight)
                {
                    ObjBG.eulerAngles = new Vector3(0, 0f, 0f);
                    AnimationPlay("walk", true, 1.2f, true);
                    isUp = false;
                    isLeft = false;
                    isRight = true;
                    isDown = false;
                }

            }
            else
            {
                if (nextPos + 28 <= currentPos && !isDown)
                {
                    ObjBG.eulerAngles = new Vector3(0, 0f, 0f);
                    AnimationPlay("walk", true, 1.2f, true);
                    isUp = false;
                    isLeft = false;
                    isRight = false;
                    isDown = true;
                }
                else if (nextPos + 28 > currentPos && !isLeft)
                {
                    // Left is drawn by rotating ObjBG 180 degrees around Y to mirror the body. Up,
                    // right and down all reset the rotation to 0.
                    ObjBG.eulerAngles = new Vector3(0, -180, 0);
                    AnimationPlay("walk", true, 1.2f, true);
                    isUp = false;
                    isLeft = true;
                    isRight = false;
                    isDown = false;
                }
            }

            // Updated only after choosing the direction, so the next step compares against this
            // node.
            currentPos = nextPos;
            // Restaurants 1 to 3: a node above 196 uses Default at order 2, 147 to 195 use
            // Player1, below 146 uses Player4. Nodes 196 and 146 keep the previous layer. For
            // example, node 200 gives Default, 160 gives Player1 and 100 gives Player4.
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                case 2: 
                case 3:
                    if(currentPos > 196)
                    {
                        SetLayerMeshRender("Default", 2);
                        isIndex2 = false;
                        isIndex1 = true;
                    }else if (currentPos < 196 && currentPos > 146)
                    {
                        SetLayerMeshRender("Player1", 0);
                        isIndex1 = false;
                        isIndex2 = true;
                    }else if (currentPos <146)
                    {
                        SetLayerMeshRender("Player4", 0);
                        isIndex1 = false;
                        isIndex2 = true;
                    }
                    break;
                // Restaurant 4 uses 177 as the upper bound: above 177 is Default, 147 to 177 is
                // Player1, below 146 is Player4, and 146 keeps the previous layer.
                case 4:
                    if (currentPos > 177)
                    {
                        SetLayerMeshRender("Default", 2);
                        isIndex2 = false;
                        isIndex1 = true;
                    }
                    else if (currentPos < 178 && currentPos > 146)
                    {
                        SetLayerMeshRender("Player1", 0);
                        isIndex1 = false;
                        isIndex2 = true;
                    }
                    else if (currentPos < 146)
                    {
                        SetLayerMeshRender("Player4", 0);
                        isIndex1 = false;
                        isIndex2 = true;
                    }
                    break;
            }
        }
        else
        {
            // Past the last node. ActionMove sees -1 and runs the arrival handler, and the next
            // MoveCustomer starts the new route from index 0.
            indexPos = -1;
        }
    }

    /// <summary>
    /// Puts the Spine renderer and the customer's canvas on the same sorting layer and order, so UI
    /// on the customer stays level with the body. Nothing changes when ObjMeshRenderer is null.
    /// </summary>
    void SetLayerMeshRender(string layerName, int orderIndex)
    {
        if (ObjMeshRenderer != null)
        {
            _ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName = layerName;
            _ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder = orderIndex;  
        }
          
    }

    /// <summary>
    /// Restaurant-1 arrival handler for the phone layout. MoveTarget and the route's last node
    /// decide what happens next: choose a seat, sit down, stand at the bar, continue out, or
    /// deactivate.
    /// </summary>
    void ActionRes1_Iphone(int _valueLastIndex)
    {
        switch (MoveTarget)
        {
            #region START
            case Target.START:
                // Only the START route ending at node 149 triggers seat selection. Any other START
                // ending leaves the customer where it stopped.
                if (_valueLastIndex == 149)
                {
                    // Level-1 tutorial override for the second tutorial customer: it goes straight
                    // to chair 0. If chair 0 is already locked, it returns without moving, so the
                    // customer stays at the waiting node.
                    if (GameSetting.Num_Levels == 1 && TutorialHC.Instance != null)
                    {
                        if (Singleton<GamePlay>.Instance.CountCusTus == 2)
                        {
                            if (!LstChair[0].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstChair[0].IsLock = true;
                            }
                            return;
                        } 
                    }

                    // When GamePlay.CheckTimesInitCus() returns false and CUS_NUM is at most 3,
                    // the customer leaves from the waiting node on DONTSERVE row 6 and
                    // CountPointNull drops by one.
                    if (!Singleton<GamePlay>.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                    {
                        CurrentIndexTouch = 6;
                        MoveTarget = Target.DONTSERVE;
                        MoveCustomer();
                        GameSetting.CountPointNull--;
                        return;
                    }
                    // Seats are tried in a fixed order: bar spots 7 and 8, then chairs 0 to 3. The
                    // first unlocked one is claimed. It is locked in the same call, before control
                    // returns to Unity, so the next arriving customer already sees it taken.
                    if (!LstProduct[7].IsLock)
                    {
                        CurrentIndexTouch = 0;
                        MoveTarget = Target.GOTOBAR;
                        MoveCustomer();
                        LstProduct[7].IsLock = true;
                        return;
                    }
                    if (!LstProduct[8].IsLock)
                    {
                        CurrentIndexTouch = 1;
                        MoveTarget = Target.GOTOBAR;
                        MoveCustomer();
                        LstProduct[8].IsLock = true;
                        return;
                    }
                    if (!LstChair[0].IsLock)
                    {
                        CurrentIndexTouch = 0;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[0].IsLock = true;
                        // Seated customers get IndexLine here (2 to 5). Bar customers get theirs
                        // when they arrive at the bar.
                        IndexLine = 2;
                        return;
                    }
                    if (!LstChair[1].IsLock)
                    {
                        CurrentIndexTouch = 1;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[1].IsLock = true;
                        IndexLine = 3;
                        return;
                    }
                    if (!LstChair[2].IsLock)
                    {
                        CurrentIndexTouch = 2;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[2].IsLock = true;
                        IndexLine = 4;
                        return;
                    }
                    if (!LstChair[3].IsLock)
                    {
                        CurrentIndexTouch = 3;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[3].IsLock = true;
                        IndexLine = 5;
                        return;
                    }

                    // Every seat is locked: the customer leaves on DONTSERVE row 6, with the same
                    // CountPointNull decrement as above.
                    CurrentIndexTouch = 6;
                    MoveTarget = Target.DONTSERVE;
                    MoveCustomer();
                    GameSetting.CountPointNull--;
                }
                break;
            #endregion
             
            // The chair is chosen by where the route ended. 155 and 161 are chairs 1 and 3, drawn
            // mirrored; 151 and 157 are chairs 0 and 2. The customer becomes a child of the chair,
            // so the offsets that follow are relative to it.
            case Target.TAKEACHAIR:
                if (_audio != null) _audio.Stop();
                _clickCoins = BubblePayment.GetComponent<ClickCoin>();

                #region ĐI 2 LINE
                if (_valueLastIndex == 155 || _valueLastIndex == 161)
                {
                    ObjBG.eulerAngles = new Vector3(0, -180, 0);
                    if (_valueLastIndex == 155)
                    {
                        _chairObj = LstChair[1];
                        transform.SetParent(_chairObj.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
                        transform.SetParent(_chairObj.transform);
                        _chairObj.ObjCustomerCurrent = this;
                        idClick = 2;
                        IndexLine = 3;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 161)
                    {
                        _chairObj = LstChair[3];
                        transform.SetParent(_chairObj.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
                        transform.SetParent(_chairObj.transform);
                        _chairObj.ObjCustomerCurrent = this;
                        idClick = 3;
                        IndexLine = 5;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    } 
                }
                #endregion
                #region ĐI 3 LINE
                else if (_valueLastIndex == 151)
                {
                    _chairObj = LstChair[0];
                    transform.SetParent(_chairObj.transform);
                    RtfCustomer.anchoredPosition = new Vector2(-6f, -90f);
                    _chairObj.ObjCustomerCurrent = this;
                    if(TutorialHC.Instance != null)
                    {
                        if (GameSetting.Num_Levels == 1)
                        {
                            if (Singleton<GamePlay>.Instance.CountCusTus == 2)
                            {
                                TutorialHC.Instance.SetStep(56);
                            }
                        } 
                    }
                    idClick = 2;
                    IndexLine = 2;
                    SetLayerMeshRender("Player", 0);
                    StateMove = true;
                }
                else if (_valueLastIndex == 157)
                {
                    _chairObj = LstChair[2];
                    transform.SetParent(_chairObj.transform);
                    RtfCustomer.anchoredPosition = new Vector2(-6f, -90f);
                    transform.SetParent(_chairObj.transform);
                    _chairObj.ObjCustomerCurrent = this;
                    idClick = 3;
                    IndexLine = 4;
                    SetLayerMeshRender("Player", 0);
                    StateMove = true;
                }
                #endregion

                // ClickCoin id is the seat number counted from 1. For example, chair 3 (IndexLine
                // 5) gets id 6, continuing after the bar spots' ids 1 and 2.
                _clickCoins.id = IndexLine + 1;
                StopSoundWalk();
                AnimationPlay("sitting-idle", false, 1f, false);
                // If the last node matched no chair, _chairObj still refers to an earlier chair or
                // is null, so every TAKEACHAIR route must end on one of the four listed nodes.
                _typePos = _chairObj.TypePos;
                _chairObj.isNull = true;
                // Loads and shows the order only now that the seat, and therefore the bubble
                // position, is known.
                LoaddingProduct();
                  
                break;

            // At the bar the customer goes to the Player4 layer at order 5. Ending at node 92
            // means bar spot 7; any other last node means spot 8.
            case Target.GOTOBAR:
                SetLayerMeshRender("Player4", 5);
                if (_audio != null) _audio.Stop(); 
                _clickCoins = ObjCoinsTIP.GetComponent<ClickCoin>();
                #region ĐI LINE 1
                if (_valueLastIndex == 92)
                {
                    LstProduct[7].ObjException.SetActive(true);
                    _productObj = LstProduct[7];
                    _productObj.ObjCustomerCurrent = this; 
                    // Tutorial steps are chosen by level and by CountCusTus, the tutorial
                    // customer's number. Keep these step numbers in step with the tutorial's own
                    // sequence.
                    if(TutorialHC.Instance != null)
                    {
                        if (Singleton<GamePlay>.Instance.CountCusTus == 1)
                        {
                            if (GameSetting.Num_Levels == 1)
                            {
                                TutorialHC.Instance.SetStep(2);
                            }
                            else
                            if (GameSetting.Num_Levels == 18 || GameSetting.Num_Levels == 25)
                            {
                                TutorialHC.Instance.SetStep(52);
                            }
                            else
                            if (GameSetting.Num_Levels == 3)
                            {
                                TutorialHC.Instance.SetStep(15);
                            }
                            else if (GameSetting.Num_Levels == 12)
                            {
                                TutorialHC.Instance.SetStep(27);
                            }
                        }else if(Singleton<GamePlay>.Instance.CountCusTus == 2)
                        {
                            if (GameSetting.Num_Levels == 1)
                            {
                                  TutorialHC.Instance.SetStep(9);
                            }else if (GameSetting.Num_Levels == 3)
                            {
                                TutorialHC.Instance.SetStep(59);
                            }
                        }
                        
                    } 
                    // Only the first bar spot hides its CheckClick object here.
                    _productObj.CheckClick.SetActive(false);
                    _productObj.isNull = true;
                    idClick = 1;
                    _clickCoins.id = 1;

                    IndexLine = 0;
                    StateMove = false;
                }
                #endregion
                #region ĐI LINE 2
                else
                {
                    // The second spot shifts the customer to x -222 and moves the coin bubble,
                    // loading a second sprite from Resources, while keeping the current y.
                    RtfCustomer.anchoredPosition = new Vector2(-222f, RtfCustomer.anchoredPosition.y);
                    LstProduct[8].ObjException.SetActive(true);
                    _productObj = LstProduct[8];
                    _productObj.ObjCustomerCurrent = this;
                    _productObj.isNull = true;
                    _clickCoins.id = 2;
                    ObjCoinsTIP.anchoredPosition = new Vector2(37, 250);
                    ObjCoinsTIP.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Order/tratienR"); 
                    idClick = 1;
                    IndexLine = 1;
                    StateMove = false;
                }
                #endregion

                StopSoundWalk();
                AnimationPlay("idle", true, 1f, false);
                _typePos = _productObj.TypePos;
                StatusPopup.SetActive(true);
                LoaddingProduct();
                break;

            #region DÔNG SERVE
            // On the phone layout, the customer moves on only when the exit route ended at node
            // 202 or 105. Any other last node leaves the customer where it stopped.
            case Target.DONTSERVE:
                if (_valueLastIndex == 202 || _valueLastIndex == 105)
                {
                    if (isHungry) GameSetting.isHungry = true;

                    // Moves the customer from the created list to the completed list while it
                    // walks the COMPLETE route. The COMPLETE arrival removes it again.
                    if(GameSetting.LstCustomerCreate.Contains(this))
                        GameSetting.LstCustomerCreate.Remove(this);
                    MoveTarget = Target.COMPLETE;
                    MoveCustomer();

                    GameSetting.LstCustomerComplete.Add(this);
                }
                break;
            #endregion
            #region COMPLETE
            // Deactivation fires OnDisable, which cancels any leftover tween.
            case Target.COMPLETE:
                if (GameSetting.LstCustomerComplete.Contains(this))
                    GameSetting.LstCustomerComplete.Remove(this);
                gameObject.SetActive(false);
                break;
            #endregion
        }
    }

    /// <summary>
    /// Restaurant-1 arrival handler for the iPad layout. The seat-selection rules match the phone
    /// handler, but arrival nodes, seat offsets (y -100 instead of -90) and idClick values differ,
    /// and DONTSERVE continues whatever node the route ended on.
    /// </summary>
    void ActionRes1_Ipad(int _valueLastIndex)
    { 
        switch (MoveTarget)
        {
            #region START
            case Target.START:
                if (_valueLastIndex == 149)
                {
                    if (GameSetting.Num_Levels == 1 && TutorialHC.Instance != null)
                    {
                        if (Singleton<GamePlay>.Instance.CountCusTus == 2)
                        {
                            if (!LstChair[0].IsLock)
                            {
                                CurrentIndexTouch = 0;
                                MoveTarget = Target.TAKEACHAIR;
                                MoveCustomer();
                                LstChair[0].IsLock = true;
                            }
                            return;
                        } 
                    }

                    if (!Singleton<GamePlay>.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                    {
                        CurrentIndexTouch = 6;
                        MoveTarget = Target.DONTSERVE;
                        MoveCustomer();
                        GameSetting.CountPointNull--;
                        return;
                    }
                    if (!LstProduct[7].IsLock)
                    {
                        CurrentIndexTouch = 0;
                        MoveTarget = Target.GOTOBAR;
                        MoveCustomer();
                        LstProduct[7].IsLock = true;
                        return;
                    }
                    if (!LstProduct[8].IsLock)
                    {
                        CurrentIndexTouch = 1;
                        MoveTarget = Target.GOTOBAR;
                        MoveCustomer();
                        LstProduct[8].IsLock = true;
                        return;
                    }
                    if (!LstChair[0].IsLock)
                    {
                        CurrentIndexTouch = 0;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[0].IsLock = true;
                        IndexLine = 2;
                        return;
                    }
                    if (!LstChair[1].IsLock)
                    {
                        CurrentIndexTouch = 1;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[1].IsLock = true;
                        IndexLine = 3;
                        return;
                    }
                    if (!LstChair[2].IsLock)
                    {
                        CurrentIndexTouch = 2;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[2].IsLock = true;
                        IndexLine = 4;
                        return;
                    }
                    if (!LstChair[3].IsLock)
                    {
                        CurrentIndexTouch = 3;
                        MoveTarget = Target.TAKEACHAIR;
                        MoveCustomer();
                        LstChair[3].IsLock = true;
                        IndexLine = 5;
                        return;
                    }

                    CurrentIndexTouch = 6;
                    MoveTarget = Target.DONTSERVE;
                    MoveCustomer();
                    GameSetting.CountPointNull--;
                }
                break;
            #endregion 
            #region TAKEACHAIR
            case Target.TAKEACHAIR:
                // The walk sound is not stopped separately here; StopSoundWalk below stops it.
                _clickCoins = BubblePayment.GetComponent<ClickCoin>();
                #region ĐI 2 LINE
                // On iPad, the mirrored chairs 1 and 3 are reached at nodes 155 and 159, and
                // chairs 0 and 2 at 152 and 157.
                if (_valueLastIndex == 155 || _valueLastIndex == 159)
                {
                    ObjBG.eulerAngles = new Vector3(0, -180, 0);
                    if (_valueLastIndex == 155)
                    {
                        _chairObj = LstChair[1];
                        transform.SetParent(_chairObj.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -100f);
                        _chairObj.ObjCustomerCurrent = this;
                        idClick = 5;
                        IndexLine = 3;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 159)
                    {
                        _chairObj = LstChair[3];
                        transform.SetParent(_chairObj.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -100f);
                        _chairObj.ObjCustomerCurrent = this;
                        idClick = 6;
                        IndexLine = 5;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                }
                #endregion
                #region ĐI 3 LINE
                else if (_valueLastIndex == 152)
                {
                    _chairObj = LstChair[0];
                    transform.SetParent(_chairObj.transform);
                    RtfCustomer.anchoredPosition = new Vector2(-6f, -100f);
                    _chairObj.ObjCustomerCurrent = this;
                    if (TutorialHC.Instance != null)
                    {
                        if (GameSetting.Num_Levels == 1)
                        {
                            if (Singleton<GamePlay>.Instance.CountCusTus == 2)
                            {
                                TutorialHC.Instance.SetStep(56);
                            }
                        }
                    }
                    idClick = 5;
                    IndexLine = 2;
                    SetLayerMeshRender("Player", 0);
                    StateMove = true;
                }
                else if (_valueLastIndex == 157)
                {
                    _chairObj = LstChair[2];
                    transform.SetParent(_chairObj.transform);
                    RtfCustomer.anchoredPosition = new Vector2(-6f, -100f);
                    _chairObj.ObjCustomerCurrent = this;
                    idClick = 6;
                    IndexLine = 4;
                    SetLayerMeshRender("Player", 0);
                    StateMove = true;
                }
                #endregion 

                _clickCoins.id = IndexLine + 1; 
                StopSoundWalk();
                AnimationPlay("sitting-idle", false, 1f, false);
                _typePos = _chairObj.TypePos;
                _chairObj.isNull = true;  
                LoaddingProduct();
                break;
            #endregion 
            #region GOTOBAR
            case Target.GOTOBAR:
                SetLayerMeshRender("Player4", 5);
                if (_audio != null) _audio.Stop();
                _clickCoins = ObjCoinsTIP.GetComponent<ClickCoin>(); 
                #region ĐI LINE 1
                // Ending at node 64 means bar spot 7, at x -409. Anything else means spot 8, at x
                // -210 with the moved coin bubble.
                if (_valueLastIndex == 64)
                {
                    RtfCustomer.anchoredPosition = new Vector2(-409, RtfCustomer.anchoredPosition.y);
                    LstProduct[7].ObjException.SetActive(true);
                    _productObj = LstProduct[7];
                    _productObj.ObjCustomerCurrent = this;
                    if (TutorialHC.Instance != null)
                    {
                        if (Singleton<GamePlay>.Instance.CountCusTus == 1)
                        {
                            if (GameSetting.Num_Levels == 1)
                            {
                                TutorialHC.Instance.SetStep(2);
                            }
                            else if (GameSetting.Num_Levels == 18 || GameSetting.Num_Levels == 25)
                            {
                                TutorialHC.Instance.SetStep(52);
                            }
                            else
                            if (GameSetting.Num_Levels == 3)
                            {
                                TutorialHC.Instance.SetStep(15);
                            } else if (GameSetting.Num_Levels == 12)
                            {
                                TutorialHC.Instance.SetStep(27);
                            }
                        }else
                        {
                            if ( GameSetting.Num_Levels == 1)
                            {
                                TutorialHC.Instance.SetStep(9);
                            }else if (GameSetting.Num_Levels == 3)
                            {
                                TutorialHC.Instance.SetStep(59);
                            }
                        }
                        
                    }
                    
                    _productObj.isNull = true;
                    idClick = 2;
                    _clickCoins.id = 1;
                    IndexLine = 0;
                    StateMove = false;
                }
                #endregion
                #region ĐI LINE 2
                else
                {
                    RtfCustomer.anchoredPosition = new Vector2(-210, RtfCustomer.anchoredPosition.y);
                    LstProduct[8].ObjException.SetActive(true);
                    _productObj = LstProduct[8];
                    _productObj.ObjCustomerCurrent = this;
                    _productObj.isNull = true;
                    _clickCoins.id = 2;
                    ObjCoinsTIP.anchoredPosition = new Vector2(37, 250);
                    ObjCoinsTIP.GetComponent<Image>().sprite = Resources.Load<Sprite>("Order/tratienR");
                    idClick = 2;
                    IndexLine = 1;
                    StateMove = false;
                }
                #endregion

                StopSoundWalk();
                AnimationPlay("idle", true, 1f, false); 
                _typePos = _productObj.TypePos;
                StatusPopup.SetActive(true);
                LoaddingProduct();
                break;
            #endregion 
            #region DONTSERVE
            // Unlike the phone handler, no exit-node check is made.
            case Target.DONTSERVE:
                if (isHungry) GameSetting.isHungry = true;
                if(GameSetting.LstCustomerCreate.Contains(this))
                    GameSetting.LstCustomerCreate.Remove(this);
                MoveTarget = Target.COMPLETE;
                MoveCustomer();

                GameSetting.LstCustomerComplete.Add(this);
                break;
            #endregion 
            #region COMPLETE
            case Target.COMPLETE:
                if (GameSetting.LstCustomerComplete.Contains(this))
                    GameSetting.LstCustomerComplete.Remove(this);
                gameObject.SetActive(false);
                break;
                #endregion
        } 
    }

    /// <summary>
    /// Restaurant-1 arrival dispatcher. It takes the route's last node, runs the layout's handler,
    /// then copies the body's sorting layer and order to the status canvas. The copy comes after
    /// the handler because the handler may have just changed the layer.
    /// </summary>
    void CheckTargetAction()
    {
        int _valueLastIndex = LstPositionMove[LstPositionMove.Length - 1];
        if (GameSetting.isSceneIPAD)
        {
            ActionRes1_Ipad(_valueLastIndex);
        }
        else
        {
            ActionRes1_Iphone(_valueLastIndex); 
        }

        if (ObjMeshRenderer != null)
        {
            StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
            StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
        }
    }

    /// <summary>
    /// Restaurant-4 arrival handler. LstItemClick entries 9 and 10 are the bar spots and 15 to 18
    /// the seats. The iPad half uses "break" inside the ifs, which leaves the switch, not the
    /// method, so the status-canvas copy at the end still runs. The phone half gets the same effect
    /// with an else-if chain.
    /// </summary>
    void CheckTargetActionSteakhouse()
    {
        int _valueLastIndex = LstPositionMove[LstPositionMove.Length - 1];
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                #region START
                case Target.START:
                    #region PLESSWAIT
                    // Seat search after the START route ends at 149: bar 9, bar 10, then seats 15
                    // to 18, else leave on row 6. Here IndexLine is set when the seat is claimed,
                    // bar spots included.
                    if (_valueLastIndex == 149)
                    {
                        if (!Singleton<GameManage>.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();
                            GameSetting.CountPointNull--;
                            break;
                        }

                        if (!LstItemClick[9].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[9].IsLock = true;
                            IndexLine = 0;
                            break;
                        }
                        if (!LstItemClick[10].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[10].IsLock = true;
                            IndexLine = 1;
                            break;
                        }
                        if (!LstItemClick[15].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[15].IsLock = true;
                            IndexLine = 2;
                            break;
                        }
                        if (!LstItemClick[16].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[16].IsLock = true;
                            IndexLine = 3;
                            break;
                        }
                        if (!LstItemClick[17].IsLock)
                        {
                            CurrentIndexTouch = 2;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[17].IsLock = true;
                            IndexLine = 4;
                            break;
                        }
                        if (!LstItemClick[18].IsLock)
                        {
                            CurrentIndexTouch = 3;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[18].IsLock = true;
                            IndexLine = 5;
                            break;
                        }

                        CurrentIndexTouch = 6;
                        MoveTarget = Target.DONTSERVE;
                        MoveCustomer();
                        GameSetting.CountPointNull--;
                    }
                    #endregion 
                    break;
                #endregion

                case Target.TAKEACHAIR:
                    if (_audio != null) _audio.Stop();
                    _clickCoins = BubblePayment.GetComponent<ClickCoin>();
                    #region ĐI Ở TABLE IN GARDENING
                    // 154 and 159 are seats 16 and 18, drawn mirrored; 151 and 156 are seats 15
                    // and 17. idClick is 7 for the first of each pair and 6 for the second.
                    if (_valueLastIndex == 154 || _valueLastIndex == 159)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);
                        if (_valueLastIndex == 154)
                        {
                            _itemClick = LstItemClick[16];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(5f, -100f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 7;
                            IndexLine = 3;
                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 159)
                        {
                            _itemClick = LstItemClick[18];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(5f, -100f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 6;
                            IndexLine = 5;
                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        } 
                    }
                    #endregion
                    #region ĐI TRONG NHÀ HÀNG
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[15];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(-5f, -100f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 7;
                        IndexLine = 2;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 156)
                    {
                        _itemClick = LstItemClick[17];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(-5f, -100f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 6;
                        IndexLine = 4;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    #endregion

                    // An unmatched last node leaves _itemClick from an earlier claim or null, and
                    // the lines below then use it. Routes must end on a listed node.
                    _clickCoins.id = IndexLine + 1; 
                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    LoaddingProduct();
                    break;

                case Target.GOTOBAR:
                    _clickCoins = ObjCoinsTIP.GetComponent<ClickCoin>();
                    SetLayerMeshRender("Player4", 5);
                    if (_audio != null) _audio.Stop();
                    #region ĐI LINE 1
                    // iPad bar spot 9 is reached at node 64 and keeps its y. Spot 10 is placed at
                    // (-210, -252).
                    if (_valueLastIndex == 64)
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-409, RtfCustomer.anchoredPosition.y);
                        _itemClick = LstItemClick[9];
                        _itemClick.ObjCustomerCurrent = this;
                        if(TutorialHC.Instance != null)
                        {
                            if (GameSetting.Num_Levels == 111 || GameSetting.Num_Levels == 113 || GameSetting.Num_Levels == 117)
                            {
                                TutorialHC.Instance.SetStep(2);
                            } else if (GameSetting.Num_Levels == 112 || GameSetting.Num_Levels == 114 || GameSetting.Num_Levels == 118)
                            {
                                TutorialHC.Instance.SetStep(9);
                            }
                        }
                        
                        idClick = 1;
                        _clickCoins.id = 1;
                        IndexLine = 0;
                        StateMove = false;
                    }
                    #endregion
                    #region ĐI LINE 2
                    else
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-210, -252f);
                        _itemClick = LstItemClick[10];
                        _itemClick.ObjCustomerCurrent = this;
                        _clickCoins.id = 2;
                        idClick = 1;
                        IndexLine = 1;
                        StateMove = false;
                    }
                    #endregion

                    StopSoundWalk();
                    AnimationPlay("idle", true, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);
                    LoaddingProduct();
                    break;
                #region DONT SERVE
                case Target.DONTSERVE:
                    if (isHungry) GameSetting.isHungry = true;
                    if(GameSetting.LstCustomerCreate.Contains(this))
                        GameSetting.LstCustomerCreate.Remove(this);
                    MoveTarget = Target.COMPLETE;
                    MoveCustomer();

                    GameSetting.LstCustomerComplete.Add(this);
                    break;
                #endregion
                #region COMPLETE
                case Target.COMPLETE:
                    if (GameSetting.LstCustomerComplete.Contains(this))
                        GameSetting.LstCustomerComplete.Remove(this);
                    gameObject.SetActive(false);
                    break;
                #endregion
            }
        }
        else
        {
            switch (MoveTarget)
            {
                #region START
                case Target.START:
                    #region PLESSWAIT
                    // Same selection order as the iPad half, written as an else-if chain, so
                    // exactly one branch runs and its MoveCustomer starts the next leg.
                    if (_valueLastIndex == 149)
                    {
                        if (!Singleton<GameManage>.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();
                            GameSetting.CountPointNull--;
                        }
                        else if (!LstItemClick[9].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[9].IsLock = true;
                            IndexLine = 0;
                        }
                        else if (!LstItemClick[10].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[10].IsLock = true;
                            IndexLine = 1;
                        }
                        else if (!LstItemClick[15].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[15].IsLock = true;
                            IndexLine = 2;
                        }
                        else if (!LstItemClick[16].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[16].IsLock = true;
                            IndexLine = 3;
                        }
                        else if (!LstItemClick[17].IsLock)
                        {
                            CurrentIndexTouch = 2;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[17].IsLock = true;
                            IndexLine = 4;
                        }
                        else if (!LstItemClick[18].IsLock)
                        {
                            CurrentIndexTouch = 3;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[18].IsLock = true;
                            IndexLine = 5;
                        }
                        else
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();
                            GameSetting.CountPointNull--;
                        }
                    }
                    #endregion
                    break;
                #endregion

                case Target.TAKEACHAIR:
                    if (_audio != null) _audio.Stop();
                    _clickCoins = BubblePayment.GetComponent<ClickCoin>();
                    #region ĐI Ở TABLE IN GARDENING
                    // Phone seat nodes: 155 and 161 give mirrored seats 16 and 18, and 151 and 158
                    // give seats 15 and 17. Seat 18 uses x -5 where seat 16 uses 5.
                    if (_valueLastIndex == 155 || _valueLastIndex == 161)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);
                        if (_valueLastIndex == 155)
                        {
                            _itemClick = LstItemClick[16];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 7;
                            IndexLine = 3;
                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 161)
                        {
                            _itemClick = LstItemClick[18];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 6;
                            IndexLine = 5;
                            SetLayerMeshRender("Player", 0);
                            StateMove = true;
                        }
                    }
                    #endregion
                    #region ĐI TRONG NHÀ HÀNG
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[15];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 7;
                        IndexLine = 2;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 158)
                    {
                        _itemClick = LstItemClick[17];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 6;
                        IndexLine = 4;
                        SetLayerMeshRender("Player", 0);
                        StateMove = true;
                    }
                    #endregion

                    _clickCoins.id = IndexLine + 1;
                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    LoaddingProduct();
                    break;

                case Target.GOTOBAR:
                    _clickCoins = ObjCoinsTIP.GetComponent<ClickCoin>();
                    SetLayerMeshRender("Player4", 5);
                    if (_audio != null) _audio.Stop();
                    #region ĐI LINE 1
                    // Phone bar spot 9 is reached at node 91 and placed at (-536, -210). Spot 10
                    // is placed at (-335, -210).
                    if (_valueLastIndex == 91)
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-536, -210f);
                        _itemClick = LstItemClick[9];
                        _itemClick.ObjCustomerCurrent = this;
                        if(TutorialHC.Instance != null)
                        {
                            if (GameSetting.Num_Levels == 111 || GameSetting.Num_Levels == 113 || GameSetting.Num_Levels == 117)
                            {
                                TutorialHC.Instance.SetStep(2);
                            }
                            else if (GameSetting.Num_Levels == 112 || GameSetting.Num_Levels == 114 || GameSetting.Num_Levels == 118)
                            {
                                TutorialHC.Instance.SetStep(9);
                            }
                        }
                        
                        idClick = 1;
                        _clickCoins.id = 1;
                        IndexLine = 0;
                        StateMove = false;
                    }
                    #endregion
                    #region ĐI LINE 2
                    else
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-335, -210f);
                        _itemClick = LstItemClick[10];
                        _itemClick.ObjCustomerCurrent = this;
                        _clickCoins.id = 2;
                        idClick = 1;
                        IndexLine = 1;
                        StateMove = false;
                    }
                    #endregion

                    StopSoundWalk();
                    AnimationPlay("idle", true, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);
                    LoaddingProduct();
                    break;
                #region DONT SERVE
                case Target.DONTSERVE:
                    if (isHungry) GameSetting.isHungry = true;

                    if (GameSetting.LstCustomerCreate.Contains(this))
                        GameSetting.LstCustomerCreate.Remove(this);
                    MoveTarget = Target.COMPLETE;
                    MoveCustomer();

                    GameSetting.LstCustomerComplete.Add(this);
                    break;
                #endregion
                #region COMPLETE
                case Target.COMPLETE:
                    if (GameSetting.LstCustomerComplete.Contains(this))
                        GameSetting.LstCustomerComplete.Remove(this);
                    gameObject.SetActive(false);
                    break;
                    #endregion
            }
        } 

        // Runs for every branch, including after a new MoveCustomer call, so the status canvas
        // takes whatever layer the body has at this moment.
        if (ObjMeshRenderer != null)
        {
            StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
            StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
        }
    }

    /// <summary>
    /// Activates the status object and sets the popup's visibility from activeStatus.
    /// </summary>
    void SetChangeBubble(bool activeStatus, bool activeImgproduct)
    {
        StatusObj.gameObject.SetActive(true); 
        StatusPopup.SetActive(activeStatus);
    }

    /// <summary>
    /// Restaurant-3 arrival handler. The START route ends at 148. Bar spots are LstItemClick 16 and
    /// 17 and seats are 20 to 23. Unlike restaurant 4, bar customers get IndexLine only on arrival
    /// at the bar.
    /// </summary>
    void CheckTargetActionSeafood()
    {
        int _valueLastIndex = LstPositionMove[LstPositionMove.Length - 1];
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                #region START
                case Target.START:
                    #region PLESSWAIT
                    if (_valueLastIndex == 148)
                    {
                        if (!Singleton<GameManage>.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();
                            GameSetting.CountPointNull--;
                            break;
                        }

                        // Claim order: bar 16, bar 17, then seats 20 to 23. With all of them
                        // locked, the customer leaves on row 6 and CountPointNull drops by one.
                        if (!LstItemClick[16].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[16].IsLock = true;
                            break;
                        }
                        if (!LstItemClick[17].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[17].IsLock = true;
                            break;
                        }
                        if (!LstItemClick[20].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[20].IsLock = true;
                            IndexLine = 2;
                            break;
                        }
                        if (!LstItemClick[21].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[21].IsLock = true;
                            IndexLine = 3;
                            break;
                        }
                        if (!LstItemClick[22].IsLock)
                        {
                            CurrentIndexTouch = 2;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[22].IsLock = true;
                            IndexLine = 4;
                            break;
                        }
                        if (!LstItemClick[23].IsLock)
                        {
                            CurrentIndexTouch = 3;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[23].IsLock = true;
                            IndexLine = 5;
                            break;
                        }

                        CurrentIndexTouch = 6;
                        MoveTarget = Target.DONTSERVE;
                        MoveCustomer();
                        GameSetting.CountPointNull--;
                    }
                    #endregion 
                    break;
                #endregion

                case Target.TAKEACHAIR:
                    // The Player layer is set once for every seat here, before the seat is chosen.
                    SetLayerMeshRender("Player", 0);
                    if (_audio != null) _audio.Stop();
                    _clickCoins = BubblePayment.GetComponent<ClickCoin>(); 
                    #region ĐI Ở TABLE IN GARDENING
                    // iPad seats: 155 and 159 are the mirrored seats 21 and 23, and 151 and 156
                    // are seats 20 and 22. idClick is 4 for the first of each pair and 5 for the
                    // second.
                    if (_valueLastIndex == 155 || _valueLastIndex == 159)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);
                        if (_valueLastIndex == 155)
                        {
                            _itemClick = LstItemClick[21];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5f, -100f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 4;
                            IndexLine = 3;
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 159)
                        {
                            _itemClick = LstItemClick[23];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5f, -100f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 5;
                            IndexLine = 5;
                            StateMove = true;
                        }
                        
                    }
                    #endregion
                    #region ĐI TRONG NHÀ HÀNG
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[20];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -100f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 4;
                        IndexLine = 2;
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 156)
                    {
                        _itemClick = LstItemClick[22];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -100f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 5;
                        IndexLine = 4;
                        StateMove = true;
                    }
                    #endregion

                    _clickCoins.id = IndexLine + 1;
                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    LoaddingProduct();
                    break;
                case Target.GOTOBAR:
                    _clickCoins = ObjCoinsTIP.GetComponent<ClickCoin>();
                    SetLayerMeshRender("Player4", 5);
                    if (_audio != null) _audio.Stop();
                    #region ĐI LINE 1
                    // Bar spot 16 is reached at node 92. Spot 17 is anything else. Both sit at y
                    // -200, with x -409 or -210.
                    if (_valueLastIndex == 92)
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-409, -200f);
                        _itemClick = LstItemClick[16];
                        _itemClick.ObjCustomerCurrent = this;
                        if(TutorialHC.Instance != null)
                        {
                            if (GameSetting.Num_Levels == 71 || GameSetting.Num_Levels == 73 || GameSetting.Num_Levels == 77)
                            {
                                TutorialHC.Instance.SetStep(2);
                            }
                            else if (GameSetting.Num_Levels == 72 || GameSetting.Num_Levels == 74 || GameSetting.Num_Levels == 78)
                            {
                                TutorialHC.Instance.SetStep(8);
                            }
                        }
                        
                        idClick = 1;
                        _clickCoins.id = 1;
                        IndexLine = 0;
                        StateMove = false;
                    }
                    #endregion
                    #region ĐI LINE 2
                    else
                    {
                        
                        RtfCustomer.anchoredPosition = new Vector2(-210, -200f);
                        _itemClick = LstItemClick[17];
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 1;
                        IndexLine = 1;
                        _clickCoins.id = 2;
                        StateMove = false;
                    }
                    #endregion

                    StopSoundWalk();
                    AnimationPlay("idle", true, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);
                    // At the bar the status bubble is lifted to y 267 above the customer.
                    StatusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 267f);
                    LoaddingProduct();
                    break;
                #region DONT SERVE
                case Target.DONTSERVE:
                    if (isHungry) GameSetting.isHungry = true;
                    if (GameSetting.LstCustomerCreate.Contains(this))
                        GameSetting.LstCustomerCreate.Remove(this);
                    MoveTarget = Target.COMPLETE;
                    MoveCustomer();

                    GameSetting.LstCustomerComplete.Add(this);
                    break;
                #endregion
                #region COMPLETE
                case Target.COMPLETE:
                    if (GameSetting.LstCustomerComplete.Contains(this))
                        GameSetting.LstCustomerComplete.Remove(this);
                    gameObject.SetActive(false);
                    break;
                    #endregion
            }
        }
        else
        {
            switch (MoveTarget)
            {
                #region START
                case Target.START:
                    #region PLESSWAIT
                    // Phone START handling mirrors the iPad rules with an else-if chain; the seat
                    // nodes below differ (155/161 and 151/157).
                    if (_valueLastIndex == 148)
                    {
                        if (!Singleton<GameManage>.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();
                            GameSetting.CountPointNull--;
                        }
                        else if (!LstItemClick[16].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[16].IsLock = true; 
                        }
                        else if (!LstItemClick[17].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[17].IsLock = true; 
                        }
                        else if (!LstItemClick[20].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[20].IsLock = true; 
                            IndexLine = 2;
                        }
                        else if (!LstItemClick[21].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[21].IsLock = true; 
                            IndexLine = 3;
                        }
                        else if (!LstItemClick[22].IsLock)
                        {
                            CurrentIndexTouch = 2;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[22].IsLock = true; 
                            IndexLine = 4;
                        }
                        else if (!LstItemClick[23].IsLock)
                        {
                            CurrentIndexTouch = 3;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[23].IsLock = true; 
                            IndexLine = 5;
                        }
                        else
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();
                            GameSetting.CountPointNull--;
                        }
                    }
                    #endregion
                    break;
                #endregion

                case Target.TAKEACHAIR:
                    SetLayerMeshRender("Player", 0);
                    if (_audio != null) _audio.Stop();
                    _clickCoins = BubblePayment.GetComponent<ClickCoin>();
                    #region ĐI Ở TABLE IN GARDENING
                    if (_valueLastIndex == 155 || _valueLastIndex == 161)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);
                        if (_valueLastIndex == 155)
                        {
                            _itemClick = LstItemClick[21];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 4;
                            IndexLine = 3;
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 161)
                        {
                            _itemClick = LstItemClick[23];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 5;
                            IndexLine = 5;
                            StateMove = true;
                        }
                    }
                    #endregion
                    #region ĐI TRONG NHÀ HÀNG
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[20];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 4;
                        IndexLine = 2;
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 157)
                    {
                        _itemClick = LstItemClick[22];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 5;
                        IndexLine = 4;
                        StateMove = true;
                    }
                    #endregion
                    
                    _clickCoins.id = IndexLine + 1;
                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    LoaddingProduct();
                    break;
                case Target.GOTOBAR:
                    _clickCoins = ObjCoinsTIP.GetComponent<ClickCoin>();
                    SetLayerMeshRender("Player4", 5);
                    if (_audio != null) _audio.Stop();
                    #region ĐI LINE 1
                    // Phone bar spot 16 ends at node 91 and sits at x -534. Spot 17 sits at x
                    // -335, both at y -200.
                    if (_valueLastIndex == 91)
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-534, -200f);
                        _itemClick = LstItemClick[16];
                        _itemClick.ObjCustomerCurrent = this;
                        if(TutorialHC.Instance != null)
                        {
                            if (GameSetting.Num_Levels == 71 || GameSetting.Num_Levels == 73 || GameSetting.Num_Levels == 77)
                            {
                                TutorialHC.Instance.SetStep(2);
                            }
                            else if (GameSetting.Num_Levels == 72 || GameSetting.Num_Levels == 74 || GameSetting.Num_Levels == 78)
                            {
                                TutorialHC.Instance.SetStep(8);
                            }
                        }
                        
                        idClick = 1;
                        _clickCoins.id = 1;
                        IndexLine = 0;
                        StateMove = false;
                    }
                    #endregion
                    #region ĐI LINE 2
                    else
                    {
                        _clickCoins.id = 2;
                        RtfCustomer.anchoredPosition = new Vector2(-335, -200f);
                        _itemClick = LstItemClick[17];
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 1;
                        IndexLine = 1;
                        StateMove = false;
                    }
                    #endregion

                    StopSoundWalk();
                    AnimationPlay("idle", true, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);
                    StatusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 267f);
                    LoaddingProduct();
                    break;
                #region DONT SERVE
                case Target.DONTSERVE:
                    if (isHungry) GameSetting.isHungry = true;

                    if (GameSetting.LstCustomerCreate.Contains(this))
                        GameSetting.LstCustomerCreate.Remove(this);
                    MoveTarget = Target.COMPLETE;
                    MoveCustomer();

                    GameSetting.LstCustomerComplete.Add(this);
                    break;
                #endregion
                #region COMPLETE
                case Target.COMPLETE:
                    if (GameSetting.LstCustomerComplete.Contains(this))
                        GameSetting.LstCustomerComplete.Remove(this);
                    gameObject.SetActive(false);
                    break;
                    #endregion
            }
        }

        if (ObjMeshRenderer != null)
        {
            StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
            StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
        }
    }

    /// <summary>
    /// Restaurant-3 route tables. Same shape as GenerateListPosition, with Seafood arrays that
    /// NextPosSeafood must index the same way. PAYMENT keeps the previous route.
    /// </summary>
    void GenerateListPositionSeafood()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.IPADS_LstPositionStart[CurrentIndexTouch];
                    break;

                case Target.TAKEACHAIR:
                    LstPositionMove = Common.IPADS_LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;

                case Target.GOTOBAR:
                    LstPositionMove = Common.IPADSLstTypeCus0TakeABar[CurrentIndexTouch];
                    break;

                case Target.DONTSERVE:
                    LstPositionMove = Common.IPADSLstTypeCusTakeExit[CurrentIndexTouch];
                    break;

                case Target.COMPLETE:
                    LstPositionMove = Common.IPADSLstTypeCusComplete[0];
                    break;

                case Target.PAYMENT:
                    break;
            }


        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.S_LstPositionStart[CurrentIndexTouch];
                    break;

                case Target.TAKEACHAIR:
                    LstPositionMove = Common.S_LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;

                case Target.GOTOBAR:
                    LstPositionMove = Common.SLstTypeCus0TakeABar[CurrentIndexTouch];
                    break;

                case Target.DONTSERVE:
                    LstPositionMove = Common.SLstTypeCusTakeExit[CurrentIndexTouch];
                    break;

                case Target.COMPLETE:
                    LstPositionMove = Common.SLstTypeCusComplete[0];
                    break;

                case Target.PAYMENT:
                    break;
            }


        }

    }

    /// <summary>
    /// Restaurant-3 node position for indexPos on the route the tables above give for the current
    /// target. It is the zero vector only when MoveTarget has no case.
    /// </summary>
    Vector2 NextPosSeafood()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPADS_LstPositionStart[CurrentIndexTouch][indexPos]];

                case Target.GOTOBAR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];

                case Target.TAKEACHAIR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPADS_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];

                case Target.DONTSERVE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstTypeCusTakeExit[CurrentIndexTouch][indexPos]];

                case Target.COMPLETE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPADSLstTypeCusComplete[0][indexPos]];
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Singleton<Map>.Instance.LstNodePostion[Common.S_LstPositionStart[CurrentIndexTouch][indexPos]];

                case Target.GOTOBAR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.SLstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];

                case Target.TAKEACHAIR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.S_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];

                case Target.DONTSERVE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.SLstTypeCusTakeExit[CurrentIndexTouch][indexPos]];

                case Target.COMPLETE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.SLstTypeCusComplete[0][indexPos]];
            }
        }
         
        return new Vector2(0f, 0f);
    }

    /// <summary>
    /// Restaurant-2 node position for indexPos; its table choice must match
    /// GenerateListPositionBBQ.
    /// </summary>
    Vector2 NextPosBBQ()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Singleton<Map>.Instance.LstNodePostion[Common.BBQIPAD_LstPositionStart[CurrentIndexTouch][indexPos]];

                case Target.GOTOBAR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.BBQIPAD_LstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];

                case Target.TAKEACHAIR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.BBQIPAD_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];

                case Target.DONTSERVE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.BBQIPAD_LstTypeCusTakeExit[CurrentIndexTouch][indexPos]];

                case Target.COMPLETE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.BBQIPAD_LstTypeCusComplete[0][indexPos]];
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstPositionStart[CurrentIndexTouch][indexPos]];

                case Target.GOTOBAR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstTypeCus0TakeABar[CurrentIndexTouch][indexPos]];

                case Target.TAKEACHAIR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstTypeCus0TakeAChair[CurrentIndexTouch][indexPos]];

                case Target.DONTSERVE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstTypeCusTakeExit[CurrentIndexTouch][indexPos]];

                case Target.COMPLETE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.BBQ_LstTypeComplete[0][indexPos]];
            }
        }

        return new Vector2(0f, 0f);
    }

    /// <summary>
    /// Restaurant-2 route tables, chosen like the other restaurants. COMPLETE uses row 0 and
    /// PAYMENT keeps the previous route.
    /// </summary>
    void GenerateListPositionBBQ()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.BBQIPAD_LstPositionStart[CurrentIndexTouch];
                    break;

                case Target.TAKEACHAIR:
                    LstPositionMove = Common.BBQIPAD_LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;

                case Target.GOTOBAR:
                    LstPositionMove = Common.BBQIPAD_LstTypeCus0TakeABar[CurrentIndexTouch];
                    break;

                case Target.DONTSERVE:
                    LstPositionMove = Common.BBQIPAD_LstTypeCusTakeExit[CurrentIndexTouch];
                    break;

                case Target.COMPLETE:
                    LstPositionMove = Common.BBQIPAD_LstTypeCusComplete[0];
                    break;

                case Target.PAYMENT:
                    break;
            }


        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.BBQ_LstPositionStart[CurrentIndexTouch];
                    break;

                case Target.TAKEACHAIR:
                    LstPositionMove = Common.BBQ_LstTypeCus0TakeAChair[CurrentIndexTouch];
                    break;

                case Target.GOTOBAR:
                    LstPositionMove = Common.BBQ_LstTypeCus0TakeABar[CurrentIndexTouch];
                    break;

                case Target.DONTSERVE:
                    LstPositionMove = Common.BBQ_LstTypeCusTakeExit[CurrentIndexTouch];
                    break;

                case Target.COMPLETE:
                    LstPositionMove = Common.BBQ_LstTypeComplete[0];
                    break;

                case Target.PAYMENT:
                    break;
            }

            
        }

    }

    /// <summary>
    /// Restaurant-2 arrival handler. LstItemClick 0 and 1 are the bar spots and 2 to 5 the seats.
    /// Seat nodes are 155/161 (mirrored seats 3 and 5) and 151/157 (seats 2 and 4) on both layouts.
    /// The bar node is 64 on iPad and 91 on phone.
    /// </summary>
    void CheckTargetActionBBQ()
    {
        int _valueLastIndex = LstPositionMove[LstPositionMove.Length - 1];
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                #region START
                case Target.START:
                    #region PLESSWAIT
                    if (_valueLastIndex == 149)
                    {
                        if (!Singleton<GameManage>.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();
                            GameSetting.CountPointNull--;
                            break;
                        }

                        // Claim order: bar 0, bar 1, seats 2 to 5, else leave on row 6.
                        if (!LstItemClick[0].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[0].IsLock = true;
                            break;
                        }
                        if (!LstItemClick[1].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[1].IsLock = true;
                            break;
                        }
                        if (!LstItemClick[2].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[2].IsLock = true;
                            IndexLine = 2;
                            break;
                        }
                        if (!LstItemClick[3].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[3].IsLock = true;
                            IndexLine = 3;
                            break;
                        }
                        if (!LstItemClick[4].IsLock)
                        {
                            CurrentIndexTouch = 2;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[4].IsLock = true;
                            IndexLine = 4;
                            break;
                        }
                        if (!LstItemClick[5].IsLock)
                        {
                            CurrentIndexTouch = 3;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[5].IsLock = true;
                            IndexLine = 5;
                            break;
                        }

                        CurrentIndexTouch = 6;
                        MoveTarget = Target.DONTSERVE;
                        MoveCustomer();
                        GameSetting.CountPointNull--;
                    }
                    #endregion 
                    break;
                #endregion

                case Target.TAKEACHAIR:
                    SetLayerMeshRender("Player", 0);
                    if (_audio != null) _audio.Stop();
                    _clickCoins = BubblePayment.GetComponent<ClickCoin>();
                    #region ĐI Ở TABLE IN GARDENING
                    if (_valueLastIndex == 155 || _valueLastIndex == 161)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);
                        if (_valueLastIndex == 155)
                        {
                            _itemClick = LstItemClick[3];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5f, -100f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 2;
                            IndexLine = 3;
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 161)
                        {
                            _itemClick = LstItemClick[5];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5f, -100f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 3;
                            IndexLine = 5;
                            StateMove = true;
                        }
                    }
                    #endregion
                    #region ĐI TRONG NHÀ HÀNG
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[2];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -100f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 2;
                        IndexLine = 2;
                        StateMove = true;

                    }
                    else if (_valueLastIndex == 157)
                    {
                        _itemClick = LstItemClick[4];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -100f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 3;
                        IndexLine = 4;
                        StateMove = true;

                    }
                    #endregion 

                    _clickCoins.id = IndexLine + 1;
                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    LoaddingProduct();
                    break;

                case Target.GOTOBAR:
                    _clickCoins = ObjCoinsTIP.GetComponent<ClickCoin>();
                    // The walk sound is not stopped separately here either; StopSoundWalk handles
                    // it.
                    SetLayerMeshRender("Player4", 5);
                    #region ĐI LINE 1
                    // iPad spot 0 keeps its y at x -409. Spot 1 goes to x -210.
                    if (_valueLastIndex == 64)
                    {
                        RtfCustomer.anchoredPosition = new Vector2(-409, RtfCustomer.anchoredPosition.y);
                        _itemClick = LstItemClick[0];
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 1;
                        _clickCoins.id = 1;
                        IndexLine = 0;
                        StateMove = false;

                        if (TutorialHC.Instance != null)
                        {
                            if (GameSetting.Num_Levels == 31 || GameSetting.Num_Levels == 35 || GameSetting.Num_Levels == 41)
                            {
                                TutorialHC.Instance.SetStep(0);
                            }
                            else if (GameSetting.Num_Levels == 33 || GameSetting.Num_Levels == 43)
                            {
                                TutorialHC.Instance.SetStep(7);
                            }
                        }
                    }
                    #endregion
                    #region ĐI LINE 2
                    else
                    {
                        _clickCoins.id = 2;
                        RtfCustomer.anchoredPosition = new Vector2(-210, RtfCustomer.anchoredPosition.y);
                        _itemClick = LstItemClick[1];
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 1;
                        IndexLine = 1;
                        StateMove = false;
                    }
                    #endregion
                    StopSoundWalk();
                    AnimationPlay("idle", true, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);
                    StatusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 267f);
                    LoaddingProduct();
                    break;
                #region DONT SERVE
                case Target.DONTSERVE:
                    if (isHungry) GameSetting.isHungry = true;
                    if(GameSetting.LstCustomerCreate.Contains(this))
                        GameSetting.LstCustomerCreate.Remove(this);
                    MoveTarget = Target.COMPLETE;
                    MoveCustomer();

                    GameSetting.LstCustomerComplete.Add(this);
                    break;
                #endregion
                #region COMPLETE
                case Target.COMPLETE:
                    if (GameSetting.LstCustomerComplete.Contains(this))
                        GameSetting.LstCustomerComplete.Remove(this);
                    gameObject.SetActive(false);
                    break;
                    #endregion
            }
        }
        else
        {
            switch (MoveTarget)
            {
                #region START
                case Target.START:
                    #region PLESSWAIT
                    if (_valueLastIndex == 149)
                    {
                        if (!Singleton<GameManage>.Instance.CheckTimesInitCus() && GameSetting.CUS_NUM <= 3)
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();
                            GameSetting.CountPointNull--;
                        }
                        else if (!LstItemClick[0].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[0].IsLock = true; 
                        }
                        else if (!LstItemClick[1].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.GOTOBAR;
                            MoveCustomer();
                            LstItemClick[1].IsLock = true;  
                        }
                        else if (!LstItemClick[2].IsLock)
                        {
                            CurrentIndexTouch = 0;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[2].IsLock = true;
                            IndexLine = 2; 
                        }
                        else if (!LstItemClick[3].IsLock)
                        {
                            CurrentIndexTouch = 1;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[3].IsLock = true;
                            IndexLine = 3;  
                        }
                        else if (!LstItemClick[4].IsLock)
                        {
                            CurrentIndexTouch = 2;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[4].IsLock = true;
                            IndexLine = 4;  
                        }
                        else if (!LstItemClick[5].IsLock)
                        {
                            CurrentIndexTouch = 3;
                            MoveTarget = Target.TAKEACHAIR;
                            MoveCustomer();
                            LstItemClick[5].IsLock = true;
                            IndexLine = 5; 
                        }
                        else
                        {
                            CurrentIndexTouch = 6;
                            MoveTarget = Target.DONTSERVE;
                            MoveCustomer();
                            GameSetting.CountPointNull--;
                        }
                    }
                    #endregion
                    break;
                #endregion

                case Target.TAKEACHAIR:
                    _clickCoins = BubblePayment.GetComponent<ClickCoin>();
                    SetLayerMeshRender("Player", 0);
                    #region ĐI Ở TABLE IN GARDENING
                    if (_valueLastIndex == 155 || _valueLastIndex == 161)
                    {
                        ObjBG.eulerAngles = new Vector3(0, -180, 0);
                        if (_valueLastIndex == 155)
                        {
                            _itemClick = LstItemClick[3];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 3;
                            IndexLine = 3;
                            StateMove = true;
                        }
                        else if (_valueLastIndex == 161)
                        {
                            _itemClick = LstItemClick[5];
                            transform.SetParent(_itemClick.transform);
                            RtfCustomer.anchoredPosition = new Vector2(-5f, -90f);
                            _itemClick.ObjCustomerCurrent = this;
                            idClick = 4;
                            IndexLine = 5;
                            StateMove = true;
                        }
                    }
                    #endregion
                    #region ĐI TRONG NHÀ HÀNG
                    else if (_valueLastIndex == 151)
                    {
                        _itemClick = LstItemClick[2];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 3;
                        IndexLine = 2;
                        StateMove = true;
                    }
                    else if (_valueLastIndex == 157)
                    {
                        _itemClick = LstItemClick[4];
                        transform.SetParent(_itemClick.transform);
                        RtfCustomer.anchoredPosition = new Vector2(5f, -90f);
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 4;
                        IndexLine = 4;
                        StateMove = true;
                    }
                    #endregion 

                    _clickCoins.id = IndexLine + 1;
                    StopSoundWalk();
                    AnimationPlay("sitting-idle", false, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    LoaddingProduct();
                    break;
                case Target.GOTOBAR:
                    _clickCoins = ObjCoinsTIP.GetComponent<ClickCoin>();
                    SetLayerMeshRender("Player4", 5);
                    #region ĐI LINE 1
                    // On the phone layout, neither bar spot changes the customer's position on
                    // arrival.
                    if (_valueLastIndex == 91)
                    {
                        _itemClick = LstItemClick[0];
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 2;
                        _clickCoins.id = 1;
                        IndexLine = 0;
                        StateMove = false;
                        if (TutorialHC.Instance != null)
                        {
                            if (GameSetting.Num_Levels == 31 || GameSetting.Num_Levels == 35 || GameSetting.Num_Levels == 41)
                            {
                                TutorialHC.Instance.SetStep(0);
                            }
                            else if (GameSetting.Num_Levels == 33 || GameSetting.Num_Levels == 43)
                            {
                                TutorialHC.Instance.SetStep(7);
                            }
                        }
                    }
                    #endregion
                    #region ĐI LINE 2
                    else
                    {
                        _clickCoins.id = 2;
                        _itemClick = LstItemClick[1];
                        _itemClick.ObjCustomerCurrent = this;
                        idClick = 2;
                        IndexLine = 1;
                        StateMove = false;
                    }
                    #endregion

                    StopSoundWalk();
                    AnimationPlay("idle", true, 1f, false);
                    _typeMovePos = _itemClick.TypePos;
                    StatusPopup.SetActive(true);
                    StatusObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 267f);
                    LoaddingProduct();
                    break;
                #region DONT SERVE
                case Target.DONTSERVE:
                    if (isHungry) GameSetting.isHungry = true;

                    if (GameSetting.LstCustomerCreate.Contains(this))
                        GameSetting.LstCustomerCreate.Remove(this);
                    MoveTarget = Target.COMPLETE;
                    MoveCustomer();

                    GameSetting.LstCustomerComplete.Add(this);
                    break;
                #endregion
                #region COMPLETE
                case Target.COMPLETE:
                    if (GameSetting.LstCustomerComplete.Contains(this))
                        GameSetting.LstCustomerComplete.Remove(this);
                    gameObject.SetActive(false);
                    break;
                    #endregion
            }
        }

        if (ObjMeshRenderer != null)
        {
            StatusObj.ObjCanvas.sortingLayerName = ObjMeshRenderer.sortingLayerName;
            StatusObj.ObjCanvas.sortingOrder = ObjMeshRenderer.sortingOrder;
        }
    }

    /// <summary>
    /// Restaurant-4 route tables, in the same shape as the other restaurants; NextPosSteakhouse
    /// must index them the same way.
    /// </summary>
    void GenerateListPositionSteakhouse()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.IPAD_LstCusToStart[CurrentIndexTouch];
                    break;

                case Target.TAKEACHAIR:
                    LstPositionMove = Common.IPAD_LstCus0ToChair[CurrentIndexTouch];
                    break;

                case Target.GOTOBAR:
                    LstPositionMove = Common.IPAD_LstCus0ToBar[CurrentIndexTouch];
                    break;

                case Target.DONTSERVE:
                    LstPositionMove = Common.IPAD_SHLstTypeCusTakeExit[CurrentIndexTouch];
                    break;

                case Target.COMPLETE:
                    LstPositionMove = Common.IPAD_SHLstTypeCusComplete[0];
                    break;

                case Target.PAYMENT:
                    break;
            }


        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    LstPositionMove = Common.LstCusToStart[CurrentIndexTouch];
                    break;

                case Target.TAKEACHAIR:
                    LstPositionMove = Common.LstCus0ToChair[CurrentIndexTouch];
                    break;

                case Target.GOTOBAR:
                    LstPositionMove = Common.LstCus0ToBar[CurrentIndexTouch];
                    break;

                case Target.DONTSERVE:
                    LstPositionMove = Common.SHLstTypeCusTakeExit[CurrentIndexTouch];
                    break;

                case Target.COMPLETE:
                    LstPositionMove = Common.SHLstTypeCusComplete[0];
                    break;

                case Target.PAYMENT:
                    break;
            }


        }

    }

    /// <summary>
    /// Restaurant-4 node position for indexPos, read from the tables chosen in
    /// GenerateListPosition*Steakhouse.
    /// </summary>
    Vector2 NextPosSteakhouse()
    {
        if (GameSetting.isSceneIPAD)
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstCusToStart[CurrentIndexTouch][indexPos]];

                case Target.GOTOBAR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstCus0ToBar[CurrentIndexTouch][indexPos]];

                case Target.TAKEACHAIR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_LstCus0ToChair[CurrentIndexTouch][indexPos]];

                case Target.DONTSERVE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstTypeCusTakeExit[CurrentIndexTouch][indexPos]];

                case Target.COMPLETE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.IPAD_SHLstTypeCusComplete[0][indexPos]];
            }
        }
        else
        {
            switch (MoveTarget)
            {
                case Target.START:
                    return Singleton<Map>.Instance.LstNodePostion[Common.LstCusToStart[CurrentIndexTouch][indexPos]];

                case Target.GOTOBAR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.LstCus0ToBar[CurrentIndexTouch][indexPos]];

                case Target.TAKEACHAIR:
                    return Singleton<Map>.Instance.LstNodePostion[Common.LstCus0ToChair[CurrentIndexTouch][indexPos]];

                case Target.DONTSERVE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.SHLstTypeCusTakeExit[CurrentIndexTouch][indexPos]];

                case Target.COMPLETE:
                    return Singleton<Map>.Instance.LstNodePostion[Common.SHLstTypeCusComplete[0][indexPos]];
            }
        }
         
        return new Vector2(0f, 0f);
    }

    /// <summary>
    /// Loads this customer's order for the current level and fills the bubble. Two dishes use
    /// CheckMaxFood2, and the pending-extra indicator shows when ID_Food3 or ID_FastFood is set.
    /// One dish uses CheckMaxFood1. An empty ID_Food1 shows no dish. For example, ID_Food1 4,
    /// ID_Food2 0 and ID_Food3 6 show dish 4 alone, without the indicator.
    /// </summary>
    void LoaddingProduct()
    {
        LoadInfoOrder(GameSetting.Num_Levels, ID_Cus);
        StatusPopup.SetActive(true);
        // Seated customers get the bubble lowered to y 240 and the seated idle looped. The arrival
        // handler played it just before without looping.
        if (MoveTarget == Target.TAKEACHAIR)
        {
            StatusObj.transform.localPosition = new Vector2(0, 240);
            AnimationPlay("sitting-idle", true, 1f, false);
        } 
         
        if (ID_Food1 != 0 && ID_Food2 != 0)
        {
            if (ID_Food3 != 0 || ID_FastFood != 0)
            {
                StatusObj.OrderNum.SetActive(true);
            }
            StatusObj.CheckMaxFood2(ID_Food1, ID_Food2);
        }
        else if (ID_Food1 != 0)
        {
            StatusObj.CheckMaxFood1(ID_Food1);
        } 
    }

    /// <summary>
    /// Second half of a serve, after a 0.4 second delay that lets the effect from ServeProductDone
    /// play. A one-dish order hides disk 1 and reports slot 0. A two-dish order finds the first
    /// slot holding this id, hides that disk, reports slot i + 1 and marks the slot -1. With [4,
    /// 4], the first 4 clears slot 0 and the next matches slot 1.
    /// </summary>
    IEnumerator PlessWaitServeProductDone(int id)
    {
        yield return new WaitForSeconds(0.4f);
        switch (randomType)
        {
            case 1:
                StatusObj._disk1.gameObject.SetActive(false);
                StatusObj.ActiveDoneOrder(0);
                break;
            case 2:
                for (int i = 0; i < LstIDFoodTemp.Count; i++)
                {
                    if (id == LstIDFoodTemp[i])
                    {
                        if (GameSetting.IDRestaurant == 2 || GameSetting.IDRestaurant == 3 || GameSetting.IDRestaurant == 4)
                        {
                            // Restaurants 2 to 4 also remove the dish picture from the matching
                            // food container. Destroy takes effect at the end of the frame.
                            if (i == 0 && StatusObj.LstFood1.childCount > 0)
                            {
                                Destroy(StatusObj.LstFood1.GetChild(0).gameObject);
                            }
                            else if (i == 1 && StatusObj.LstFood2.childCount > 0)
                            {
                                Destroy(StatusObj.LstFood2.GetChild(0).gameObject);
                            }
                             
                        }
                        if (i == 0)
                        {
                            StatusObj._disk1.gameObject.SetActive(false);
                        }
                        else if (i == 1)
                        {
                            StatusObj._disk2.gameObject.SetActive(false);
                        }
                        StatusObj.ActiveDoneOrder(i + 1);
                        LstIDFoodTemp[i] = -1;
                        break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Spawns the dish prefab at a world position only for level types 4, 14, 16, 17 and 18. The
    /// prefab is loaded from Resources and parented under the object named "Canvas".
    /// </summary>
    void ShowDishEffect(Vector3 pos)
    {
        switch (GameSetting.Type_Level)
        {
            case 4:
            case 14:
            case 16:
            case 17:
            case 18:
                GameObject obj = Instantiate(Resources.Load("Prefab/Dishes")
                as GameObject, GameObject.Find("Canvas").transform);
                obj.transform.position = pos;
                // The scale is reset after parenting so the effect shows at its own size under the
                // canvas.
                obj.transform.localScale = Vector3.one;
                break;
        }
    }

    /// <summary>
    /// Hides the heart on the wait timer and asks ManageLike for the effect at this customer's seat
    /// slot.
    /// </summary>
    public void ShowLikeEffect()
    {
        StatusObj.TimeLest._heart.gameObject.SetActive(false);
        ManageLike.Instance.ShowLikeEffect(IndexLine); 
    }

    /// <summary>
    /// Called when a dish with this id is delivered. The id uses LstIDFoodTemp numbering, which for
    /// restaurant 1 is the database id minus one. It plays the hand and dish effects on the disk
    /// holding that dish, then starts the delayed hide. With randomType 0 neither branch runs, and
    /// the coroutine does nothing.
    /// </summary>
    public void ServeProductDone(int id)
    {
        switch (randomType)
        {
            case 1: 
                StatusObj._disk1.GetComponent<HandEffect>().OnPlayEffectFood();
                ShowDishEffect(StatusObj._disk1.transform.position);
                break;
            case 2:
                for (int i = 0; i < LstIDFoodTemp.Count; i++)
                {
                    if (id == LstIDFoodTemp[i])
                    { 
                        if (i == 0)
                        { 
                            StatusObj._disk1.GetComponent<HandEffect>().OnPlayEffectFood();
                            ShowDishEffect(StatusObj._disk1.transform.position);
                        }
                        else if (i == 1)
                        {
                            StatusObj._disk2.GetComponent<HandEffect>().OnPlayEffectFood();
                            ShowDishEffect(StatusObj._disk2.transform.position);
                        }
                        break;
                    }
                }
                break;
        }
        // Started for every call, even when no slot matched. The coroutine then finds nothing to
        // hide.
        StartCoroutine(PlessWaitServeProductDone(id));
    }

    /// <summary>
    /// Ends the visit of a bar customer: it hides the tip coin, shows the yummy effect for bar spot
    /// 0 or 1, frees the spot and walks out on the row matching IndexLine. Restaurant 1 also hides
    /// the spot's ObjException. For seated customers only the sorting order reset below runs.
    /// </summary>
    public void LestDoneServe()
    {
        if (MoveTarget == Target.GOTOBAR)
        {
            ObjCoinsTIP.gameObject.SetActive(false);
            if (GameSetting.IDRestaurant == 1)
            {
                if (IndexLine == 0)
                {
                    Singleton<GamePlay>.Instance.LstYummy[0].gameObject.SetActive(true);
                    Singleton<GamePlay>.Instance.LstYummy[0].PlayAnim();
                    Singleton<GamePlay>.Instance.ListProductObj[7].ObjException.SetActive(false);
                }
                else
                {
                    Singleton<GamePlay>.Instance.LstYummy[1].gameObject.SetActive(true);
                    Singleton<GamePlay>.Instance.LstYummy[1].PlayAnim();
                    Singleton<GamePlay>.Instance.ListProductObj[8].ObjException.SetActive(false);
                } 
                DoneLest(IndexLine, StateMove, Target.DONTSERVE);
            }
            else
            {
                if (IndexLine == 0)
                {
                    Singleton<GameManage>.Instance.LstYummy[0].gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.LstYummy[0].PlayAnim();
                }
                else
                {
                    Singleton<GameManage>.Instance.LstYummy[1].gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.LstYummy[1].PlayAnim();
                }
                DoneLest(IndexLine, StateMove, Target.DONTSERVE);
            } 
        }
        ObjMeshRenderer.sortingOrder = 0;
    }

    /// <summary>
    /// Releases the seat and sends the customer on a new leg: MoveTarget becomes trg and the route
    /// row becomes index, the seat slot. Restaurant 1 decides which seat to release from
    /// MoveTarget, so the release has to happen before MoveTarget is overwritten. Nothing happens
    /// once GameSetting.isGamewin is set.
    /// </summary>
    void DoneLest(int index, bool parent, Target trg)
    {
        if (GameSetting.isGamewin)
        {
            return;
        }
        switch (GameSetting.IDRestaurant)
        {
            case 1:   
                if (MoveTarget == Target.GOTOBAR)
                {
                    _productObj.IsLock = false;
                    _productObj.isNull = false;
                    _productObj.ObjCustomerCurrent = null;
                }
                else if (MoveTarget == Target.TAKEACHAIR)
                {
                    _chairObj.IsLock = false;
                    _chairObj.isNull = false;
                    _chairObj.ObjCustomerCurrent = null;
                } 
                break;
            case 2:
            case 3:
            case 4:
                _itemClick.IsLock = false;
                _itemClick.ObjCustomerCurrent = null; 
                break;
        }

        if (StatusPopup != null) StatusPopup.SetActive(false);
        // Using the seat slot as the route row makes each seat leave on its own exit path. For
        // example, IndexLine 3 uses DONTSERVE row 3.
        CurrentIndexTouch = index;
        MoveTarget = trg;

        // Seated customers were children of their seat, so they are moved back under the manager's
        // LstCustomer container before walking, or they would stay attached to the seat.
        if (parent)
        {
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    transform.SetParent(Singleton<GamePlay>.Instance.LstCustomer.transform);
                    break;
                case 2:
                case 3:
                case 4:
                    transform.SetParent(Singleton<GameManage>.Instance.LstCustomer.transform);
                    break;
            }
        }

        MoveCustomer();
    }

    /// <summary>
    /// Freezes the Spine animation only while walking. The walk tween is handled through
    /// StartActionMoveCustomer's pause check.
    /// </summary>
    public void OnPauseAnimation()
    {
        if (IsMoving)
        {
            ObjSkeleton.state.TimeScale = 0f;
        }
    }

    /// <summary>
    /// Restores the animation speed and, if the customer was walking, starts a new tween from the
    /// current position to WalkData. That tween again lasts the full Common.TimeWalkCus.
    /// </summary>
    public void UnPauseAnimation()
    {
        ObjSkeleton.state.TimeScale = 1f;
        if (IsMoving)
        {
            StartActionMoveCustomer();
        }
    }

    /// <summary>
    /// Tweens the customer to WalkData over Common.TimeWalkCus. Its completion calls ActionMove,
    /// which chains the next step. While GameSetting.isOnPause is set no tween starts, and the walk
    /// stays halted until UnPauseAnimation calls this again.
    /// </summary>
    public void StartActionMoveCustomer()
    {
        try
        {
            if (GameSetting.isOnPause) return;
            idMove = LeanTween.move(RtfCustomer, WalkData, Common.TimeWalkCus).setOnComplete(() =>
            {
                // The active check stops a tween that completes after deactivation from starting
                // the next step on a hidden customer.
                if (gameObject.activeSelf)
                {
                    ActionMove();
                }
            }).id;
        }
        catch
        { 
        }
    }

    /// <summary>
    /// Shows RtfStatus 0.05 seconds after the coroutine starts.
    /// </summary>
    IEnumerator AnimationStatePopup()
    { 
        yield return new WaitForSeconds(0.05f);
        RtfStatus.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sends the customer away without completing the order. It cancels the pending extra-order
    /// check and ReceiveFoodDone so neither fires after leaving, and decrements CountPointNull. It
    /// then releases the seat through DoneLest and records isLeave in isHungry, which the DONTSERVE
    /// arrival copies to GameSetting.isHungry.
    /// </summary>
    public void ExitTimeLest(bool isLeave)
    {
        if (_corotineCheckExtra != null)
        {
            StopCoroutine(_corotineCheckExtra);
            _corotineCheckExtra = null;
        }
        if (IsInvoking("ReceiveFoodDone"))
        {
            CancelInvoke("ReceiveFoodDone");
        }
        GameSetting.CountPointNull--;
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                if (MoveTarget == Target.GOTOBAR)
                {
                    if (IndexLine == 0)
                    {
                        LstProduct[7].ObjException.SetActive(false);
                    }
                    else
                    {
                        LstProduct[8].ObjException.SetActive(false);
                    }
                }
                DoneLest(IndexLine, StateMove, Target.DONTSERVE);
                break;
            case 2:
            case 3:
            case 4:
                DoneLest(IndexLine, StateMove, Target.DONTSERVE);
                break;
        }
        // Runs after DoneLest, whose first walk step has already set a layer, so this overrides it
        // until CheckDirection reaches the next node.
        SetLayerMeshRender("Player1", 2);
        isHungry = isLeave;
        isOrder = false;
    }

    /// <summary>
    /// Finishes a served visit through PlessWaitDone and adds one point to the Type6 achievement.
    /// It is also invoked by name from CusHappyDone and StartAnimationEating.
    /// </summary>
    public void ReceiveFoodDone()
    { 
        PlessWaitDone();
        AchievementControl.AddScoreAchiment(AchievementType.Type6, 1); 
    }

    /// <summary>
    /// Handles the payment timer running out. When an extra order exists, the customer leaves
    /// unpaid through ExitTimeLest(false). Otherwise PriceFood and the tip go to the coin bubble,
    /// and the customer leaves one second later.
    /// </summary>
    public void PaymentEndTime()
    {
        if (_corotineCheckExtra != null)
        {
            StopCoroutine(_corotineCheckExtra);
            _corotineCheckExtra = null;
        }
        if (ID_Food3 != 0 || ID_FastFood != 0)
        {
            ExitTimeLest(false);
        }
        else
        {
            _clickCoins.NumCoins += PriceFood;
            _clickCoins.NumCoinsTIP = _coinsTIP;
            _clickCoins.ClickBubbleCoins();

            StartCoroutine(PaymentClick());
        }
    }

    /// <summary>
    /// Records the customer id in GameSetting.LstCusID and hides the order bubble, then starts
    /// payment. At the bar, coins are added and the bubble clicked only when PriceFood is positive,
    /// and the customer does not leave from here. Seated customers are always marked paid, the
    /// bubble is always clicked, and they leave one second later.
    /// </summary>
    void PlessWaitDone()
    {
        GameSetting.LstCusID.Add(ID_Cus);
        isOrder = false;
        StatusPopup.SetActive(false);
        if (MoveTarget == Target.GOTOBAR)
        {
            if (PriceFood > 0)
            {
                isPayment = true;
                _clickCoins.NumCoins += PriceFood;
                _clickCoins.NumCoinsTIP = _coinsTIP;
                _clickCoins.ClickBubbleCoins();
            }
            
        }
        else
        {
            AnimationPlay("sitting-idle", false, 1f, false);
            isPayment = true;
            if (PriceFood > 0)
            {
                _clickCoins.NumCoins += PriceFood;
                _clickCoins.NumCoinsTIP = _coinsTIP;
            } 
            _clickCoins.ClickBubbleCoins();
            StartCoroutine(PaymentClick());
        }
    }

    /// <summary>
    /// One second gives the coin bubble time to play before DoneLest frees the seat and starts the
    /// walk out.
    /// </summary>
    IEnumerator PaymentClick()
    {
        yield return new WaitForSeconds(1f);
        DoneLest(IndexLine, StateMove, Target.DONTSERVE);
    }

    /// <summary>
    /// Starts eating after a seated customer's order is complete. It cancels a pending
    /// CheckStateAnim from CusHappy so the idle pose cannot replace the eating loop, and shows the
    /// yummy effect for seat slots 2 to 5 (restaurants 1, 3 and 4 only). After 3 seconds it either
    /// checks for an extra order (first time) or finishes the visit.
    /// </summary>
    public void StartAnimationEating()
    {
        CancelInvoke("CheckStateAnim");
        StatusPopup.SetActive(false);
        if (GameSetting.IDRestaurant == 1)
        {
            if (IndexLine == 2)
            {
                Singleton<GamePlay>.Instance.LstYummy[2].gameObject.SetActive(true);
                Singleton<GamePlay>.Instance.LstYummy[2].PlayAnim();
            }
            else if (IndexLine == 3)
            {
                Singleton<GamePlay>.Instance.LstYummy[3].gameObject.SetActive(true);
                Singleton<GamePlay>.Instance.LstYummy[3].PlayAnim();
            }
            else if (IndexLine == 4)
            {
                Singleton<GamePlay>.Instance.LstYummy[4].gameObject.SetActive(true);
                Singleton<GamePlay>.Instance.LstYummy[4].PlayAnim();
            }
            else if (IndexLine == 5)
            {
                Singleton<GamePlay>.Instance.LstYummy[5].gameObject.SetActive(true);
                Singleton<GamePlay>.Instance.LstYummy[5].PlayAnim();
            }
        }else if (GameSetting.IDRestaurant == 3)
        {
            if (IndexLine == 2)
            {
                Singleton<GameManage>.Instance.LstYummy[2].gameObject.SetActive(true);
                Singleton<GameManage>.Instance.LstYummy[2].PlayAnim();
            }
            else if (IndexLine == 3)
            {
                Singleton<GameManage>.Instance.LstYummy[3].gameObject.SetActive(true);
                Singleton<GameManage>.Instance.LstYummy[3].PlayAnim();
            }
            else if (IndexLine == 4)
            {
                Singleton<GameManage>.Instance.LstYummy[4].gameObject.SetActive(true);
                Singleton<GameManage>.Instance.LstYummy[4].PlayAnim();
            }
            else if (IndexLine == 5)
            {
                Singleton<GameManage>.Instance.LstYummy[5].gameObject.SetActive(true);
                Singleton<GameManage>.Instance.LstYummy[5].PlayAnim();
            }
        }else if (GameSetting.IDRestaurant == 4)
        {
            if (IndexLine == 2)
            {
                Singleton<GameManage>.Instance.LstYummy[2].gameObject.SetActive(true);
                Singleton<GameManage>.Instance.LstYummy[2].PlayAnim();
            }
            else if (IndexLine == 3)
            {
                Singleton<GameManage>.Instance.LstYummy[3].gameObject.SetActive(true);
                Singleton<GameManage>.Instance.LstYummy[3].PlayAnim();
            }
            else if (IndexLine == 4)
            {
                Singleton<GameManage>.Instance.LstYummy[4].gameObject.SetActive(true);
                Singleton<GameManage>.Instance.LstYummy[4].PlayAnim();
            }
            else if (IndexLine == 5)
            {
                Singleton<GameManage>.Instance.LstYummy[5].gameObject.SetActive(true);
                Singleton<GameManage>.Instance.LstYummy[5].PlayAnim();
            }
        }
        
        // Zero makes any dish served while eating play no effect and hide nothing.
        randomType = 0;
        AnimationPlay("eating", true, 1f, false);
        if (!isCheckOrderExtra)
        {
            if(_corotineCheckExtra == null)
            {
                _corotineCheckExtra = StartCoroutine(CheckOrderExtra(3f));
            }

            isCheckOrderExtra = true;
        }
        else
        {
            Invoke("ReceiveFoodDone", 3f);
        }
        
    }

    /// <summary>
    /// Handle of the pending CheckOrderExtra. It stays set after the coroutine finishes by itself.
    /// OnEnable, ExitTimeLest and PaymentEndTime null it, and isCheckOrderExtra is what stops a
    /// second check in the same visit.
    /// </summary>
    Coroutine _corotineCheckExtra;

    /// <summary>
    /// After the delay, it replaces the served first order with the extra order, or finishes the
    /// visit when there is none. Two extra dishes set randomType 2 and one sets 1, with
    /// restaurant-1 list ids shifted down by one. For example, IDRestaurant 1, ID_Food3 7 and
    /// ID_FastFood 0 give lists [6], randomType 1 and CheckMaxFood1(7).
    /// </summary>
    IEnumerator CheckOrderExtra(float time)
    { 
        // Real time is used, so the wait runs even when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(time);
        ProductID.Clear();
        LstIDFoodTemp.Clear();
        // Returns to the standing or seated idle before the new order bubble appears. At the bar
        // the popup is hidden until an extra order turns it back on.
        if(this.MoveTarget == Target.TAKEACHAIR)
        {
            AnimationPlay("sitting-idle", true, 1f, false);
        }else if(this.MoveTarget == Target.GOTOBAR)
        {
            StatusPopup.SetActive(false);
            AnimationPlay("idle", true, 1f, false);
        }
        
        StatusObj.txtOrderNum.text = "1";
        if (ID_Food3 != 0 && ID_FastFood != 0)
        {
            StatusPopup.SetActive(true);
            randomType = 2;
            if (GameSetting.IDRestaurant == 1)
            {
                ProductID.Add(ID_Food3 - 1);
                LstIDFoodTemp.Add(ID_Food3 - 1);
                ProductID.Add(ID_FastFood - 1);
                LstIDFoodTemp.Add(ID_FastFood - 1);
            }
            else
            {
                ProductID.Add(ID_Food3);
                LstIDFoodTemp.Add(ID_Food3);
                ProductID.Add(ID_FastFood);
                LstIDFoodTemp.Add(ID_FastFood);
            }
            
            StatusObj.CheckMaxFood2(ID_Food3, ID_FastFood);

            StatusObj.isExtraOrder = true;
        }
        else if (ID_Food3 != 0)
        {
            StatusPopup.SetActive(true);
            randomType = 1;
            if (GameSetting.IDRestaurant == 1)
            {
                ProductID.Add(ID_Food3 - 1);
                LstIDFoodTemp.Add(ID_Food3 - 1);
            }
            else
            {
                ProductID.Add(ID_Food3);
                LstIDFoodTemp.Add(ID_Food3);
            }

            StatusObj.CheckMaxFood1(ID_Food3);

            StatusObj.isExtraOrder = true;
        }
        else if (ID_FastFood != 0)
        {
            StatusPopup.SetActive(true);
            randomType = 1;
            if (GameSetting.IDRestaurant == 1)
            {
                ProductID.Add(ID_FastFood - 1);
                LstIDFoodTemp.Add(ID_FastFood - 1);
            }
            else
            {
                ProductID.Add(ID_FastFood);
                LstIDFoodTemp.Add(ID_FastFood);
            }

            StatusObj.CheckMaxFood1(ID_FastFood);

            StatusObj.isExtraOrder = true;
        }
        else
        {
            // No extra dishes: the visit ends right away through ReceiveFoodDone.
            ReceiveFoodDone();
        }
    }

    /// <summary>
    /// Chooses the looping rest animation after a reaction: sad first, then angry, otherwise idle.
    /// The standing variant is used at the bar and the seated one elsewhere. It also clears
    /// isSelect.
    /// </summary>
    public void CheckStateAnim()
    {
        isSelect = false;
        if (isSad)
        {
            if (MoveTarget == Target.GOTOBAR)
            {
                AnimationPlay("sad", true, 1f, false);
            }
            else
            {
                AnimationPlay("sitting-sad", true, 1f, false);
            }
        }
        else if (isAngry)
        {
            if (MoveTarget == Target.GOTOBAR)
            {
                AnimationPlay("angry", true, 1f, false);
            }
            else
            {
                AnimationPlay("sitting-angry", true, 1f, false);
            }
        }  
        else {
            if (MoveTarget == Target.GOTOBAR)
            {
                AnimationPlay("idle", true, 1f, false);
            }
            else
            {
                AnimationPlay("sitting-idle", true, 1f, false);
            }
        } 
    }

    /// <summary>
    /// With isState true, the clip becomes the source's looping main clip. Otherwise the source is
    /// stopped and the clip played once.
    /// </summary>
    public void PlaySound(bool isState, AudioClip _clip)
    {
        if (isState)
        {
            _audio.clip = _clip;
            _audio.loop = true;
            _audio.Play();
            return;
        }
        else
        {
            _audio.Stop();
            _audio.PlayOneShot(_clip);
        }
    }
}
