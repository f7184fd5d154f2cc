/*
 * Repeatedly pops its object after timeDelay: scale up to 1.2 and back in 0.4s, hold for timeDie,
 * then start again.
 */
using UnityEngine;
using DG.Tweening;

public class PlayPoin : MonoBehaviour 
{
    public float timeDelay;
    public float timeDie;
    Tween tween;
    void Start()
    {   
        if(gameObject.activeSelf)
            Invoke("playNow",timeDelay);
    }
    private void playNow()
    {
        gameObject.SetActive(true);
        tween = gameObject.transform.DOScale(new Vector3 (1.2f, 1.2f, 1f), 0.2f).OnComplete(() => {
                gameObject.transform.DOScale(new Vector3 (1f, 1f, 1f), 0.2f).OnComplete(() => {
                // Scaling to the current size changes nothing, so this only waits timeDie before
                // the next pop.
                gameObject.transform.DOScale(new Vector3 (1f, 1f, 1f), timeDie).OnComplete(() => {
                    playNow();
                });
            });       
        });
    }
    private void OnDestroy()
    {
        tween.Kill();
    }
}
