// Stands in for the Facebook Open Graph scores kit's local files (VelnefenFile): the player's own scores
// table (LocalScores.localScoresList: level, score, bonus, time rows) and the "scores still to post"
// flag (OGScores.scoresToPost), each kept in a file in persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public class VelnefenFile : MonoBehaviour
{
    public LocalScores localsScpt;
    public OGScores ogscores;

    static string MeScoresPath => Path.Combine(Application.persistentDataPath, "ogMeScores.json");
    static string PostBoolPath => Path.Combine(Application.persistentDataPath, "ogPostBool.txt");

    /// <summary>Without a saved file the table stays as it is.</summary>
    public void LoadLocalMeScores()
    {
        if (File.Exists(MeScoresPath)) localsScpt.localScoresList = JsonConvert.DeserializeObject<List<object>>(File.ReadAllText(MeScoresPath));
    }

    public void SaveLocalMeScores()
    {
        File.WriteAllText(MeScoresPath, JsonConvert.SerializeObject(localsScpt.localScoresList));
    }

    public void LoadPostBool()
    {
        if (File.Exists(PostBoolPath)) ogscores.scoresToPost = bool.Parse(File.ReadAllText(PostBoolPath));
    }

    public void SavePostBool()
    {
        File.WriteAllText(PostBoolPath, ogscores.scoresToPost.ToString());
    }
}
