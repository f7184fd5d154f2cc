using UnityEngine;

/// <summary>
/// Star effects on the level popup. It shows the ea stars the level has earned one after another,
/// then sets isEnd. LevelScreen resets currentEa and isEnd when the popup closes.
/// </summary>
public class starFxController : MonoBehaviour
{
    public GameObject[] starFX;
    public int ea;
    public int currentEa;
    public bool isEnd;
    public float delay = 0.3f;
    private float timer;

    /// <summary>
    /// Counts unscaled time, so the stars play while the game is paused.
    /// </summary>
    void Update()
    {
        if (isEnd)
        {
            return;
        }
        if (currentEa >= ea || currentEa >= starFX.Length)
        {
            isEnd = true;
            return;
        }
        timer += Time.unscaledDeltaTime;
        if (timer >= delay)
        {
            timer = 0;
            starFX[currentEa].SetActive(true);
            currentEa++;
        }
    }
}
