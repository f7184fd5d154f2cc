/*
 * Checks four services end to end on a simulated game scene: audio and reminder notifications
 * around pause, Facebook login with the friends' leaderboard, account sync with the game server,
 * and the restaurant bundle download. Each test starts from GameScene.Reset, then advances frames
 * with EngineHost.Run or RunUntil. It checks results in PlayerPrefs, in files under
 * persistentDataPath, and in GameServer's in-memory Users, Files and Posted maps. Small helpers
 * turn mixer volumes, leaderboard rows, server fields and the server copy offered for choice into
 * plain values for the assertions.
 */
using Assets.SimpleAndroidNotifications;
using Facebook.Unity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 13 to 15 and 17: sound and reminders, Facebook login and friends' scores, the account sync
/// with the game server and the restaurant bundle download; the sync's merge rules and the kept scores.
/// </summary>
public class ServiceTests
{
    /// <summary>
    /// Passed to GameServer.Start for the game-server tests; the picture and storage servers are
    /// started with an empty phrase.
    /// </summary>
    const string PassPhrase = "YOUR_PASS_PHRASE";

    /// <summary>
    /// Pause freezes time, mutes the effects and schedules seven reminders from one to thirty days
    /// out; resume cancels them and restores the saved sound state.
    /// </summary>
    [Fact]
    public void Job13_MusicOffIsKeptAndPauseSchedulesReminders()
    {
        GameScene.Reset();
        AudioManage audio = GameScene.Audio();
        audio.SettingMusic(false);

        EngineHost.Pause(true);
        Assert.Equal(0f, Time.timeScale);
        // -80 dB is the bottom of an audio mixer's volume range, used here as muted.
        Assert.Equal(-80f, Volume(audio, "SoundVol"));
        Assert.Equal(7, NotificationManager.Scheduled.Count);
        Assert.Equal(TimeSpan.FromDays(1), NotificationManager.Scheduled[0].Delay);
        Assert.Equal(TimeSpan.FromDays(30), NotificationManager.Scheduled[6].Delay);
        EngineHost.Pause(false);
        Assert.Empty(NotificationManager.Scheduled);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, Volume(audio, "SoundVol"));
        // Music stays at -80 after resume because SettingMusic(false) turned it off, while the
        // effects come back to 0.
        Assert.Equal(-80f, Volume(audio, "MusicVol"));

        // The relaunch reloads saved settings, so music still at -80 shows the off choice was
        // persisted.
        GameScene.Relaunch();
        audio = GameScene.Audio();
        Assert.Equal(-80f, Volume(audio, "MusicVol"));
        Assert.Equal(0f, Volume(audio, "SoundVol"));

        // Sound saved off at launch, then turned on: the effects play again.
        audio.SettingSound(false);
        GameScene.Relaunch();
        audio = GameScene.Audio();
        audio.SettingSound(true);
        // This checks the AudioSource's mute flag rather than the mixer group volume.
        Assert.False(audio._sound.mute);

