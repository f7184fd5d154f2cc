using ExternalModules.UpLTV;
using UnityEngine;

/// <summary>Scene builders of the level's results: the win, second-chance, buy-more and lost popups.</summary>
public static partial class GameScene
{
    /// <summary>
    /// A burger level's HUD with its popups (UIGamePlayHandle) and its level manager, started: the game's
    /// data loaded and the ad SDK up as after the start scene, the level's settings as the level screen loads them.
    /// </summary>
    public static GamePlay BuildBurgerResults(int level)
    {
        ConnectDB.InitStar();
        ConnectDB.LoadDataGame();
        // The game's Resources hold the overlay shown while a video loads.
        GameObject loadAds = EngineHost.CreatePrefab("LoadAds");
        loadAds.AddComponent<LoadAds>();
        EngineHost.AddResource("Prefab/LoadAds", loadAds);
        SceneBuilder.Create<UpLtvController>("UpLtvController");
        EngineHost.Run(21f, 0.5f);
        FloorScene.LoadLevel(1, level);
        FloorScene.FillArrays(AudioManage.instance);
        // The win popup's star row (three stars) and its coin flight to the total, as the popup holds them.
        GameWin win = UIGamePlayHandle.Instance.gameWin;
        win.starEffect.starIcon = new[] { new GameObject("Star1"), new GameObject("Star2"), new GameObject("Star3") };
        foreach (GameObject star in win.starEffect.starIcon) { star.SetActive(false); star.transform.SetParent(win.starEffect.transform, false); }
        win.starEffect.gameObject.SetActive(true);
        SceneBuilder.Fill(win.popupRewardVideo.AddComponent<RanDomRewardVideo>(), win.popupRewardVideo.transform);
        var play = SceneBuilder.Create<GamePlay>("GamePlay", false);
        play.ObjCustomerPrefab = new[] { FloorScene.Customer(), FloorScene.Customer() };
        // The bar counters (7, 8) and the seats, which the level locks when its clock runs out.
        for (int i = 0; i < 9; i++) play.ListProductObj.Add(SceneBuilder.Create<ProductObject>("Product" + i, false, play.transform));
        for (int i = 0; i < 4; i++) play.ListChairObj.Add(SceneBuilder.Create<ChairObject>("Chair" + i, false, play.transform));
        play.gameObject.SetActive(true);
        EngineHost.Step();
        return play;
    }
}
