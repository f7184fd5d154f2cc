using UnityEngine;

/// <summary>
/// The network check of the game's "no internet" popups.
/// </summary>
public static class SkeletonIRVExample
{
    public static bool HasInternet()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
