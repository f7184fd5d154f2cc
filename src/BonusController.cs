using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A floating coin-change label ("-3"): it rises and removes itself after a second.
/// </summary>
public class BonusController : MonoBehaviour
{
    public Text textCoin;

    void Start()
    {
        LeanTween.moveLocal(gameObject, transform.localPosition + new Vector3(0, 60f, 0), 1f);
        Destroy(gameObject, 1f);
    }
}
