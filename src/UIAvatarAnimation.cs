/*
 * While enabled, scales the object to 0.85 and back in an endless yoyo on unscaled time; disabling
 * restores the starting scale and kills the tween.
 */
using DG.Tweening;
using UnityEngine;

public class UIAvatarAnimation : MonoBehaviour
{
  private Tween tween;

  private void OnEnable()
  {

      this.tween = this.transform.DOScale(new Vector3(0.85f, 0.85f, 0.85f), 1f).SetUpdate(true).SetEase(Ease.OutQuad);
      this.tween.SetLoops<Tween>(-1, LoopType.Yoyo);

  }

  private void OnDisable()
  {
      this.tween.Rewind();
      this.tween.Kill();
  }
}
