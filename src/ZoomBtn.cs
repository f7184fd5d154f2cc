/*
 * Pulses the object between scale 1.05 and 1 every half second while enabled, restarting on each
 * enable.
 */
using UnityEngine;
using DG.Tweening;

public class ZoomBtn : MonoBehaviour
{
    Tween tween;
    private void OnEnable()
    {   
        playBtn();
    }
    public void playBtn()
    {
        if (tween != null) tween.Kill();
        // SetUpdate(true) keeps the pulse running when Time.timeScale is zero; tween always holds
        // the current phase so KillZoom stops it.
        tween = gameObject.transform.DOScale(new Vector3(1.05f, 1.05f, 1f), 0.5f).SetUpdate(true).OnComplete(() => {
            tween = gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetUpdate(true).OnComplete(() => {
                playBtn();
            });
        });
    }
    private void OnDestroy()
    {
        tween.Kill();
    }
    public void KillZoom()
    {
        tween.Kill();
    }
}
