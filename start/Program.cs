using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays Unity's part at the start of the game: points the engine at its folders, creates the start
/// scene's objects, steps the frame loop until the game asks for its next scene, and prints the
/// game's log lines and that scene. PlayerPrefs stay in run/ between runs; "new" starts from a first
/// run again, "level N" saves level N as reached (as a won level saves it).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string home = Path.Combine(AppContext.BaseDirectory, "run");
        if (args.Length > 0 && args[0] == "new" && Directory.Exists(home)) Directory.Delete(home, true);
        EngineHost.SetPaths(Path.Combine(AppContext.BaseDirectory, "Data"), Path.Combine(home, "persistent"));
        if (args.Length > 1 && args[0] == "level") PlayerPrefs.SetInt("Levels", int.Parse(args[1]));
        EngineHost.LogWritten += Console.WriteLine;
        // The start-up's outside hosts answer from this machine: the game server stand-in has no page for them (404).
        using var server = GameServer.Start("YOUR_PASS_PHRASE", GameSetting.SERVER_API_BASE_URL, "http://ip-api.com/json");

        // The start scene.
        SceneBuilder.Create<APIConfig>();
        SceneBuilder.Create<AudioManage>();
        SceneBuilder.Create<ExternalModules.CheatForQA>();
        var loading = SceneBuilder.Create<ProcessLoading>(active: false);
        var update = SceneBuilder.Create<CheckNewVersion>(active: false);
        var policy = SceneBuilder.Create<PolycyControl>(active: false);
        var data = SceneBuilder.Create<DataController>(active: false);
        data._loading = update._loading = loading;
        Set(data, "ObjUpdate", update);
        data.gameObject.SetActive(true);
        var start = SceneBuilder.Create<EasyDownloaderExample>(active: false);
        start._loading = loading;
        Set(start, "_policy", policy);
        start.gameObject.SetActive(true);

        // Frames until the game asks for its next scene; the player accepts the privacy policy when it shows.
        bool accepted = false;
        while (EngineHost.ScenesRequested.Count == 0 && Time.unscaledTime < 60)
        {
            EngineHost.Step(0.1f);
            if (accepted || !policy.gameObject.activeSelf || Time.unscaledTime < 1) continue;
            Console.WriteLine("Privacy policy shown: the player taps Accept.");
            policy.OnClickAccept();
            accepted = true;
        }
        int scene = EngineHost.ScenesRequested.Count > 0 ? EngineHost.ScenesRequested[0] : -1;
        if (scene == GameConstan.id_burger)
            Console.WriteLine("Next scene: " + scene + " (burger restaurant), level " + GameSetting.Num_Levels + ": " + GameSetting.CUS_NUM + " customers, stars at " + GameSetting.STAR1 + "/" + GameSetting.STAR2 + "/" + GameSetting.STAR3 + " coins");
        else Console.WriteLine("Next scene: " + scene + (scene == GameConstan.id_map ? " (map)" : ""));
        return scene >= 0 ? 0 : 1;
    }

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
}
