using UnityEngine;

/// <summary>
/// In-level popup held by UIGamePlayHandle. No member of it is used by the game.
/// </summary>
public class PopupPause : MonoBehaviour
{
}
