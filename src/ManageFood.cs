/*
 * Runs the food-counter screen of a level. OnEnable resets round flags, loads cooking times and
 * prices for the saved upgrade ranks, and restores the final look of every item whose unlock level
 * has been reached and whose "NewItemN" key is already saved. OpenFood handles items reached for
 * the first time: it hides their locks, plays a staggered reveal with sound and saves the key,
 * then calls SetTutorial. SetTutorial picks the level's one-time tutorial, may schedule the
 * no-fire boost animation, and starts the round timer. LstObjHotdog1 is indexed in triples per
 * item: a before-unlock object, the unlocked object and a short-lived effect object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ManageFood : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened instance.
    /// </summary>
    public static ManageFood Instance { get; private set; }
    [SerializeField] private Image imgBG;
    [SerializeField] private Image imgLine;
    /// <summary>
    /// Only index 1 of this array and of LstSprBG is read, in Awake, so each needs at least two
    /// entries.
    /// </summary>
    [SerializeField] private Sprite[] LstSprline;
    [SerializeField] private Sprite[] LstSprBG;

    public GameObject[] LstFood;
    /// <summary>
    /// Cleared in OnEnable and set true by OpenFood when at least one item is revealed for the
    /// first time.
    /// </summary>
    public bool chekcNewItem;

    /// <summary>
    /// Triples in this order: 0-2 lettuce, 3-5 tomato, 6-14 the three hotdog-1 steps, 15-17 sauce,
    /// 18-20 cake, 21-23 snack, 24-26 potato. In each triple the first object is hidden, the second
    /// is shown and the third is shown only briefly.
    /// </summary>
    [SerializeField] List<GameObject> LstObjHotdog1;
    /// <summary>
    /// Lock covers. Index 8 is hidden for both the cupcake and the snack unlock.
    /// </summary>
    [SerializeField] GameObject[] LockArray;
    [SerializeField] GameObject ObjBoost;
    [SerializeField] GameObject prefabEffectUpgrade;
    [SerializeField] ClockManage ObjClockCola;
    public Image imgNofireBurger;
    public Image imgNofireHotdog;

    #region [Nofire boost]

    /// <summary>
    /// The effect is parented to the given transform at local position (0, 6, 0) with unit scale,
    /// whatever the second argument is.
    /// </summary>
    public void OnCreateEffect( Transform parent, Vector3 startPos = default(Vector3))
    {
        GameObject child = Instantiate( prefabEffectUpgrade, parent);

        child.transform.localScale = new Vector3(1, 1, 1);
        child.transform.localPosition = new Vector3(0, 6, 0);
    }
    #region [Nofire Burger]
    /// <summary>
    /// Upgrade rank 1 uses sprite "Burger/1" and slides to local (-5, -1). Any other rank uses
    /// "Burger/1b" and slides back to the origin. The effect and the upgrade sound play only when
    /// the 0.5 s tween completes.
    /// </summary>
    public void CheckNofireBurger()
    {
        if (GameSetting.Pan_Burger_Up == 1)
        {
            imgNofireBurger.sprite = Resources.Load<Sprite>("Burger/1");
            LeanTween.moveLocal(imgNofireBurger.gameObject, new Vector3(-5, -1, 0), 0.5f).setOnComplete(() =>
            {
                    OnCreateEffect(imgNofireBurger.transform);
           

                AudioManage.instance.PlayUpgrade();
            });
            return;
        }
        imgNofireBurger.sprite = Resources.Load<Sprite>("Burger/1b");
        LeanTween.moveLocal(imgNofireBurger.gameObject, new Vector3(0, 0, 0), 0.5f).setOnComplete(() =>
        {
            
                OnCreateEffect(imgNofireBurger.transform);
            
            AudioManage.instance.PlayUpgrade();
        });
    }
    /// <summary>
    /// Like CheckNofireBurger, except SetNativeSize resizes the image to each sprite. The targets
    /// are (4, 2) at rank 1 and (7.4, 5) otherwise.
    /// </summary>
    public void CheckNofireHotdog()
    {
        if (GameSetting.Pan_Hotdog_Up == 1)
        {
            imgNofireHotdog.sprite = Resources.Load<Sprite>("Burger/2");
            imgNofireHotdog.SetNativeSize();
            LeanTween.moveLocal(imgNofireHotdog.gameObject, new Vector3(4, 2, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireHotdog.transform);

                AudioManage.instance.PlayUpgrade();
            });
            return;
        }
        imgNofireHotdog.sprite = Resources.Load<Sprite>("Burger/1c");
        imgNofireHotdog.SetNativeSize();
        LeanTween.moveLocal(imgNofireHotdog.gameObject, new Vector3(7.4f, 5, 0), 0.5f).setOnComplete(() =>
        {
            OnCreateEffect(imgNofireHotdog.transform);

            AudioManage.instance.PlayUpgrade();
        });
    }
    #endregion
    #region Hotdog1
    public void ShowHotdog1()
    {
        Item1();
    }

    /// <summary>
    /// After 0.2 s it shows the item and plays its default effect. Obj must carry a UIEffectItem,
    /// or GetComponent returns null and the call throws.
    /// </summary>
    IEnumerator Step1(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().OnPlayEffect();
    }
    /// <summary>
    /// Identical to Step1 except it plays OnPlayEffect1. It is used only for the second hotdog-1
    /// step.
    /// </summary>
    IEnumerator StepPizzaa(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().OnPlayEffect1();
    }
    /// <summary>
    /// Shows the effect object 0.2 s after Step1 reveals the item, so the effect lands just after
    /// the item appears.
    /// </summary>
    IEnumerator Step2(GameObject Obj)
    {
        yield return new WaitForSeconds(0.4f);
        Obj.SetActive(true);
    }
    /// <summary>
    /// Three reveals run one second apart through string-named Invoke calls. Item1 starts at 0 s,
    /// Item2 at 1 s, Item3 at 2 s, and StopEffect runs at 3 s. Renaming any target method stops the
    /// chain without a compile error.
    /// </summary>
    void Item1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[2].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[7]));
        StartCoroutine(Step2(LstObjHotdog1[8]));
        Invoke("Item2", 1f);
    }
    /// <summary>
    /// Hides the first step's before-unlock object (6) and its effect (8) only now, one second
    /// after Item1 began.
    /// </summary>
    void Item2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstObjHotdog1[6].SetActive(false);
        LstObjHotdog1[8].SetActive(false);
        LstFood[3].SetActive(true);
        StartCoroutine(StepPizzaa(LstObjHotdog1[10]));
        StartCoroutine(Step2(LstObjHotdog1[11]));
        Invoke("Item3", 1f);
    }
    void Item3()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstObjHotdog1[9].SetActive(false);
        LstObjHotdog1[11].SetActive(false);
        LstFood[4].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[13]));
        StartCoroutine(Step2(LstObjHotdog1[14]));
        Invoke("StopEffect", 1f);
    }
    /// <summary>
    /// Ends the chain by hiding the last before-unlock object and effect. Objects 7, 10 and 13 stay
    /// visible, matching what OnEnable shows on later visits.
    /// </summary>
    void StopEffect()
    {
        LstObjHotdog1[12].SetActive(false);
        LstObjHotdog1[14].SetActive(false);
    }
    #endregion
    #region Burger2
    /// <summary>
    /// Same pattern as every single-item reveal: sound 15, show the food, reveal the item at 0.2 s
    /// and the effect at 0.4 s, then hide the before object and the effect after one second.
    /// </summary>
    public void OpenLectuce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[0].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[1]));
        StartCoroutine(Step2(LstObjHotdog1[2]));
        Invoke("StopEffectLectuce", 1f);
    }
    void StopEffectLectuce()
    {
        LstObjHotdog1[0].SetActive(false);
        LstObjHotdog1[2].SetActive(false);
    }
    #endregion
    #region Burger3
    public void OpenTomato()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[1].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[4]));
        StartCoroutine(Step2(LstObjHotdog1[5]));
        Invoke("StopEffectTomato", 1f);
    }
    void StopEffectTomato()
    {
        LstObjHotdog1[3].SetActive(false);
        LstObjHotdog1[5].SetActive(false);
    }
    #endregion

    #region Cake
    /// <summary>
    /// Index 19 is deactivated first so that Step1 activates it again 0.2 s later.
    /// </summary>
    public void OpenBanhKem()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstObjHotdog1[19].SetActive(false);
        LstFood[8].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[19]));
        StartCoroutine(Step2(LstObjHotdog1[20]));
        Invoke("StopEffectBanhKem", 1f);
    }
    void StopEffectBanhKem()
    {
        LstObjHotdog1[18].SetActive(false);
        LstObjHotdog1[20].SetActive(false);
    }
    #endregion
    #region Snack
    public void OpenSnack()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[9].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[22]));
        StartCoroutine(Step2(LstObjHotdog1[23]));
        Invoke("StopEffectSnack", 1f);
    }
    void StopEffectSnack()
    {
        LstObjHotdog1[21].SetActive(false);
        LstObjHotdog1[23].SetActive(false);
    }
    #endregion

    #region Hotdog2
    public void OpenSauce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[5].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[16]));
        StartCoroutine(Step2(LstObjHotdog1[17]));
        Invoke("StopEffectSauce", 1f);
    }
    void StopEffectSauce()
    {
        LstObjHotdog1[15].SetActive(false);
        LstObjHotdog1[17].SetActive(false);
    }
    #endregion
    #region Potato
    /// <summary>
    /// The potato unlock shows two LstFood entries, 6 and 7, matching the two locks cleared in
    /// OpenFood.
    /// </summary>
    public void OpenPotato()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[6].SetActive(true);
        LstFood[7].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[25]));
        StartCoroutine(Step2(LstObjHotdog1[26]));
        Invoke("StopEffectPotato", 1f);
    }
    void StopEffectPotato()
    {
        LstObjHotdog1[24].SetActive(false);
        LstObjHotdog1[26].SetActive(false);
    }
    #endregion
    #endregion
    /// <summary>
    /// Picks the second background and line sprites before anything else uses the screen.
    /// </summary>
    private void Awake()
    {
        imgBG.sprite = LstSprBG[1];
        imgLine.sprite = LstSprline[1];
        Instance = this;
    }

    /// <summary>
    /// Each block fires when the item's unlock level is at or below the current level and its
    /// NewItem key is absent. For example, with UnlockBurger2 = 5 and Num_Levels = 5 on a first
    /// visit, the lettuce reveal plays and "NewItem2" is written. On later visits OnEnable restores
    /// lettuce without animation. The check reads PlayerPrefs, so this once-only reveal depends on
    /// UserDataUtils.SetString writing the same key. Several items can be revealed in the same
    /// call, and their sounds and timers overlap.
    /// </summary>
    public void OpenFood()
    { 
        // The cola clock object is activated here, while OnEnable has already called SetCola on
        // it.
        ObjClockCola.gameObject.SetActive(true);
        if (GameSetting.UnlockHotdog1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem1"))
        {
            LockArray[2].SetActive(false);
            LockArray[3].SetActive(false);
            LockArray[4].SetActive(false);
            // The lock covers for the three hotdog steps are removed at once, but their reveals
            // are spread over three seconds by Item1's Invoke chain.
            ShowHotdog1();
            UserDataUtils.SetString("NewItem1", "OK");
            chekcNewItem = true;
        }
        if (GameSetting.UnlockBurger2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem2"))
        {
            LockArray[0].SetActive(false);
            OpenLectuce();
            UserDataUtils.SetString("NewItem2", "OK");
            chekcNewItem = true;
        }
        if (GameSetting.UnlockBurger3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem3"))
        {
            LockArray[1].SetActive(false);
            OpenTomato();
            UserDataUtils.SetString("NewItem3", "OK");
            chekcNewItem = true;
        }
        if (GameSetting.UnlockHotdog2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem4"))
        {
            LockArray[5].SetActive(false);
            OpenSauce();
            UserDataUtils.SetString("NewItem4", "OK");
            chekcNewItem = true;
        }
        if (GameSetting.UnlockPotato <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem5"))
        {
            LockArray[6].SetActive(false);
            LockArray[7].SetActive(false);
            OpenPotato();
            UserDataUtils.SetString("NewItem5", "OK");
            chekcNewItem = true;
        }
        if (GameSetting.UnlockCupcake <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem6"))
        {
            UserDataUtils.SetString("NewItem6", "OK");
            LockArray[8].SetActive(false);
            OpenBanhKem();
            chekcNewItem = true;
        }
        if (GameSetting.UnlockSnack <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem7"))
        {
            UserDataUtils.SetString("NewItem7", "OK");
            LockArray[8].SetActive(false);
            OpenSnack();
            chekcNewItem = true;
        }

        // Runs after all reveals have been started, so the tutorial and timer start while the
        // reveal animations are still playing.
        SetTutorial();
    }

    /// <summary>
    /// The block after the existing cook-time comment handles items unlocked on earlier visits. It
    /// sets the end state of the reveal animations directly, and it skips items revealed for the
    /// first time this visit, because OpenFood has not saved their key yet.
    /// </summary>
    private void OnEnable()
    {
        ObjClockCola.SetCola();
        // An empty parameter dictionary is passed, so the level-start event carries no extra
        // fields.
        MyFirebaseTracking.LevelStart(new Dictionary<string, object>());
        // The null check guards only the music change. The Invoke-free reveals elsewhere use
        // AudioManage.instance without it.
        if (AudioManage.instance != null)
        {
            AudioManage.instance.Music.clip = AudioManage.instance.LstSounds[18];
            AudioManage.instance.Music.Play();
        }
        // The int read serves only as the default, so a value saved as an int under the same key
        // is used when GetFloat returns its default. The result is 0 when neither exists.
        Common.TimeWalkChar = PlayerPrefs.GetFloat("TimeWalkChar", PlayerPrefs.GetInt("TimeWalkChar"));
        // Chained assignment clears the win, lose, timer and customer flags together before the
        // round starts.
        GameSetting.isGamewin = GameSetting.isGameLose = GameSetting.isNeedTimer = GameSetting.isNeedCus = false;
        // Every item's cook and burn time and price at the player's saved rank, so upgrades outlast a
        // relaunch and a fast-cook booster ends with its level.
        Common.TimeCookCoffee = ConnectDB.GetCookingTime(1, GameSetting.Machine_Coffee_Up)[0];
        float[] burger = ConnectDB.GetCookingTime(2, GameSetting.Pan_Burger_Up);
        Common.TimeCookBurger = burger[0];
        Common.TimeBurntBurger = burger[1];
        float[] hotdog = ConnectDB.GetCookingTime(3, GameSetting.Pan_Hotdog_Up);
        Common.TimeCookHotdog = hotdog[0];
        Common.TimeBurntHotdog = hotdog[1];
        Common.TimeCookPotato = ConnectDB.GetCookingTime(4, GameSetting.Machine_Fried_Up)[0];
        Common.BunBurgerPrice = ConnectDB.GetPriceFood(5, GameSetting.Bun_Burger_Up);
        Common.MeatPrice = ConnectDB.GetPriceFood(6, GameSetting.Meat_Up);
        Common.LectucePrice = ConnectDB.GetPriceFood(7, GameSetting.Lectuce_Up);
        Common.TomatoPrice = ConnectDB.GetPriceFood(8, GameSetting.Tomato_Up);
        Common.BunHotdogPrice = ConnectDB.GetPriceFood(9, GameSetting.Bun_Hotdog_Up);
        Common.HotdogPrice = ConnectDB.GetPriceFood(10, GameSetting.Sausage_Up);
        Common.TuongPrice = ConnectDB.GetPriceFood(11, GameSetting.Chetkup_Up);
        Common.CoffeePrice = ConnectDB.GetPriceFood(12, GameSetting.Coffee_Up);
        Common.PotatoPrice = ConnectDB.GetPriceFood(13, GameSetting.Fried_Up);
        // Reset here so the flag reflects only unlocks made by the following OpenFood call.
        chekcNewItem = false;
        if (GameSetting.UnlockHotdog1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem1"))
        {
            LockArray[2].SetActive(false);
            LockArray[3].SetActive(false);
            LockArray[4].SetActive(false);
            // Shows the final state of the hotdog-1 chain: before objects 6, 9 and 12 hidden,
            // items 7, 10 and 13 shown. Effect objects are left as they are.
            LstObjHotdog1[6].SetActive(false);
            LstObjHotdog1[9].SetActive(false);
            LstObjHotdog1[12].SetActive(false);
            LstObjHotdog1[7].SetActive(true);
            LstObjHotdog1[10].SetActive(true);
            LstObjHotdog1[13].SetActive(true);
            LstFood[2].SetActive(true);
            LstFood[3].SetActive(true);
            LstFood[4].SetActive(true);
        }
        if (GameSetting.UnlockBurger2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem2"))
        {
            LockArray[0].SetActive(false);
            LstObjHotdog1[0].SetActive(false);
            LstObjHotdog1[1].SetActive(true);
            LstFood[0].SetActive(true);
        }
        if (GameSetting.UnlockBurger3 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem3"))
        {
            LockArray[1].SetActive(false);
            LstObjHotdog1[3].SetActive(false);
            LstObjHotdog1[4].SetActive(true);
            LstFood[1].SetActive(true);
        }
        if (GameSetting.UnlockHotdog2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem4"))
        {
            LockArray[5].SetActive(false);
            LstObjHotdog1[15].SetActive(false);
            LstObjHotdog1[16].SetActive(true);
            LstFood[5].SetActive(true);
        }
        if (GameSetting.UnlockPotato <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem5"))
        {
            LockArray[6].SetActive(false);
            LockArray[7].SetActive(false);
            LstObjHotdog1[24].SetActive(false);
            LstObjHotdog1[25].SetActive(true);
            LstFood[6].SetActive(true);
            LstFood[7].SetActive(true);
        }
        if (GameSetting.UnlockCupcake <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem6"))
        {
            LockArray[8].SetActive(false);
            LstObjHotdog1[18].SetActive(false);
            LstObjHotdog1[19].SetActive(true);
            LstFood[8].SetActive(true);
        }
        if (GameSetting.UnlockSnack <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem7"))
        {
            LockArray[8].SetActive(false);
            LstObjHotdog1[21].SetActive(false);
            LstObjHotdog1[22].SetActive(true);
            LstFood[9].SetActive(true);
        }
    }
    /// <summary>
    /// OnUseBoostLevelscreen runs before the level check. Each case below shows the tutorial only
    /// while its PlayerPrefs key is missing, and this method never writes those keys. Levels
    /// without a case get no tutorial.
    /// </summary>
    public void SetTutorial()
    {
        GameSetting.OnUseBoostLevelscreen();

        switch (GameSetting.Num_Levels)
        {
            // Level 1 opens at tutorial step 22 and also spawns a customer. Other cases use a
            // different step, a food-specific setup or a customer alone.
            case 1:
                if (!PlayerPrefs.HasKey("TutorialHC"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(22);
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }
                break;
            case 2:
                if (!PlayerPrefs.HasKey("Tutorial2"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(0);
                }
                break;
            case 3:
                if (!PlayerPrefs.HasKey("Tutorial3"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }

                break;
            case 4:
                if (!PlayerPrefs.HasKey("TutorialSpeed"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(38);
                }
                break;
            case 5:
                if (!PlayerPrefs.HasKey("TutorialPatience"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.InitFoodTusPatience();
                }
                break;
            case 6:
                if (!PlayerPrefs.HasKey("TutorialFastcook"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(42);
                }
                break;
            case 12:
                if (!PlayerPrefs.HasKey("TutorialKetchup"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }
                break;
            case 18:
                if (!PlayerPrefs.HasKey("TutorialLectuce"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }
                break;
            case 25:
                if (!PlayerPrefs.HasKey("TutorialTomato"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }
                break;
            case 7:
                if (!PlayerPrefs.HasKey("Tutorial7"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(36);
                }
                break;
            case 9:
                if (!PlayerPrefs.HasKey("Tutorial9"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(37);
                }
                break;
            case 16:
                if (!PlayerPrefs.HasKey("UNLOCK_CUPCAKE_GAMEPLAY"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.InitFoodTusCupcake();                    
                }
                break;
            case 21:
                if (!PlayerPrefs.HasKey("Tutorial21"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(35);
                }
                break;
        }
        // The boost animation is scheduled only when no TutorialHC instance exists, so it never
        // overlaps a tutorial on levels that use one. The 0.5 s delay runs through a string-named
        // Invoke of UsingNofireBoost.
        if(GameSetting.isNofire && TutorialHC.Instance == null){
                Invoke("UsingNofireBoost", 0.5f);
             
            
        }
        // The game is flagged as started and the timer begins only after the tutorial choice. The
        // click blocker is removed last, so input opens once setup is done.
        GameSetting.isStartGame = true;
        Singleton<GamePlay>.Instance.CountTime();
        Singleton<GamePlay>.Instance._LockClick.SetActive(false);
    }
    /// <summary>
    /// Both no-fire images are activated before their tweens start, because LeanTween animates
    /// their transforms regardless of visibility.
    /// </summary>
    public void UsingNofireBoost()
    {
        imgNofireBurger.gameObject.SetActive(true);
        imgNofireHotdog.gameObject.SetActive(true);
        CheckNofireBurger();
        CheckNofireHotdog();
    }
}
