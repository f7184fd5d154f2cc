/*
 * Scale-pulse animations for this object, run with LeanTween. OnPlayEffect1 pops in from zero,
 * OnPlayEffect2 dips small and then pops, OnPlayEffect3 loops a pulse, and StopEffect cancels
 * whatever tweens are running on the object.
 */
using UnityEngine;

public class ClockEffect : MonoBehaviour
{
    public void OnPlayEffect1()
    {
        // Starting from zero makes the object grow in from nothing, overshoot to 0.65 and settle
        // at 0.6, taking 0.2 s in all.
        transform.localScale = Vector3.zero;
        LeanTween.scale(gameObject, new Vector3(0.65f, 0.65f, 0.65f), 0.1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(0.6f, 0.6f, 0.6f), 0.1f).setOnComplete(() =>
            {
            });
        });
    }

    public void OnPlayEffect2()
    {
        LeanTween.scale(gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.08f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(0.65f, 0.65f, 0.65f), 0.15f).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector3(0.6f, 0.6f, 0.6f), 0.15f).setOnComplete(() =>
                {
                });
            });
        });
    }

    public void OnPlayEffect3()
    {
        LeanTween.scale(gameObject, new Vector3(0.65f, 0.65f, 0.65f), 0.1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(0.55f, 0.55f, 0.55f), 0.1f).setOnComplete(() =>
            {
                // Each cycle of 0.65 then 0.55 starts again only while activeSelf is true;
                // StopEffect cancels it at once.
                if (gameObject.activeSelf)
                {
                    OnPlayEffect3();
                }
            });
        });
    }

    public void StopEffect()
    {
        LeanTween.cancel(gameObject);
    }
}
