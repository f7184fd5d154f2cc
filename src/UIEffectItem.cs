using UnityEngine;

/// <summary>
/// The squash-and-stretch of a kitchen item: when it is tapped, revealed, refilled or upgraded.
/// </summary>
public class UIEffectItem : MonoBehaviour
{
    Vector3 _scale = Vector3.one;

    void Awake()
    {
        _scale = transform.localScale;
    }

    public void OnPlayEffect()
    {
        Bounce(1.15f);
    }

    public void OnPlayEffect1()
    {
        Bounce(1.3f);
    }

    public void PlayEffect()
    {
        Bounce(1.15f);
    }

    public void OnPlayEffectCola()
    {
        Bounce(1.1f);
    }

    public void OnPlayEffectUpgrade()
    {
        Bounce(1.3f);
    }

    void Bounce(float size)
    {
        LeanTween.scale(gameObject, new Vector3(_scale.x * size, _scale.y * (2f - size), 1f), 0.1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, _scale, 0.1f);
        });
    }
}
