using UnityEngine;

/// <summary>
/// The little bounce of a dish in the order bubble when the chef hands it over.
/// </summary>
public class HandEffect : MonoBehaviour
{
    public void OnPlayEffectFood()
    {
        LeanTween.scale(gameObject, Vector3.one * 1.3f, 0.15f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, Vector3.one, 0.15f);
        });
    }
}
