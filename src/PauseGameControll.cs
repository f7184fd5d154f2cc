/// <summary>
/// Pause menu of a level. Resuming closes it; going home leaves the level the way a lost level
/// does, at the cost of its heart.
/// </summary>
public class PauseGameControll : PopupPause
{
    public void OnClickHome()
    {
        AudioManage.instance.PlayButtonClick();
        UIGamePlayHandle.Instance.gameLost.BackMap();
    }
}
