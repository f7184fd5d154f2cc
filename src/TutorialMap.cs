using UnityEngine;

/// <summary>
/// Map tutorial overlay. LstStep holds one hint per step number, as LevelScreen, InfoUpgrade and
/// UIMapHandle pass them to SetStep (5 and 6 upgrade, 9 to 12 boosters, 14 cupcake).
/// </summary>
public class TutorialMap : MonoBehaviour
{
    /// <summary>
    /// Set only while a tutorial is shown, so callers can test it for null.
    /// </summary>
    public static TutorialMap instance;
    public GameObject[] LstStep;

    void OnEnable()
    {
        instance = this;
    }

    void OnDisable()
    {
        instance = null;
    }

    /// <summary>
    /// Shows only the hint of this step; a step with no hint hides them all.
    /// </summary>
    public void SetStep(int step)
    {
        for (int i = 0; i < LstStep.Length; i++)
        {
            LstStep[i].SetActive(i == step);
        }
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
    }
}
