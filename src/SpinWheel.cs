/// <summary>
/// Spin wheel popup of the map.
/// </summary>
public class SpinWheel : UIPopupHandle
{
    /// <summary>
    /// Set only while the wheel is shown.
    /// </summary>
    public static SpinWheel Instance;

    void OnEnable()
    {
        Instance = this;
        ShowPopup();
    }

    void OnDisable()
    {
        Instance = null;
    }
}
