using UnityEngine;

/// <summary>
/// First-run privacy policy. Accepting it records the first interaction, so later runs skip it, and
/// goes on with the start-up as EasyDownloaderExample does on those runs.
/// </summary>
public class PolycyControl : UIPopupHandle
{
    /// <summary>
    /// Set when the data step has already finished, so accepting goes on at once.
    /// </summary>
    public bool isDBDone;

    void OnEnable()
    {
        ShowPopup();
    }

    public void OnClickAccept()
    {
        // EasyDownloaderExample.Start checks only that the key exists.
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.Save();
        ClosePopup();
        if (isDBDone)
        {
            DataController.Instance.CheckOpenTestButton();
            DataController.Instance.CheckUpdateVersion();
        }
    }
}
