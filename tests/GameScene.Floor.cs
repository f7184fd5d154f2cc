using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene builders of a restaurant floor as its scene holds it: the HUD, boosters and level manager, the stations
/// with their clocks, the seats, the chef with its walk points and the guest prefabs, then plays taps
/// as a player would (a station's or seat's StartMoveCharacter, a coin bubble's button).
/// Burger tap indices are ListProductObj indices; restaurants 2-4 use LstItemClick indices.
/// </summary>
public static partial class GameScene
{
    /// <summary>The burger stations in ListProductObj order (GamePlay, ClockManage and ProductObject read 1, 2, 6, 7 and 8 by index).</summary>
    public static readonly TypePosChar[] BurgerStations =
    {
        TypePosChar.DISKMEAT, TypePosChar.SODA, TypePosChar.RECYCLEBIN, TypePosChar.PANBURGER, TypePosChar.LECTUCE, TypePosChar.TOMATO,
        TypePosChar.FRIES, TypePosChar.BAR1, TypePosChar.BAR2, TypePosChar.CHAIR1, TypePosChar.CHAIR2, TypePosChar.CHAIR3, TypePosChar.CHAIR4,
        TypePosChar.DISKHOTDOG, TypePosChar.PANHOTDOG, TypePosChar.TUONG, TypePosChar.CUPCAKE, TypePosChar.SNACK
    };
    public static readonly TypeMovePos[] ItemStations =
    {
        TypeMovePos.BAR1, TypeMovePos.BAR2, TypeMovePos.CHAIR1, TypeMovePos.CHAIR2, TypeMovePos.CHAIR3, TypeMovePos.CHAIR4,
        TypeMovePos.PAN1, TypeMovePos.PAN2, TypeMovePos.COFFEE, TypeMovePos.SOUP, TypeMovePos.POINT1, TypeMovePos.POINT2,
        TypeMovePos.POINT3, TypeMovePos.POINT4, TypeMovePos.POINT5, TypeMovePos.POINT6, TypeMovePos.SNACK, TypeMovePos.BANHKEM1, TypeMovePos.RECYCLE
    };
    static readonly ClockType[][] ItemClocks =
    {
        null, new[] { ClockType.BBQMEAT, ClockType.BBQSHIRMP, ClockType.BBQBEER, ClockType.BBQSOUP },
        new[] { ClockType.PAN_FISH, ClockType.PAN_LOBSTER, ClockType.SODA, ClockType.PANSOUP },
        new[] { ClockType.PANBITTET, ClockType.PANDUIGA, ClockType.SHPANVOTKA, ClockType.SHPANSOUP }
    };

    /// <summary>
    /// The dishes as the recipe cards (UIInstructionHandle) show them, as the stations tapped in turn, by
    /// CustomerObject.ProductID: restaurant 1 from 0, the others from 1. Burger pans are loaded from their disk.
    /// </summary>
    static readonly string[][] Dishes =
    {
        new[] { "DISKMEAT PANBURGER", "SODA", "DISKMEAT PANBURGER LECTUCE", "DISKMEAT PANBURGER TOMATO", "DISKMEAT PANBURGER LECTUCE TOMATO",
            "DISKHOTDOG PANHOTDOG", "DISKHOTDOG PANHOTDOG TUONG", "DISKHOTDOG PANHOTDOG TUONG", "FRIES", "CUPCAKE", "SNACK" },
        new[] { null, "COFFEE", "PAN1 POINT1", "PAN1 POINT1 POINT2", "PAN1 POINT1 POINT3", "PAN1 POINT1 POINT2 POINT3", "PAN2 POINT4", "PAN2 POINT5",
            "PAN2 POINT4 POINT5", "SOUP" },
        new[] { null, "COFFEE", "PAN1", "PAN1 POINT1", "PAN1 POINT1 POINT2", "PAN2", "PAN2 POINT3", "PAN2 POINT3 POINT4", "SOUP" },
        new[] { null, "COFFEE", "PAN1 POINT1", "PAN1 POINT2", "PAN1 POINT2 POINT1", "PAN1 POINT3", "PAN1 POINT3 POINT1", "PAN1 POINT2 POINT3",
            "PAN1 POINT2 POINT1 POINT3", "PAN2 POINT4", "PAN2 POINT5", "PAN2 POINT5 POINT4", "PAN2 POINT6", "PAN2 POINT6 POINT4", "PAN2 POINT6 POINT5",
            "PAN2 POINT6 POINT5 POINT4", "SOUP" }
    };

