// Stands in for the Facebook Open Graph scores kit's reader (OGScores). Each user's scores are one OG
// object at the Graph path /<user>/<OG action type>, its text "<OGscoresID>:level:score:bonus:time:..."
// (as OGScoresPost writes it, in "source_token" or in the "object" definition's "og:title").
// OGScoresRead reads the player's ("me") and the friends' objects and pictures through FB.API (GET
// /me/friends, /<user>/<OG action type>, /<user>/picture), fills OGlistMeScores (level, score, bonus,
// time), listOrderLevel (user id, name, score, bonus, time, level, object path, place in the level; by
// level, best first), ogscoresId (the player's object path) and fbImagesGet's (user id, sprite) list,
// then goes on as LocalScores.leaderbAction says: "post" to OGScoresPost (creating the player's object
// when there is none yet), "get" to LoadAllFriendsInfo.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class OGScores : MonoBehaviour
{
    public string fbusermail;
    public string fbusername = "";
    public string ogscoresId = "";
    public string ogscoresIdSecondary = "";
    public bool scoresToPost;
    public bool regUseridOnRead;
    public List<object> OGlistMeScores = new List<object>();
    public List<object> listOrderLevel = new List<object>();

    public FacebookSettingsEditor fbset;
    public LocalScores localsScpt;
    public OGScoresPost ogscorespost;
    public LoadAllFriendsInfo loadallfriends;
    public fbImagesGet fbimagesget;

    /// <summary>The logged-in Facebook user's id; "" when logged out.</summary>
    public string fbuserid => FB.IsLoggedIn ? AccessToken.CurrentAccessToken.UserId : "";

    public void OGScoresRead()
    {
        StartCoroutine(Read());
    }

    IEnumerator Read()
    {
        var users = new List<(string path, string id, string name)> { ("me", fbuserid, fbusername) };
        IGraphResult answer = null;
        FB.API("/me/friends", HttpMethod.GET, r => answer = r);
        yield return new WaitUntil(() => answer != null);
        if (answer.Error == null)
            foreach (JToken friend in JObject.Parse(answer.RawResult)["data"]) users.Add(((string)friend["id"], (string)friend["id"], (string)friend["name"]));

        string prefix = fbset.OGscoresID + ":";
        var rows = new List<object[]>();
        OGlistMeScores = new List<object>();
        foreach (var user in users)
        {
            string objectPath = "/" + user.path + "/" + fbset.OGactionType;
            answer = null;
            FB.API(objectPath, HttpMethod.GET, r => answer = r);
            yield return new WaitUntil(() => answer != null);
            JObject scores = answer.Error == null ? JObject.Parse(answer.RawResult) : new JObject();
            string text = scores["object"] != null ? (string)JObject.Parse((string)scores["object"])["og:title"] : (string)scores["source_token"];
            if (text != null && text.StartsWith(prefix))
            {
                string[] cells = text.Substring(prefix.Length).Split(':');
                for (int i = 0; i + 3 < cells.Length; i += 4)
                {
                    rows.Add(new object[] { user.id, user.name, long.Parse(cells[i + 1]), long.Parse(cells[i + 2]), long.Parse(cells[i + 3]), cells[i], objectPath });
                    if (user.path == "me") OGlistMeScores.AddRange(new object[] { cells[i], long.Parse(cells[i + 1]), long.Parse(cells[i + 2]), long.Parse(cells[i + 3]) });
                }
                if (user.path == "me") ogscoresId = objectPath;
            }
            if (fbimagesget.velnefenList2.Contains(user.id)) continue;
            answer = null;
            FB.API("/" + user.path + "/picture?type=square&height=128&width=128", HttpMethod.GET, r => answer = r);
            yield return new WaitUntil(() => answer != null);
            if (answer.Error == null && answer.Texture != null)
            {
                Texture2D picture = answer.Texture;
                fbimagesget.velnefenList2.Add(user.id);
                fbimagesget.velnefenList2.Add(Sprite.Create(picture, new Rect(0, 0, picture.width, picture.height), new Vector2(0.5f, 0.5f)));
            }
        }

        listOrderLevel = new List<object>();
        foreach (var level in rows.GroupBy(row => int.Parse(((string)row[5]).Substring("level".Length))).OrderBy(g => g.Key))
        {
            int place = 0;
            foreach (object[] row in level.OrderByDescending(row => (long)row[2]))
            {
                listOrderLevel.AddRange(row);
                listOrderLevel.Add(++place);
            }
        }
        regUseridOnRead = false;

        if (localsScpt.leaderbAction != "post") loadallfriends.Init();
        else if (ogscoresId == "") ogscorespost.openPanel(localsScpt.localScoresList);
        else ogscorespost.postScores();
    }
}
