/*
 * Sets up the BBQ level's kitchen screen. On enable it chooses the background sprites, which are
 * cached in a shared GameSetting list after the first load, starts the music, clears round flags
 * and loads cook times and prices for the saved upgrade ranks. It then shows right away every
 * station that was unlocked on an earlier run. OpenFood animates any station whose unlock level
 * has been reached but whose key is not yet saved, records that key, and calls SetTutorial.
 * SetTutorial shows pending upgrade effects, refreshes icons, starts level tutorials, applies the
 * no-fire boost and only then starts the round. Unlock animations are chained by Invoke by method
 * name, about one second per step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BBQResources : MonoBehaviour
{
    /// <summary>
    /// Activated by SetTutorial only on the listed tutorial levels, and only while that level's
    /// tutorial key is absent.
    /// </summary>
    public TutorialHC tutorial;
    public GameObject prefabEffectUpgrade;
    [SerializeField]
    private ClockManage _clockBeer;
    [SerializeField]
    private List<GameObject> LstObjItem;
    [SerializeField]
    private GameObject[] LstItem;

    public GameObject[] LstFood;
    public GameObject[] LstEffect1;
    public GameObject[] LstEffect2;
    /// <summary>
    /// Lock index does not match slot index: 0→slot 3, 1→slot 4, 2–4→slots 5–7, 5→slot 8, 7→slot 9
    /// (soup), 6→slot 10 (cheese). Slots 0–2 have no lock.
    /// </summary>
    public GameObject[] LstLock;
    public bool chekcNewItem;
    [SerializeField]
    private Image[] LstItemIcon;
    [SerializeField]
    private Image[] lstBG;
    [SerializeField]
    private SelfDestroy[] LstUpgradeEffect;
    public Image imgNofireMeat;
    public Image imgNofireShirmp;
    /// <summary>
    /// Fields sprBg0 and sprBg1 are filled only on the first enable, when the shared background
    /// list is built. Later enables read GameSetting.LstBGBBQ instead.
    /// </summary>
    private Sprite sprBg0;
    private Sprite sprBg1;

    /// <summary>
    /// Spawns the upgrade prefab as a child of parent, at local (0, 6, 0) with unit scale, so every
    /// effect sits at the same offset above its target.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = new Vector3())
    {
        GameObject effect = Instantiate(prefabEffectUpgrade, parent);
        effect.transform.localScale = new Vector3(1, 1, 1);
        effect.transform.localPosition = new Vector3(0, 6, 0);
    }

    /// <summary>
    /// Rank 1 gets the "shirmp1" sprite and tweens to (-37.5, -4.5); any other rank, including 0,
    /// gets "chogchay3" and tweens to (2.1, -3.8). The effect and sound wait for the 0.5 s tween to
    /// finish.
    /// </summary>
    public void CheckNofireMeat()
    {
        if (GameSetting.BBQPanMeat_up == 1)
        {
            imgNofireMeat.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "shirmp1");
            LeanTween.moveLocal(imgNofireMeat.gameObject, new Vector3(-37.5f, -4.5f,0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireMeat.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgNofireMeat.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "chogchay3");
            LeanTween.moveLocal(imgNofireMeat.gameObject, new Vector3(2.1f, -3.8f,0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireMeat.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
    }

    /// <summary>
    /// Same pattern as the meat version, but SetNativeSize runs before the tween so the image takes
    /// the new sprite's size. Rank 1 ends at (35.5, -2.9), any other rank at (-2.3, -2.9).
    /// </summary>
    public void CheckNofireShirmp()
    {
        if (GameSetting.BBQPanShirmp_Up == 1)
        {
            imgNofireShirmp.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "shirmp1");
            imgNofireShirmp.SetNativeSize();
            LeanTween.moveLocal(imgNofireShirmp.gameObject, new Vector3(35.5f, -2.9f,0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireShirmp.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgNofireShirmp.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "chogchay3");
            imgNofireShirmp.SetNativeSize();
            LeanTween.moveLocal(imgNofireShirmp.gameObject, new Vector3(-2.3f, -2.9f,0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireShirmp.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
    }

    /// <summary>
    /// The meat image is always shown. The shrimp image is shown only once the shrimp unlock level
    /// is reached, so the boost never points at a station that is still locked.
    /// </summary>
    public void UsingNofireBoost()
    {
        imgNofireMeat.gameObject.SetActive(true);
        CheckNofireMeat();

        if (GameSetting.UnlockBBQShirmp1 <= GameSetting.Num_Levels)
        {
            imgNofireShirmp.gameObject.SetActive(true);
            CheckNofireShirmp();
        }
    }

    /// <summary>
    /// Set in both Awake and OnEnable, so re-enabling this component points the static back at it.
    /// </summary>
    public static BBQResources Instance { get; set; }

    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Each flag is cleared right after its effect is activated, so an upgrade effect plays on one
    /// visit only and not on every later level.
    /// </summary>
    void LoadItemSprite()
    {
        if (GameSetting.isUpMachineBeer)
        {
            LstUpgradeEffect[0].gameObject.SetActive(true);
            GameSetting.isUpMachineBeer = false;
        }

        if (GameSetting.isUpPanMeat)
        {
            LstUpgradeEffect[1].gameObject.SetActive(true);
            GameSetting.isUpPanMeat = false;
        }

        if (GameSetting.isUpPanShirmp)
        {
            LstUpgradeEffect[2].gameObject.SetActive(true);
            GameSetting.isUpPanShirmp = false;
        }

        if (GameSetting.isUpBBQPotSoup)
        {
            LstUpgradeEffect[3].gameObject.SetActive(true);
            GameSetting.isUpBBQPotSoup = false;
        }

        if (GameSetting.isUpBBQMeat)
        {
            LstUpgradeEffect[4].gameObject.SetActive(true);
            GameSetting.isUpBBQMeat = false;
        }

        if (GameSetting.isUpBBQCorn)
        {
            LstUpgradeEffect[5].gameObject.SetActive(true);
            GameSetting.isUpBBQCorn = false;
        }

        if (GameSetting.isUpBBQChili)
        {
            LstUpgradeEffect[6].gameObject.SetActive(true);
            GameSetting.isUpBBQChili = false;
        }

        if (GameSetting.isUpBBQSuppose)
        {
            LstUpgradeEffect[7].gameObject.SetActive(true);
            GameSetting.isUpBBQSuppose = false;
        }

        if (GameSetting.isUpBBQShirmp)
        {
            LstUpgradeEffect[8].gameObject.SetActive(true);
            GameSetting.isUpBBQShirmp = false;
        }

        if (GameSetting.isUpBBQCucumber)
        {
            LstUpgradeEffect[9].gameObject.SetActive(true);
            GameSetting.isUpBBQCucumber = false;
        }

        if (GameSetting.isUpBBQLemon)
        {
            LstUpgradeEffect[10].gameObject.SetActive(true);
            GameSetting.isUpBBQLemon = false;
        }

        if (GameSetting.isUpBBQBeer)
        {
            LstUpgradeEffect[11].gameObject.SetActive(true);
            GameSetting.isUpBBQBeer = false;
        }

        // Example: BBQPanMeat_up of 2 loads the sprite named "panmeat_2" from the BBQ bundle.
        LstItemIcon[1].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "panmeat_" + GameSetting.BBQPanMeat_up);
        LstItemIcon[6].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "panshirmp_" + GameSetting.BBQPanShirmp_Up);
        LstItemIcon[9].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "potsoup_" + GameSetting.BBQPotSoup_Up);
        LstItemIcon[10].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "machinebeer_" + GameSetting.BBQMachineBeer_Up);
    }

    /// <summary>
    /// Each block requires the level to be reached and its key to be absent, so a station animates
    /// once and OnEnable shows it instantly on later runs. If several thresholds are passed at
    /// once, their animation chains all start in the same frame.
    /// </summary>
    public void OpenFood()
    {
        _clockBeer.gameObject.SetActive(true);

        // Meat1 has no lock to remove; its slots 0–2 start uncovered.
        if (GameSetting.UnlockBBQMeat1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQMeat1"))
        {
            OpenMeat1();
            UserDataUtils.SetString("UnlockBBQMeat1", "OK");
        }

        if (GameSetting.UnlockBBQMeat2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQMeat2"))
        {
            LstLock[0].SetActive(false);
            OpenMeat2();
            UserDataUtils.SetString("UnlockBBQMeat2", "OK");
        }

        if (GameSetting.UnlockBBQMeat3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQMeat3"))
        {
            LstLock[1].SetActive(false);
            OpenMeat3();
            UserDataUtils.SetString("UnlockBBQMeat3", "OK");
        }

        // One unlock opens three slots (5–7), so three lock covers are removed together.
        if (GameSetting.UnlockBBQShirmp1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQShirmp1"))
        {
            LstLock[2].SetActive(false);
            LstLock[3].SetActive(false);
            LstLock[4].SetActive(false);
            OpenShirmp1();
            UserDataUtils.SetString("UnlockBBQShirmp1", "OK");
        }

        if (GameSetting.UnlockBBQShirmp2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQShirmp2"))
        {
            LstLock[5].SetActive(false);
            OpenShirmp2();
            UserDataUtils.SetString("UnlockBBQShirmp2", "OK");
        }

        if (GameSetting.UnlockBBQSoup <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQSoup"))
        {
            LstLock[7].SetActive(false);
            OpenSoup();
            UserDataUtils.SetString("UnlockBBQSoup", "OK");
        }

        if (GameSetting.UnlockBBQCheese <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQCheese"))
        {
            LstLock[6].SetActive(false);
            OpenCheese();
            UserDataUtils.SetString("UnlockBBQCheese", "OK");
        }

        // Runs whether or not anything was unlocked, since it also starts the round.
        SetTutorial();
    }

    /// <summary>
    /// Order matters: upgrade effects and icons are set before the tutorial check, and the round
    /// clock and input unlock come last, after the screen is fully set up.
    /// </summary>
    void SetTutorial()
    {
        GameSetting.OnUseBoostLevelscreen();
        LoadItemSprite();
        // Only levels 31–43 that are listed here have tutorials. Levels 37 and 39 jump the
        // tutorial to a named step; the others create a customer at once for the tutorial to act
        // on.
        switch (GameSetting.Num_Levels)
        {
            case 31:
                if (!PlayerPrefs.HasKey("Tutorial31"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 33:
                if (!PlayerPrefs.HasKey("Tutorial33"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 35:
                if (!PlayerPrefs.HasKey("Tutorial35"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 37:
                if (!PlayerPrefs.HasKey("Tutorial37"))
                {
                    tutorial.gameObject.SetActive(true);
                    tutorial.SetStep((int)eLevelTutorial.Level37);
                }
                break;
            case 39:
                if (!PlayerPrefs.HasKey("Tutorial39"))
                {
                    tutorial.gameObject.SetActive(true);
                    tutorial.SetStep((int)eLevelTutorial.Level39);
                }
                break;
            case 41:
                if (!PlayerPrefs.HasKey("Tutorial41"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 43:
                if (!PlayerPrefs.HasKey("Tutorial43"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
        }

        // The no-fire boost is held back while a tutorial instance exists. Unity's object check
        // also treats a destroyed tutorial as absent.
        if (!TutorialHC.Instance && GameSetting.isNofire)
        {
            UsingNofireBoost();
        }

        // The round flag and timer start only here, so nothing is timed during the unlock
        // animations' setup.
        GameSetting.isStartGame = true;
        Singleton<GameManage>.Instance.CountTime();

        // Hiding LockClick last re-enables player input only after every step above has run.
        Singleton<GameManage>.Instance.LockClick.SetActive(false);
    }

    void Start()
    {
        // The null check lets the scene run without a beer clock assigned.
        if (_clockBeer != null)
        {
            _clockBeer.SetDefaultBeer();
        }
    }

    void OnEnable()
    {
        Instance = this;
        MyFirebaseTracking.LevelStart(new Dictionary<string, object>());
        // On the first enable, loads the iPad or regular background pair into the shared list. On
        // later enables, reuses the list without going back to the bundle.
        if (GameSetting.LstBGBBQ == null)
        {
            GameSetting.LstBGBBQ = new List<Sprite>();
            if (GameSetting.isSceneIPAD)
            {
                sprBg0 = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbqipad_bg0");
                sprBg1 = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbqipad_bg1");
            }
            else
            {
                sprBg0 = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_bg0");
                sprBg1 = GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_bg1");
            }

            GameSetting.LstBGBBQ.Add(sprBg0);
            GameSetting.LstBGBBQ.Add(sprBg1);

            lstBG[0].sprite = sprBg0;
            lstBG[1].sprite = sprBg1;
        }
        else
        {
            lstBG[0].sprite = GameSetting.LstBGBBQ[0];
            lstBG[1].sprite = GameSetting.LstBGBBQ[1];
        }

        // The music is skipped if no audio manager exists yet; otherwise the clip at index 18 of
        // its sound list replaces the current track and plays from the start.
        if (AudioManage.instance != null)
        {
            AudioManage.instance.Music.clip = AudioManage.instance.LstSounds[18];
            AudioManage.instance.Music.Play();
        }

        // Clears round outcome flags so a win or loss from the previous level does not carry into
        // this one.
        GameSetting.isGamewin = false;
        GameSetting.isGameLose = false;
        GameSetting.isNeedTimer = false;
        GameSetting.isNeedCus = false;

        // Every item's cook and burn time and price at the player's saved rank, so upgrades outlast a
        // relaunch and a fast-cook booster ends with its level.
        Common.BBQTimeCookBeer = ConnectDB.GetCookingTime(1, GameSetting.BBQMachineBeer_Up)[0];
        // Beer and soup keep only element 0 of the returned array; meat and shrimp use elements 0
        // and 1.
        float[] meat = ConnectDB.GetCookingTime(2, GameSetting.BBQPanMeat_up);
        Common.BBQTimeCookMeat = meat[0];
        Common.BBQTimeBurntMeat = meat[1];
        float[] shrimp = ConnectDB.GetCookingTime(3, GameSetting.BBQPanShirmp_Up);
        Common.BBQTimeCookShirmp = shrimp[0];
        Common.BBQTimeBurntShirmp = shrimp[1];
        Common.BBQTimeCookSoup = ConnectDB.GetCookingTime(4, GameSetting.BBQPotSoup_Up)[0];
        // Price lookups use item ids 5–13, continuing after the cooking-time ids 1–4, each paired
        // with that item's own upgrade rank.
        Common.BBQMeat_Price = ConnectDB.GetPriceFood(5, GameSetting.BBQMeat_Up);
        Common.BBQCorn_Price = ConnectDB.GetPriceFood(6, GameSetting.BBQCorn_Up);
        Common.BBQChili_Price = ConnectDB.GetPriceFood(7, GameSetting.BBQChili_Up);
        Common.BBQSuppose_Price = ConnectDB.GetPriceFood(8, GameSetting.BBQSuppose_Up);
        Common.BBQShirmp_Price = ConnectDB.GetPriceFood(9, GameSetting.BBQShirmp_Up);
        Common.BBQCucumer_Price = ConnectDB.GetPriceFood(10, GameSetting.BBQCucumber_Up);
        Common.BBQLemon_Price = ConnectDB.GetPriceFood(11, GameSetting.BBQLemon_Up);
        Common.BBQSoup_Price = ConnectDB.GetPriceFood(12, GameSetting.BBQSoup_Up);
        Common.BBQBeer_Price = ConnectDB.GetPriceFood(13, GameSetting.BBQBeer_Up);

        // Mirrors OpenFood's check with the key present instead of absent, so for a given saved
        // state a station is either shown here instantly or animated by OpenFood, not both.
        if (GameSetting.UnlockBBQMeat1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQMeat1"))
        {
            LstEffect1[0].SetActive(false);
            LstEffect1[1].SetActive(false);
            LstEffect1[2].SetActive(false);
            LstItem[0].SetActive(true);
            LstItem[1].SetActive(true);
            LstItem[2].SetActive(true);
            LstFood[0].SetActive(true);
            LstFood[1].SetActive(true);
            LstFood[2].SetActive(true);
        }

        if (GameSetting.UnlockBBQMeat2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQMeat2"))
        {
            LstLock[0].SetActive(false);
            LstEffect1[3].SetActive(false);
            LstItem[3].SetActive(true);
            LstFood[3].SetActive(true);
        }
        if (GameSetting.UnlockBBQMeat3 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQMeat3"))
        {
            LstLock[1].SetActive(false);
            LstEffect1[4].SetActive(false);
            LstItem[4].SetActive(true);
            LstFood[4].SetActive(true);
        }

        if (GameSetting.UnlockBBQShirmp1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQShirmp1"))
        {
            LstLock[2].SetActive(false);
            LstLock[3].SetActive(false);
            LstLock[4].SetActive(false);
            LstEffect1[5].SetActive(false);
            LstEffect1[6].SetActive(false);
            LstEffect1[7].SetActive(false);
            LstItem[5].SetActive(true);
            LstItem[6].SetActive(true);
            LstItem[7].SetActive(true);
            LstFood[5].SetActive(true);
            LstFood[6].SetActive(true);
            LstFood[7].SetActive(true);
        }

        if (GameSetting.UnlockBBQShirmp2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQShirmp2"))
        {
            LstLock[5].SetActive(false);
            LstEffect1[8].SetActive(false);
            LstItem[8].SetActive(true);
            LstFood[8].SetActive(true);
        }

        // Soup and cheese have only a lock and a slot to set; they have no food or effect objects.
        if (GameSetting.UnlockBBQSoup <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQSoup"))
        {
            LstLock[7].SetActive(false);
            LstItem[9].SetActive(true);
        }

        if (GameSetting.UnlockBBQCheese <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQCheese"))
        {
            LstLock[6].SetActive(false);
            LstItem[10].SetActive(true);
        }
    }

    /// <summary>
    /// The 0.2 s delay lets the slot appear before its food pops in. The object must carry a
    /// UIEffectItem component, or GetComponent returns null and PlayEffect fails.
    /// </summary>
    IEnumerator Step1(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().PlayEffect();
    }

    /// <summary>
    /// Fires 0.4 s after the slot opens, 0.2 s after the food, so the second effect arrives last.
    /// </summary>
    IEnumerator Step2(GameObject Obj)
    {
        yield return new WaitForSeconds(0.4f);
        Obj.SetActive(true);
    }

    /// <summary>
    /// Timeline: at 0 s slot 0 opens, its food shows at 0.2 s and its effect at 0.4 s. At 1 s Item2
    /// clears slot 0's effects and opens slot 1; at 2 s Item3 opens slot 2; at 3 s StopEffect
    /// clears slot 2. Invoke finds each step by its string name, so renaming a step breaks the
    /// chain without a compile error.
    /// </summary>
    public void OpenMeat1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstItem[0].SetActive(true);
        StartCoroutine(Step1(LstFood[0]));
        StartCoroutine(Step2(LstEffect2[0]));
        Invoke("Item2", 1);
    }
    /// <summary>
    /// Clears slot 0's two effects only now, about 0.6 s after the second one appeared, then
    /// repeats the open pattern for slot 1.
    /// </summary>
    void Item2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[0].SetActive(false);
        LstEffect2[0].SetActive(false);
        LstItem[1].SetActive(true);
        StartCoroutine(Step1(LstFood[1]));
        StartCoroutine(Step2(LstEffect2[1]));
        Invoke("Item3", 1);
    }
    /// <summary>
    /// Last opening step of the meat chain; the cleanup for slot 2 is left to StopEffect one second
    /// later.
    /// </summary>
    void Item3()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[1].SetActive(false);
        LstEffect2[1].SetActive(false);
        LstItem[2].SetActive(true);
        StartCoroutine(Step1(LstFood[2]));
        StartCoroutine(Step2(LstEffect2[2]));
        Invoke("StopEffect", 1);
    }
    void StopEffect()
    {
        LstEffect1[2].SetActive(false);
        LstEffect2[2].SetActive(false);
    }

    /// <summary>
    /// Single-slot unlock: opens slot 3 and clears both of its effects after one second, with no
    /// further chaining.
    /// </summary>
    public void OpenMeat2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstItem[3].SetActive(true);
        StartCoroutine(Step1(LstFood[3]));
        StartCoroutine(Step2(LstEffect2[3]));
        Invoke("StopMeat2", 1);
    }
    void StopMeat2()
    {
        LstEffect1[3].SetActive(false);
        LstEffect2[3].SetActive(false);
    }

    /// <summary>
    /// Same single-slot pattern as OpenMeat2, for slot 4.
    /// </summary>
    public void OpenMeat3()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstItem[4].SetActive(true);
        StartCoroutine(Step1(LstFood[4]));
        StartCoroutine(Step2(LstEffect2[4]));
        Invoke("StopMeat3", 1);
    }
    void StopMeat3()
    {
        LstEffect1[4].SetActive(false);
        LstEffect2[4].SetActive(false);
    }

    /// <summary>
    /// Three-step chain like OpenMeat1, over slots 5, 6 and 7: ItemShirmp2 at 1 s, ItemShirmp3 at 2
    /// s, StopEffectShirmp at 3 s.
    /// </summary>
    public void OpenShirmp1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstItem[5].SetActive(true);
        StartCoroutine(Step1(LstFood[5]));
        StartCoroutine(Step2(LstEffect2[5]));
        Invoke("ItemShirmp2", 1);
    }
    void ItemShirmp2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[5].SetActive(false);
        LstEffect2[5].SetActive(false);
        LstItem[6].SetActive(true);
        StartCoroutine(Step1(LstFood[6]));
        StartCoroutine(Step2(LstEffect2[6]));
        Invoke("ItemShirmp3", 1);
    }
    void ItemShirmp3()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[6].SetActive(false);
        LstEffect2[6].SetActive(false);
        LstItem[7].SetActive(true);
        StartCoroutine(Step1(LstFood[7]));
        StartCoroutine(Step2(LstEffect2[7]));
        Invoke("StopEffectShirmp", 1);
    }
    void StopEffectShirmp()
    {
        LstEffect1[7].SetActive(false);
        LstEffect2[7].SetActive(false);
    }

    /// <summary>
    /// Single-slot unlock for slot 8, cleared by StopShirmp2 after one second.
    /// </summary>
    public void OpenShirmp2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstItem[8].SetActive(true);
        StartCoroutine(Step1(LstFood[8]));
        StartCoroutine(Step2(LstEffect2[8]));
        Invoke("StopShirmp2", 1);
    }
    void StopShirmp2()
    {
        LstEffect1[8].SetActive(false);
        LstEffect2[8].SetActive(false);
    }

    /// <summary>
    /// Opens slot 9 at once with only the unlock sound: no delayed food, no effects and no
    /// follow-up call.
    /// </summary>
    public void OpenSoup()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstItem[9].SetActive(true);
    }

    /// <summary>
    /// Same immediate pattern as OpenSoup, for slot 10.
    /// </summary>
    public void OpenCheese()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstItem[10].SetActive(true);
    }
}
