/*
 * Builds per-level leaderboard entries from a score table and stores them in
 * GameSetting.LstLeaderboadItems, keyed by level number. Init walks the table once for a range of
 * levels, keeping a running row cursor so each level resumes where the previous one stopped.
 * InitSingleLevel rebuilds only the entry for GameSetting.Num_Levels. Both look up each row's
 * avatar through getImagefrom. They share the cursor and scratch fields, so the two must not run
 * interleaved.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoadAllFriendsInfo : MonoBehaviour
{
    public FacebookSettingsEditor fbset;
    public VelnefenFunc andyfunc;
    public fbImagesGet fbimagesget;
    public OGScores ogscores;

    /// <summary>
    /// Holds the same list object as ogscores.listOrderLevel; it is read through andyfunc with a
    /// row width of 8.
    /// </summary>
    private List<object> scoresListPan;
    private int itemsperpage;
    private int rowVelnefenList;
    private int countVelnefenList;
    private int itemsAsk;
    private int pageno;
    private int tmax;
    private int tfrom;
    private int imax;
    private Sprite newfbuserImg;
    private Sprite retsprite;
    private String scoreDes;
    private String bonusDes;
    private String nameofuser;
    // Use this for initialization
    public void Init()
    {
        scoresListPan = ogscores.listOrderLevel;
        pageno = 1;
        itemsAsk = andyfunc.noItemsTable(scoresListPan, 8);
        // With pageno 1 the subtraction is 0, so itemsperpage equals the total row count and caps
        // how far the cursor may advance.
        itemsperpage = itemsAsk - ((pageno * 15) - 15);
        imax = 6;
        tmax = fbset.designNoLevels;      
        tfrom = fbset.designFromLevel - 1;
        // The cursor starts at -1 because it is incremented before each read, so the first row
        // read is row 0.
        countVelnefenList = -1;
        for (int i = tfrom; i < (tfrom + tmax); i++)
        {
            // A fresh list per level means each dictionary entry keeps its own list rather than
            // sharing one.
            GameSetting.LstLeaderboadDetail = new List<LeaderboadInfo>();
            for (int j = 0; j < imax; j++)
            {
                countVelnefenList++;
                if (countVelnefenList + 1 <= itemsperpage)
                {
                    // With pageno 1 this offset is 0, so the row is simply countVelnefenList.
                    rowVelnefenList = ((9 * pageno) - 9) + countVelnefenList;
                    // Column 6 holds a level tag compared elsewhere to "level"+N; getItem turns it
                    // into the row's level number.
                    String levelnoaskW = andyfunc.getTable(scoresListPan, 8, rowVelnefenList, 6).ToString();
                    int levelnoact = Convert.ToInt32(andyfunc.getItem(levelnoaskW, "level", 1));
                    // Example with rows at levels [1,1,2], levels 1–2 and 3 rows: level 1 takes
                    // rows 0 and 1, then row 2 (level 2) stops it; level 2 then takes row 2, and
                    // the cursor reaching 3 ends the walk.
                    if (levelnoact == i + 1)
                    {
                        newfbuserImg = getImagefrom(andyfunc.getTable(scoresListPan, 8, rowVelnefenList, 1) as String);
                        String objName = andyfunc.getTable(scoresListPan, 8, rowVelnefenList, 1).ToString();
                        scoreDes = andyfunc.getTable(scoresListPan, 8, rowVelnefenList, 3).ToString();
                        String name = andyfunc.getTable(scoresListPan, 8, rowVelnefenList, 2).ToString();

                        LeaderboadInfo objNew = new LeaderboadInfo();
                        objNew.ID = objName;
                        if (objName != GameSetting.userID)
                        {
                            objNew.Name = name;
                        }
                        else
                        {
                            objNew.Name = "You";
                        }
                        // Int32.Parse throws if the score column is not a whole number, which
                        // aborts the rest of the walk.
                        objNew.Score = Int32.Parse(scoreDes);
                        objNew.SprAvata = newfbuserImg;
                        GameSetting.LstLeaderboadDetail.Add(objNew);
                    }
                    else
                    {
                        if (levelnoact > (i + 1))
                        {
                            // Stepping the cursor back leaves this higher-level row unread, so the
                            // next level starts on it.
                            countVelnefenList--;
                            break;
                        }
                        else if (levelnoact < (i + 1))
                        {
                            // A row from an earlier level is skipped without using up one of this
                            // level's imax slots.
                            j--;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
            if (!GameSetting.LstLeaderboadItems.ContainsKey(i + 1))
            {
                GameSetting.LstLeaderboadItems[i + 1] = GameSetting.LstLeaderboadDetail;
            }
            else
            {
                GameSetting.LstLeaderboadItems[i + 1] = GameSetting.LstLeaderboadDetail;
            }
         }
        // The flags are set only after every level in the range has been stored.
        GameSetting.isLoadComplete = true;
        GameSetting.isGetAllLevels = false;
        if (GameSetting.isLoginFBLoad)
        {
            // This follow-up runs only when the load was started by a Facebook login, and the flag
            // is cleared so it runs once.
            LocalScores.instance.ScoresbuttonGet(GameSetting.Num_Levels);
            GameSetting.isLoginFBLoad = false;
        }
    }

    public void InitSingleLevel()
    {
        scoresListPan = ogscores.listOrderLevel;
        pageno = 1;
        itemsAsk = andyfunc.noItemsTable(scoresListPan, 8);
        itemsperpage = itemsAsk - ((pageno * 15) - 15);
        imax = 10;
        tmax = fbset.designNoLevels;
        tfrom = fbset.designFromLevel - 1;
        countVelnefenList = -1;

        GameSetting.LstLeaderboadDetail = new List<LeaderboadInfo>();
        int count = 0;
        // Counts rows tagged exactly "level"+Num_Levels; that count becomes imax, so the walk
        // collects no more entries than exist for this level.
        for (int j = 0; j < itemsAsk; j++)
        {
              
            if (andyfunc.getTable(scoresListPan, 8, j, 6) as String == "level"+GameSetting.Num_Levels)
            {
                count++;
            }
        }
        imax = count;
        // The cursor restarts at row 0, so rows of lower levels are skipped via j-- until this
        // level's rows are reached.
        for (int j = 0; j < imax; j++)
        {
            countVelnefenList++;
            if (countVelnefenList + 1 <= itemsperpage)
            {
                rowVelnefenList = ((9 * pageno) - 9) + countVelnefenList;
                String levelnoaskW = andyfunc.getTable(scoresListPan, 8, rowVelnefenList, 6).ToString();
                int levelnoact = Convert.ToInt32(andyfunc.getItem(levelnoaskW, "level", 1));                
                if (levelnoact == GameSetting.Num_Levels)
                {
                    newfbuserImg = getImagefrom(andyfunc.getTable(scoresListPan, 8, rowVelnefenList, 1) as String);
                    String objName = andyfunc.getTable(scoresListPan, 8, rowVelnefenList, 1).ToString();
                    scoreDes = andyfunc.getTable(scoresListPan, 8, rowVelnefenList, 3).ToString();
                    String name = andyfunc.getTable(scoresListPan, 8, rowVelnefenList, 2).ToString();

                    LeaderboadInfo objNew = new LeaderboadInfo();
                    objNew.ID = objName;                   
                    if (objName != GameSetting.userID)
                    {
                        objNew.Name = name;
                    }
                    else
                    {
                        objNew.Name = "You";
                    }
                    objNew.Score = Int32.Parse(scoreDes);
                    objNew.SprAvata = newfbuserImg;
                    GameSetting.LstLeaderboadDetail.Add(objNew);
                }
                else
                {
                    if (levelnoact > GameSetting.Num_Levels)
                    {
                        countVelnefenList--;
                        break;
                    }
                    else if (levelnoact < GameSetting.Num_Levels)
                    {
                        j--;
                    }
                }
            }
            else
            {
                break;
            }
        }

        // Always overwrites any earlier entry for this level.
        GameSetting.LstLeaderboadItems[GameSetting.Num_Levels] = GameSetting.LstLeaderboadDetail;
    }

    /// <summary>
    /// Scans every avatar row rather than stopping at the first hit, so the last matching row wins.
    /// It returns null when the id is absent, and that null is stored as the entry's sprite.
    /// </summary>
    private Sprite getImagefrom(string userid)
    {
        retsprite = null;
        int levelno = andyfunc.noItemsTable(fbimagesget.velnefenList2, 2);
        for (int i = 0; i < (levelno); i++)
        {
            if (userid == andyfunc.getTable(fbimagesget.velnefenList2, 2, i, 1) as String)
            {
                retsprite = andyfunc.getTable(fbimagesget.velnefenList2, 2, i, 2) as Sprite;
            }
        }
        return retsprite;
    }
}
