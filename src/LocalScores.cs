/*
 * Builds and shows per-level leaderboards and keeps a local best-score table, all through shared
 * static state in GameSetting. OnEnable merges the player's coin total into the cached board of
 * GameSetting.Num_LevelsTmp once after a post. The button handlers set up fbset and leaderbAction,
 * and then either read scores through ogscores or record a local score. LoadScore and designUser
 * turn a cached board into ranked ItemLeader rows under LstItems.
 */
using Facebook.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalScores : MonoBehaviour
{
	public static LocalScores instance = null;
	public Transform LstItems;
	public VelnefenFunc andyfunc;
	public OGScores ogscores;
	public OGScoresPost ogscorespost;
	public FacebookSettingsEditor fbset;

	/// <summary>
	/// Used as the inner loop index in OnEnable.
	/// </summary>
	private int j = 0;
	public static int playscore = 0;
	public static int playlevel = 0;
	public static int playbonus = 0;
	public bool keephighest = false;
	public bool timestamp;
	private bool developerRandomScores = false;
	public List<object> localScoresList;

	/// <summary>
	/// One-based counter for the row being created; LoadScore resets it and designUser advances it.
	/// </summary>
	private int rank = 0;
	/// <summary>
	/// Set to "post" instead of "get" when a pending post flag is loaded.
	/// </summary>
	public string leaderbAction; // get or post
	public VelnefenFile andyfile;
	private GameObject newuserInfo;
	public GameObject userInfo;

	private void OnEnable()
	{
		// Runs only while logged in with a pending post, and clears that flag at the end, so the
		// merge happens once per post.
		if (FB.IsLoggedIn && GameSetting.isPostScore)
		{
			bool userIDEqual = false;
			if (GameSetting.LstLeaderboadItems.ContainsKey(GameSetting.Num_LevelsTmp))
			{
				GameSetting.LstLeaderboadDetail = new List<LeaderboadInfo>();
				for (int i = 0; i < GameSetting.LstLeaderboadItems[GameSetting.Num_LevelsTmp].Count; i++)
				{
					if (GameSetting.userID == GameSetting.LstLeaderboadItems[GameSetting.Num_LevelsTmp][i].ID)
					{
						if (GameSetting.Current_Coins >= GameSetting.LstLeaderboadItems[GameSetting.Num_LevelsTmp][i].Score)
						{
							LeaderboadInfo lb = new LeaderboadInfo();
							lb.ID = GameSetting.userID;
							lb.Name = "You";
							lb.Score = GameSetting.Current_Coins;
							lb.SprAvata = GameSetting.AvataMe;
							// Only entries copied before index i are searched. Example: items
							// A(100), you(80), B(50) with 90 coins. When i is 1, Detail is [A], so
							// FindIndex returns -1 and "You" is appended. The j loop then adds B,
							// giving A, You(90), B.
							int pos = GameSetting.LstLeaderboadDetail.FindIndex(x => x.Score < GameSetting.Current_Coins);
							GameSetting.LstLeaderboadDetail.Insert(pos < 0 ? GameSetting.LstLeaderboadDetail.Count : pos, lb);

							for (j = i; j < GameSetting.LstLeaderboadItems[GameSetting.Num_LevelsTmp].Count; j++)
							{
								if (GameSetting.LstLeaderboadItems[GameSetting.Num_LevelsTmp][j].ID != GameSetting.userID)
									GameSetting.LstLeaderboadDetail.Add(GameSetting.LstLeaderboadItems[GameSetting.Num_LevelsTmp][j]);
							}
							userIDEqual = true;
							break;
						}
						else
						{
							// When the coin total is lower than the stored score, the player's
							// existing entry is kept unchanged.
							GameSetting.LstLeaderboadDetail.Add(GameSetting.LstLeaderboadItems[GameSetting.Num_LevelsTmp][i]);
							userIDEqual = true;
						}
					}
					else
						GameSetting.LstLeaderboadDetail.Add(GameSetting.LstLeaderboadItems[GameSetting.Num_LevelsTmp][i]);
				}

				// A player who is not on the board is appended last, whatever the score.
				if (!userIDEqual)
				{
					LeaderboadInfo lb = new LeaderboadInfo();
					lb.ID = GameSetting.userID;
					lb.Name = "You";
					lb.Score = GameSetting.Current_Coins;
					lb.SprAvata = GameSetting.AvataMe;
					GameSetting.LstLeaderboadDetail.Add(lb);
				}

				GameSetting.LstLeaderboadItems[GameSetting.Num_LevelsTmp] = GameSetting.LstLeaderboadDetail;
			}

			GameSetting.Num_LevelsTmp = 0;
			GameSetting.isPostScore = false;
		}
	}

	// Use this for initialization
	void Start ()
	{
		// Unity calls OnEnable before Start, so OnEnable does not depend on anything set here.
		instance = this;
		localScoresList = new List<object> ();
		keephighest = false;
		timestamp = true;
	}


	public void localScoresbutton()
	{
		if (ogscores.fbuserid.Length > 6)
		{
			fbset.designNoLevels = GameSetting.Num_Levels;
			fbset.designFromLevel = 1;
			fbset.lbRowfbusers = 4;
			andyfile.LoadLocalMeScores ();
			leaderbAction = "post";
			// The pending post flag is raised and saved before posting, and ScoresbuttonGet and
			// localScoresbuttonGet reload it later.
			ogscores.scoresToPost = true;
			andyfile.SavePostBool();
			localScPost ("level"+GameSetting.Num_Levels, GameSetting.Current_Coins, playbonus);
		}
	}

	public void ScoresbuttonGet(int idLevel)
	{

        // This flag is set by localScoresbuttonGet and is not cleared here, so once it is set this
        // handler does nothing.
        if (GameSetting.isGetAllLevels)
            return;

		if (ogscores.fbuserid.Length > 6)	
		{
			GameSetting.isLoginFBLoad = false;

			// The cached board is shown at once, before OGScoresRead is called.
			ClearLeaderboad();
			if (GameSetting.LstLeaderboadItems.ContainsKey(idLevel))
            {
                LoadScore(idLevel);
            }
            fbset.designNoLevels = GameSetting.Num_Levels;
            fbset.designFromLevel = 1;
            fbset.lbRowfbusers = 4;
            leaderbAction = "get";
            andyfile.LoadPostBool();
            if (ogscores.scoresToPost)
            {
                andyfile.LoadLocalMeScores();
                leaderbAction = "post";
            }
            ogscores.OGScoresRead();
		}
	}

	public void ClearLeaderboad()
	{
		// Destroy is deferred to the end of the frame, so childCount stays the same and every
		// child is visited.
		for (int i = 0; i < LstItems.childCount; i++)
		{
			Destroy(LstItems.GetChild(i).gameObject);
		}
	}

	public void LoadScore(int idLevel)
	{
		rank = 0;
		bool userIDEqual = false;
        FacebookManager.instance.ObjTitle.SetActive(true);
        if (GameSetting.LstLeaderboadItems.ContainsKey(idLevel))
        {
            int count = GameSetting.LstLeaderboadItems[idLevel].Count;

            // The list height follows the row count: 5 rows give (5-2)*-129 = -387. Zero or one
            // row gives a positive offset.
            LstItems.GetComponent<RectTransform>().offsetMin = new Vector2(0f, (count - 2) * -129);
            LstItems.GetComponent<RectTransform>().offsetMax = new Vector2(0f, 0f);

            for (int i = 0; i < count; i++)
            {
                designUser(GameSetting.LstLeaderboadItems[idLevel][i].Score.ToString(), GameSetting.LstLeaderboadItems[idLevel][i].Name.ToString(),
                GameSetting.LstLeaderboadItems[idLevel][i].SprAvata);
                if (GameSetting.LstLeaderboadItems[idLevel][i].ID == GameSetting.userID)
                    userIDEqual = true;
            }

            // The placeholder row gets rank count+1 and a score of "0".
            if (GameSetting.LstLeaderboadItems[idLevel].Count == 0 || !userIDEqual)
            {
                designUser("0", "You", GameSetting.AvataMe);
            }
        }
    }

    void designUser(string scoreDes, string textname, Sprite avata)
	{
		rank++;

        // Only the last space-separated word is shown; "You" stays "You".
        string[] words = textname.Split(' ');
        string lastName = words[words.Length - 1];


        newuserInfo = Instantiate (userInfo, transform);
		// Passing false keeps the prefab's local layout under LstItems.
		newuserInfo.transform.SetParent (LstItems, false);
		newuserInfo.transform.localScale = Vector3.one;
		newuserInfo.GetComponent<ItemLeader>().AssignValues(lastName, scoreDes, 
			"" + rank, avata);
	}

	public void localScoresbuttonGet()
	{
		if (ogscores.fbuserid.Length > 6)
		{
            GameSetting.isGetAllLevels = true;
			fbset.designNoLevels = fbset.totalNoLevels;
			fbset.designFromLevel = 1;
			fbset.lbRowfbusers = 4;
			leaderbAction = "get";
			andyfile.LoadPostBool ();
			if (ogscores.scoresToPost)
			{
				andyfile.LoadLocalMeScores ();
				leaderbAction = "post";
			}
			ogscores.OGScoresRead ();
		}
	}

	public void AskHeart()
	{
	}


	/// <summary>
	/// localScoresList is a flat list in which each entry is four items added in order: level,
	/// score, bonus, ticks. Table columns 1 to 4 read them back in that order.
	/// </summary>
	public void localScPost(string locallevel, int localscore, int localbonus)	
	{
		bool found = false;
		// nowTicks holds the ticks that are stored.
		Int64 nowTicks = DateTime.Now.Ticks;
        
        int noEntries = andyfunc.noItemsTable (localScoresList, 4);
		for (int i = 0; i < noEntries; i++)	
		{
			Int64 timeStampConvert = Convert.ToInt64(andyfunc.getTable (localScoresList, 4, i, 4));
			if (locallevel == (andyfunc.getTable (localScoresList, 4, i, 1) as string))	
			{
				found = true;
				// With timestamp on, a stored tick count later than now blocks the update. With it
				// off, only the score test applies. A level that appears twice has both entries
				// updated.
				if (timestamp && nowTicks >= timeStampConvert || !timestamp)
				{
					int storedScore = Convert.ToInt32(andyfunc.getTable (localScoresList, 4, i, 2));
					// Ties replace the entry, so a score equal to the stored one still refreshes
					// the bonus and the ticks.
					if (localscore >= storedScore)
					{
						// need to store the score and timestamp
						andyfunc.replaceTable(localScoresList, 4, i, 2, localscore);
						andyfunc.replaceTable(localScoresList, 4, i, 3, localbonus);
						andyfunc.replaceTable(localScoresList, 4, i, 4, nowTicks);
					}
				}
			}
		}	
		if(!found)	
		{
			localScoresList.Add (locallevel);
			localScoresList.Add (localscore);
			localScoresList.Add (localbonus);
			localScoresList.Add (nowTicks);
		}
		// The table is saved on every call, whether or not anything changed.
		andyfile.SaveLocalMeScores ();
	}
}
