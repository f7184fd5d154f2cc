// Stands in for the Facebook Open Graph scores kit's picture store (fbImagesGet): velnefenList2 is a
// two-column table (user id, Sprite) of the leaderboard users' pictures, filled by OGScores.
using System.Collections.Generic;
using UnityEngine;

public class fbImagesGet : MonoBehaviour
{
    public List<object> velnefenList2 = new List<object>();
}
