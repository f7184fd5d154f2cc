using System.Reflection;
using Mono.Data.Sqlite;
using UnityEngine;

/// <summary>
/// The start scene (scene 0) as it holds its objects, the loading screens' tip and recipe cards, and
/// rows a test writes into its own copy of the database.
/// </summary>
public static partial class GameScene
{
    static GameServer localServer;

    /// <summary>The start scene's objects, joined as the scene joins them.</summary>
    public class Startup
    {
        public EasyDownloaderExample Downloader;
        public DataController Data;
        public PolycyControl Policy;
        public CheckNewVersion Update;
        public ProcessLoading Loading;
        public GameObject Thanks => Field<GameObject>(Data, "ObjThank");
        public UnityEngine.UI.Button Unlock => Field<UnityEngine.UI.Button>(Data, "btnUnlock");
    }

    /// <summary>
    /// Creates and activates the start scene; the start-up's outside hosts go to the local game server
    /// stand-in (which has no page for them: 404).
    /// </summary>
    public static Startup StartScene()
    {
        if (localServer == null) localServer = GameServer.Start("YOUR_PASS_PHRASE");
        EngineHost.HostMap["ip-api.com"] = localServer.Address;
        new GameObject("Canvas");
        SceneBuilder.Create<APIConfig>();
        SceneBuilder.Create<AudioManage>();
        SceneBuilder.Create<ExternalModules.CheatForQA>();
        var s = new Startup
        {
            Loading = SceneBuilder.Create<ProcessLoading>(active: false),
            Update = SceneBuilder.Create<CheckNewVersion>(active: false),
            Policy = SceneBuilder.Create<PolycyControl>(active: false),
            Data = SceneBuilder.Create<DataController>(active: false),
            Downloader = SceneBuilder.Create<EasyDownloaderExample>(active: false),
        };
        s.Data._loading = s.Update._loading = s.Downloader._loading = s.Loading;
        Field(s.Data, "ObjUpdate", s.Update);
        Field(s.Downloader, "_policy", s.Policy);
        s.Data.gameObject.SetActive(true);
        s.Downloader.gameObject.SetActive(true);
        EngineHost.Step(0.1f);
        return s;
    }

    /// <summary>A loading screen on the map (its MapController) with its tip, a recipe card and the loading food card, each with nine blank sprites and three boxes.</summary>
    public static (ControlLoading tip, UIRandomFoodHandle recipe, RandomFoodLoading food) LoadingScreen()
    {
        SceneBuilder.Create<MapController>();
        var tip = SceneBuilder.Create<ControlLoading>(active: false);
        var recipe = SceneBuilder.Create<UIRandomFoodHandle>(active: false);
        var food = SceneBuilder.Create<RandomFoodLoading>(active: false);
        foreach (object card in new object[] { recipe, food })
            foreach (FieldInfo f in card.GetType().GetFields())
            {
                if (f.FieldType == typeof(Sprite[])) f.SetValue(card, Many(9, i => new Sprite()));
                if (f.FieldType == typeof(UnityEngine.UI.Image[])) f.SetValue(card, Many(3, i => new GameObject(f.Name + i).AddComponent<UnityEngine.UI.Image>()));
                if (f.FieldType == typeof(GameObject[])) f.SetValue(card, Many(9, i => new GameObject(f.Name + i)));
            }
        foreach (var go in food.ListFoodRandom) go.SetActive(false);
        tip.gameObject.SetActive(true);
        recipe.gameObject.SetActive(true);
        food.gameObject.SetActive(true);
        EngineHost.Step(0.1f);
        return (tip, recipe, food);
    }

    static T[] Many<T>(int n, System.Func<int, T> make)
    {
        var items = new T[n];
        for (int i = 0; i < n; i++) items[i] = make(i);
        return items;
    }

    /// <summary>Runs SQL, its values as parameters @p0, @p1..., on the test's own copy of the database.</summary>
    public static void Sql(string sql, params object[] values)
    {
        using var conn = new SqliteConnection("URI=file:" + Application.dataPath + "/" + DatabaseName);
        conn.Open();
        using var cmd = new SqliteCommand(sql, conn);
        for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
        cmd.ExecuteNonQuery();
    }

    /// <summary>An Inspector field the scene fills (or the test reads), by name.</summary>
    public static T Field<T>(object target, string name) => (T)FieldInfo(target, name).GetValue(target);
    public static void Field(object target, string name, object value) => FieldInfo(target, name).SetValue(target, value);
    static FieldInfo FieldInfo(object target, string name) => target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
}
