/*
 * Merges locally stored score rows into the rows read from Facebook, saves the merged list, and
 * posts it as an Open Graph object to the scores id. If the panel permission flag is set, it then
 * posts the same data to a secondary id. Both score lists are flat lists with four values per
 * entry, and listToString turns them into one colon-separated string for "og:title". Every post
 * goes through the scoreFBupdate coroutine, which retries and then hands back the raw response, or
 * null on failure. The caller then records the outcome and always triggers OGScoresRead to
 * refresh.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;

public class OGScoresPost : MonoBehaviour {
    public VelnefenFunc andyfunc;
    public FacebookSettingsEditor fbset;
    public OGScores ogscores;
    public LocalScores localsScpt;
    public GameObject primecontainer;
    public VelnefenFile andyfile;
    string ogresults;
    string gamelocal_scores;
    int postAttempts;
    public bool failedToPost;
    public GameObject panelButtons;
    List<object> listcreate;
    bool simultupdatescores;

    void Start() {
        // *** update scores a second object for backup ***
        if (fbset.panelPermAllGameUsers) {
            // Read once at start-up, so later changes to panelPermAllGameUsers have no effect on
            // whether postScores makes the second post.
            simultupdatescores = true;
        } else {
            simultupdatescores = false;
        }
    }
    
    public void postScores() {
        bool idFound = false;
        // check items in local list with items in fb list
        int localCount = andyfunc.noItemsTable(localsScpt.localScoresList, 4);
        for (int i = 0; i < localCount; i++) {
            // Recounted for every local row, so a row appended for an earlier local entry can
            // match a later local entry with the same first value and be updated instead of added
            // twice.
            int fbCount = andyfunc.noItemsTable(ogscores.OGlistMeScores, 4);
            for (int j = 0; j < fbCount; j++) {
                // Reset on each candidate, so after the inner loop idFound is true only if the
                // match broke out of it.
                idFound = false;
                if (andyfunc.getTable(localsScpt.localScoresList, 4, i, 1) as string == andyfunc.getTable(ogscores.OGlistMeScores, 4, j, 1) as string) {
                    idFound = true;
                    // *** replace fb listArr with local ***
                    // check timestamp of device with fb timestamp - newer device is replacing fb
                    long dt1 = Convert.ToInt64((andyfunc.getTable(localsScpt.localScoresList, 4, i, 4)));
                    long dt2 = Convert.ToInt64((andyfunc.getTable(ogscores.OGlistMeScores, 4, j, 4)));
                    // compare device scores (slot2) with fb scores
                    long ls1 = Convert.ToInt64((andyfunc.getTable(localsScpt.localScoresList, 4, i, 2)));
                    long ls2 = Convert.ToInt64((andyfunc.getTable(ogscores.OGlistMeScores, 4, j, 2)));
                    // With both flags true, a local row with timestamp 200 and score 50 overwrites
                    // a Facebook row with 100 and 40. With a local score of 30 the Facebook row
                    // stays. Turning a flag off skips that check.
                    if ((dt1 > dt2 && localsScpt.timestamp == true) || localsScpt.timestamp == false) {
                        if ((ls1 >= ls2 && localsScpt.keephighest == true) || localsScpt.keephighest == false) {
                            andyfunc.replaceTable(ogscores.OGlistMeScores, 4, j, 2, andyfunc.getTable(localsScpt.localScoresList, 4, i, 2));
                            andyfunc.replaceTable(ogscores.OGlistMeScores, 4, j, 3, andyfunc.getTable(localsScpt.localScoresList, 4, i, 3));
                            andyfunc.replaceTable(ogscores.OGlistMeScores, 4, j, 4, andyfunc.getTable(localsScpt.localScoresList, 4, i, 4));
                        }
                    }
                    // Stops at the first row with the same first value, so later duplicates in the
                    // Facebook list are never updated.
                    break;
                }
            }
            // Unmatched local rows are appended whole as four new values, so the list keeps its
            // four-per-entry layout.
            if (idFound == false) { // *** add local items to fb list ***
                ogscores.OGlistMeScores.Add(andyfunc.getTable(localsScpt.localScoresList, 4, i, 1));
                ogscores.OGlistMeScores.Add(andyfunc.getTable(localsScpt.localScoresList, 4, i, 2));
                ogscores.OGlistMeScores.Add(andyfunc.getTable(localsScpt.localScoresList, 4, i, 3));
                ogscores.OGlistMeScores.Add(andyfunc.getTable(localsScpt.localScoresList, 4, i, 4));
            }
        }
        // convert fb listArr into string to post
        gamelocal_scores = listToString(ogscores.OGlistMeScores, 4);
        // *** update local list with fb list ***
        localsScpt.localScoresList = ogscores.OGlistMeScores;
        // save dataArr to file.
        andyfile.SaveLocalMeScores();

        // post to FB
        Dictionary<string, string> dictOGobj;
        dictOGobj = new Dictionary<string, string>() {
            { "fb:app_id", fbset.fbAppID },
            { "og:type", fbset.OGobjectType},
            { "og:title",  gamelocal_scores}
        };
        string objDefine = andyfunc.dictToOGobj(dictOGobj);
        // define the OG action fields
        Dictionary<string, string> actionCreate = new Dictionary<string, string>();
        actionCreate.Add("no_feed_story", "true");
        // The first post carries either the object definition or the raw score string. Which one
        // is set by allGameUsers.
        if (fbset.allGameUsers) {
            actionCreate.Add("object", objDefine);
        } else {
            actionCreate.Add("source_token", gamelocal_scores);
        }
        string updateScoresFb = ogscores.ogscoresId;
        postAttempts = 0;
        StartCoroutine(scoreFBupdate(updateScoresFb, actionCreate,(myReturnValue) => {
            ogresults = myReturnValue;
            if (ogresults == null) {
                failedToPost = true;
                localsScpt.leaderbAction = "get";
                ogscores.OGScoresRead();
            } else if (simultupdatescores == true) {
                updateScoresFb = ogscores.ogscoresIdSecondary;
                if (!fbset.allGameUsers) {
                    // The same dictionary is reused, so this adds the field the first post lacked.
                    // The secondary post therefore carries both "object" and "source_token".
                    actionCreate["object"] = objDefine;
                } else {
                    actionCreate["source_token"] = gamelocal_scores;
                }
                StartCoroutine(scoreFBupdate(updateScoresFb, actionCreate, (myReturnValue2) => {
                    ogresults = myReturnValue2;
                    if (ogresults == null) {
                        failedToPost = true;
                        localsScpt.leaderbAction = "get";
                        ogscores.OGScoresRead();
                    } else {
                        failedToPost = false;
                        localsScpt.leaderbAction = "get";
                        ogscores.scoresToPost = false;
                        andyfile.SavePostBool();
                        ogscores.OGScoresRead();
                    } 
                }));
            } else {
                failedToPost = false;
                localsScpt.leaderbAction = "get";
                ogscores.scoresToPost = false;
                andyfile.SavePostBool();
                ogscores.OGScoresRead();
            }
        }));
    }

    /// <summary>
    /// Posts to the given graph path until a response counts as success or the error limit ends the
    /// loop. It then passes the raw result, or null, to the callback once.
    /// </summary>
    IEnumerator scoreFBupdate(string updateScoresFb, Dictionary<string, string> dictionAction, Action<string> callback) {
        // *** if error then repeat function 5 times maximum ***
        bool callarrived;
        string resulterror = null;
        string resultCall = null;
        bool loopFb = true;
        while (loopFb == true) {
            resulterror = null;
            resultCall = null;
            callarrived = false;
            FB.API(
                updateScoresFb,
                HttpMethod.POST,
                delegate (IGraphResult result) {
                    resulterror = result.Error;
                    resultCall = result.RawResult;
                    callarrived = true;
                    // Counts every response, successful or not. Errors are checked against this
                    // combined count.
                    postAttempts++;
                    if (resultCall != null) {
                        // Success needs a null error and a raw body that contains either a quoted
                        // "id" key or the word success.
                        if ((resultCall.Contains("\"id\"") || resultCall.Contains("success")) && resulterror == null) {
                            loopFb = false;
                            return;
                        }
                    }
                    // The retry count lives in the postAttempts field and is not local, so it must be
                    // reset before each post starts. After the fourth response that carries an
                    // error, the loop stops and resultCall is cleared, which makes the callback
                    // receive null.
                    if (postAttempts >= 4 && resulterror != null) {
                        resultCall = null;
                        loopFb = false;
                    }
                }
             , dictionAction
            );
            // Holds the coroutine until the Graph callback has run, so only one request is in
            // flight at a time.
            yield return new WaitUntil(() => callarrived == true);
            // Waits one frame before the next attempt. A response with no error that lacks both
            // success markers is posted again, and the attempt count does not stop it.
            yield return new WaitForSeconds(0);
        }
        yield return null;
        callback(resultCall);
    }

    public void createScores() {
        string OGscoresName;
        if (fbset.allGameUsers) {
            // This string is the search key that jsonParseTo looks for in the response to find the
            // new scores object's id.
            OGscoresName = "\"title\":\"" + fbset.OGscoresID + ":"; // coded for two posts on wall per day
        } else {
            OGscoresName = "\"source_token\":\"" + fbset.OGscoresID + ":"; // coded for two posts on wall per day
        }
        // *** convert createlist into string ***
        gamelocal_scores = listToString(listcreate, 4);
        // *** init user scores ***
        Dictionary<string, string> dictOGobj;
        dictOGobj = new Dictionary<string, string>() {
            { "fb:app_id", fbset.fbAppID },
            { "og:type", fbset.OGobjectType},
            { "og:title",  gamelocal_scores}
        };
        string objDefine = andyfunc.dictToOGobj(dictOGobj);
        Dictionary<string, string> actionArr = new Dictionary<string, string>();
        actionArr.Add("no_feed_story", "true");
        // The key is whatever value OGobjectType holds, not a fixed field name.
        actionArr[fbset.OGobjectType] = objDefine;
        actionArr["source_token"] = gamelocal_scores;
        // Creation posts an action to the signed-in user's edge, while postScores updates the
        // existing object by its id.
        string res1 = "/me/" + fbset.OGactionType;
        postAttempts = 0;
        StartCoroutine(scoreFBupdate(res1, actionArr,(myReturnValue) => {
            ogresults = myReturnValue;
            if (ogresults == null) {
                failedToPost = true;
                localsScpt.leaderbAction = "get";
                ogscores.OGScoresRead();
            } else {
                failedToPost = false;
                localsScpt.leaderbAction = "get";
                ogscores.scoresToPost = false;
                andyfile.SavePostBool();
                if (fbset.allGameUsers) {
                    // The id read from the response replaces ogscoresId, which later postScores
                    // calls use as their graph path.
                    ogscores.ogscoresId = andyfunc.jsonParseTo(ogresults, "backfind", OGscoresName, 1, string.Empty, 0, "\"id\"", 1);
                } else {
                    ogscores.ogscoresId = andyfunc.jsonParseTo(ogresults, string.Empty, OGscoresName, 1, string.Empty, 0, "\"id\"", 1);
                }
                if (fbset.allGameUsers) {
                    // Set only for all-users mode, and just before the read that uses it.
                    ogscores.regUseridOnRead = true;
                    ogscores.OGScoresRead();
                } else {
                    ogscores.OGScoresRead();
                }
            } 
        }));
    }

    public void openPanel(List<object> listcreate2) {
        // createScores reads this field, so it must be set first. Calling createScores without it
        // passes null to listToString.
        listcreate = listcreate2;
        createScores();
    }

    /// <summary>
    /// With OGscoresID "S" and one row ("a",10,2,500), this returns "S:a:10:2:500:". When email is
    /// included and known, the mail, user id and name come right after the prefix. Every value ends
    /// with a colon.
    /// </summary>
    public string listToString(List<object> listConv, int noCols) {
        string scoresText = fbset.OGscoresID + ":";
        if (ogscores.fbusermail != null && fbset.incorpemail == true) {
            scoresText = fbset.OGscoresID + ":" + ogscores.fbusermail + ":" + ogscores.fbuserid + ":" + ogscores.fbusername + ":";
        }
        // The row count always uses four columns, whatever noCols is, while the reads use noCols.
        // A null value in any column makes ToString throw.
        for (int i = 0; i < andyfunc.noItemsTable(listConv, 4); i++) {
            string tablenam = andyfunc.getTable(listConv, noCols, i, 1).ToString();
            string tablescore = andyfunc.getTable(listConv, noCols, i, 2).ToString();
            string tablelevel = andyfunc.getTable(listConv, noCols, i, 3).ToString();
            string tablets = andyfunc.getTable(listConv, noCols, i, 4).ToString();
            scoresText = scoresText + tablenam + ":" + tablescore + ":" + tablelevel + ":" + tablets + ":";
        }
        return scoresText;
    }
}
