using DG.Tweening;
using UnityEngine;

/// <summary>
/// Entry animation of a shop item: it pops in when its tab opens and bounces when the extra row
/// slides in.
/// </summary>
public class StartAnimator : MonoBehaviour
{
    public void OnPlayAnim()
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true);
    }

    public void OnPlayAnimMore()
    {
        transform.DOScale(GameSupport.GameSupportUI.startScale11, GameSupport.GameSupportUI.timeStart15).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart15).SetUpdate(true);
        });
    }
}
