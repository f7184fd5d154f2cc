using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Scene builders of the services: sound, the Facebook panel and scores (the sync and the bundle download run on BuildMap).</summary>
public static partial class GameScene
{
    /// <summary>The app starts again on the same device: a fresh engine and statics, the same PlayerPrefs and files.</summary>
    public static void Relaunch()
    {
        string data = Application.dataPath, persistent = Application.persistentDataPath;
        EngineHost.Reset();
        RestoreStatics();
        EngineHost.SetPaths(data, persistent);
    }

    /// <summary>The start scene's AudioManage, started.</summary>
    public static AudioManage Audio()
    {
        AudioManage audio = SceneBuilder.Create<AudioManage>(activeChildren: true);
        EngineHost.Step();
        return audio;
    }

    /// <summary>The player signs in with Facebook through the start scene's MyFacebookUtil.</summary>
    public static void FacebookLogin()
    {
        MyFacebookUtil.getInstance();
        EngineHost.Step();
        MyFacebookUtil.getInstance().DoLoginFB();
    }

    /// <summary>The Facebook panel (name, avatar image, login button tied to OnClickLogin), started with MyFacebookUtil.</summary>
    public static FBUserUI FacebookPanel()
    {
        FBUserUI panel = SceneBuilder.Create<FBUserUI>(activeChildren: true);
        panel.m_ImgAvatar.gameObject.AddComponent<Image>();
        panel.m_BtnLogin.onClick.AddListener(() => panel.SendMessage("OnClickLogin"));
        EngineHost.Step();
        EngineHost.Step();
        return panel;
    }

    /// <summary>
    /// The leaderboard: the scores kit's parts on one object, each referring to the others, with
    /// LocalScores' row list and ItemLeader row prefab; scores object "cookscores" at /user/scores.
    /// </summary>
    public static LocalScores Scores()
    {
        SceneBuilder.Create<FacebookManager>();
        var kit = new GameObject("OGScores");
        kit.SetActive(false);
        var settings = kit.AddComponent<FacebookSettingsEditor>();
        settings.OGscoresID = "cookscores";
        settings.OGactionType = "scores";
        settings.OGobjectType = "game.score";
        settings.totalNoLevels = 5;
        foreach (Type t in new[] { typeof(VelnefenFunc), typeof(VelnefenFile), typeof(fbImagesGet), typeof(OGScores), typeof(OGScoresPost), typeof(LoadAllFriendsInfo), typeof(LocalScores) })
            kit.AddComponent(t);
        foreach (MonoBehaviour part in kit.GetComponents<MonoBehaviour>())
            foreach (FieldInfo f in part.GetType().GetFields())
                if (typeof(Component).IsAssignableFrom(f.FieldType) && kit.GetComponent(f.FieldType) != null) f.SetValue(part, kit.GetComponent(f.FieldType));
        LocalScores scores = kit.GetComponent<LocalScores>();
        scores.userInfo = Prefab<ItemLeader>();
        SceneBuilder.Fill(scores, kit.transform, true);
        kit.SetActive(true);
        EngineHost.Step();
        return scores;
    }
}
