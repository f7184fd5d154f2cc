/*
 * On start, pulses the object to 1.1 scale and back over 0.4 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class ZoomStar : MonoBehaviour
{
    void Start()
    {
        gameObject.transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.2f).OnComplete(()=> { gameObject.transform.DOScale(Vector3.one, 0.2f).OnComplete(() => { 
        
    
        }); });
    }
}
