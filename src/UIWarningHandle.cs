using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Short note on the map, such as a booster's unlock level, placed by UIMapHandle beside what it
/// is about.
/// </summary>
public class UIWarningHandle : MonoBehaviour
{
    public Text txtContent;

    public void OnSetText(string content)
    {
        txtContent.text = content;
    }
}
