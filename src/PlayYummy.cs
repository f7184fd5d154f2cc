using UnityEngine;

/// <summary>
/// The "Yummy" pop over a seat when its guest is pleased; it hides itself after its show time.
/// </summary>
public class PlayYummy : MonoBehaviour
{
    public float TimeShow = 1.2f;

    public void PlayAnim()
    {
        transform.localScale = Vector3.zero;
        LeanTween.scale(gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutQuad);
        CancelInvoke("Hide");
        Invoke("Hide", TimeShow);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
