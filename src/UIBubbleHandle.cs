/*
 * Pops the object from zero to full size once at Start, with an OutBack overshoot on unscaled
 * time.
 */
using DG.Tweening;
using UnityEngine;

public class UIBubbleHandle : MonoBehaviour
{
    public float timeTween = 0.6f;

    void Start()
    {
        transform.localScale = Vector3.zero;
        OnPlayEffect();
    }

    void OnPlayEffect()
    {
        transform.DOScale(Vector3.one, timeTween).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(() =>
        {
        });
    }
}
