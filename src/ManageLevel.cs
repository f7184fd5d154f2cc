/*
 * Controls the map screen. Start calls ReUpdateUI, which refreshes the gem markers, places the
 * avatar and may open a congratulation or coming-soon popup. It also sets star sprites for played
 * levels, scrolls the grid and zooms the map from 1.2 to 1. When the zoom finishes, the callback
 * picks at most one follow-up: customer ads, a tutorial, the daily bonus check, or opening the
 * next level through its DragSelectLevel. While the component is enabled, a
 * "ResetedLevelStarPassed" notification runs ReUpdateUI again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Firebase;
using Firebase.RemoteConfig;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManageLevel : MonoBehaviour
{
    /// <summary>
    /// Reassigned on every OnEnable, so the most recently enabled map wins.
    /// </summary>
    public static ManageLevel Instance;

    public GameObject objMap;
    public Image imgOvelay;
   
    public GameObject avatar;
    public GameObject btnLoginFB;

    [SerializeField] private RectTransform[] LstBgMap;

   

    public TutorialMap _tutorialMap;
    public Vector2 start;
    public Vector2 target;
    /// <summary>
    /// Cached from "Levels" (default 0) in ReUpdateUI. Start and the zoom-complete callback read it
    /// afterwards.
    /// </summary>
    private int newLevelUnlock;
    public DragSelectLevel[] Drag_Level;
    public GameObject grid;
    public ScrollRect scrollMap;
    int j;
    /// <summary>
    /// It is only ever set to true. Once any popup has been shown, later ReUpdateUI calls on this
    /// component skip auto-opening a level.
    /// </summary>
    bool isShowCongratulation;

    //New restaurant
    public GameObject[] LstNewRes;

    /// <summary>
    /// The entries follow the order of the checks in CheckPlusGems, levels 15 through 150, so the
    /// array needs at least 25 entries.
    /// </summary>
    [SerializeField] private GameObject[] LstPlusGems;

    /// <summary>
    /// Clears the end-of-round and requirement flags from the last game before the map is used.
    /// </summary>
    private void ResetGameplay()
    {
        GameSetting.isGamewin = false;
        GameSetting.isGameLose = false;
        GameSetting.isNeedTimer = false;
        GameSetting.isNeedCus = false;
    }


    private void OnEnable()
    {
        Instance = this;
        GameSetting.isOnPause = false;
        if (AudioManage.instance != null)
        {
            AudioManage.instance.Music.clip = AudioManage.instance.LstSounds[9];
            AudioManage.instance.Music.Play();
        }
        ResetGameplay();
        GameSetting.PlayAllAudio();
        if (NotificationCenter.Instance)
        {
            // Paired with the removal in OnDisable, so the refresh happens only while the map is
            // enabled.
            NotificationCenter.Instance.AddObserver(this, "ResetedLevelStarPassed");
        }
	}

	void OnDisable()
	{
        if (NotificationCenter.Instance)
        {
            NotificationCenter.Instance.RemoveObserver(this, "ResetedLevelStarPassed");
        }
    }

    public void ResetedLevelStarPassed(NotificationCenter.Notification notifi)
    {
        Debug.Log("ResetedLevelStarPassed received");
        ReUpdateUI();
    }

	public void ReUpdateUI()
    {
        CheckPlusGems();
        
		// The default here is 0, while DragSelectLevel defaults the same key to 1.
		newLevelUnlock = PlayerPrefsX.GetInt("Levels", 0);
        imgOvelay.gameObject.SetActive(true);
        objMap.transform.localScale=new Vector3(1.2f,1.2f,1.2f);

		// Drag_Level index i holds level i+1 (OpenLevelScreen relies on this). For example,
		// "Levels" = 5 puts the avatar on index 3, the level 4 button.
		if (newLevelUnlock>2)
		{
			avatar.transform.localPosition=Drag_Level[newLevelUnlock-2].transform.localPosition;
		}

		// At most one popup is chosen. The three congratulation branches skip moveAvatar, but
		// coming-soon and the default still run it.
		if (newLevelUnlock==31 && !PlayerPrefs.HasKey("Congratulation1"))
		{
			OnInitCongratulation(1,31);
			isShowCongratulation=true;
		}
		else if (newLevelUnlock==71 && !PlayerPrefs.HasKey("CongratulationRes2"))
		{
			OnInitCongratulation(2,71);
			isShowCongratulation=true;
		}
		else if (newLevelUnlock==111 && !PlayerPrefs.HasKey("CongratulationRes3"))
		{
			OnInitCongratulation(3,111);
			isShowCongratulation=true;
		}
		else if(newLevelUnlock >= GameSupport.GameData.TOTAL_LEVEL_RESTAURANT && !PlayerPrefs.HasKey("CongratulationRes4") && !PlayerPrefs.HasKey("Auto_show_comingsoon"))
		{
			UIMapHandle.Instance.OnInitUIComingSoon();
			isShowCongratulation = true;

			// This marks coming-soon as shown, so it appears automatically only once.
			PlayerPrefs.SetString("Auto_show_comingsoon","OK");
            // Invoke finds the method by its name string, so renaming moveAvatar breaks this
            // without a compile error.
            Invoke("moveAvatar", 0.3f);
		}
		else
		{
			Invoke("moveAvatar",0.3f);
		}
        
		// For each played level, star counts 0–3 pick a sprite, and other values keep the current
		// one. If LstStar is shorter than the played count, the exception stops the loop at that
		// level, is logged, and the rest of the method still runs.
		try
		{
            int lvlPlayed = GameSupport.GameData.OnGetLevel();

            for (int i = 0; i < lvlPlayed; i++)
            {
                Drag_Level[i].unlock = true;
                Drag_Level[i].star.enabled = true;

                Drag_Level[i].numberStar = GameSetting.LstStar[i];
                int numberStar = GameSetting.LstStar[i];

                if (numberStar == 0)
                {
                    Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/0star");
                }
                else if (numberStar==1)
                {
                    Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/1star");
                }
                else if (numberStar == 2)
                {
                    Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/2star");
                }
                else if (numberStar == 3)
                {
                    Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/3star");
                }
            }
           
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }

        StartCoroutine(OnScrollLevel());
        // SetUpdate(true) runs the tween on unscaled time, so it finishes even if timeScale is 0.
        // The overlay blocks input until it ends.
        objMap.transform.DOScale(Vector3.one, 2.0f).OnComplete(() =>
        {
            imgOvelay.gameObject.SetActive(false);
            // Ads show when the win counter is a positive multiple of Customerads_State. For
            // example, state 3 with counter 6 shows ads and resets the counter to 0.
            if(GameSetting.Customerads_State > 0 && GameSetting.isShowCustomerAds
                 && PlayerPrefs.GetInt("_NumberWinAds") > 0
                 && PlayerPrefs.GetInt("_NumberWinAds") % GameSetting.Customerads_State == 0)
            {
                PlayerPrefs.SetInt("_NumberWinAds",0);
                UIMapHandle.Instance.onShowCustomerAds(newLevelUnlock);
            }
            else
            {
                if (GameSupport.GameData.OnGetLevel() == 16 &&  !PlayerPrefs.HasKey("UNLOCK_CUPCAKE_MAP"))
                {
                    UIMapHandle.Instance.OnShowTutorial(14);
                    UserDataUtils.SetInt("UNLOCK_CUPCAKE_MAP", 1);
                }
                else
                {
                    if (GameSetting.isPlayGame)
                    {
                        MapController.instance.onCheckShowDailyBonus();
                        GameSetting.isPlayGame = false;
                    }
                    else
                    {
                        // Auto-open happens only when no starter pack, daily bonus or spin wheel
                        // instance exists and no popup was shown. With the "TutorialMap" key, the
                        // level opens only when newLevelUnlock - 1 equals Num_LevelsTmp. For
                        // example, 8 and 7 open level 8.
                        if(IAPManagerStarterPack.instance == null 
                        && DailyBonus.Instance == null 
                        && SpinWheel.Instance == null
                        && !isShowCongratulation)
                        {
                            if (PlayerPrefs.HasKey("TutorialMap"))
                            {
                                if (!GameSetting.isPlayGame)
                                {
                                    if(newLevelUnlock - 1 == GameSetting.Num_LevelsTmp)
                                    {
                                        // This goes through ClickButton, so the unlock and heart
                                        // checks still apply.
                                        OpenLevelScreen(newLevelUnlock);
                                    }
                                }
                            }
                            else
                            {
                                OpenLevelScreen(newLevelUnlock);
                            }
                        }
                    }
                }
            }
        } ).SetUpdate(true);

	}

    /// <summary>
    /// For each milestone level, a claimed-reward key hides its gem marker. An unclaimed milestone
    /// equal to the current "Levels" hides the avatar instead, and nothing here shows it again.
    /// </summary>
    private void CheckPlusGems()
	{
		int level=PlayerPrefsX.GetInt("Levels", 0);

        if(PlayerPrefs.HasKey("GetGemsLv15"))
        {
            LstPlusGems[0].SetActive(false);
        }
		else
		{
			if (level==15)
			{
				avatar.SetActive(false);
			}
		}

		if (PlayerPrefs.HasKey("GetGemsLv20"))
        {
            LstPlusGems[1].SetActive(false);
        }
		else
		{
			if (level==20)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv25"))
        {
            LstPlusGems[2].SetActive(false);
        }
		else
		{
			if (level==25)
			{
				avatar.SetActive(false);
			}
		}

		if (PlayerPrefs.HasKey("GetGemsLv30"))
        {
            LstPlusGems[3].SetActive(false);
        }
		else
		{
			if (level==30)
			{
				avatar.SetActive(false);
			}
		}

		if (PlayerPrefs.HasKey("GetGemsLv40"))
        {
            LstPlusGems[4].SetActive(false);
        }
		else
		{
			if (level==40)
			{
				avatar.SetActive(false);
			}
		}

		if (PlayerPrefs.HasKey("GetGemsLv45"))
        {
            LstPlusGems[5].SetActive(false);
        }
		else
		{
			if (level==45)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv50"))
        {
            LstPlusGems[6].SetActive(false);
        }
		else
		{
			if (level==50)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv55"))
        {
            LstPlusGems[7].SetActive(false);
        }
		else
		{
			if (level==55)
			{
				avatar.SetActive(false);
			}
		}

		if (PlayerPrefs.HasKey("GetGemsLv60"))
        {
            LstPlusGems[8].SetActive(false);
        }
		else
		{
			if (level==60)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv65"))
        {
            LstPlusGems[9].SetActive(false);
        }
		else
		{
			if (level==65)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv70"))
        {
            LstPlusGems[10].SetActive(false);
        }
		else
		{
			if (level==70)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv80"))
        {
            LstPlusGems[11].SetActive(false);
        }
		else
		{
			if (level==80)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv85"))
        {
            LstPlusGems[12].SetActive(false);
        }
		else
		{
			if (level==85)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv90"))
        {
            LstPlusGems[13].SetActive(false);
        }
		else
		{
			if (level==90)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv95"))
        {
            LstPlusGems[14].SetActive(false);
        }
		else
		{
			if (level==95)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv100"))
        {
            LstPlusGems[15].SetActive(false);
        }
		else
		{
			if (level==100)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv105"))
        {
            LstPlusGems[16].SetActive(false);
        }
		else
		{
			if (level==105)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv110"))
        {
            LstPlusGems[17].SetActive(false);
        }
		else
		{
			if (level==110)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv120"))
        {
            LstPlusGems[18].SetActive(false);
        }
		else
		{
			if (level==120)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv125"))
        {
            LstPlusGems[19].SetActive(false);
        }
		else
		{
			if (level==125)
			{
				avatar.SetActive(false);
			}

		}
        
		if (PlayerPrefs.HasKey("GetGemsLv130"))
        {
            LstPlusGems[20].SetActive(false);
        }
		else
		{
			if (level==130)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv135"))
        {
            LstPlusGems[21].SetActive(false);
        }
		else
		{
			if (level==135)
			{
				avatar.SetActive(false);
			}

		}
        
		if (PlayerPrefs.HasKey("GetGemsLv140"))
        {
            LstPlusGems[22].SetActive(false);
        }
		else
		{
			if (level==140)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv145"))
        {
            LstPlusGems[23].SetActive(false);
        }
		else
		{
			if (level==145)
			{
				avatar.SetActive(false);
			}

		}

		if (PlayerPrefs.HasKey("GetGemsLv150"))
        {
            LstPlusGems[24].SetActive(false);
        }
		else
		{
			if (level==150)
			{
				avatar.SetActive(false);
			}

		}
	}
    
    /// <summary>
    /// Runs after OnEnable. ReUpdateUI sets newLevelUnlock first. The new-restaurant markers are
    /// hidden cumulatively: 111 or more hides three, 71 or more hides two, and 31 or more hides
    /// one.
    /// </summary>
    private void Start()
    {
        ReUpdateUI();

        if (newLevelUnlock>=111)
        {
            LstNewRes[0].SetActive(false);
            LstNewRes[1].SetActive(false);
            LstNewRes[2].SetActive(false);
        }
        else if (newLevelUnlock>=71)
        {
            LstNewRes[0].SetActive(false);
            LstNewRes[1].SetActive(false);
        }
        else if (newLevelUnlock>=31)
        {
            LstNewRes[0].SetActive(false);
        }
    }

    IEnumerator OnScrollLevel()
    {
        // The positions are read after the current frame's updates.
        yield return new WaitForEndOfFrame();
        int lvlPlayed = GameSupport.GameData.OnGetLevel();

        // A set temporary level caps the target. For example, OnGetLevel 10 with Num_LevelsTmp 6
        // scrolls to level 7.
        if(GameSetting.Num_LevelsTmp > 0 && lvlPlayed > GameSetting.Num_LevelsTmp)
        {
            lvlPlayed = GameSetting.Num_LevelsTmp + 1;
        }

        // Adding the parent's x gives the button's offset within the grid. The grid moves by the
        // negative of that offset and keeps y at 360. lvlPlayed must be at least 1 for the index
        // to be valid.
        float tmpPosMoveTarget = Drag_Level[lvlPlayed - 1].transform.localPosition.x + Drag_Level[lvlPlayed - 1].transform.parent.localPosition.x;

        grid.transform.localPosition = new Vector3(-tmpPosMoveTarget, 360, 0f);
    }
    private void OpenLevelScreen(int idLevel)
    {
        // idLevel is set before the click because ClickButton reads it for its checks and data
        // loads.
        Drag_Level[idLevel - 1].idLevel = idLevel;
        Drag_Level[idLevel - 1].ClickButton();
    }

    void OnInitCongratulation(int idRes,int _level)
    {
        GameObject questPanel = Instantiate(Resources.Load("Prefab/Congratulation")) as GameObject;
        // Requires a GameObject named "Canvas" in the scene.
        questPanel.transform.SetParent(GameObject.Find("Canvas").transform);
        questPanel.transform.localPosition = new Vector3(0f, -30f, 0f);
        questPanel.transform.localScale = Vector3.one;

        // Both fields are set before SetActive(true) so they are ready when the panel becomes
        // active.
        questPanel.GetComponent<UICongratulationHandle>().IDRes = idRes;
        questPanel.GetComponent<UICongratulationHandle>().idLevel = _level;

        questPanel.SetActive(true);
    }

    /// <summary>
    /// A public way to run the same grid re-centering used by ReUpdateUI.
    /// </summary>
    public void OnScrollToTarget()
    {
        StartCoroutine(OnScrollLevel());
    }

    public void moveAvatar()
    {
        int level=GameSupport.GameData.OnGetLevel();
        // This is the point 60 units above the button for the level from OnGetLevel, which needs
        // to be at least 1 for the index to be valid.
        start = new Vector2(Drag_Level[level-1].gameObject.transform.localPosition.x, Drag_Level[level-1].gameObject.transform.localPosition.y+60);
        if (level+1 < GameSupport.GameData.OnGetLevel())
        {
            target = new Vector2(Drag_Level[level].gameObject.transform.localPosition.x, Drag_Level[level-1].gameObject.transform.localPosition.y + 60);
        }
        if (level>0)
        {
            // The avatar tweens there over one second with ease-out-quad.
            LeanTween.moveLocal(avatar, start, 1.0f).setEase(LeanTweenType.easeOutQuad);
        }
        else
        {
            LeanTween.moveLocal(avatar, target, 1.0f).setEase(LeanTweenType.easeOutQuad);
        }
    }
}
