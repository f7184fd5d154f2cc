using UnityEngine;

/// <summary>
/// Pause menu of a level, held by UIGamePlayHandle. No member of it is used by the game.
/// </summary>
public class PauseGameControll : MonoBehaviour
{
}
