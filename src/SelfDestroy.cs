using UnityEngine;

/// <summary>
/// A one-shot effect: it hides itself TimeLife seconds after each activation, so it can be shown
/// again.
/// </summary>
public class SelfDestroy : MonoBehaviour
{
    public float TimeLife = 1.5f;

    void OnEnable()
    {
        Invoke("Hide", TimeLife);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