    /// <summary>The keys of the level tutorials a returning player has seen (plus "Tutorial" + level).</summary>
    static readonly string[] TutorialKeys = { "TutorialHC", "TutorialItemBurn", "TutorialSpeed", "TutorialPatience", "TutorialFastcook",
        "TutorialKetchup", "TutorialLectuce", "TutorialTomato", GameSupport.PlayerPrefKey.UNLOCK_CUPCAKE_GAMEPLAY };

    /// <summary>Frame length of the play loops.</summary>
    public const float Frame = 0.05f;

    static Transform floor;
    static UIGoal goal;
    /// <summary>The goal banner that opens the level.</summary>
    public static UIGoal Goal => goal;

    /// <summary>The game's settings as start-up loads them, the level's as the level screen does, the persistent audio, and the HUD.</summary>
    public static void LoadLevel(int idRestaurant, int level, bool tutorialsSeen = true)
    {
        ConnectDB.LoadDataGame();
        ConnectDB.InitStar();
        ConnectDB.LoadUnlockFood();
        ConnectDB.LoadUnlockFoodRestaurants();
        GameSetting.IDRestaurant = idRestaurant;
        GameSetting.Num_Levels = level;
        ConnectDB.LoadCusNum("Cus_Order" + idRestaurant, level);
        ConnectDB.LoadInfoGameplay(idRestaurant == 1 ? "GamePlay1" : "Gameplay" + idRestaurant, level);
        ConnectDB.LoadTimeInitCus(level);
        ManageSprite.LoadSprite(idRestaurant);
        if (tutorialsSeen) foreach (string key in TutorialKeys.Append("Tutorial" + level)) PlayerPrefs.SetString(key, "OK");
        new GameObject("Canvas");
        FillArrays(Audio());
        floor = new GameObject("Floor").transform;
        Make<UIGamePlayHandle>("UIGamePlayHandle", null);
        Make<TopBar>("TopBar", null);
        var boosts = Make<BoostGameplay>("BoostGameplay", null, false);
        boosts.popupInfoBoost = Make<UIBoostInfo>("BoostInfo", floor, false).gameObject;
        FillArrays(boosts);
        // The fast-cook slot draws its icon on a child image.
        new GameObject("Icon", typeof(Image)).transform.SetParent(Field<Image[]>(boosts, "LstItemBoost")[2].transform, false);
        boosts.gameObject.SetActive(true);
        var likes = Make<ManageLike>("ManageLike", null, false);
        FillArrays(likes);
        likes.gameObject.SetActive(true);
        EngineHost.Step();
    }

    /// <summary>Restaurant 1 at the given level, not started yet; tutorialsSeen false plays it as a new player.</summary>
    public static GamePlay BuildBurger(int level, bool tutorialsSeen = true)
    {
        LoadLevel(1, level, tutorialsSeen);
        var play = Make<GamePlay>("GamePlay", null, false);
        play.ObjCustomerPrefab = new[] { Customer(), Customer() };
        play.LstCustomer.SetActive(true);
        play.Tutorial = Make<TutorialHC>("Tutorial", floor, false).gameObject;
        play.ObjCharacter = Chef();
        play.LstYummy = Yummies();
        foreach (TypePosChar pos in BurgerStations)
        {
            var station = Make<ProductObject>(pos.ToString(), floor);
            station.TypePos = pos;
            station.itemSpines = new[] { Make<ItemSpine>("Spine", station.transform) };
            station.CoinsMinus = EngineHost.CreatePrefab("Minus");
            station.CoinsMinus.AddComponent<BonusController>().textCoin = new GameObject("Text", typeof(Text)).GetComponent<Text>();
            play.ListProductObj.Add(station);
        }
        ProductObject S(TypePosChar pos) => play.ListProductObj.Find(p => p.TypePos == pos);
        S(TypePosChar.SODA)._clock = Clock(ClockType.SODA, S(TypePosChar.SODA).transform);
        S(TypePosChar.FRIES)._clock = Clock(ClockType.FIRES, S(TypePosChar.FRIES).transform);
        foreach (var (pan, type) in new[] { (TypePosChar.PANBURGER, ClockType.BURGER), (TypePosChar.PANHOTDOG, ClockType.HOTDOG) })
            S(pan)._controPan.LstClock = new[] { Clock(type, S(pan).transform), Clock(type, S(pan).transform) };
        for (int i = 0; i < 4; i++)
        {
            var chair = Make<ChairObject>("Chair" + i, floor);
            chair.TypePos = TypePosChar.CHAIR1 + i;
            play.ListChairObj.Add(chair);
        }
        var food = Make<ManageFood>("ManageFood", floor, false);
        Field(food, "ObjClockCola", S(TypePosChar.SODA)._clock);
        Open(food, play);
        return play;
    }

