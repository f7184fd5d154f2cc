using UnityEngine;

/// <summary>
/// One row of a level's friends leaderboard: the player's Facebook id, name, score and avatar.
/// </summary>
public class LeaderboadInfo
{
    public string ID;
    public string Name;
    public int Score;
    public Sprite SprAvata;
}
