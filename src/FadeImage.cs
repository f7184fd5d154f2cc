/*
 * At start, snaps the Image to half alpha, then fades it opaque over 0.7s.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeImage : MonoBehaviour
{
   Image img;
    void Awake()
    {
        img=GetComponent<Image>();
    }
    void Start()
    {
        img.DOFade(0.5f,0);
		img.DOFade(1f,.7f);
    }
}
