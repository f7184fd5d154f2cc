using UnityEngine;

/// <summary>
/// No-internet notice, made from a prefab under the map's canvas. OK destroys it.
/// </summary>
public class UINoInternetHandle : UIPopupHandle
{
    /// <summary>
    /// Marks a notice from a restaurant download, which shows the download line.
    /// </summary>
    public bool isDownloadBundle;
    public GameObject objDownloadBundle;

    void OnEnable()
    {
        ShowPopup();
    }

    /// <summary>
    /// The flag is set after Instantiate, which may already have run OnEnable, so it is read here.
    /// </summary>
    void Start()
    {
        objDownloadBundle.SetActive(isDownloadBundle);
    }

    public void OnClickOK()
    {
        ClosePopup(() =>
        {
            Destroy(gameObject);
        });
    }
}