        // With time frozen by an open menu, a pause and resume keep it frozen and bring the sound back.
        Time.timeScale = 0;
        EngineHost.Pause(true);
        EngineHost.Pause(false);
        // Resume restores the time scale held before the pause, here 0, rather than forcing 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, Volume(audio, "SoundVol"));
    }

    /// <summary>
    /// Reads an exposed mixer parameter, such as SoundVol or MusicVol, by name from ManageSound.
    /// </summary>
    static float Volume(AudioManage audio, string group)
    {
        audio.ManageSound.GetFloat(group, out float volume);
        return volume;
    }

    [Fact]
    public void Job14_FacebookLoginKeepsNameAndAvatarAndFriendsScoresAreShown()
    {
        GameScene.Reset();
        FacebookAccount.UserName = "Ann Lee";
        FacebookAccount.Picture.LoadImage(new byte[] { 1, 2, 3 });
        var bob = ("20000000002", "Bob Stone", new Texture2D(128, 128));
        FacebookAccount.Friends.Add(bob);
        // Bob's posted score is a colon-separated token; its third field, 900, is what his
        // leaderboard row shows.
        FacebookAccount.Posted["20000000002/scores"] = new Dictionary<string, string> { ["source_token"] = "cookscores:level3:900:0:5:" };
        // The picture server answers for graph.facebook.com; its Files map serves the player's
        // avatar at "<UserId>/picture".
        using var pictures = GameServer.Start("", "http://graph.facebook.com");
        pictures.Files[FacebookAccount.UserId + "/picture"] = new byte[] { 7, 7, 7 };
        FBUserUI panel = GameScene.FacebookPanel();
        LocalScores scores = GameScene.Scores();
        GameSetting.Num_Levels = 3;
        GameSetting.Current_Coins = 750;

        scores.localScoresbutton();
        // Before login, saving scores writes no ogMeScores.json.
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "ogMeScores.json")));
        Assert.True(panel.m_BtnLogin.gameObject.activeSelf);

        panel.m_BtnLogin.onClick.Invoke();
        EngineHost.Run(1f, 0.1f);
        Assert.Equal("Ann Lee", PlayerPrefs.GetString("fb_name"));
        Assert.Equal("Ann Lee", panel.m_LbUserName.text);
        Assert.False(panel.m_BtnLogin.gameObject.activeSelf);
        // The saved Avatar.png comes from the account's Picture (1,2,3), while the panel shows the
        // bytes fetched from the picture server (7,7,7).
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "Avatar.png")));
        Assert.Equal(new byte[] { 7, 7, 7 }, panel.m_ImgAvatar.GetComponent<Image>().sprite.texture.EncodeToPNG());

        scores.localScoresbutton();
        scores.localScoresbuttonGet();
        EngineHost.Run(1f, 0.1f);
        scores.ScoresbuttonGet(3);
        // Rows are ranked by score from 1: Bob's 900 above the player's 750, shown by his last
        // name and "You".
        Assert.Equal(new[] { "1 Stone 900", "2 You 750" }, Board(scores));
        // The player's own token carries level3 and 750, taken from Num_Levels and Current_Coins.
        Assert.StartsWith("cookscores:level3:750:0:", FacebookAccount.Posted["me/scores"]["source_token"]);
        Assert.DoesNotContain("Exception", string.Join("\n", EngineHost.Logs));

        // The next launch: Facebook still holds the friend and the scores, and the session is kept.
        var posted = FacebookAccount.Posted.ToList();
        GameScene.Relaunch();
        FacebookAccount.Friends.Add(bob);
        // Dictionary.Add throws on an existing key, so this re-adding relies on Relaunch leaving
        // Posted empty.
        foreach (var score in posted) FacebookAccount.Posted.Add(score.Key, score.Value);
        panel = GameScene.FacebookPanel();
        Assert.Equal("Ann Lee", panel.m_LbUserName.text);
        Assert.False(panel.m_BtnLogin.gameObject.activeSelf);
        scores = GameScene.Scores();
        scores.localScoresbuttonGet();
        EngineHost.Run(1f, 0.1f);
        scores.ScoresbuttonGet(3);
        Assert.Equal(new[] { "1 Stone 900", "2 You 750" }, Board(scores));
        // Avatars follow row order. A row without a sprite yields null through sprite?.texture and
        // fails the comparison.
        Assert.Equal(new[] { bob.Item3, FacebookAccount.Picture }, scores.LstItems.GetComponentsInChildren<ItemLeader>().Select(r => r.imgPic.sprite?.texture));
    }

    /// <summary>
    /// Each row joins rank, name and score with spaces, for example "1 Stone 900".
    /// </summary>
    static IEnumerable<string> Board(LocalScores scores) => scores.LstItems.GetComponentsInChildren<ItemLeader>().Select(r => r.txtRank.text + " " + r.txtName.text + " " + r.txtScore.text);

    /// <summary>A level's kept score is replaced only by a score at least as high; another level gets its own row.</summary>
    [Fact]
    public void KeptScoresHoldEachLevelsBest()
    {
        GameScene.Reset();
        GameScene.FacebookLogin();
        LocalScores scores = GameScene.Scores();
        // Trace: level3 keeps 750, then 600 is lower and ignored, then level4 adds a row with 300,
        // then level3's 800 replaces 750.
        foreach (var (level, coins) in new[] { (3, 750), (3, 600), (4, 300), (3, 800) })
        {
            GameSetting.Num_Levels = level;
            GameSetting.Current_Coins = coins;
            scores.localScoresbutton();
        }
        // The kept scores are one flat JSON array with four cells per level. Json.NET reads the
        // integers as long, hence 800L.
        var kept = JsonConvert.DeserializeObject<List<object>>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "ogMeScores.json")));
        // i % 4 != 3 drops each row's fourth cell, which is left unchecked.
        Assert.Equal(new object[] { "level3", 800L, 0L, "level4", 300L, 0L }, kept.Where((cell, i) => i % 4 != 3));
    }

    [Fact]
    public void Job15_MapLoginPushesLocalProgressThenChangesUntilAnotherDeviceLogsIn()
    {
        GameScene.Reset();
        PlayerPrefs.SetInt("Levels", 5);
        GameConstan.SetCoin(500);
        GameSetting.Bun_Burger_Up = 2;
        using var server = GameServer.Start(PassPhrase, GameSetting.SERVER_API_BASE_URL);
        GameScene.FacebookLogin();
        GameScene.BuildMap();
        UIMapHandle map = UIMapHandle.Instance;
        // One second lets the login push the local copy, since the new server account holds
        // nothing yet.
        EngineHost.Run(1f, 0.1f);
        Assert.Equal(("500", "5"), ServerCopy(server, "coin", "max_level"));
        // upgrade_list is stored as a JSON object string mapping upgrade names to their levels.
        Assert.Equal(2, JsonConvert.DeserializeObject<Dictionary<string, int>>(ServerCopy(server, "upgrade_list", "coin").Item1)["Bun_Burger_Up"]);

        GameConstan.AddCoin(20);
        // Running one SYNC_INTERVAL lets the repeating SyncData push the 20 added coins, giving
        // 520.
        EngineHost.Run(UserDataSyncBehavior.SYNC_INTERVAL, 0.1f);
        Assert.Equal(("520", "5"), ServerCopy(server, "coin", "max_level"));

        // Users is read and written under its own lock, as ServerCopy does.
        lock (server.Users) server.Users[FacebookAccount.UserId]["login_device"] = "another-device";
        GameConstan.AddCoin(20);
        EngineHost.Run(UserDataSyncBehavior.SYNC_INTERVAL, 0.1f);
        // A login_device that differs from this one shows the sync warning and stops the repeating
        // SyncData.
        Assert.True(map.UIWarningSyn.gameObject.activeSelf);
        Assert.False(UserDataSyncBehavior.Instance.IsInvoking("SyncData"));
        // The local 540 coins are not pushed once the sync has stopped.
        Assert.Equal(("520", "5"), ServerCopy(server, "coin", "max_level"));

        // The map shows again and logs in anew; the server now holds more (900 coins, 60 gems, level 9):
        // that copy waits for the player's choice, and a change made meanwhile is not pushed over it.
        lock (server.Users) foreach (var (field, value) in new[] { ("coin", "900"), ("gem", "60"), ("max_level", "9") }) server.Users[FacebookAccount.UserId][field] = value;
        // Toggling the map inactive and active reruns its enable path, which logs in again and
        // restarts SyncData.
        map.gameObject.SetActive(false);
        map.gameObject.SetActive(true);
        EngineHost.Run(1f, 0.1f);
        Assert.True(UserDataSyncBehavior.Instance.IsInvoking("SyncData"));
        GameConstan.AddCoin(10);
        EngineHost.Run(UserDataSyncBehavior.SYNC_INTERVAL, 0.1f);
        // The richer server copy is stored for the player's choice instead of being overwritten.
        Assert.Equal((900, 60, 9), Offered());
        // The local 550 coins stay unsent while a choice is pending.
        Assert.Equal(("900", "9"), ServerCopy(server, "coin", "max_level"));
        Assert.DoesNotContain("Exception", string.Join("\n", EngineHost.Logs));
    }

    static (string, string) ServerCopy(GameServer server, string field1, string field2)
    {
        lock (server.Users)
        {
            var user = server.Users[FacebookAccount.UserId];
            // GetValueOrDefault gives null for a field the server has not stored.
            return (user.GetValueOrDefault(field1), user.GetValueOrDefault(field2));
        }
    }

    /// <summary>
    /// Local copy: 500 coins, 40 gems, level 5. A server copy above it in any of the three is offered
    /// for the player's choice; else the local copy is pushed when they differ, and nothing is sent when equal.
    /// </summary>
    [Theory]
    [InlineData(300, 40, 5, "push")]
    [InlineData(500, 30, 5, "push")]
    [InlineData(500, 40, 5, "none")]
    [InlineData(900, 40, 5, "choice")]
    [InlineData(300, 80, 5, "choice")]
    [InlineData(500, 40, 9, "choice")]
    public void SyncMergeKeepsTheRicherCopy(int coin, int gem, int level, string outcome)
    {
        GameScene.Reset();
        PlayerPrefs.SetInt("Levels", 5);
        GameConstan.SetCoin(500);
        GameConstan.SetGem(40);
        using var server = GameServer.Start(PassPhrase, GameSetting.SERVER_API_BASE_URL);
        server.Users[FacebookAccount.UserId] = new Dictionary<string, string> { ["coin"] = coin + "", ["gem"] = gem + "", ["max_level"] = level + "" };
        GameScene.FacebookLogin();
        RequestResult result = null;
        // DoRelogin reports through a callback, so its RequestResult is captured for the checks
        // after the frames run.
        UserDataSyncBehavior.Instance.DoRelogin(r => result = r);
        EngineHost.Run(1f, 0.1f);

        Assert.True(result.request_state);
        Assert.True(UserDataSyncBehavior.Instance.CheckIsLogined());
        Assert.Equal(outcome == "choice", PlayerPrefs.HasKey("IS_NEED_CHOICE_SYNC"));
        if (outcome == "choice") Assert.Equal((coin, gem, level), Offered());
        // last_client_info appears on the server only when the local copy was pushed.
        Assert.Equal(outcome == "push", ServerCopy(server, "last_client_info", "gem").Item1 != null);
        // Trace (300,80,5): gems 80 exceed 40, so a choice is offered even though coins are lower,
        // and the server keeps 300/80.
        Assert.Equal(outcome == "push" ? ("500", "40") : (coin + "", gem + ""), ServerCopy(server, "coin", "gem"));
        // The local coins and gems are never replaced by the merge itself.
        Assert.Equal((500, 40), (GameConstan.GetCoin(), GameConstan.GetGem()));
    }

    static (int, int, int) Offered()
    {
        // IS_NEED_CHOICE_SYNC holds the offered server copy as an APIUserDataModel JSON string.
        var offered = JsonConvert.DeserializeObject<APIUserDataModel>(PlayerPrefs.GetString("IS_NEED_CHOICE_SYNC"));
        return (offered.Coin, offered.Gem, offered.MaxLevel);
    }

    [Fact]
    public void Job17_BbqBundleIsDownloadedKeptAndTheRestaurantOpens()
    {
        GameScene.Reset();
        PlayerPrefs.SetInt("Levels", 35);
        const string Storage = "https://firebasestorage.googleapis.com";
        GameScene.BuildMap();
        UIMapHandle map = UIMapHandle.Instance;
        DownloadBundleRes download = map._downloadBundle;
        Text progress = GameScene.Field<Text>(download, "txtProgress");
        string bundle = Path.Combine(Application.persistentDataPath, "bbq");

        // Offline, the BBQ button opens a no-internet notice flagged for the bundle, and the
        // download panel stays hidden.
        EngineHost.Device.internet = NetworkReachability.NotReachable;
        map.btnUpgradeBBQ.onClick.Invoke();
        Assert.True(map.canvas.GetComponentInChildren<UINoInternetHandle>().isDownloadBundle);
        Assert.False(download.gameObject.activeSelf);

        // Online, but the storage host does not answer: the panel keeps retrying frame by frame.
        var closed = GameServer.Start("", Storage);
        // Starting and then disposing a server gives an address with no listener, and HostMap
        // routes the storage host to it.
        closed.Dispose();
        EngineHost.HostMap[new Uri(Storage).Host] = closed.Address;
        EngineHost.Device.internet = NetworkReachability.ReachableViaLocalAreaNetwork;
        // The restaurant id is set before the download starts.
        GameSetting.IDRestaurant = GameSupport.GameData.BBQ;
        download.gameObject.SetActive(true);
        download.StartDownloadBundleBBQ();
        EngineHost.Run(1f, 0.1f);
        Assert.True(GameScene.Field<GameObject>(download, "UIDowload").activeSelf);
        // Retries against the silent host leave the progress at 0% and request no scene.
        Assert.Equal("0%", progress.text);
        Assert.Empty(EngineHost.ScenesRequested);

        // A storage without the file answers 404: the download ends, its panel closes and a second notice shows.
        using (var empty = GameServer.Start("", Storage))
        {
            // With no files, the storage answers 404.
            empty.Files.Clear();
            // RunUntil steps 0.1 s up to 2 s and reports whether the condition was met in time.
            Assert.True(EngineHost.RunUntil(() => !GameScene.Field<GameObject>(download, "UIDowload").activeSelf, 2f, 0.1f));
        }
        // Two notices show: the earlier offline one and the new one raised by the failed download.
        Assert.Equal(2, map.canvas.GetComponentsInChildren<UINoInternetHandle>().Length);

        // Once it has the file, a new try brings the bundle, its progress shown as it arrives.
        using var storage = GameServer.Start("", Storage);
        download.StartDownloadBundleBBQ();
        var shown = new List<string>();
        // The progress text is recorded every step until a scene load is requested.
        Assert.True(EngineHost.RunUntil(() => { shown.Add(progress.text); return EngineHost.ScenesRequested.Count > 0; }, 2f, 0.1f));
        // At least one partial value shows the progress was updated while the bytes arrived.
        Assert.Contains(shown, p => p != "0%" && p != "100%");
        // The bundle is saved under persistentDataPath as "bbq", byte for byte as served from
        // AssetsBundle/bbq.
        Assert.Equal(storage.Files["AssetsBundle/bbq"], File.ReadAllBytes(bundle));
        Assert.Equal("OK", PlayerPrefs.GetString("BundleBBQ"));
        Assert.NotNull(GameSetting.myBundleBBQ);
        Assert.Equal(GameConstan.id_BBQ, EngineHost.ScenesRequested.Last());
        Assert.DoesNotContain("Exception", string.Join("\n", EngineHost.Logs));
    }
}
