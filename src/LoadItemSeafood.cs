/*
 * Builds the seafood level screen. OnEnable sets Instance, loads and caches the background sprites
 * once, starts music, clears the round flags, copies cook times and prices for the saved upgrade
 * ranks into Common, and shows each item whose unlock level is reached and whose "SNewItem" key
 * exists. OpenFood takes the reached items that have no key yet, plays a timed reveal for each
 * through Invoke and coroutines, and writes the key. It then calls SetTutorial, which starts any
 * pending level tutorial, the no-fire boost and the GameManage timer and lays out the soup and
 * cola slots. LstFood, LstEffect1, LstEffect2 and LstObjItem share one index per item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadItemSeafood : MonoBehaviour
{
    /// <summary>
    /// Set to the most recently enabled instance in OnEnable and not cleared anywhere in this
    /// class.
    /// </summary>
    public static LoadItemSeafood Instance;
    [SerializeField] private Image[] LstItem;
    /// <summary>
    /// Two background images: index 0 receives the bg0 sprite and index 1 the bg1 sprite.
    /// </summary>
    [SerializeField] private Image[] LstBg;
    public GameObject[] LstFood;
    /// <summary>
    /// LstLock has its own order: lock 0 covers food 2, lock 1 covers 3, locks 2 and 3 cover 4 and
    /// 5, lock 4 covers 6, lock 5 covers 7, lock 6 covers 10 and 11, and lock 7 covers 8.
    /// </summary>
    public GameObject[] LstEffect1, LstEffect2, LstLock;
    public bool chekcNewItem;
    /// <summary>
    /// ShowSoup positions LstCoke by soup pan rank and ShowCoca shows LstCoca by soda machine rank,
    /// so each array needs at least as many entries as the highest rank used.
    /// </summary>
    public RectTransform[] LstCoke;
    public RectTransform[] LstCoca;

    /// <summary>
    /// Per-item objects revealed by Step1; every entry passed there must carry a UIEffectItem
    /// component.
    /// </summary>
    [SerializeField] private List<GameObject> LstObjItem;
    public TutorialHC tutorial;
    public Image imgNofireFish;
    public Image imgNofireLobster;
    public GameObject prefabEffectUpgrade;
    /// <summary>
    /// Filled only on the first enable in a session, while GameSetting.LstBGSeafood is still null;
    /// later enables read the cached list instead.
    /// </summary>
    private Sprite sprBg0;
    private Sprite sprBg1;

    /// <summary>
    /// The lobster pan gets its boost only once its unlock level is reached, so before then only
    /// the fish pan animates.
    /// </summary>
    public void UsingNofireBoost()
    {
        CheckNofireFish();
        if (GameSetting.UnlockLobster1 <= GameSetting.Num_Levels)
        {
            CheckNofireLobster();
        }

    }

    /// <summary>
    /// Spawns the upgrade effect as a child of parent at scale 1 and 6 units above its local
    /// origin. Both no-fire checks use it as their tween completion callback.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = default)
    {
        GameObject obj = Instantiate(prefabEffectUpgrade, parent);
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.transform.localPosition = new Vector3(0, 6f, 0);
    }

    public void CheckNofireFish()
    {
        imgNofireFish.gameObject.SetActive(true);
        // Rank 1 uses sprite "2" and moves to (-4.8, 16.9); any other rank uses "2b" and moves to
        // (-8.8, 14.3). The image is shown first so the 0.5 second move is visible, and the effect
        // and upgrade sound fire only when the tween completes.
        if (GameSetting.Pan_Fish_Up == 1)
        {
            imgNofireFish.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "2");
            LeanTween.moveLocal(imgNofireFish.gameObject, new Vector3(-4.8f, 16.9f, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireFish.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgNofireFish.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "2b");
            LeanTween.moveLocal(imgNofireFish.gameObject, new Vector3(-8.8f, 14.3f, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireFish.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
    }
    public void CheckNofireLobster()
    {
        imgNofireLobster.gameObject.SetActive(true);
        // Same pattern as the fish: rank 1 uses "2" and moves to (6, 16.5), while any other rank
        // uses "2b" and moves to (8.3, 14.2).
        if (GameSetting.Pan_Lobster_Up == 1)
        {
            imgNofireLobster.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "2");
            LeanTween.moveLocal(imgNofireLobster.gameObject, new Vector3(6f, 16.5f, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireLobster.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgNofireLobster.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "2b");
            LeanTween.moveLocal(imgNofireLobster.gameObject, new Vector3(8.3f, 14.2f, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireLobster.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
    }

    /// <summary>
    /// Shows Obj 0.2 seconds after the coroutine starts, then plays its effect; Obj must carry a
    /// UIEffectItem or the PlayEffect call fails.
    /// </summary>
    private IEnumerator Step1(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().PlayEffect();
    }

    /// <summary>
    /// Shows the second effect layer 0.4 seconds in, after Step1 has revealed the item, so the two
    /// layers appear in sequence.
    /// </summary>
    private IEnumerator Step2(GameObject Obj)
    {
        yield return new WaitForSeconds(0.4f);
        Obj.SetActive(true);
    }

    /// <summary>
    /// Timeline of a two-part reveal. At 0 s food 0 and effect 1 show, at 0.2 s item 0 appears and
    /// plays, and at 0.4 s effect 2 shows. At 1 s ItemFish1_2 hides both effects and repeats the
    /// steps for index 1, and at 2 s StopEffectFish1 clears them.
    /// </summary>
    private void ItemFish1_1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[0].SetActive(true);
        LstEffect1[0].SetActive(true);
        StartCoroutine(Step1(LstObjItem[0]));
        StartCoroutine(Step2(LstEffect2[0]));
        // Invoke finds the method by its name string, so renaming ItemFish1_2 or any StopEffect
        // method silently breaks the chain.
        Invoke("ItemFish1_2", 1f);
    }

    private void ItemFish1_2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[0].SetActive(false);
        LstEffect2[0].SetActive(false);
        LstFood[1].SetActive(true);
        LstEffect1[1].SetActive(true);
        StartCoroutine(Step1(LstObjItem[1]));
        StartCoroutine(Step2(LstEffect2[1]));
        Invoke("StopEffectFish1", 1f);
    }

    private void StopEffectFish1()
    {
        LstEffect1[1].SetActive(false);
        LstEffect2[1].SetActive(false);
    }

    /// <summary>
    /// Single-part reveal: removes lock 0, shows food 2 and its effects, and StopEffectVegie hides
    /// the effects one second later. OpenFishSauce, OpenLemon, OpenSalad and OpenCheese follow the
    /// same steps with their own lock and item indices.
    /// </summary>
    public void OpenVegie()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[0].SetActive(false);
        LstFood[2].SetActive(true);
        LstEffect1[2].SetActive(true);
        StartCoroutine(Step1(LstObjItem[2]));
        StartCoroutine(Step2(LstEffect2[2]));
        Invoke("StopEffectVegie", 1f);
    }

    private void StopEffectVegie()
    {
        LstEffect1[2].SetActive(false);
        LstEffect2[2].SetActive(false);
    }

    public void OpenFishSauce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[1].SetActive(false);
        LstFood[3].SetActive(true);
        LstEffect1[3].SetActive(true);
        StartCoroutine(Step1(LstObjItem[3]));
        StartCoroutine(Step2(LstEffect2[3]));
        Invoke("StopEffectFishSauce", 1f);
    }

    private void StopEffectFishSauce()
    {
        LstEffect1[3].SetActive(false);
        LstEffect2[3].SetActive(false);
    }

    public void OpenLemon()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[4].SetActive(false);
        LstFood[6].SetActive(true);
        LstEffect1[6].SetActive(true);
        StartCoroutine(Step1(LstObjItem[6]));
        StartCoroutine(Step2(LstEffect2[6]));
        Invoke("StopEffectLemon", 1f);
    }

    private void StopEffectLemon()
    {
        LstEffect1[6].SetActive(false);
        LstEffect2[6].SetActive(false);
    }

    public void OpenSalad()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[5].SetActive(false);
        LstFood[7].SetActive(true);
        LstEffect1[7].SetActive(true);
        StartCoroutine(Step1(LstObjItem[7]));
        StartCoroutine(Step2(LstEffect2[7]));
        Invoke("StopEffectSalad", 1f);
    }

    private void StopEffectSalad()
    {
        LstEffect1[7].SetActive(false);
        LstEffect2[7].SetActive(false);
    }

    public void OpenCheese()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[7].SetActive(false);
        LstFood[8].SetActive(true);
        LstEffect1[8].SetActive(true);
        StartCoroutine(Step1(LstObjItem[8]));
        StartCoroutine(Step2(LstEffect2[8]));
        Invoke("StopEffectCheese", 1f);
    }

    private void StopEffectCheese()
    {
        LstEffect1[8].SetActive(false);
        LstEffect2[8].SetActive(false);
    }

    /// <summary>
    /// Two-part lobster reveal, chained like the fish, that also lifts locks 2 and 3 for items 4
    /// and 5.
    /// </summary>
    private void ItemLobster1_1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[2].SetActive(false);
        LstFood[4].SetActive(true);
        LstEffect1[4].SetActive(true);
        StartCoroutine(Step1(LstObjItem[4]));
        StartCoroutine(Step2(LstEffect2[4]));
        Invoke("ItemLobster1_2", 1f);
    }

    private void ItemLobster1_2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[4].SetActive(false);
        LstEffect2[4].SetActive(false);
        LstLock[3].SetActive(false);
        LstFood[5].SetActive(true);
        LstEffect1[5].SetActive(true);
        StartCoroutine(Step1(LstObjItem[5]));
        StartCoroutine(Step2(LstEffect2[5]));
        Invoke("StopEffectLobster1", 1f);
    }

    private void StopEffectLobster1()
    {
        LstEffect1[5].SetActive(false);
        LstEffect2[5].SetActive(false);
    }

    /// <summary>
    /// Soup reveal lifts lock 6 and chains items 10 and 11 in the same two-part way.
    /// </summary>
    private void ItemSoup_1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[6].SetActive(false);
        LstFood[10].SetActive(true);
        LstEffect1[10].SetActive(true);
        StartCoroutine(Step1(LstObjItem[10]));
        StartCoroutine(Step2(LstEffect2[10]));
        Invoke("ItemSoup_2", 1f);
    }

    private void ItemSoup_2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[10].SetActive(false);
        LstEffect2[10].SetActive(false);
        LstFood[11].SetActive(true);
        LstEffect1[11].SetActive(true);
        StartCoroutine(Step1(LstObjItem[11]));
        StartCoroutine(Step2(LstEffect2[11]));
        Invoke("StopEffectSoup", 1f);
    }

    private void StopEffectSoup()
    {
        LstEffect1[11].SetActive(false);
        LstEffect2[11].SetActive(false);
    }

    /// <summary>
    /// Each block fires only when the item's unlock level is at most Num_Levels and its key is
    /// absent, then writes the key, so each reveal plays once. Example: with UnlockFish2 at 5,
    /// Num_Levels at 7 and no "SNewItem2", OpenVegie plays; the next OnEnable finds the key and
    /// shows the vegie item without animation. Several reveals due at once start together, because
    /// their Invoke chains run side by side.
    /// </summary>
    public void OpenFood()
    {
        if (GameSetting.UnlockFish1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem1"))
        {
            ItemFish1_1();
            UserDataUtils.SetString("SNewItem1", "OK");
        }
        if (GameSetting.UnlockFish2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem2"))
        {
            OpenVegie();
            UserDataUtils.SetString("SNewItem2", "OK");
        }
        if (GameSetting.UnlockFish3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem3"))
        {
            OpenFishSauce();
            UserDataUtils.SetString("SNewItem3", "OK");
        }
        if (GameSetting.UnlockLobster1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem4"))
        {
            ItemLobster1_1();
            UserDataUtils.SetString("SNewItem4", "OK");
        }
        if (GameSetting.UnlockLobster2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem5"))
        {
            OpenLemon();
            UserDataUtils.SetString("SNewItem5", "OK");
        }
        if (GameSetting.UnlockLobster3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem6"))
        {
            OpenSalad();
            UserDataUtils.SetString("SNewItem6", "OK");
        }
        if (GameSetting.UnlockBanhkem1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem7"))
        {
            OpenCheese();
            UserDataUtils.SetString("SNewItem7", "OK");
        }
        if (GameSetting.UnlockSoup <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem9"))
        {
            ItemSoup_1();
            UserDataUtils.SetString("SNewItem9", "OK");
        }
        // SetTutorial runs as soon as the reveals are scheduled, not after they finish, so the
        // timer starts while reveal effects are still playing.
        SetTutorial();
    }

    private void OnEnable()
    {
        Instance = this;
        MyFirebaseTracking.LevelStart(new Dictionary<string, object>());

        // The cache is static, so the iPad or phone variant is chosen once, on the first load;
        // later enables reuse the cached pair whatever isSceneIPAD holds at that point.
        if (GameSetting.LstBGSeafood == null)
        {
            GameSetting.LstBGSeafood = new List<Sprite>();
            if (GameSetting.isSceneIPAD)
            {
                sprBg0 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "seafoodipad_bg0");
                sprBg1 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "seafoodipad_bg1");
            }
            else
            {
                sprBg0 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "seafood_bg0");
                sprBg1 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "seafood_bg1");
            }
            GameSetting.LstBGSeafood.Add(sprBg0);
            GameSetting.LstBGSeafood.Add(sprBg1);

            LstBg[0].sprite = sprBg0;
            LstBg[1].sprite = sprBg1;
        }
        else
        {
            LstBg[0].sprite = GameSetting.LstBGSeafood[0];
            LstBg[1].sprite = GameSetting.LstBGSeafood[1];
        }
        // AudioManage.instance is null-checked here, while the reveal and boost methods assume it
        // is set.
        if (AudioManage.instance != null)
        {
            AudioManage.instance.Music.clip = AudioManage.instance.LstSounds[18];
            AudioManage.instance.Music.Play();
        }

        // Cleared on every enable so the outcome, timer and customer flags from the previous round
        // do not carry into this one.
        GameSetting.isGamewin = false;
        GameSetting.isGameLose = false;
        GameSetting.isNeedTimer = false;
        GameSetting.isNeedCus = false;
        // Every item's cook and burn time and price at the player's saved rank, so upgrades outlast a
        // relaunch and a fast-cook booster ends with its level.
        Common.TimeCookCoca = ConnectDB.GetCookingTime(1, GameSetting.Machine_Soda_Up)[0];
        // Index 0 of each GetCookingTime result is the cook time and index 1 the burn time; cola
        // and soup read only index 0.
        float[] fish = ConnectDB.GetCookingTime(2, GameSetting.Pan_Fish_Up);
        Common.TimeCookFish = fish[0];
        Common.TimeBurntFish = fish[1];
        float[] lobster = ConnectDB.GetCookingTime(3, GameSetting.Pan_Lobster_Up);
        Common.TimeCookLobster = lobster[0];
        Common.TimeBurntLobster = lobster[1];
        Common.TimeCookSoup = ConnectDB.GetCookingTime(4, GameSetting.Pan_Soup_Up)[0];
        Common.FishPrice = ConnectDB.GetPriceFood(5, GameSetting.Fish_Up);
        Common.Fish_VegiePrice = ConnectDB.GetPriceFood(6, GameSetting.Fish_Vegie_Up);
        Common.Fish_SaucePrice = ConnectDB.GetPriceFood(7, GameSetting.Fish_Sauce_Up);
        Common.LobsterPrice = ConnectDB.GetPriceFood(8, GameSetting.Lobster_Up);
        Common.Lobster_LemonPrice = ConnectDB.GetPriceFood(9, GameSetting.Lobster_Lemon_Up);
        Common.Lobster_SaladPrice = ConnectDB.GetPriceFood(10, GameSetting.Lobster_Salad_Up);
        Common.CocaPrice = ConnectDB.GetPriceFood(11, GameSetting.Coca_Up);
        Common.SoupPrice = ConnectDB.GetPriceFood(12, GameSetting.Soup_Up);

        // These checks mirror OpenFood's conditions with the key present instead of absent, so in
        // one enable-and-OpenFood pass an item is shown either here, without animation, or by its
        // reveal, not both.
        if (GameSetting.UnlockFish1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem1"))
        {
            LstObjItem[0].SetActive(true);
            LstObjItem[1].SetActive(true);

            LstFood[0].SetActive(true);
            LstFood[1].SetActive(true);
        }
        if (GameSetting.UnlockFish2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem2"))
        {
            LstLock[0].SetActive(false);
            LstObjItem[2].SetActive(true);

            LstFood[2].SetActive(true);
        }
        if (GameSetting.UnlockFish3 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem3"))
        {
            LstLock[1].SetActive(false);
            LstObjItem[3].SetActive(true);

            LstFood[3].SetActive(true);
        }
        if (GameSetting.UnlockLobster1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem4"))
        {
            LstLock[2].SetActive(false);
            LstLock[3].SetActive(false);
            LstObjItem[4].SetActive(true);
            LstObjItem[5].SetActive(true);

            LstFood[4].SetActive(true);
            LstFood[5].SetActive(true);
        }
        if (GameSetting.UnlockLobster2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem5"))
        {
            LstLock[4].SetActive(false);
            LstObjItem[6].SetActive(true);

            LstFood[6].SetActive(true);
        }
        if (GameSetting.UnlockLobster3 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem6"))
        {
            LstLock[5].SetActive(false);
            LstObjItem[7].SetActive(true);

            LstFood[7].SetActive(true);
        }
        // Cheese pairs lock 7 with item 8, while soup below pairs lock 6 with items 10 and 11.
        if (GameSetting.UnlockBanhkem1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem7"))
        {
            LstLock[7].SetActive(false);
            LstObjItem[8].SetActive(true);
            LstFood[8].SetActive(true);
        }
        if (GameSetting.UnlockSoup <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem9"))
        {
            LstLock[6].SetActive(false);
            LstObjItem[10].SetActive(true);
            LstObjItem[11].SetActive(true);

            LstFood[10].SetActive(true);
            LstFood[11].SetActive(true);
        }
    }

    /// <summary>
    /// Applies the level-screen boost first, then activates the tutorial for levels 71 to 78 when
    /// that level's "TutorialNN" key is absent. Levels 71 to 74, 77 and 78 also create a customer,
    /// while 75 and 76 jump the tutorial to step 13 or 14 without one. The keys are read here but
    /// not written.
    /// </summary>
    void SetTutorial()
    {
        GameSetting.OnUseBoostLevelscreen();
        switch (GameSetting.Num_Levels)
        {
            case 71:
                if (!PlayerPrefs.HasKey("Tutorial71"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 73:
                if (!PlayerPrefs.HasKey("Tutorial73"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 77:
                if (!PlayerPrefs.HasKey("Tutorial77"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 72:
                if (!PlayerPrefs.HasKey("Tutorial72"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 74:
                if (!PlayerPrefs.HasKey("Tutorial74"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 78:
                if (!PlayerPrefs.HasKey("Tutorial78"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 75:
                if (!PlayerPrefs.HasKey("Tutorial75"))
                {
                    tutorial.gameObject.SetActive(true);
                    tutorial.SetStep(13);
                }
                break;
            case 76:
                if (!PlayerPrefs.HasKey("Tutorial76"))
                {
                    tutorial.gameObject.SetActive(true);
                    tutorial.SetStep(14);
                }
                break;
        }
        // The no-fire boost animation plays only when GameSetting.isNofire is set and no tutorial
        // instance is registered.
        if (TutorialHC.Instance == null && GameSetting.isNofire)
        {
            UsingNofireBoost();
        }
        // Game start, the GameManage timer and hiding LockClick all come after the tutorial and
        // boost steps, whether or not a tutorial started.
        GameSetting.isStartGame = true;
        Singleton<GameManage>.Instance.CountTime();
        Singleton<GameManage>.Instance.LockClick.SetActive(false);
        ShowSoup();
        ShowCoca();
    }

    private void ShowCoca()
    {
        // Shows one cola slot per soda machine rank: rank 2 shows LstCoca[0] and [1], and rank 0
        // shows none.
        for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
        {
            LstCoca[i].gameObject.SetActive(true);
        }
    }

    private void ShowSoup()
    {
        // Places as many LstCoke slots as the soup pan rank: rank 2 puts [0] at (-69, -16.2) and
        // [1] at (-156.6, -27.1). Any rank outside 1 to 3 leaves the current positions unchanged.
        switch (GameSetting.Pan_Soup_Up)
        {
            case 1:
                LstCoke[0].anchoredPosition = new Vector2(-110.9f, -21.4f);
                break;
            case 2:
                LstCoke[0].anchoredPosition = new Vector2(-69.0f, -16.2f);
                LstCoke[1].anchoredPosition = new Vector2(-156.6f, -27.1f);
                break;
            case 3:
                LstCoke[0].anchoredPosition = new Vector2(-110.9f, -21.4f);
                LstCoke[1].anchoredPosition = new Vector2(-176.1f, -31.6f);
                LstCoke[2].anchoredPosition = new Vector2(-40.80f, -15.9f);
                break;
            default:
                break;
        }
    }
}
