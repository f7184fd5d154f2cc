using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Open and close animation shared by this game's popups: a two-stage pop-in over a backdrop that
/// fades in, and a shrink after which the popup is deactivated. The tweens run on unscaled time,
/// so they play while the game is paused.
/// </summary>
public class UIPopupHandle : MonoBehaviour
{
    public Image imgBlack;

    /// <summary>
    /// Scale and backdrop alpha are reset first, so a popup shown again starts from zero and not
    /// from the scale it closed at.
    /// </summary>
    protected void ShowPopup()
    {
        if (AudioManage.instance)
            AudioManage.instance.PlaySoundSlide();
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    /// <summary>
    /// onClosed runs after the popup is deactivated, so it sees OnDisable's changes.
    /// </summary>
    protected void ClosePopup(System.Action onClosed = null)
    {
        if (AudioManage.instance)
            AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
            if (onClosed != null)
            {
                onClosed();
            }
        });
    }
}
