using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Short note on the map, such as a booster's unlock level, placed by UIMapHandle beside what it
/// is about. It hides itself two seconds after its last text.
/// </summary>
public class UIWarningHandle : MonoBehaviour
{
    public Text txtContent;

    public void OnSetText(string content)
    {
        txtContent.text = content;
        CancelInvoke(nameof(Hide));
        Invoke(nameof(Hide), 2f);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
