using UnityEngine;

/// <summary>
/// The click-effect pool a tap target can hold. No member of it is used by the game.
/// </summary>
public class VVClickEffectPool : MonoBehaviour
{
}
