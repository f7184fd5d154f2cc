/*
 * Drives one card in the seafood upgrade screen, picked by id 1 to 12. Each time the card is
 * enabled it reads that item's upgrade index from GameSetting and loads the current-rank and
 * next-rank rows from the SQLite table Upgrade_Seafood. It then shows the card as locked, unlocked
 * or fully upgraded; the first unlock plays a one-time unbox animation, and a PlayerPrefs key
 * records that it has been seen. The loaded stats, prices and levelUnlock stay in fields that the
 * click handlers later pass to InfoUpgrade. _itemScale is shared by OnShowUnlockItem, the two
 * unbox coroutines and OnDisable, so the card always returns to its original scale.
 */
using DG.Tweening;
using Mono.Data.Sqlite;
using Newtonsoft.Json;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemSeafoodHandle : MonoBehaviour
{
    /// <summary>
    /// OnSetData, OnShowUnlockItem and OnShowFullItem each take a path parameter of their own,
    /// which hides this field inside those methods.
    /// </summary>
    private string path = "";
    [SerializeField]
    public SkeletonGraphic _spineEffect;
    /// <summary>
    /// Stats of the current rank row: [0] is column 2, [1] is column 8 and [2] is column 9. The
    /// code here never fills index 3.
    /// </summary>
    public int[] itemData = new int[4];
    /// <summary>
    /// The same three columns, read from the next rank's row. At the upgrade cap this is the
    /// current row again, so the values match itemData.
    /// </summary>
    public int[] itemDataUpgrade = new int[4];

    public float indexScroll;
    [SerializeField]
    public GameObject ObjLockItem;
    [SerializeField]
    public GameObject objUnlockItem;
    /// <summary>
    /// Switched on by OnShowFullItem once the item has reached the upgrade cap.
    /// </summary>
    [SerializeField]
    public GameObject objBest;
    [SerializeField]
    private Image imgStar;
    /// <summary>
    /// Selects the GameSetting counter, the sprite base name and the InfoUpgrade layout. A value
    /// outside 1 to 12 matches no switch case, so nothing loads or displays.
    /// </summary>
    public int id;
    public Image imgItem;
    /// <summary>
    /// The shared command and reader fields come in two pairs because OnLoadItemData keeps two
    /// readers open on the connection at the same time.
    /// </summary>
    private SqliteCommand _cmd;
    private SqliteCommand _cmd1;
    private SqliteDataReader _reader;
    private SqliteDataReader _reader1;
    /// <summary>
    /// Read from column 5 of the current rank row. It also forms part of the PlayerPrefs key that
    /// records the first unlock.
    /// </summary>
    public string itemName;
    public int coinPrice;
    public int gemPrice;
    /// <summary>
    /// Player level the item needs. OnLoadItemData fills it from the current rank, and
    /// LoadUnlockUpgrade overwrites it with the next rank's requirement, so it holds whichever load
    /// ran last.
    /// </summary>
    public int levelUnlock;
    /// <summary>
    /// Column 7 of the next rank's row, or 0 once the item is maxed.
    /// </summary>
    public int indexRecomed;
    /// <summary>
    /// OnSetData sets this to true when the item reaches the cap and never sets it back to false.
    /// </summary>
    public bool isUpFull;
    public GameObject ObjRecomemend;
    /// <summary>
    /// Card scale saved before the unbox animation shrinks it to zero. playUnlock grows the card
    /// back to this value, and OnDisable restores it.
    /// </summary>
    private Vector3 _itemScale;
    /// <summary>
    /// Holds the last CheckRank result, so an id outside 1 to 12 returns the previous value, which
    /// is 0 on the first call.
    /// </summary>
    private int _rank;


    private void OnEnable()
    {
        // Reloads everything each time the card becomes active, so a card reopened after an
        // upgrade shows the new rank and prices.
        OnSetItemData(id, true);
    }

    private void OnDisable()
    {
        // Disabling stops the unbox coroutines, so put back the scale they would have restored.
        if (objUnlockItem.transform.localScale == Vector3.zero)
        {
            objUnlockItem.transform.localScale = _itemScale;
        }
    }

    /// <summary>
    /// Re-initialises the skeleton before setting the looping track 0 animation, so the effect
    /// starts over on every click.
    /// </summary>
    public void OnPlayEffectSpine()
    {
        _spineEffect.gameObject.SetActive(true);
        _spineEffect.Initialize(true);
        _spineEffect.AnimationState.SetAnimation(0, "animation", true);
    }

    /// <summary>
    /// Maps id to the item's current upgrade counter and sprite base name; for example, 2 gives
    /// GameSetting.Pan_Fish_Up and "sfPan_Fish". The parameter hides the field: OnEnable passes the
    /// field, and OnUpgradeSuccess passes its own argument.
    /// </summary>
    private void OnSetItemData(int id, bool sortingOrder = false)
    {
        switch (id)
        {
            case 1:

                OnSetData(1, GameSetting.Machine_Soda_Up, "sfmachine_juice", sortingOrder);
                break;
            case 2:
                OnSetData(2, GameSetting.Pan_Fish_Up, "sfPan_Fish", sortingOrder);
                break;
            case 3:
                OnSetData(3, GameSetting.Pan_Lobster_Up, "sfPan_Lobster", sortingOrder);
                break;
            case 4:
                OnSetData(4, GameSetting.Pan_Soup_Up, "sfPan_Soup", sortingOrder);
                break;
            case 5:
                OnSetData(5, GameSetting.Fish_Up, "sfFish", sortingOrder);
                break;
            case 6:
                OnSetData(6, GameSetting.Fish_Vegie_Up, "sfVegie", sortingOrder);
                break;
            case 7:
                OnSetData(7, GameSetting.Fish_Sauce_Up, "sfSauce", sortingOrder);
                break;
            case 8:
                OnSetData(8, GameSetting.Lobster_Up, "sfLobster", sortingOrder);
                break;
            case 9:
                OnSetData(9, GameSetting.Lobster_Lemon_Up, "sfLemon", sortingOrder);
                break;
            case 10:
                OnSetData(10, GameSetting.Lobster_Salad_Up, "sfSalad", sortingOrder);
                break;
            case 11:
                OnSetData(11, GameSetting.Coca_Up, "sfcup_up", sortingOrder);
                break;
            case 12:
                OnSetData(12, GameSetting.Soup_Up, "sfsoup_up", sortingOrder);
                break;

        }
    }

    private void OnSetData(int idProduct, int indexUpgrade, string path, bool sortingOrder = false)
    {
        // A missing "Levels" key reads as 0, so every item with a levelUnlock above 0 shows as
        // locked.
        int playerLevel = PlayerPrefs.GetInt("Levels");
        // Must run before the lock check, because levelUnlock and itemName come from the current
        // rank row it reads. For example, levelUnlock 5 with Levels 3 shows the lock.
        OnLoadItemData(idProduct, indexUpgrade);
        if (levelUnlock > playerLevel)//hien thi du lieu chua mo khoi
        {
            OnShowLockItem();
        }
        else//da unlock
        {
            // Any index below GameConstan.MaxUpgrade shows the normal card; an index at or above
            // it shows the maxed card with the best badge.
            if (indexUpgrade < GameConstan.MaxUpgrade)
            {
                OnShowUnlockItem(indexUpgrade, path, sortingOrder);
            }
            else
            {
                isUpFull = true;
                OnShowFullItem(path, sortingOrder);
            }
        }
    }

    /// <summary>
    /// Only toggles visibility; the sprite and star keep whatever values were set before.
    /// </summary>
    private void OnShowLockItem()
    {
        objUnlockItem.SetActive(false);
        ObjLockItem.SetActive(true);
    }

    private void OnShowUnlockItem(int indexUpgrade, string path, bool sortingOrder)
    {
        // The key joins itemName with the restaurant id, so the same item name unlocks separately
        // in each restaurant.
        if (PlayerPrefs.HasKey("Unlocked: " + itemName + GameSetting.IDRestaurant))
        {
            objUnlockItem.SetActive(true);
            ObjLockItem.SetActive(false);
        }
        else
        {
            // First view after unlock: both objects are active, with the card scaled to zero
            // behind the lock box until playUnlock grows it.
            ObjLockItem.SetActive(true);
            objUnlockItem.SetActive(true);
            _itemScale = objUnlockItem.transform.localScale;
            objUnlockItem.transform.localScale = Vector3.zero;
            StartCoroutine("playUnbox");
            // The key is written right away, so the animation plays only once even if the card is
            // disabled partway through; OnDisable then restores the scale.
            PlayerPrefs.SetString("Unlocked: " + itemName + GameSetting.IDRestaurant, "OK");
        }

        var name = string.Empty;
        // The sprite suffix is one above the index; for example, Pan_Fish_Up 1 gives
        // "sfPan_Fish_2". When the index is at the cap, the suffix equals the index.
        if (indexUpgrade < GameConstan.MaxUpgrade)
        {
            name = path + "_" + (indexUpgrade + 1);
        }
        else
        {
            name = path + "_" + indexUpgrade;
        }
        // Ids 11 and 12 load their sprites from the Resources folder "Seafood/". All other ids
        // load from the seafood bundle through GameSetting.Sprite_FoodDone.
        if (id == 11 || id == 12)
        {
            imgItem.sprite = Resources.Load<Sprite>("Seafood/" + name);
        }
        else
        {
            imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, name);
        }

        // The star uses the current index, so index 1 loads "starUp1" while the food sprite shows
        // "_2".
        imgStar.sprite = Resources.Load<Sprite>("starUp" + indexUpgrade);
    }

    /// <summary>
    /// Waits 0.5 s, plays the non-looping "unbox" animation, then chains playUnlock. The card
    /// starts growing 1.3 s after the unlock begins.
    /// </summary>
    IEnumerator playUnbox()
    {
        yield return new WaitForSeconds(0.5f);
        ObjLockItem.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "unbox", false);
        StartCoroutine("playUnlock");
    }
    IEnumerator playUnlock()
    {
        yield return new WaitForSeconds(0.8f);
        // Overshoots to 115% of the saved scale over 0.5 s, then settles back over 0.2 s. The lock
        // box is hidden only after the settle finishes, so it stays visible while the card grows.
        objUnlockItem.transform.DOScale(_itemScale * 1.15f, 0.5f).OnComplete(() =>
        {
            objUnlockItem.transform.DOScale(_itemScale, 0.2f).OnComplete(() =>
            {
                ObjLockItem.SetActive(false);
            });
        });

    }

    /// <summary>
    /// Always uses the "_3" sprite suffix and "starUp3", whatever value GameConstan.MaxUpgrade
    /// holds.
    /// </summary>
    private void OnShowFullItem(string path, bool sortingOrder)
    {
        objUnlockItem.SetActive(true);
        ObjLockItem.SetActive(false);
        if (id == 11 || id == 12)
        {
            imgItem.sprite = Resources.Load<Sprite>("Seafood/" + path + "_3");
        }
        else
        {
            imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, path + "_3");

        }
        imgStar.sprite = Resources.Load<Sprite>("starUp3");
        objBest.SetActive(true);
    }

    /// <summary>
    /// Hides the recommendation marker and starts the pop-in tween, then reloads with the given id
    /// so the new rank's sprite, stats and prices replace the old ones in the same frame.
    /// </summary>
    public void OnUpgradeSuccess(int id)
    {
        AudioManage.instance.PlayUpgrade();
        ObjRecomemend.SetActive(false);
        OnPlayEffect();
        OnSetItemData(id, false);
    }

    private void OnUpdateProgress()
    {
        // Reads through PlayerPrefs, adds 1 and writes back through UserDataUtils.SetInt.
        int save = PlayerPrefs.GetInt("SEAFOOD_UPGRADE_PROGRESS");
        save += 1;
        UserDataUtils.SetInt("SEAFOOD_UPGRADE_PROGRESS", save);

    }

    public void OnClickUpgradeButton()
    {
        // The click sound plays even when GameSetting.isClickUpgrade blocks the rest of the
        // handler.
        AudioManage.instance.PlayButtonClick();
        if (GameSetting.isClickUpgrade)
        {
            return;
        }
        // Walks every card in UIUpgradeSeafood's list, so exactly the cards whose id matches show
        // the spine highlight.
        for (int j = 0; j < UIUpgradeSeafood.Instance.LstItemHandle.Length; j++)
        {
            if (UIUpgradeSeafood.Instance.LstItemHandle[j].id == id)
            {
                UIUpgradeSeafood.Instance.LstItemHandle[j].OnPlayEffectSpine();
            }
            else
            {
                UIUpgradeSeafood.Instance.LstItemHandle[j]._spineEffect.gameObject.SetActive(false);
            }
        }
        // Three layouts. Ids 1 and 4 pass the level and level + 1 as "Slots"; for example,
        // Machine_Soda_Up 2 shows 2 → 3. Ids 2 and 3 show "Slots" at level 1 and "Time Burn" from
        // columns 8 afterwards. Ids 5 to 12 show only "Price", with zeros and an empty second
        // label.
        switch (id)
        {
            case 1:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Machine_Soda_Up, id, itemData[0], itemDataUpgrade[0], GameSetting.Machine_Soda_Up, GameSetting.Machine_Soda_Up + 1, coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
                break;

            case 2:
                if (GameSetting.Pan_Fish_Up == 1)
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Fish_Up, id, itemData[0], itemDataUpgrade[0], itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
                }
                else
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Fish_Up, id, itemData[0], itemDataUpgrade[0], itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Time Burn", 2, 2);
                }
                break;
            case 3:
                if (GameSetting.Pan_Lobster_Up == 1)
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Lobster_Up, id, itemData[0], itemDataUpgrade[0], itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
                }
                else
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Lobster_Up, id, itemData[0], itemDataUpgrade[0], itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Time Burn", 2, 2);
                }
                break;
            case 4:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Soup_Up, id, itemData[0], itemDataUpgrade[0], GameSetting.Pan_Soup_Up, GameSetting.Pan_Soup_Up + 1, coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);

                break;
            case 5:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Fish_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 6:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Fish_Vegie_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 7:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Fish_Sauce_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 8:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Lobster_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 9:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Lobster_Lemon_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 10:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Lobster_Salad_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                break;


            case 11:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Coca_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                break;

            case 12:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Soup_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                break;
        }
    }

    public void OnShowLock()
    {
        // levelUnlock is whichever value was loaded last, from OnLoadItemData or
        // LoadUnlockUpgrade.
        InfoUpgrade.Instance.ShowLockItem(id, levelUnlock);
    }

    /// <summary>
    /// Returns the next rank to buy, which is the current counter + 1 (for example, Fish_Up 2 gives
    /// 3), or 0 once the counter reaches GameConstan.MaxUpgrade.
    /// </summary>
    private int CheckRank()
    {
        switch (id)
        {
            case 1:
                if (GameSetting.Machine_Soda_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Machine_Soda_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 2:
                if (GameSetting.Pan_Fish_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Pan_Fish_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 3:
                if (GameSetting.Pan_Lobster_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Pan_Lobster_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 4:
                if (GameSetting.Pan_Soup_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Pan_Soup_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 5:
                if (GameSetting.Fish_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Fish_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 6:
                if (GameSetting.Fish_Vegie_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Fish_Vegie_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 7:
                if (GameSetting.Fish_Sauce_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Fish_Sauce_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 8:
                if (GameSetting.Lobster_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Lobster_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 9:
                if (GameSetting.Lobster_Lemon_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Lobster_Lemon_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 10:
                if (GameSetting.Lobster_Salad_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Lobster_Salad_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 11:
                if (GameSetting.Coca_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Coca_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 12:
                if (GameSetting.Soup_Up < GameConstan.MaxUpgrade)
                {
                    _rank = GameSetting.Soup_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
        }
        return _rank;
    }

    public void LoadUnlockUpgrade()
    {
        int index = CheckRank();
        // 0 means the item is maxed: there is no next row to query, so the recommendation is
        // cleared and the database is not touched.
        if (index == 0)
        {
            indexRecomed = 0;
            return;
        }
        // ConnectDB.Connect is called before ConnectDB._conn is used, and the connection is closed
        // at the end, so every call opens and closes it.
        ConnectDB.Connect();
        string str = "select * from Upgrade_Seafood where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(str, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();
        // If several rows match, the last one wins. If none match, indexRecomed and levelUnlock
        // keep their previous values.
        while (_reader.Read())
        {
            indexRecomed = _reader.GetInt32(7);
            levelUnlock = _reader.GetInt32(4);
        }
        _cmd.Dispose();
        _reader.Close();
        ConnectDB._conn.Close();
    }


    /// <summary>
    /// Queries rank index and the next rank, capped at MaxUpgrade, with two readers open on one
    /// connection. For example, index 1 reads ranks 1 and 2; at the cap, both queries read the same
    /// row.
    /// </summary>
    private void OnLoadItemData(int id, int index)
    {
        ConnectDB.Connect();
        string strSelect = "SELECT * from Upgrade_Seafood WHERE IdProduct=@id and Rank=@rank";
        string strSelect1 = "select * from Upgrade_Seafood where IdProduct=@id and Rank=@rank";
        int nextRank;
        if (index < GameConstan.MaxUpgrade)
        {
            nextRank = index + 1;
        }
        else
        {
            nextRank = index;
        }
        _cmd = new SqliteCommand(strSelect, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();

        _cmd1 = new SqliteCommand(strSelect1, ConnectDB._conn);
        _cmd1.Parameters.AddWithValue("@id", id.ToString());
        _cmd1.Parameters.AddWithValue("@rank", nextRank.ToString());
        _reader1 = _cmd1.ExecuteReader();
        // The current row supplies the name, the stats and the level requirement. If no row
        // matches, the previous values stay in the fields.
        while (_reader.Read())
        {
            itemName = _reader.GetString(5);
            itemData[0] = _reader.GetInt32(2);
            itemData[1] = _reader.GetInt32(8);
            levelUnlock = _reader.GetInt32(4);
            itemData[2] = _reader.GetInt32(9);
        }
        // The next row supplies the coin and gem prices (columns 3 and 6) and the stats shown
        // after upgrading.
        while (_reader1.Read())
        {
            coinPrice = _reader1.GetInt32(3);
            gemPrice = _reader1.GetInt32(6);
            itemDataUpgrade[0] = _reader1.GetInt32(2);
            itemDataUpgrade[1] = _reader1.GetInt32(8);
            itemDataUpgrade[2] = _reader1.GetInt32(9);

        }
        // Both readers are closed before the shared connection is closed.
        _reader.Close();
        _reader1.Close();
        ConnectDB._conn.Close();
    }

    /// <summary>
    /// A squash-and-stretch bounce: the image widens to 1.2 over 0.1 s, then hops to local Y 80 and
    /// back to 74 while its scale stretches, widens and settles to 1. The whole bounce takes about
    /// 0.4 s.
    /// </summary>
    private void OnPlayEffectUpgrade()
    {
        imgItem.transform.DOScale(new Vector3(1.2f, 1f, 1f), 0.1f).OnComplete(() =>
        {
            imgItem.transform.DOLocalMoveY(80f, 0.1f).OnComplete(() =>
            {
                imgItem.transform.DOLocalMoveY(74f, 0.1f);
            });
            imgItem.transform.DOScale(new Vector3(1f, 1.2f, 0f), 0.1f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(1.2f, 1f, 1f), 0.1f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
                });
            });
        });
    }
    private void OnPlayEffect()
    {
        // Checks for exactly −1 so that a mirrored image stays mirrored through the pop. Any other
        // x, such as −0.8, takes the unmirrored branch and ends at scale 1.
        if (imgItem.transform.localScale.x == -1)
        {
            imgItem.transform.localScale = Vector3.zero;
            imgItem.transform.DOScale(new Vector3(-1.2f, 1.2f, 1f), 0.5f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(-0.9f, 0.9f, 1f), 0.2f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(-1f, 1f, 1f), 0.2f).OnComplete(() =>
                    {
                        imgItem.transform.DOScale(new Vector3(-1f, 1f, 1f), 0.2f).OnComplete(() =>
                        {
                        });
                    }); ;
                });
            });
            return;
        }
        imgItem.transform.localScale = Vector3.zero;
        // Pops from zero up to 1.2 over 0.5 s, dips to 0.9, then settles at 1 over two 0.2 s
        // steps. The final 0.2 s tween to the same value just holds the scale.
        imgItem.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).OnComplete(() =>
        {
            imgItem.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                    {
                    });
                }); ;
            });
        });
    }

    /// <summary>
    /// Kills the given tween, then builds a new pulse chain on obj. SetUpdate(true) runs it on
    /// unscaled time, so it still plays when Time.timeScale is 0. When loop is true, the first 0.5
    /// s grow tween yoyos without end.
    /// </summary>
    private void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop)
    {
        tweenEffect.Kill();
        tweenEffect.Restart(true);
        tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetUpdate(true)
            .OnComplete(() =>
            {
                obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
                {
                    obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
                    {
                        obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
                        {
                        });
                    }); ;
                });
            });
        if (loop)
        {
            tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
        }
    }

    /// <summary>
    /// Collects eleven upgrade counters from PlayerPrefsX, each defaulting to 1, as strings. It
    /// serialises them into one JSON string and sends that as the "ItemSeaFood" user property.
    /// </summary>
    private void sendToFirebaseProperties()
    {
        Dictionary<string, string> _dict = new Dictionary<string, string>
        {
            { "Machine_Soda_Up", PlayerPrefsX.GetInt("Machine_Soda_Up", 1) + "" },
            { "Pan_Fish_Up", PlayerPrefsX.GetInt("Pan_Fish_Up", 1) + "" },
            { "Pan_Lobster_Up", PlayerPrefsX.GetInt("Pan_Lobster_Up", 1) + "" },
            { "Pan_Soup_Up", PlayerPrefsX.GetInt("Pan_Soup_Up", 1) + "" },
            { "Fish_Up", PlayerPrefsX.GetInt("Fish_Up", 1) + "" },
            { "Fish_Vegie_Up", PlayerPrefsX.GetInt("Fish_Vegie_Up", 1) + "" },
            { "Fish_Sauce_Up", PlayerPrefsX.GetInt("Fish_Sauce_Up", 1) + "" },
            { "Lobster_Up", PlayerPrefsX.GetInt("Lobster_Up", 1) + "" },
            { "Lobster_Lemon_Up", PlayerPrefsX.GetInt("Lobster_Lemon_Up", 1) + "" },
            { "Lobster_Salad_Up", PlayerPrefsX.GetInt("Lobster_Salad_Up", 1) + "" },
            { "Coca_Up", PlayerPrefsX.GetInt("Coca_Up", 1) + "" }
        };
        MyFirebaseTracking.SetUserProperties("ItemSeaFood", JsonConvert.SerializeObject(_dict));
    }

    string strName = string.Empty;
}
