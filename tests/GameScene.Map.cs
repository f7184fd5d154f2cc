using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map scene (scene 2) as it holds its objects: the canvas, the persistent audio from the start
/// scene, the sprite holder, the top bar, the level screen, the map controller and handle with their
/// popups waiting inactive, and the level map with one node per level.
/// </summary>
public static partial class GameScene
{
    const int MapLevels = 150;

    /// <summary>Builds the map as the start scene leaves the game (settings and stars loaded) and lets Unity run Awake, OnEnable and Start on it.</summary>
    public static ManageLevel BuildMap()
    {
        ConnectDB.LoadDataGame();
        ConnectDB.InitStar();
        Transform canvas = new GameObject("Canvas").transform;
        // The start scene's audio, kept on into the levels, holds all of the game's sounds.
        FillArrays(Audio());
        AdsReady();
        SceneBuilder.Create<ResoureMapHandle>("ResoureMapHandle");
        EngineHost.AddResource("Prefab/Congratulation", Prefab<UICongratulationHandle>());

        var top = SceneBuilder.Create<TopBarMap>("TopBarMap", false, canvas);
        var screen = SceneBuilder.Create<LevelScreen>("LevelScreen", false, canvas);
        screen._starEffect.starFX = Children("Star", 3, screen._starEffect.transform);
        Field(screen, "LstCheck", Children<Image>("Check", 3, screen.transform));
        Field(screen, "txtNumBosster", Children<Text>("Num", 3, screen.transform));
        Field(screen, "recommendBubble", Children("Bubble", 4, screen.transform));
        Field(screen, "LstEffectUnlockBoost", Children("Unlock", 3, screen.transform));
        SceneBuilder.Create<MapController>("MapController").levelScreen = screen.gameObject;

        var ui = SceneBuilder.Create<UIMapHandle>("UIMapHandle", false, canvas);
        ui.canvas = canvas.gameObject;
        ui.text_timer_sale.transform.SetParent(new GameObject("SaleTimer").transform, false);
        ui.levelSreen = screen;
        ui.topBarMap = top;
        ui.LstTusMap = new[] { ui.tutorialMap, SceneBuilder.Create<TutorialMap>("TutorialIpad", false, canvas) };
        foreach (TutorialMap tutorial in ui.LstTusMap) tutorial.LstStep = Children("Step", 15, tutorial.transform);
        ui.prefabUIRestaurantInfo = SceneBuilder.Create<UIRestaurantInfo>("RestaurantInfo", false).gameObject;
        ui.prefabNoInternetConnect = SceneBuilder.Create<UINoInternetHandle>("NoInternet", false).gameObject;
        ui.prefabNoInternetBundle = SceneBuilder.Create<UINoInternetHandle>("NoInternetBundle", false).gameObject;
        ui.prefabUIComingSoon = new GameObject("ComingSoon");
        ui.prefabUIComingSoon.SetActive(false);
        DailyBonus daily = ui.dailyBonus;
        foreach (string list in new[] { "LstIcon", "LstToday", "ListBg" }) Field(daily, list, Children<Image>(list, 7, daily.transform));
        Field(daily, "LstTxtReward", Children<Text>("Reward", 7, daily.transform));
        daily._topBarMap = top;
        Field(screen, "_downloadBundle", ui._downloadBundle);

        var map = SceneBuilder.Create<ManageLevel>("ManageLevel", false, canvas);
        foreach (GameObject part in new[] { map.objMap, map.grid, map.avatar }) part.SetActive(true);
        map._tutorialMap = ui.tutorialMap;
        map.LstNewRes = Children("NewRes", 3, map.transform);
        Field(map, "LstPlusGems", Children("PlusGems", 25, map.transform));
        map.Drag_Level = new DragSelectLevel[MapLevels];
        for (int i = 0; i < MapLevels; i++)
        {
            Transform page = i % 10 == 0 ? new GameObject("Page" + i / 10).transform : map.Drag_Level[i - 1].transform.parent;
            if (i % 10 == 0) { page.SetParent(map.grid.transform, false); page.localPosition = new Vector3(i / 10 * 1000, 0, 0); }
            var node = SceneBuilder.Create<DragSelectLevel>("Level" + (i + 1), false, page);
            node.gameObject.AddComponent<Button>();
            node.idLevel = i + 1;
            node.transform.localPosition = new Vector3(i % 10 * 100, 0, 0);
            new GameObject("Text", typeof(Text)).transform.SetParent(node.imageButton.transform, false);
            map.Drag_Level[i] = node;
        }
        screen._manageLevel = map;

        foreach (Component c in new Component[] { top, ui, map }) c.gameObject.SetActive(true);
        foreach (DragSelectLevel node in map.Drag_Level) node.gameObject.SetActive(true);
        EngineHost.Step();
        return map;
    }

    /// <summary>Back on the map, the player taps the level's node and Play, and the level screen's scene loads (build its floor next).</summary>
    public static void PlayFromMap(int level)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(GameConstan.id_map);
        EngineHost.Step();
        BuildMap().Drag_Level[level - 1].GetComponent<Button>().onClick.Invoke();
        EngineHost.Run(3f, 0.1f);
        LevelScreen.instance.ClickButton();
        EngineHost.Run(3f, 0.1f);
    }

    /// <summary>
    /// The ad kit as a player finds it past the start scene: it starts 20 s after its controller does; the
    /// game's Resources hold the overlay shown while a video loads.
    /// </summary>
    static void AdsReady()
    {
        Singleton<ExternalModules.UpLTV.UpLtvController>.Instance.name = "UpLtvController";
        EngineHost.Run(21f, 1f);
        EngineHost.AddResource("Prefab/LoadAds", Prefab<LoadAds>());
    }

    /// <summary>A prefab holding T, its references filled.</summary>
    static GameObject Prefab<T>() where T : Component
    {
        GameObject prefab = EngineHost.CreatePrefab(typeof(T).Name);
        SceneBuilder.Fill(prefab.AddComponent<T>(), prefab.transform);
        return prefab;
    }

    static GameObject[] Children(string name, int n, Transform parent) => Children<Transform>(name, n, parent).Select(t => t.gameObject).ToArray();

    /// <summary>n inactive children of parent holding T, as the scene's lists hold them.</summary>
    static T[] Children<T>(string name, int n, Transform parent) where T : Component => Many(n, i =>
    {
        var go = new GameObject(name + i);
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    });
}
