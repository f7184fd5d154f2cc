using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The chef. A tap on a station or seat queues its index and kind (GameSetting.ListId/ListTypePos
/// in restaurant 1, GameManage.ListId/ListTypePos in restaurants 2-4) and the chef walks to each in
/// turn along Common's tables, from the spot it stands at (IndexPos: 0 the wait spot, 1-4 the
/// points along the counter), one LstSpawnpoint per step.
/// At a station it starts cooking on a free pan slot, takes what a clock has cooked, pours a drink,
/// adds a topping or throws its plates in the bin; at a seat it hands the guest each plate that is
/// a dish of the order (CustomerObject's serving methods).
/// A plate is the set of stations that made it, and a dish is the set its recipe names.
/// </summary>
public class CharacterObject : MonoBehaviour
{
    public static CharacterObject Instance { get; private set; }

    public SkeletonAnimation ObjSkeleton;
    public RectTransform[] LstSpawnpoint;
    public Target MoveTarget;
    public int CurrentIndexTouch;
    public int IndexPos;
    public bool IsMoving;
    /// <summary>What the chef carries, at most MaxPlate plates.</summary>
    public List<long> LstPlate = new List<long>();
    public const int MaxPlate = 2;

    int[] LstPositionMove;
    int indexPos = -1;
    Vector3 WalkData;
    int idMove = -1;

    void Awake()
    {
        Instance = this;
    }

    void OnDisable()
    {
        LeanTween.cancel(idMove);
    }

    #region Walk
    public void MoveCharacter()
    {
        if (IsMoving) return;
        int[][] table = IndexPos == 1 ? Common.LstPoint1ToPoint : IndexPos == 2 ? Common.LstPoint2ToPoint : IndexPos == 3 ? Common.LstPoint3ToPoint : IndexPos == 4 ? Common.LstPoint4ToPoint : Common.LstWaitToPoint;
        LstPositionMove = CurrentIndexTouch >= 0 && CurrentIndexTouch < table.Length ? table[CurrentIndexTouch] : new int[0];
        // Already at the right point: the chef still steps up to the station.
        if (LstPositionMove.Length == 0) LstPositionMove = new[] { IndexPos };
        indexPos = -1;
        IsMoving = true;
        SetAnim();
        ActionMove();
    }

    void ActionMove()
    {
        indexPos++;
        if (indexPos < LstPositionMove.Length)
        {
            WalkData = LstSpawnpoint[LstPositionMove[indexPos]].position;
            StartActionMoveCharacter();
            return;
        }
        IndexPos = LstPositionMove[LstPositionMove.Length - 1];
        IsMoving = false;
        ObjSkeleton.state.SetAnimation(0, "idle", true);
        Arrive();
    }

    /// <summary>Walks the current step; while the game is paused the chef waits where it is.</summary>
    public void StartActionMoveCharacter()
    {
        if (GameSetting.isOnPause) return;
        LeanTween.cancel(idMove);
        float time = GameSetting.isSpeedBoost ? Common.TimeRunChar : Common.TimeWalkChar - GameSupport.GameData.OnGetDeltaSpeed();
        idMove = LeanTween.move(gameObject, WalkData, Mathf.Max(time, 0.05f)).setOnComplete(ActionMove).id;
    }

    /// <summary>The walk, or the run while the speed booster lasts.</summary>
    public void SetAnim()
    {
        if (IsMoving) ObjSkeleton.state.SetAnimation(0, GameSetting.isSpeedBoost ? "run" : "walk", true);
    }

    public void OnPauseAnimation()
    {
        if (IsMoving) ObjSkeleton.state.TimeScale = 0f;
    }

    public void UnPauseAnimation()
    {
        ObjSkeleton.state.TimeScale = 1f;
        if (IsMoving) StartActionMoveCharacter();
    }

    public void CharHappy()
    {
        LeanTween.cancel(idMove);
        IsMoving = false;
        ObjSkeleton.state.SetAnimation(0, "happy", true);
        AudioManage.instance.PlayCharHappySound();
    }
    #endregion

    /// <summary>Acts for the tap at the head of the queue, drops it and heads for the next.</summary>
    void Arrive()
    {
        if (GameSetting.IDRestaurant == 1)
        {
            if (GameSetting.ListId.Count == 0) return;
            ActAt(GameSetting.ListTypePos[0]);
            GameSetting.ListId.RemoveAt(0);
            GameSetting.ListTypePos.RemoveAt(0);
            if (GameSetting.ListId.Count == 0) return;
            CurrentIndexTouch = GameSetting.ListId[0];
            MoveCharacter();
            return;
        }
        GameManage manage = Singleton<GameManage>.Instance;
        if (manage.ListId.Count == 0) return;
        ActAt(manage.ListTypePos[0]);
        manage.ListId.RemoveAt(0);
        manage.ListTypePos.RemoveAt(0);
        if (manage.ListId.Count == 0)
        {
            // The same item may be tapped again once the queue is done.
            manage.TypePos = TypeMovePos.NONE;
            return;
        }
        CurrentIndexTouch = manage.ListId[0];
        MoveCharacter();
    }

    #region Restaurant 1
    void ActAt(TypePosChar pos)
    {
        GamePlay play = Singleton<GamePlay>.Instance;
        ProductObject station = play.ListProductObj.Find(p => p.TypePos == pos);
        switch (pos)
        {
            case TypePosChar.DISKMEAT:
                StartCook(play.ListProductObj.Find(p => p.TypePos == TypePosChar.PANBURGER)._controPan.LstClock);
                break;
            case TypePosChar.DISKHOTDOG:
                StartCook(play.ListProductObj.Find(p => p.TypePos == TypePosChar.PANHOTDOG)._controPan.LstClock);
                break;
            case TypePosChar.PANBURGER:
            case TypePosChar.PANHOTDOG:
                UsePan(station._controPan.LstClock, (int)pos);
                break;
            case TypePosChar.SODA:
                TakeDrink(station._clock, (int)pos);
                break;
            case TypePosChar.FRIES:
                TakeFries(station);
                break;
            case TypePosChar.LECTUCE:
            case TypePosChar.TOMATO:
            case TypePosChar.TUONG:
                AddTopping((int)pos);
                break;
            case TypePosChar.CUPCAKE:
            case TypePosChar.SNACK:
                NewPlate((int)pos);
                break;
            case TypePosChar.RECYCLEBIN:
                Recycle(station);
                break;
            case TypePosChar.BARWAIT1:
            case TypePosChar.BARWAIT2:
            case TypePosChar.BARWAIT3:
            case TypePosChar.BARWAIT4:
                UseCounter(play.ListMenuBar.Find(m => m.TypePos == pos));
                break;
            case TypePosChar.BAR1:
            case TypePosChar.BAR2:
            case TypePosChar.CHAIR1:
            case TypePosChar.CHAIR2:
            case TypePosChar.CHAIR3:
            case TypePosChar.CHAIR4:
                ProductObject bar = play.ListProductObj.Find(p => p.TypePos == pos && p.ObjCustomerCurrent != null);
                ChairObject chair = play.ListChairObj.Find(c => c.TypePos == pos);
                Serve(bar != null ? bar.ObjCustomerCurrent : chair != null ? chair.ObjCustomerCurrent : null);
                break;
        }
        if (station == null) return;
        station.PlayClickSpineAnimation();
        station.CheckClick.SetActive(false);
    }

    /// <summary>The fryer gives its portions once done and starts again when they are gone.</summary>
    void TakeFries(ProductObject fryer)
    {
        if (!fryer._clock.isComplete || fryer.numFried == 0)
        {
            fryer.InitFried();
            return;
        }
        if (LstPlate.Count >= MaxPlate) return;
        NewPlate((int)TypePosChar.FRIES);
        fryer.PlayEffectPotato(--fryer.numFried);
        if (fryer.numFried > 0) return;
        fryer._clock.isComplete = false;
        fryer.InitFried();
    }

    /// <summary>A counter slot takes a finished dish, or gives back the one it holds.</summary>
    void UseCounter(MenuBarAdd counter)
    {
        if (counter.isFull)
        {
            if (LstPlate.Count >= MaxPlate) return;
            LstPlate.Add(Recipes()[counter.idFood]);
            counter.isFull = false;
            counter.Img1.gameObject.SetActive(false);
        }
        else
        {
            int plate = LstPlate.FindIndex(p => Array.IndexOf(Recipes(), p) >= 0);
            if (plate < 0) return;
            counter.InitFoodBar(Array.IndexOf(Recipes(), LstPlate[plate]));
            counter.isFull = true;
            LstPlate.RemoveAt(plate);
        }
        counter.CheckClick.SetActive(false);
    }
    #endregion

    #region Restaurants 2-4
    void ActAt(TypeMovePos pos)
    {
        ItemClick item = Singleton<GameManage>.Instance.LstItemClick.Find(i => i.TypePos == pos);
        switch (pos)
        {
            case TypeMovePos.PAN1:
            case TypeMovePos.PAN2:
            case TypeMovePos.PAN3:
            case TypeMovePos.PAN4:
                ClockManage[] clocks = item.GetComponentsInChildren<ClockManage>(true);
                ClockManage burnt = Array.Find(clocks, c => c.isDone);
                if (burnt != null) ThrowBurnt(burnt);
                else UsePan(clocks, (int)pos);
                break;
            case TypeMovePos.COFFEE:
            case TypeMovePos.COFFEE1:
            case TypeMovePos.COFFEE2:
            case TypeMovePos.COFFEE3:
            case TypeMovePos.TRAYCOFFEE:
                TakeDrink(item.GetComponentInChildren<ClockManage>(true), (int)TypeMovePos.COFFEE);
                break;
            case TypeMovePos.SOUP:
            case TypeMovePos.TRAYSOUP:
                TakeDrink(item.GetComponentInChildren<ClockManage>(true), (int)TypeMovePos.SOUP);
                break;
            case TypeMovePos.SNACK:
            case TypeMovePos.BANHKEM1:
                NewPlate((int)pos);
                break;
            case TypeMovePos.RECYCLE:
                Recycle(null);
                break;
            case TypeMovePos.BAR1:
            case TypeMovePos.BAR2:
            case TypeMovePos.CHAIR1:
            case TypeMovePos.CHAIR2:
            case TypeMovePos.CHAIR3:
            case TypeMovePos.CHAIR4:
                Serve(item.ObjCustomerCurrent);
                break;
            default:
                if (pos >= TypeMovePos.POINT1 && pos <= TypeMovePos.POINT10) AddTopping((int)pos);
                break;
        }
    }

    /// <summary>Burnt food has to go before the slot cooks again; it costs 3 coins and counts as recycled.</summary>
    void ThrowBurnt(ClockManage clock)
    {
        clock.ImgProduct.gameObject.SetActive(false);
        clock.isDone = clock.isNull = clock.isOpenClock = false;
        LoseCoins(1);
    }
    #endregion

    #region Kitchen
    /// <summary>Takes a cooked slot's food, else puts food on a free slot.</summary>
    void UsePan(ClockManage[] slots, int key)
    {
        ClockManage cooked = Array.Find(slots, c => c.isComplete);
        if (cooked == null)
        {
            StartCook(slots);
            return;
        }
        if (LstPlate.Count >= MaxPlate) return;
        cooked.GetFood();
        NewPlate(key);
        AudioManage.instance.PlayMeatFinish();
    }

    void StartCook(ClockManage[] slots)
    {
        ClockManage free = Array.Find(slots, c => !c.gameObject.activeSelf && !c.isComplete && !c.isDone);
        if (free == null) return;
        free.gameObject.SetActive(true);
        AudioManage.instance.PlayMeatBegin();
    }

    /// <summary>Takes a filled cup or bowl of a machine and sets the machine to refill.</summary>
    void TakeDrink(ClockManage machine, int key)
    {
        int slot = machine.LstCoffee.IndexOf(1);
        if (slot >= 0 && LstPlate.Count < MaxPlate)
        {
            machine.LstCoffee[slot] = 0;
            NewPlate(key);
            AudioManage.instance.PlayClickDrink();
            if (GameSetting.IDRestaurant == 1) machine.SetCola();
        }
        if (!machine.gameObject.activeSelf) machine.gameObject.SetActive(true);
    }

    void NewPlate(int key)
    {
        if (LstPlate.Count < MaxPlate) LstPlate.Add(1L << key);
    }

    /// <summary>Adds the topping to the first plate that it leaves on the way to some dish.</summary>
    void AddTopping(int key)
    {
        for (int i = 0; i < LstPlate.Count; i++)
        {
            long next = LstPlate[i] | 1L << key;
            if (next == LstPlate[i] || !Array.Exists(Recipes(), r => r != 0 && (next & ~r) == 0)) continue;
            LstPlate[i] = next;
            AudioManage.instance.PlayAddMeat();
            return;
        }
    }

    void Recycle(ProductObject bin)
    {
        if (LstPlate.Count == 0) return;
        LoseCoins(LstPlate.Count);
        LstPlate.Clear();
        AudioManage.instance.PlaySoundTrash();
        if (bin != null) bin.EffectMinusCoin();
    }

    /// <summary>Each thrown plate costs 3 coins and breaks a no-recycle level's rule.</summary>
    static void LoseCoins(int plates)
    {
        GameSetting.Current_Coins -= GameConstan.coinRecycleBin * plates;
        GameSetting.isItemRecebin = true;
        TopBar.instance.updateProgressCoin();
    }
    #endregion

    #region Serving
    /// <summary>Hands over every plate the guest ordered.</summary>
    void Serve(CustomerObject guest)
    {
        if (guest == null || guest.IsMoving) return;
        long[] recipes = Recipes();
        for (int i = LstPlate.Count - 1; i >= 0; i--)
        {
            long plate = LstPlate[i];
            int at = guest.ProductID.FindIndex(id => id >= 0 && id < recipes.Length && recipes[id] != 0 && recipes[id] == plate);
            if (at < 0) continue;
            int dish = guest.ProductID[at];
            LstPlate.RemoveAt(i);
            guest.ProductID.RemoveAt(at);
            guest.PriceFood += Price(recipes[dish]);
            GameSetting.Current_Dishes++;
            guest.ServeProductDone(dish);
            if (guest.ProductID.Count > 0)
            {
                guest.CusHappy();
                continue;
            }
            OrderDone(guest);
            return;
        }
    }

    /// <summary>A guest still in a good mood tips, and on a like level likes the dishes until first sad.</summary>
    static void OrderDone(CustomerObject guest)
    {
        guest._coinsTIP = guest.isSad || guest.isAngry ? 0 : Mathf.Max(1, guest.PriceFood / 5) + (int)GameSupport.GameData.OnGetDeltaTipCombo();
        switch (GameSetting.Type_Level)
        {
            case 3: case 10: case 12: case 13: case 15:
                if (!guest.isPlusHeart)
                {
                    GameSetting.Current_Likes++;
                    guest.ShowLikeEffect();
                }
                break;
        }
        guest.CusHappyDone();
    }
    #endregion

    #region Recipes and prices
    /// <summary>The set of these stations: bit k for station k.</summary>
    static long Dish(params TypePosChar[] keys)
    {
        long dish = 0;
        foreach (TypePosChar key in keys) dish |= 1L << (int)key;
        return dish;
    }

    static long Dish(params TypeMovePos[] keys)
    {
        long dish = 0;
        foreach (TypeMovePos key in keys) dish |= 1L << (int)key;
        return dish;
    }

    /// <summary>
    /// Recipes by dish id (CustomerObject.ProductID: Cus_Order's id, less one in restaurant 1), as
    /// the recipe cards (UIInstructionHandle) list their ingredients.
    /// </summary>
    static readonly long[] burger =
    {
        Dish(TypePosChar.PANBURGER),
        Dish(TypePosChar.SODA),
        Dish(TypePosChar.PANBURGER, TypePosChar.LECTUCE),
        Dish(TypePosChar.PANBURGER, TypePosChar.TOMATO),
        Dish(TypePosChar.PANBURGER, TypePosChar.LECTUCE, TypePosChar.TOMATO),
        Dish(TypePosChar.PANHOTDOG),
        Dish(TypePosChar.PANHOTDOG, TypePosChar.TUONG),
        Dish(TypePosChar.PANHOTDOG, TypePosChar.TUONG),
        Dish(TypePosChar.FRIES),
        Dish(TypePosChar.CUPCAKE),
        Dish(TypePosChar.SNACK)
    };
    static readonly long[] bbq =
    {
        0,
        Dish(TypeMovePos.COFFEE),
        Dish(TypeMovePos.PAN1, TypeMovePos.POINT1),
        Dish(TypeMovePos.PAN1, TypeMovePos.POINT1, TypeMovePos.POINT2),
        Dish(TypeMovePos.PAN1, TypeMovePos.POINT1, TypeMovePos.POINT3),
        Dish(TypeMovePos.PAN1, TypeMovePos.POINT1, TypeMovePos.POINT2, TypeMovePos.POINT3),
        Dish(TypeMovePos.PAN2, TypeMovePos.POINT4),
        Dish(TypeMovePos.PAN2, TypeMovePos.POINT5),
        Dish(TypeMovePos.PAN2, TypeMovePos.POINT4, TypeMovePos.POINT5),
        Dish(TypeMovePos.SOUP),
        Dish(TypeMovePos.SNACK)
    };
    static readonly long[] seafood =
    {
        0,
        Dish(TypeMovePos.COFFEE),
        Dish(TypeMovePos.PAN1),
        Dish(TypeMovePos.PAN1, TypeMovePos.POINT1),
        Dish(TypeMovePos.PAN1, TypeMovePos.POINT1, TypeMovePos.POINT2),
        Dish(TypeMovePos.PAN2),
        Dish(TypeMovePos.PAN2, TypeMovePos.POINT3),
        Dish(TypeMovePos.PAN2, TypeMovePos.POINT3, TypeMovePos.POINT4),
        Dish(TypeMovePos.SOUP),
        Dish(TypeMovePos.SNACK),
        Dish(TypeMovePos.BANHKEM1)
    };
    static readonly long[] steakhouse = SteakhouseRecipes();

    /// <summary>
    /// Beef (2-8) and chicken (9-15), each with one of the seven sets of its three sides: dish
    /// 2 + k (9 + k) has side j when bit j of k + 1 is set.
    /// </summary>
    static long[] SteakhouseRecipes()
    {
        long[] recipes = new long[18];
        recipes[1] = Dish(TypeMovePos.COFFEE);
        for (int k = 0; k < 7; k++)
        {
            recipes[2 + k] = Dish(TypeMovePos.PAN1) | (long)(k + 1) << (int)TypeMovePos.POINT1;
            recipes[9 + k] = Dish(TypeMovePos.PAN2) | (long)(k + 1) << (int)TypeMovePos.POINT4;
        }
        recipes[16] = Dish(TypeMovePos.SOUP);
        recipes[17] = Dish(TypeMovePos.SNACK);
        return recipes;
    }

    static long[] Recipes()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                return burger;
            case 2:
                return bbq;
            case 3:
                return seafood;
            default:
                return steakhouse;
        }
    }

    /// <summary>A dish costs the sum of its stations' prices.</summary>
    static int Price(long dish)
    {
        int price = 0;
        for (int key = 0; key < 64; key++)
            if ((dish >> key & 1) != 0) price += GameSetting.IDRestaurant == 1 ? Price((TypePosChar)key) : Price((TypeMovePos)key);
        return price;
    }

    static int Price(TypePosChar key)
    {
        switch (key)
        {
            case TypePosChar.PANBURGER: return Common.BunBurgerPrice + Common.MeatPrice;
            case TypePosChar.LECTUCE: return Common.LectucePrice;
            case TypePosChar.TOMATO: return Common.TomatoPrice;
            case TypePosChar.PANHOTDOG: return Common.BunHotdogPrice + Common.HotdogPrice;
            case TypePosChar.TUONG: return Common.TuongPrice;
            case TypePosChar.SODA: return Common.CoffeePrice;
            default: return Common.PotatoPrice; // fries, cupcake, snack
        }
    }

    static int Price(TypeMovePos key)
    {
        switch (GameSetting.IDRestaurant * 100 + (int)key)
        {
            case 200 + (int)TypeMovePos.PAN1: return Common.BBQMeat_Price;
            case 200 + (int)TypeMovePos.POINT1: return Common.BBQCorn_Price;
            case 200 + (int)TypeMovePos.POINT2: return Common.BBQChili_Price;
            case 200 + (int)TypeMovePos.POINT3: return Common.BBQSuppose_Price;
            case 200 + (int)TypeMovePos.PAN2: return Common.BBQShirmp_Price;
            case 200 + (int)TypeMovePos.POINT4: return Common.BBQCucumer_Price;
            case 200 + (int)TypeMovePos.POINT5: return Common.BBQLemon_Price;
            case 200 + (int)TypeMovePos.COFFEE: return Common.BBQBeer_Price;
            case 200 + (int)TypeMovePos.SOUP:
            case 200 + (int)TypeMovePos.SNACK: return Common.BBQSoup_Price;
            case 300 + (int)TypeMovePos.PAN1: return Common.FishPrice;
            case 300 + (int)TypeMovePos.POINT1: return Common.Fish_VegiePrice;
            case 300 + (int)TypeMovePos.POINT2: return Common.Fish_SaucePrice;
            case 300 + (int)TypeMovePos.PAN2: return Common.LobsterPrice;
            case 300 + (int)TypeMovePos.POINT3: return Common.Lobster_LemonPrice;
            case 300 + (int)TypeMovePos.POINT4: return Common.Lobster_SaladPrice;
            case 300 + (int)TypeMovePos.COFFEE: return Common.CocaPrice;
            case 400 + (int)TypeMovePos.PAN1: return Common.Bittet_Price;
            case 400 + (int)TypeMovePos.POINT1: return Common.MangTay_Price;
            case 400 + (int)TypeMovePos.POINT2: return Common.Bap_Price;
            case 400 + (int)TypeMovePos.POINT3: return Common.Bittet_Sauce_Price;
            case 400 + (int)TypeMovePos.PAN2: return Common.Duiga_Price;
            case 400 + (int)TypeMovePos.POINT4: return Common.Khoaitay_Price;
            case 400 + (int)TypeMovePos.POINT5: return Common.RauDG_Price;
            case 400 + (int)TypeMovePos.POINT6: return Common.Duiga_Ketchup_Price;
            case 400 + (int)TypeMovePos.COFFEE: return Common.Votka_Price;
            case 400 + (int)TypeMovePos.SOUP:
            case 400 + (int)TypeMovePos.SNACK: return Common.Khoaitay_Price;
            default: return Common.SoupPrice;
        }
    }
    #endregion
}
