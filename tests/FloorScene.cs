using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a restaurant floor as its scene holds it: the HUD and level manager, the stations with
/// their clocks, the seats, the chef with its walk points and a customer prefab, then plays taps as
/// a player would (a station's or seat's StartMoveCharacter, a coin bubble's button).
/// Burger tap indices are ListProductObj indices; restaurants 2-4 use LstItemClick indices.
/// </summary>
public static class FloorScene
{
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

    static Transform floor;
    static UIGoal goal;

    /// <summary>Level settings as the level screen loads them, the persistent audio, and the HUD.</summary>
    static void LoadLevel(int idRestaurant, int level)
    {
        GameSetting.IDRestaurant = idRestaurant;
        GameSetting.Num_Levels = level;
        ConnectDB.LoadCusNum("Cus_Order" + idRestaurant, level);
        ConnectDB.LoadInfoGameplay(idRestaurant == 1 ? "GamePlay1" : "Gameplay" + idRestaurant, level);
        ConnectDB.LoadTimeInitCus(level);
        ManageSprite.LoadSprite(idRestaurant);
        // Returning player: the level tutorials and the burn tutorial were seen.
        foreach (string key in new[] { "TutorialHC", "TutorialItemBurn", "Tutorial" + level }) PlayerPrefs.SetString(key, "OK");
        new GameObject("Canvas");
        AudioManage audio = Make<AudioManage>("AudioManage", null, false);
        FillArrays(audio);
        audio.gameObject.SetActive(true);
        floor = new GameObject("Floor").transform;
        Make<UIGamePlayHandle>("UIGamePlayHandle", null);
        Make<TopBar>("TopBar", null);
        Make<BoostGameplay>("BoostGameplay", null);
        Make<ManageLike>("ManageLike", null);
        EngineHost.Step();
    }

    /// <summary>Restaurant 1 at the given level, not started yet.</summary>
    public static GamePlay BuildBurger(int level)
    {
        LoadLevel(1, level);
        var play = Make<GamePlay>("GamePlay", null, false);
        play.ObjCustomerPrefab = new[] { Customer(), Customer() };
        play.LstCustomer.SetActive(true);
        play.Tutorial = Make<TutorialHC>("Tutorial", floor, false).gameObject;
        play.ObjCharacter = Chef();
        play.LstYummy = Many<PlayYummy>(6);
        for (int i = 0; i < BurgerStations.Length; i++)
        {
            var station = Make<ProductObject>(BurgerStations[i].ToString(), floor);
            station.TypePos = BurgerStations[i];
            station.itemSpines = new[] { Make<ItemSpine>("Spine", station.transform) };
            station.CoinsMinus = EngineHost.CreatePrefab("Minus");
            station.CoinsMinus.AddComponent<BonusController>().textCoin = new GameObject("Text", typeof(Text)).GetComponent<Text>();
            play.ListProductObj.Add(station);
        }
        ProductObject S(int i) => play.ListProductObj[i];
        S(1)._clock = Clock(ClockType.SODA, S(1).transform);
        S(6)._clock = Clock(ClockType.FIRES, S(6).transform);
        foreach (int pan in new[] { 3, 14 })
            S(pan)._controPan.LstClock = new[] { Clock(pan == 3 ? ClockType.BURGER : ClockType.HOTDOG, S(pan).transform), Clock(pan == 3 ? ClockType.BURGER : ClockType.HOTDOG, S(pan).transform) };
        for (int i = 0; i < 4; i++)
        {
            var chair = Make<ChairObject>("Chair" + i, floor);
            chair.TypePos = TypePosChar.CHAIR1 + i;
            play.ListChairObj.Add(chair);
        }
        var food = Make<ManageFood>("ManageFood", floor, false);
        Set(food, "ObjClockCola", S(1)._clock);
        Open(food, play);
        return play;
    }

