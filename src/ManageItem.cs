/*
 * Runs the steakhouse level's kitchen screen. On enable it sets the background sprites, loads
 * cooking times and prices into Common for the current upgrade levels, and shows every food
 * station whose unlock level is reached and whose unlock key is already saved. OpenFood plays a
 * one-time unlock animation for each station that has been reached but has no saved key, saves the
 * key, then calls SetTutorial. SetTutorial opens any pending tutorial, hides pan locks, applies
 * the no-fire boost and starts the level timer. The arrays LstItem, LstIcon, LstEffect1,
 * LstEffect2 and LstLock are read by fixed indices per food, so their inspector order must match
 * the indices used here.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManageItem : MonoBehaviour
{
    /// <summary>
    /// Background images; element 0 gets the bg0 sprite and element 1 the bg1 sprite in OnEnable,
    /// so at least two are required.
    /// </summary>
    [SerializeField]
    Image[] LstBg;

    /// <summary>
    /// Single shared instance, assigned in Awake and assigned again unconditionally in OnEnable.
    /// </summary>
    public static ManageItem Instance { get; private set; }

    /// <summary>
    /// Station objects at indices 0 to 10; UnlockFood7 turns on both 9 and 10 together.
    /// </summary>
    [SerializeField]
    GameObject[] LstItem;

    /// <summary>
    /// First unlock effect for stations 0 to 7; shown at once when the station opens and hidden
    /// about one second later.
    /// </summary>
    [SerializeField]
    GameObject[] LstEffect1;

    /// <summary>
    /// Second unlock effect for stations 0 to 7; Step2 shows it 0.4 seconds after the station
    /// opens.
    /// </summary>
    [SerializeField]
    GameObject[] LstEffect2;

    /// <summary>
    /// Station icons 0 to 7; Step1 shows them after 0.2 seconds and calls UIEffectItem on them, so
    /// each icon needs that component.
    /// </summary>
    [SerializeField]
    GameObject[] LstIcon;

    /// <summary>
    /// Lock overlays at indices 0 to 10; hiding one reveals the station under it. Index 6 is tied
    /// to the meat pan upgrade, and indices 7 and 8 to the chicken pans.
    /// </summary>
    [SerializeField]
    GameObject[] LstLock;

    /// <summary>
    /// Pan images 1 and 2 are slid in by CheckNofireBittet, and pan images 3 and 4 by
    /// CheckNofireChicken.
    /// </summary>
    public Image imgPan1;

    public Image imgPan2;

    public Image imgPan3;

    public Image imgPan4;

    /// <summary>
    /// Spawned on a pan by OnCreateEffect when its no-fire slide finishes.
    /// </summary>
    public GameObject prefabEffectUpgrade;

    /// <summary>
    /// sprBg0 and sprBg1 are only filled on the first enable, when the shared background cache is
    /// still empty.
    /// </summary>
    Sprite sprBg0;

    Sprite sprBg1;

    /// <summary>
    /// The first instance is kept; any later duplicate destroys its whole GameObject, not just this
    /// component.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    //_ THIẾT BỊ NOFIRE
    public void UsingNofireBoost()
    {
        // Steak pans are always handled. Chicken pans move only once the UnlockFood4 level is
        // reached, the same threshold CheckUnlockPan uses for the chicken locks.
        CheckNofireBittet();
        if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels)
        {
            CheckNofireChicken();
        }
    }//_END

    /// <summary>
    /// The effect is parented to the pan and placed 6 units above the pan's origin at unit scale,
    /// so it moves with the pan.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = default(Vector3))
    {
        GameObject star = Instantiate(prefabEffectUpgrade, parent);
        star.transform.localScale = new Vector3(1f, 1f, 1f);
        star.transform.localPosition = new Vector3(0f, 6f, 0f);
    }

    /// <summary>
    /// Slides the steak pans to layout-specific targets over 0.5 seconds. The iPad scene uses
    /// different target positions.
    /// </summary>
    public void CheckNofireBittet()
    {
        Vector3 pos_NF_0;
        Vector3 pos_NF_1;
        if (GameSetting.isSceneIPAD)
        {
            pos_NF_0 = new Vector3(-4.6f, -18.4f, 0f);
            pos_NF_1 = new Vector3(0f, 35.6f, 0f);
        }
        else
        {
            pos_NF_0 = new Vector3(2.7f, -18.4f, 0f);
            pos_NF_1 = new Vector3(6.9f, 35.6f, 0f);
        }
        // At upgrade level 1 only pan1 is shown; any other value shows both pans.
        if (GameSetting.Pan_Meat_Up == 1)
        {
            imgPan1.gameObject.SetActive(true);
            LeanTween.moveLocal(imgPan1.gameObject,
                    pos_NF_0, 0.5f
                ).setOnComplete(() =>
                {
                    // The sound is played only from pan1's completion callback, so it plays once
                    // even when two pans move.
                    OnCreateEffect(imgPan1.transform);
                    AudioManage.instance.PlayUpgrade();
                });
        }
        else
        {
            imgPan1.gameObject.SetActive(true);
            imgPan2.gameObject.SetActive(true);
            LeanTween.moveLocal(imgPan1.gameObject,
                    pos_NF_0, 0.5f
                ).setOnComplete(() =>
                {
                    OnCreateEffect(imgPan1.transform);
                    AudioManage.instance.PlayUpgrade();
                });
            // Pan2's callback adds its effect but no sound, so the upgrade sound is not played
            // twice.
            LeanTween.moveLocal(imgPan2.gameObject,
                    pos_NF_1, 0.5f
                ).setOnComplete(() =>
                {
                    OnCreateEffect(imgPan2.transform);
                });
        }
    }

    /// <summary>
    /// Same as CheckNofireBittet for the chicken pans. Pan3 always moves and plays the sound; pan4
    /// is added only when Pan_Chicken_Up is not 1.
    /// </summary>
    public void CheckNofireChicken()
    {
        Vector3 pos_NF_0;
        Vector3 pos_NF_1;
        if (GameSetting.isSceneIPAD)
        {
            pos_NF_0 = new Vector3(-1.2f, -17.8f, 0f);
            pos_NF_1 = new Vector3(-6.3f, 35.8f, 0f);
        }
        else
        {
            pos_NF_0 = new Vector3(0f, -18f, 0f);
            pos_NF_1 = new Vector3(-4f, 36.4f, 0f);
        }
        if (GameSetting.Pan_Chicken_Up == 1)
        {
            imgPan3.gameObject.SetActive(true);
            LeanTween.moveLocal(imgPan3.gameObject,
                    pos_NF_0, 0.5f
                ).setOnComplete(() =>
                {
                    OnCreateEffect(imgPan3.transform);
                    AudioManage.instance.PlayUpgrade();
                });
        }
        else
        {
            imgPan3.gameObject.SetActive(true);
            imgPan4.gameObject.SetActive(true);
            LeanTween.moveLocal(imgPan3.gameObject,
                    pos_NF_0, 0.5f
                ).setOnComplete(() =>
                {
                    OnCreateEffect(imgPan3.transform);
                    AudioManage.instance.PlayUpgrade();
                });
            LeanTween.moveLocal(imgPan4.gameObject,
                    pos_NF_1, 0.5f
                ).setOnComplete(() =>
                {
                    OnCreateEffect(imgPan4.transform);
                });
        }
    }

    /// <summary>
    /// Each food is unlocked only when its level is reached and its key is not yet in PlayerPrefs.
    /// It then animates and writes "OK" under that key, so OnEnable later shows it with no
    /// animation. For example, with UnlockFood2 = 112, Num_Levels = 113 and no saved key,
    /// OpenBapnon runs once. Several foods can unlock in one call, and each animates on its own
    /// indices at the same time.
    /// </summary>
    public void OpenFood()
    {
        if (GameSetting.UnlockFood1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood1"))
        {
            ItemBittet();
            UserDataUtils.SetString("UnlockFood1", "OK");
        }
        if (GameSetting.UnlockFood2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood2"))
        {
            OpenBapnon();
            UserDataUtils.SetString("UnlockFood2", "OK");
        }
        if (GameSetting.UnlockFood3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood3"))
        {
            OpenSauce();
            UserDataUtils.SetString("UnlockFood3", "OK");
        }
        if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood4"))
        {
            ItemDuiga();
            UserDataUtils.SetString("UnlockFood4", "OK");
        }
        if (GameSetting.UnlockFood5 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood5"))
        {
            OpenLectuce();
            UserDataUtils.SetString("UnlockFood5", "OK");
        }
        if (GameSetting.UnlockFood6 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood6"))
        {
            OpenKetchup();
            UserDataUtils.SetString("UnlockFood6", "OK");
        }
        // Food8 is checked before Food7. Neither has an animation; each only hides its lock and
        // shows its items.
        if (GameSetting.UnlockFood8 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood8"))
        {
            LstLock[9].SetActive(false);
            LstItem[8].SetActive(true);
            UserDataUtils.SetString("UnlockFood8", "OK");
        }
        if (GameSetting.UnlockFood7 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood7"))
        {
            LstLock[10].SetActive(false);
            LstItem[9].SetActive(true);
            LstItem[10].SetActive(true);
            UserDataUtils.SetString("UnlockFood7", "OK");
        }
        // Runs on every call, whether or not anything was unlocked.
        SetTutorial();
    }

    private void OnEnable()
    {
        // Re-assigned here so the singleton points at this object each time it is enabled.
        Instance = this;
        MyFirebaseTracking.LevelStart(new Dictionary<string, object>());
        // The background sprites are loaded from the bundle once and cached in the static list.
        // Later enables reuse the cache, so the layout chosen on the first load stays in use.
        if (GameSetting.LstBGSteakhouse == null)
        {
            GameSetting.LstBGSteakhouse = new List<Sprite>();

            if (GameSetting.isSceneIPAD)
            {
                sprBg0 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "steakhouseipad_bg0");
                sprBg1 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "steakhouseipad_bg1");
            }
            else
            {
                sprBg0 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "steakhouse_bg0");
                sprBg1 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "steakhouse_bg1");
            }
            GameSetting.LstBGSteakhouse.Add(sprBg0);
            GameSetting.LstBGSteakhouse.Add(sprBg1);
            LstBg[0].sprite = sprBg0;
            LstBg[1].sprite = sprBg1;
        }
        else
        {
            LstBg[0].sprite = GameSetting.LstBGSteakhouse[0];
            LstBg[1].sprite = GameSetting.LstBGSteakhouse[1];
        }

        // Starts background music from sound index 18, but only if AudioManage exists.
        if (AudioManage.instance != null)
        {
            AudioManage.instance.Music.clip = AudioManage.instance.LstSounds[18];
            AudioManage.instance.Music.Play();
        }
        // Clears the win, lose, timer and customer flags from any previous round.
        GameSetting.isGamewin = GameSetting.isGameLose = GameSetting.isNeedTimer = GameSetting.isNeedCus = false;

        //_Kiểm tra đã nâng cấp thiết bị nấu ăn chưa
        Common.TimeCookVotka = ConnectDB.GetCookingTime(1, GameSetting.Machine_Votka_Up)[0];
        // GetCookingTime returns an array; element 0 is used as the cook time and element 1 as the
        // burn time. Its first argument selects the machine (1 to 4), and the second is the
        // current upgrade level.
        float[] steak = ConnectDB.GetCookingTime(2, GameSetting.Pan_Meat_Up);
        Common.TimeCookBittet = steak[0];
        Common.TimeBurntBittet = steak[1];
        float[] chicken = ConnectDB.GetCookingTime(3, GameSetting.Pan_Chicken_Up);
        Common.TimeCookDuiga = chicken[0];
        Common.TimeBurntDuiga = chicken[1];
        Common.TimeCookSoupSH = ConnectDB.GetCookingTime(4, GameSetting.Pot_Soup_Up)[0];
        // Prices use food ids 5 to 13, each looked up with that food's own upgrade level.
        Common.Bittet_Price = ConnectDB.GetPriceFood(5, GameSetting.Bittet_Up);
        Common.MangTay_Price = ConnectDB.GetPriceFood(6, GameSetting.Mangtay_Up);
        Common.Bap_Price = ConnectDB.GetPriceFood(7, GameSetting.Bap_Up);
        Common.Bittet_Sauce_Price = ConnectDB.GetPriceFood(8, GameSetting.SotBittet_Up);
        Common.Duiga_Price = ConnectDB.GetPriceFood(9, GameSetting.Duiga_Up);
        Common.RauDG_Price = ConnectDB.GetPriceFood(10, GameSetting.Rauga_Up);
        Common.Duiga_Ketchup_Price = ConnectDB.GetPriceFood(11, GameSetting.Tuongot_Up);
        Common.Votka_Price = ConnectDB.GetPriceFood(12, GameSetting.Votka_Up);
        Common.Khoaitay_Price = ConnectDB.GetPriceFood(13, GameSetting.Khoaitay_Up);
        //_END

        if (GameSetting.UnlockFood1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood1"))
        {
            // This block and the ones after it restore saved unlocks without animation. They
            // mirror OpenFood but require the key to be present. Food1 has no lock; it only shows
            // items and icons 0 and 1.
            LstItem[0].SetActive(true);
            LstItem[1].SetActive(true);
            LstIcon[0].SetActive(true);
            LstIcon[1].SetActive(true);
        }
        if (GameSetting.UnlockFood2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood2"))
        {
            LstLock[0].SetActive(false);
            LstIcon[2].SetActive(true);
            LstItem[2].SetActive(true);
        }
        if (GameSetting.UnlockFood3 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood3"))
        {
            LstLock[1].SetActive(false);
            LstIcon[3].SetActive(true);
            LstItem[3].SetActive(true);
        }
        if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood4"))
        {
            // Hides locks 8, 2 and 3, the same locks that ItemDuiga and ItemKhoaitay hide during
            // the animated unlock.
            LstLock[8].SetActive(false);
            LstLock[2].SetActive(false);
            LstLock[3].SetActive(false);
            LstIcon[4].SetActive(true);
            LstIcon[5].SetActive(true);
            LstItem[4].SetActive(true);
            LstItem[5].SetActive(true);
        }
        if (GameSetting.UnlockFood5 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood5"))
        {
            LstLock[4].SetActive(false);
            LstIcon[6].SetActive(true);
            LstItem[6].SetActive(true);
        }
        if (GameSetting.UnlockFood6 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood6"))
        {
            LstLock[5].SetActive(false);
            LstIcon[7].SetActive(true);
            LstItem[7].SetActive(true);
        }
        if (GameSetting.UnlockFood8 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood8"))
        {
            LstLock[9].SetActive(false);
            LstItem[8].SetActive(true);
        }
        if (GameSetting.UnlockFood7 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood7"))
        {
            LstLock[10].SetActive(false);
            LstItem[9].SetActive(true);
            LstItem[10].SetActive(true);
        }
    }

    /// <summary>
    /// Tutorial object that SetTutorial turns on for levels 111 to 118.
    /// </summary>
    public TutorialHC tutorial;

    private void SetTutorial()
    {
        // The level-screen boost handler runs before any tutorial or pan setup.
        GameSetting.OnUseBoostLevelscreen();

        // Each level from 111 to 118 has a one-time tutorial, skipped once the key "Tutorial" plus
        // the level number exists. That key is not written here. Levels 115 and 116 jump to
        // tutorial steps 15 and 16 instead of creating a customer.
        switch (GameSetting.Num_Levels)
        {
            case 111:
                if (!PlayerPrefs.HasKey("Tutorial111"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 113:
                if (!PlayerPrefs.HasKey("Tutorial113"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 115:
                if (!PlayerPrefs.HasKey("Tutorial115"))
                {
                    tutorial.gameObject.SetActive(true);
                    tutorial.SetStep(15);
                }
                break;
            case 116:
                if (!PlayerPrefs.HasKey("Tutorial116"))
                {
                    tutorial.gameObject.SetActive(true);
                    tutorial.SetStep(16);
                }
                break;
            case 117:
                if (!PlayerPrefs.HasKey("Tutorial117"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 112:
                if (!PlayerPrefs.HasKey("Tutorial112"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 114:
                if (!PlayerPrefs.HasKey("Tutorial114"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 118:
                if (!PlayerPrefs.HasKey("Tutorial118"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            default:
                break;
        }

        // The pan locks are hidden before the no-fire pans slide in.
        CheckUnlockPan();

        // The no-fire boost runs only while TutorialHC.Instance is null and isNofire is set.
        if (TutorialHC.Instance == null)
            if (GameSetting.isNofire)
            {
                this.UsingNofireBoost();
            }

        // Input stays blocked by LockClick until this point, when the game is marked started and
        // the timer begins.
        GameSetting.isStartGame = true;
        GameManage.Instance.CountTime();
        GameManage.Instance.LockClick.SetActive(false);
    }

    private void CheckUnlockPan()
    {
        // Lock 6 is hidden once the meat pan is upgraded past level 1. Lock 8 is hidden when the
        // UnlockFood4 level is reached; lock 7 is also hidden if the chicken pan is upgraded past
        // 1.
        if (GameSetting.Pan_Meat_Up > 1)
        {
            LstLock[6].SetActive(false);
        }
        if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels)
        {
            if (GameSetting.Pan_Chicken_Up == 1)
            {
                LstLock[8].SetActive(false);
            }
            else
            {
                LstLock[8].SetActive(false);
                LstLock[7].SetActive(false);
            }
        }
    }

    /// <summary>
    /// After a 0.2-second wait, shows the object and starts its upgrade effect. It throws if the
    /// object has no UIEffectItem.
    /// </summary>
    IEnumerator Step1(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().OnPlayEffectUpgrade();
    }

    /// <summary>
    /// Shows the object after 0.4 seconds, after Step1's icon has appeared.
    /// </summary>
    IEnumerator Step2(GameObject Obj)
    {
        yield return new WaitForSeconds(0.4f);
        Obj.SetActive(true);
    }

    /// <summary>
    /// The Food1 unlock happens in two stages. At 0 seconds: sound, station 0 and its first effect.
    /// At 0.2 seconds: the icon. At 0.4 seconds: the second effect. At 1 second, ItemMang repeats
    /// this for station 1. Invoke looks methods up by name, so renaming ItemMang or StopEffectFood1
    /// silently breaks the chain.
    /// </summary>
    private void ItemBittet()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstItem[0].SetActive(true);
        LstEffect1[0].SetActive(true);

        StartCoroutine(Step1(LstIcon[0]));
        StartCoroutine(Step2(LstEffect2[0]));
        Invoke("ItemMang", 1f);
    }

    /// <summary>
    /// Clears station 0's effects, then animates station 1; its effects are cleared about two
    /// seconds after the Food1 unlock began.
    /// </summary>
    private void ItemMang()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[0].SetActive(false);
        LstEffect2[0].SetActive(false);

        LstItem[1].SetActive(true);
        LstEffect1[1].SetActive(true);

        StartCoroutine(Step1(LstIcon[1]));
        StartCoroutine(Step2(LstEffect2[1]));

        Invoke("StopEffectFood1", 1f);
    }

    /// <summary>
    /// Ends the Food1 animation by hiding station 1's two effects.
    /// </summary>
    void StopEffectFood1()
    {
        LstEffect1[1].SetActive(false);
        LstEffect2[1].SetActive(false);
    }

    /// <summary>
    /// Single-stage unlock: removes lock 0 and animates station 2, then clears its effects after
    /// one second.
    /// </summary>
    public void OpenBapnon()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[0].SetActive(false);
        LstItem[2].SetActive(true);
        LstEffect1[2].SetActive(true);

        StartCoroutine(Step1(LstIcon[2]));
        StartCoroutine(Step2(LstEffect2[2]));

        Invoke("StopEffectBapnon", 1f);
    }

    /// <summary>
    /// Ends the OpenBapnon animation.
    /// </summary>
    void StopEffectBapnon()
    {
        LstEffect1[2].SetActive(false);
        LstEffect2[2].SetActive(false);
    }

    /// <summary>
    /// Removes lock 1 and animates station 3, following the same pattern as OpenBapnon.
    /// </summary>
    public void OpenSauce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[1].SetActive(false);
        LstItem[3].SetActive(true);
        LstEffect1[3].SetActive(true);

        StartCoroutine(Step1(LstIcon[3]));
        StartCoroutine(Step2(LstEffect2[3]));

        Invoke("StopEffectSauce", 1f);
    }

    /// <summary>
    /// Ends the OpenSauce animation.
    /// </summary>
    void StopEffectSauce()
    {
        LstEffect1[3].SetActive(false);
        LstEffect2[3].SetActive(false);
    }

    /// <summary>
    /// First stage of the Food4 unlock: hides locks 8 and 2 and animates station 4. ItemKhoaitay
    /// follows one second later.
    /// </summary>
    private void ItemDuiga()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[8].SetActive(false);
        LstLock[2].SetActive(false);
        LstItem[4].SetActive(true);

        LstEffect1[4].SetActive(true);

        StartCoroutine(Step1(LstIcon[4]));
        StartCoroutine(Step2(LstEffect2[4]));
        Invoke("ItemKhoaitay", 1f);
    }

    /// <summary>
    /// Second stage: hides lock 3, clears station 4's effects and animates station 5.
    /// </summary>
    private void ItemKhoaitay()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[3].SetActive(false);

        LstEffect1[4].SetActive(false);
        LstEffect2[4].SetActive(false);

        LstItem[5].SetActive(true);
        LstEffect1[5].SetActive(true);

        StartCoroutine(Step1(LstIcon[5]));
        StartCoroutine(Step2(LstEffect2[5]));
        Invoke("StopEffectFood2", 1f);
    }

    /// <summary>
    /// Ends the Food4 animation by hiding station 5's effects.
    /// </summary>
    void StopEffectFood2()
    {
        LstEffect1[5].SetActive(false);
        LstEffect2[5].SetActive(false);
    }

    /// <summary>
    /// Removes lock 4 and animates station 6.
    /// </summary>
    public void OpenLectuce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[4].SetActive(false);
        LstItem[6].SetActive(true);
        LstEffect1[6].SetActive(true);

        StartCoroutine(Step1(LstIcon[6]));
        StartCoroutine(Step2(LstEffect2[6]));

        Invoke("StopEffectLectuce", 1f);
    }

    /// <summary>
    /// Ends the OpenLectuce animation.
    /// </summary>
    void StopEffectLectuce()
    {
        LstEffect1[6].SetActive(false);
        LstEffect2[6].SetActive(false);
    }

    /// <summary>
    /// Removes lock 5 and animates station 7, the last station with icons and effects.
    /// </summary>
    public void OpenKetchup()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[5].SetActive(false);
        LstItem[7].SetActive(true);
        LstEffect1[7].SetActive(true);

        StartCoroutine(Step1(LstIcon[7]));
        StartCoroutine(Step2(LstEffect2[7]));

        Invoke("StopEffectKetchup", 1f);
    }

    /// <summary>
    /// Ends the OpenKetchup animation.
    /// </summary>
    void StopEffectKetchup()
    {
        LstEffect1[7].SetActive(false);
        LstEffect2[7].SetActive(false);
    }
}