    /// <summary>Restaurant 2 (BBQ), 3 (seafood) or 4 (steakhouse) at the given level, not started yet.</summary>
    public static GameManage BuildRestaurant(int idRestaurant, int level, bool tutorialsSeen = true)
    {
        LoadLevel(idRestaurant, level, tutorialsSeen);
        var manage = Make<GameManage>("GameManage", null, false);
        manage.TypePos = TypeMovePos.NONE;
        manage.ObjCustomerPrefab = new[] { Customer() };
        manage.LstCustomer.SetActive(true);
        manage.Tutorial = Make<TutorialHC>("Tutorial", floor, false).gameObject;
        manage.ObjCharacter = Chef();
        manage.LstYummy = Yummies();
        GameObject click = EngineHost.CreatePrefab("Click");
        click.AddComponent<ParticleSystem>();
        // The seats stand at the LstItemClick indices CustomerObject uses; the stations fill the rest.
        int bar = idRestaurant == 3 ? 16 : idRestaurant == 4 ? 9 : 0, chairs = idRestaurant == 3 ? 20 : idRestaurant == 4 ? 15 : 2;
        var items = new ItemClick[Common.ChefRows];
        int next = 0;
        foreach (TypeMovePos pos in ItemStations)
        {
            int seat = pos == TypeMovePos.BAR1 || pos == TypeMovePos.BAR2 ? bar + pos - TypeMovePos.BAR1 : pos <= TypeMovePos.CHAIR4 ? chairs + (int)pos : -1;
            if (seat < 0) while (items[next] != null || next == bar || next == bar + 1 || (next >= chairs && next < chairs + 4)) next++;
            var item = Make<ItemClick>(pos.ToString(), floor);
            item.TypePos = pos;
            items[seat >= 0 ? seat : next] = item;
            int kind = Array.IndexOf(new[] { TypeMovePos.PAN1, TypeMovePos.PAN2, TypeMovePos.COFFEE, TypeMovePos.SOUP }, pos);
            if (kind >= 0) Clock(ItemClocks[idRestaurant - 1][kind], item.transform);
            if (kind >= 0 && kind < 2) Clock(ItemClocks[idRestaurant - 1][kind], item.transform);
        }
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] == null) (items[i] = Make<ItemClick>("Spare", floor)).TypePos = TypeMovePos.NONE;
            items[i].clickEffectPrefab = click;
        }
        manage.LstItemClick = items.ToList();
        MonoBehaviour resources = idRestaurant == 2 ? Make<BBQResources>("Resources", floor, false) : idRestaurant == 3 ? (MonoBehaviour)Make<LoadItemSeafood>("Resources", floor, false) : Make<ManageItem>("Resources", floor, false);
        Field(resources, "tutorial", manage.Tutorial.GetComponent<TutorialHC>());
        if (resources is BBQResources) Field(resources, "_clockBeer", items[ItemIndex(items, TypeMovePos.COFFEE)].GetComponentInChildren<ClockManage>(true));
        Open(resources, manage);
        return manage;
    }

    /// <summary>The kitchen (its props filled) and the level manager come alive, with the goal banner waiting.</summary>
    static void Open(MonoBehaviour kitchen, MonoBehaviour level)
    {
        FillArrays(kitchen);
        goal = Make<UIGoal>("UIGoal", floor, false);
        FillArrays(level);
        kitchen.gameObject.SetActive(true);
        level.gameObject.SetActive(true);
    }

    /// <summary>The goal banner opens the level, as the scene starts.</summary>
    public static void StartLevel()
    {
        goal.gameObject.SetActive(true);
        EngineHost.RunUntil(() => GameSetting.isStartGame, 10f, Frame);
    }

    public static ProductObject Station(int index) => Singleton<GamePlay>.Instance.ListProductObj[index];

    /// <summary>A tap on burger station i, or on item i of restaurants 2-4.</summary>
    public static void Tap(int index)
    {
        if (GameSetting.IDRestaurant == 1) Station(index).StartMoveCharacter(index);
        else Singleton<GameManage>.Instance.LstItemClick[index].StartMoveCharacter(index);
    }

    public static void TapWhenIdle(int index, float maxSeconds = 30f)
    {
        CharacterObject chef = CharacterObject.Instance;
        EngineHost.RunUntil(() => !chef.IsMoving && QueueEmpty(), maxSeconds, Frame);
        Tap(index);
        EngineHost.RunUntil(() => !chef.IsMoving && QueueEmpty(), maxSeconds, Frame);
    }

    static bool QueueEmpty() => GameSetting.IDRestaurant == 1 ? GameSetting.ListId.Count == 0 : Singleton<GameManage>.Instance.ListId.Count == 0;

    /// <summary>The seat a guest sits at, as a tap index.</summary>
    public static int SeatOf(CustomerObject guest)
    {
        if (GameSetting.IDRestaurant == 1) return guest.IndexLine < 2 ? 7 + guest.IndexLine : 9 + guest.IndexLine - 2;
        return Singleton<GameManage>.Instance.LstItemClick.FindIndex(i => i.ObjCustomerCurrent == guest);
    }

    /// <summary>The tap index of a station, by its TypePosChar (restaurant 1) or TypeMovePos name.</summary>
    public static int IndexOf(string station) => GameSetting.IDRestaurant == 1
        ? Array.IndexOf(BurgerStations, Enum.Parse<TypePosChar>(station))
        : ItemIndex(Singleton<GameManage>.Instance.LstItemClick, Enum.Parse<TypeMovePos>(station));

    static int ItemIndex(IList<ItemClick> items, TypeMovePos pos) => items.ToList().FindIndex(i => i.TypePos == pos);

    /// <summary>The clocks at tap index i: a pan's two slots, a machine's one, else none.</summary>
    public static ClockManage[] Clocks(int index)
    {
        if (GameSetting.IDRestaurant != 1) return Singleton<GameManage>.Instance.LstItemClick[index].GetComponentsInChildren<ClockManage>(true);
        ProductObject s = Station(index);
        switch (s.TypePos)
        {
            case TypePosChar.PANBURGER: case TypePosChar.PANHOTDOG: return s._controPan.LstClock;
            case TypePosChar.SODA: case TypePosChar.FRIES: return new[] { s._clock };
        }
        return new ClockManage[0];
    }

    /// <summary>Cooks every dish the guest still wants, as the recipe cards show them, and carries each to its seat.</summary>
    public static void Serve(CustomerObject guest)
    {
        foreach (int dish in guest.ProductID.ToList())
        {
            foreach (string station in Dishes[GameSetting.IDRestaurant - 1][dish].Split(' ')) Cook(IndexOf(station));
            // A guest whose patience ran out meanwhile has left.
            if (!GameSetting.LstCustomerCreate.Contains(guest) || guest.IsMoving) return;
            TapWhenIdle(SeatOf(guest));
        }
    }

    /// <summary>A pan or machine is set going when idle and waited for; then the station is tapped to take its part.</summary>
    public static void Cook(int tap)
    {
        ClockManage[] clocks = Clocks(tap);
        bool Ready() => clocks.Any(c => c.isComplete || c.LstCoffee.Contains(1));
        if (clocks.Length > 0 && !Ready() && !clocks.Any(c => c.gameObject.activeSelf)) TapWhenIdle(tap);
        if (clocks.Length > 0) EngineHost.RunUntil(Ready, 30f, Frame);
        TapWhenIdle(tap);
    }

    /// <summary>Taps every coin bubble waiting on the floor.</summary>
    public static void CollectCoins()
    {
        foreach (ClickCoin coin in UnityEngine.Object.FindObjectsOfType<ClickCoin>()) coin.OnClickCoins();
    }

    /// <summary>A guest seated with an order the bubble shows.</summary>
    public static CustomerObject Waiting() => GameSetting.LstCustomerCreate.FirstOrDefault(g => g.isOrder && !g.IsMoving && g.ProductID.Count > 0 && g.StatusPopup.activeSelf);

    /// <summary>Serves each guest who waits with an order and collects the coins, until the level is won or nothing happens for two minutes.</summary>
    public static void PlayToEnd()
    {
        for (int turn = 0; turn < 200 && EngineHost.RunUntil(() => GameSetting.isGamewin || Waiting() != null || UnityEngine.Object.FindObjectsOfType<ClickCoin>().Length > 0, 120f, Frame) && !GameSetting.isGamewin; turn++)
        {
            CustomerObject guest = Waiting();
            if (guest != null) Serve(guest);
            CollectCoins();
        }
    }

    #region Building blocks
    static T Make<T>(string name, Transform parent, bool active = true) where T : Component
    {
        var c = SceneBuilder.Create<T>(name, active, parent);
        // Seats and bubbles start without a guest: drop the blank ones the builder made.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType == typeof(CustomerObject)))
        {
            if (f.GetValue(c) is CustomerObject blank && blank) UnityEngine.Object.DestroyImmediate(blank.gameObject);
            f.SetValue(c, null);
        }
        return c;
    }

    /// <summary>The six "yummy" bubbles of the floor, waiting inactive.</summary>
    static List<PlayYummy> Yummies() => Many(6, i => Make<PlayYummy>("PlayYummy" + i, floor, false)).ToList();

    static CharacterObject Chef()
    {
        var chef = Make<CharacterObject>("Chef", floor);
        chef.LstSpawnpoint = new RectTransform[5];
        for (int i = 0; i < 5; i++)
        {
            var point = new GameObject("Point" + i);
            point.transform.SetParent(floor, false);
            point.transform.localPosition = new Vector3(-300 + i * 150, i == 0 ? -200 : -100, 0);
            chef.LstSpawnpoint[i] = (RectTransform)point.transform;
        }
        return chef;
    }

    /// <summary>A station clock, off until cooking starts, with three cup slots for the machines.</summary>
    static ClockManage Clock(ClockType type, Transform parent)
    {
        var clock = Make<ClockManage>(type.ToString(), parent, false);
        clock.TypeFoodClock = type;
        clock.LstCoffee = new List<int> { 0, 0, 0 };
        clock.FriedFood = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var cup = new GameObject("Cup" + i, typeof(Image), typeof(UIEffectItem), typeof(ItemSpine));
            cup.transform.SetParent(parent, false);
            new GameObject("Full").transform.SetParent(cup.transform, false);
            clock.FriedFood[i] = cup;
        }
        return clock;
    }

    /// <summary>The guest prefab: the order bubble with its patience bar, the pay and tip bubbles.</summary>
    public static GameObject Customer()
    {
        GameObject prefab = EngineHost.CreatePrefab("Customer");
        var guest = prefab.AddComponent<CustomerObject>();
        guest.RtfCustomer = (RectTransform)prefab.transform;
        guest.StatusObj = Make<StatusObject>("Status", prefab.transform, false);
        guest.StatusPopup = guest.StatusObj.gameObject;
        UnityEngine.Object.DestroyImmediate(guest.StatusObj.TimeLest.gameObject);
        guest.StatusObj.TimeLest = Make<HeartTimeLest>("TimeLest", guest.StatusObj.transform);
        guest.StatusObj.TimeLest._CusScript = guest;
        guest.StatusObj.LstDone = new[] { new GameObject("Done0"), new GameObject("Done1"), new GameObject("Done2") };
        foreach (GameObject done in guest.StatusObj.LstDone) done.transform.SetParent(guest.StatusObj.transform, false);
        guest.StatusObj._disk1.gameObject.AddComponent<HandEffect>();
        guest.StatusObj._disk2.gameObject.AddComponent<HandEffect>();
        guest.BubblePayment = Make<ClickCoin>("BubblePayment", prefab.transform, false).gameObject;
        var tip = Make<ClickCoin>("CoinsTIP", prefab.transform, false);
        tip.gameObject.AddComponent<Image>();
        guest.ObjCoinsTIP = (RectTransform)tip.transform;
        guest._audioClip = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        SceneBuilder.Fill(guest, prefab.transform);
        return prefab;
    }

    /// <summary>
    /// Gives the component's empty Inspector arrays and lists of scene items n entries each, as the scene lists
    /// them: assets (sprites, sounds) and inactive objects holding the item, its references filled.
    /// </summary>
    public static T FillArrays<T>(T target, int n = 40) where T : Component
    {
        foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) ? f.FieldType.GetGenericArguments()[0] : null;
            if (element == null || !typeof(UnityEngine.Object).IsAssignableFrom(element) || f.GetValue(target) is ICollection old && old.Count > 0) continue;
            Array items = Array.CreateInstance(element, n);
            for (int i = 0; i < n; i++)
            {
                if (element != typeof(GameObject) && !typeof(Component).IsAssignableFrom(element)) { items.SetValue(Activator.CreateInstance(element, true), i); continue; }
                var go = new GameObject(f.Name + i, typeof(UIEffectItem));
                go.SetActive(false);
                go.transform.SetParent(target.transform, false);
                Component item = element == typeof(GameObject) ? null : element == typeof(RectTransform) ? go.transform : go.GetComponent(element) ?? go.AddComponent(element);
                if (item is MonoBehaviour) SceneBuilder.Fill(item, go.transform);
                items.SetValue(item ?? (object)go, i);
            }
            f.SetValue(target, f.FieldType.IsArray ? items : Activator.CreateInstance(f.FieldType, items));
        }
        return target;
    }
    #endregion
}