    /// <summary>Restaurant 2 (BBQ), 3 (seafood) or 4 (steakhouse) at the given level, not started yet.</summary>
    public static GameManage BuildRestaurant(int idRestaurant, int level)
    {
        LoadLevel(idRestaurant, level);
        var manage = Make<GameManage>("GameManage", null, false);
        manage.TypePos = TypeMovePos.NONE;
        manage.ObjCustomerPrefab = new[] { Customer() };
        manage.LstCustomer.SetActive(true);
        manage.Tutorial = Make<TutorialHC>("Tutorial", floor, false).gameObject;
        manage.ObjCharacter = Chef();
        manage.LstYummy = Many<PlayYummy>(6);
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
        Set(resources, "tutorial", manage.Tutorial.GetComponent<TutorialHC>());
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
        EngineHost.RunUntil(() => GameSetting.isStartGame, 10f);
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
        EngineHost.RunUntil(() => !chef.IsMoving && QueueEmpty(), maxSeconds);
        Tap(index);
        EngineHost.RunUntil(() => !chef.IsMoving && QueueEmpty(), maxSeconds);
    }

    static bool QueueEmpty() => GameSetting.IDRestaurant == 1 ? GameSetting.ListId.Count == 0 : Singleton<GameManage>.Instance.ListId.Count == 0;

    /// <summary>The seat a guest sits at, as a tap index.</summary>
    public static int SeatOf(CustomerObject guest)
    {
        if (GameSetting.IDRestaurant == 1) return guest.IndexLine < 2 ? 7 + guest.IndexLine : 9 + guest.IndexLine - 2;
        return Singleton<GameManage>.Instance.LstItemClick.FindIndex(i => i.ObjCustomerCurrent == guest);
    }

    /// <summary>Cooks every dish the guest still wants, as the recipe cards show them, and carries each to its seat.</summary>
    public static void Serve(CustomerObject guest)
    {
        foreach (int dish in guest.ProductID.ToList())
        {
            foreach (int tap in Recipe(dish)) Cook(tap);
            TapWhenIdle(SeatOf(guest));
        }
    }

    /// <summary>A pan is tapped to cook and tapped again once done; a machine is waited for; the rest are taken at once.</summary>
    static void Cook(int tap)
    {
        if (GameSetting.IDRestaurant == 1)
        {
            ProductObject station = Station(tap);
            if (station.TypePos == TypePosChar.DISKMEAT || station.TypePos == TypePosChar.DISKHOTDOG)
            {
                ProductObject pan = Station(station.TypePos == TypePosChar.DISKMEAT ? 3 : 14);
                TapWhenIdle(tap);
                EngineHost.RunUntil(() => pan._controPan.LstClock.Any(c => c.isComplete), 30f);
                return;
            }
            if (station.TypePos == TypePosChar.FRIES && !station._clock.isComplete) TapWhenIdle(tap);
            if (station.TypePos == TypePosChar.FRIES || station.TypePos == TypePosChar.SODA) EngineHost.RunUntil(() => station._clock.isComplete || station._clock.LstCoffee.Contains(1), 30f);
            TapWhenIdle(tap);
            return;
        }
        ClockManage[] clocks = Singleton<GameManage>.Instance.LstItemClick[tap].GetComponentsInChildren<ClockManage>(true);
        // A pan, or an idle machine, is set going first.
        if (clocks.Length == 2 || clocks.Length == 1 && !clocks[0].gameObject.activeSelf && !clocks[0].LstCoffee.Contains(1)) TapWhenIdle(tap);
        if (clocks.Length > 0) EngineHost.RunUntil(() => clocks.Any(c => c.isComplete || c.LstCoffee.Contains(1)), 30f);
        TapWhenIdle(tap);
    }

