using DG.Tweening;
using UnityEngine;

/// <summary>
/// Pops a goal bubble in each time it is shown. LevelScreen hides it again.
/// </summary>
public class UIBubbleAnimation : MonoBehaviour
{
    void OnEnable()
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart3).SetEase(Ease.OutBack).SetUpdate(true);
    }
}
