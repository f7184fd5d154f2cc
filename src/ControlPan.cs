using UnityEngine;

/// <summary>
/// The two cooking slots of a pan, each a clock that is off while the slot is empty.
/// </summary>
public class ControlPan : MonoBehaviour
{
    public ClockManage[] LstClock;
}
