using UnityEngine;

/// <summary>Scene builders of the level's results: the win, second-chance, buy-more and lost popups.</summary>
public static partial class GameScene
{
    /// <summary>
    /// A burger level (BuildBurger) with its HUD's popups (UIGamePlayHandle) as the level holds them and the
    /// ad SDK up as after the start scene; its goal banner still waits, so no guest comes.
    /// </summary>
    public static GamePlay BuildBurgerResults(int level)
    {
        AdsReady();
        GamePlay play = BuildBurger(level);
        // The win popup's star row (three stars) and its coin flight to the total, as the popup holds them.
        GameWin win = UIGamePlayHandle.Instance.gameWin;
        win.starEffect.starIcon = Children("Star", 3, win.starEffect.transform);
        win.starEffect.gameObject.SetActive(true);
        SceneBuilder.Fill(win.popupRewardVideo.AddComponent<RanDomRewardVideo>(), win.popupRewardVideo.transform);
        EngineHost.Step();
        return play;
    }
}