    /// <summary>The taps that make a dish (ids as in CustomerObject.ProductID).</summary>
    static int[] Recipe(int dish)
    {
        if (GameSetting.IDRestaurant == 1)
            return new[] { new[] { 0, 3 }, new[] { 1 }, new[] { 0, 3, 4 }, new[] { 0, 3, 5 }, new[] { 0, 3, 4, 5 }, new[] { 13, 14 }, new[] { 13, 14, 15 }, new[] { 13, 14, 15 }, new[] { 6 }, new[] { 16 }, new[] { 17 } }[dish];
        int pan1 = ItemIndex(TypeMovePos.PAN1), pan2 = ItemIndex(TypeMovePos.PAN2), point1 = ItemIndex(TypeMovePos.POINT1);
        switch (GameSetting.IDRestaurant * 100 + dish)
        {
            case 201: case 301: case 401: return new[] { ItemIndex(TypeMovePos.COFFEE) };
            case 209: case 308: case 416: return new[] { ItemIndex(TypeMovePos.SOUP) };
            case 210: case 309: case 417: return new[] { ItemIndex(TypeMovePos.SNACK) };
            case 310: return new[] { ItemIndex(TypeMovePos.BANHKEM1) };
            case 202: return new[] { pan1, point1 };
            case 203: return new[] { pan1, point1, point1 + 1 };
            case 204: return new[] { pan1, point1, point1 + 2 };
            case 205: return new[] { pan1, point1, point1 + 1, point1 + 2 };
            case 206: return new[] { pan2, point1 + 3 };
            case 207: return new[] { pan2, point1 + 4 };
            case 208: return new[] { pan2, point1 + 3, point1 + 4 };
            case 302: return new[] { pan1 };
            case 303: return new[] { pan1, point1 };
            case 304: return new[] { pan1, point1, point1 + 1 };
            case 305: return new[] { pan2 };
            case 306: return new[] { pan2, point1 + 2 };
            case 307: return new[] { pan2, point1 + 2, point1 + 3 };
        }
        int sides = dish <= 8 ? dish - 2 : dish - 9;
        var taps = new List<int> { dish <= 8 ? pan1 : pan2 };
        for (int k = 0; k < 3; k++) if ((sides >> k & 1) != 0) taps.Add(point1 + k + (dish <= 8 ? 0 : 3));
        return taps.ToArray();
    }

    static int ItemIndex(TypeMovePos pos) => Singleton<GameManage>.Instance.LstItemClick.FindIndex(i => i.TypePos == pos);

    /// <summary>Taps every coin bubble waiting on the floor.</summary>
    public static void CollectCoins()
    {
        foreach (ClickCoin coin in UnityEngine.Object.FindObjectsOfType<ClickCoin>()) coin.OnClickCoins();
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

    static List<T> Many<T>(int n) where T : Component
    {
        var list = new List<T>();
        for (int i = 0; i < n; i++) list.Add(Make<T>(typeof(T).Name + i, floor, false));
        return list;
    }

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
    static GameObject Customer()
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

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>Gives the component's empty Inspector arrays and lists of scene items 40 entries each, as the scene lists its props.</summary>
    static void FillArrays(Component target)
    {
        foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) ? f.FieldType.GetGenericArguments()[0] : null;
            if (element == null || !(element == typeof(GameObject) || element == typeof(Sprite) || element == typeof(AudioClip) || element == typeof(Image) || element == typeof(SelfDestroy) || element == typeof(UIEffectItem))) continue;
            if (f.GetValue(target) is ICollection old && old.Count > 0) continue;
            Array items = Array.CreateInstance(element, 40);
            for (int i = 0; i < 40; i++)
            {
                if (element == typeof(Sprite) || element == typeof(AudioClip)) { items.SetValue(Activator.CreateInstance(element), i); continue; }
                var go = new GameObject(f.Name + i, typeof(UIEffectItem));
                go.SetActive(false);
                go.transform.SetParent(target.transform, false);
                items.SetValue(element == typeof(GameObject) ? go : (object)(go.GetComponent(element) ?? go.AddComponent(element)), i);
            }
            f.SetValue(target, f.FieldType.IsArray ? items : Activator.CreateInstance(f.FieldType, items));
        }
    }
    #endregion
}
