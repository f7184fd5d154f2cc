using UnityEngine;

/// <summary>
/// A chair of restaurant 1. A guest claims it by locking it on its way in, sits under its transform
/// and frees it when leaving.
/// </summary>
public class ChairObject : MonoBehaviour
{
    public bool IsLock;
    /// <summary>True while a guest sits here.</summary>
    public bool isNull;
    public TypePosChar TypePos;
    public CustomerObject ObjCustomerCurrent;
}
