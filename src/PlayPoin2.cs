/*
 * Loops a three-dot pop sequence: OnEnable hides all dots, Start begins with poin1, and each step
 * shows and pops one dot then Invokes the next 0.3s later, ending with DeActiveAll, which restarts
 * poin1. One cycle lasts 1.2s, and each 0.4s pop is still running when the next dot appears.
 */
using UnityEngine;
using DG.Tweening;

public class PlayPoin2 : MonoBehaviour 
{
    public GameObject poin1;
    public GameObject poin2;
    public GameObject poin3;
    Tween tween1;
    Tween tween2;
    Tween tween3;

    private void OnEnable()
    {
        poin1.SetActive(false);
        poin2.SetActive(false);
        poin3.SetActive(false);
    }
    void Start()
    {
        // The loop starts only when poin1 is assigned.
        if(poin1)
        {  
            playPoin1();       
        }
    }   
    public void playPoin1()
    {
        poin1.SetActive(true);
        tween1 = poin1.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).OnComplete(() => {
            poin1.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() => { });
        });
        Invoke("playPoin2",0.3f);
    }
    public void playPoin2()
    {
        poin2.SetActive(true);
         tween2 = poin2.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).OnComplete(() => {
            poin2.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() => { });
        });
        Invoke("playPoin3",0.3f);
    }
    public void playPoin3()
    {
        poin3.SetActive(true);
        tween3 = poin3.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.2f).OnComplete(() => {
            poin3.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() => { });
        });
        Invoke("DeActiveAll",0.3f);
    }
    public void DeActiveAll()
    {
        poin1.SetActive(false);
        poin2.SetActive(false);
        poin3.SetActive(false);    
        Invoke("playPoin1",0.3f);
    }
    /// <summary>
    /// Each stored tween is only a dot's first scale phase, so these kills stop just that phase.
    /// </summary>
    private void OnDestroy()
    {
        tween1.Kill();
        tween2.Kill();
        tween3.Kill();
    }
}
