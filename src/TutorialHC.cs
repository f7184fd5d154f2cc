using UnityEngine;

/// <summary>
/// The steps of a restaurant's level tutorials, passed to TutorialHC.SetStep by BBQResources.
/// </summary>
public enum eLevelTutorial
{
    Level37 = 11,
    Level39 = 12
}

/// <summary>
/// The level tutorial overlay. Instance is set only while it is shown, and the spawner, the level
/// clock and the patience bars wait meanwhile. SetStep shows one step (a hand and a text) of
/// LstStep; the last step's button calls OnFinish, which records the level's tutorial as seen and
/// resumes the game.
/// </summary>
public class TutorialHC : MonoBehaviour
{
    public static TutorialHC Instance { get; private set; }
    public GameObject[] LstStep;
    /// <summary>The steps of the level-5 patience booster and the level-16 cupcake tutorials.</summary>
    public int StepPatience = 40, StepCupcake = 62;

    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        if (Instance == this) Instance = null;
    }

    public void SetStep(int step)
    {
        for (int i = 0; i < LstStep.Length; i++)
            LstStep[i].SetActive(i == step);
    }

    public void InitFoodTusPatience()
    {
        SetStep(StepPatience);
    }

    public void InitFoodTusCupcake()
    {
        SetStep(StepCupcake);
    }

    public void OnFinish()
    {
        UserDataUtils.SetString(LevelKey(GameSetting.Num_Levels), "OK");
        gameObject.SetActive(false);
        GameSetting.UnPauseGame();
    }

    /// <summary>The PlayerPrefs key ManageFood, BBQResources, LoadItemSeafood and ManageItem test for a level's tutorial.</summary>
    static string LevelKey(int level)
    {
        switch (level)
        {
            case 1: return "TutorialHC";
            case 4: return "TutorialSpeed";
            case 5: return "TutorialPatience";
            case 6: return "TutorialFastcook";
            case 12: return "TutorialKetchup";
            case 16: return GameSupport.PlayerPrefKey.UNLOCK_CUPCAKE_GAMEPLAY;
            case 18: return "TutorialLectuce";
            case 25: return "TutorialTomato";
            default: return "Tutorial" + level;
        }
    }
}
