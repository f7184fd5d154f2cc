/*
 * Plays a popup animation each time the object is enabled: collapse to zero, grow to 0.9 at a set
 * position, then after a second shrink away and deactivate. All tweens run on unscaled time via
 * SetUpdate(true).
 */
using DG.Tweening;
using UnityEngine;

public class ComingSoonLanguage : MonoBehaviour
{
    private void OnEnable()
    {
        Runtween();
    }

    void hide()
    {
        transform.DOLocalMove(new Vector3(252f,-158f,0), 0.4f).SetUpdate(true).SetEase(Ease.OutQuad);
        transform.DOScale(new Vector3(0f, 0f, 1f), 0.4f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            // Deactivating lets the next enable replay the whole sequence.
            gameObject.SetActive(false);
        });
    }

    void Runtween()
    {
        // move out
        transform.DOScale(new Vector3(0f, 0f, 1f), 0.2f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            // move in
            transform.DOLocalMove(new Vector3(346f,-90f,0), 0.4f).SetUpdate(true).SetEase(Ease.OutQuad);
            transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.4f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() => {
                // Invoke finds hide by its name string, so renaming hide breaks this call.
                Invoke("hide", 1f);
            });
        });
    }
}
