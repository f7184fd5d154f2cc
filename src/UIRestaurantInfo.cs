/*
 * Shows a popup with a restaurant's name, picture and unlock level, opening and closing it with
 * DOTween scale and fade animations. Enabling the object replays the open animation, and OnSetData
 * fills in the texts and the image. The OK button closes it, scrolls the level map and destroys
 * it, while ClosedPopup only deactivates it, so a later enable opens it again.
 */
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class UIRestaurantInfo : MonoBehaviour
{
    public Image imgBlack;
    public Text txtRestaurant, txtContent;
    public Image imgRestaurant;

    public Button btnOK;

    void OnEnable()
    {
        // Resets position, scale and overlay alpha on each enable so the animation always starts
        // from the same state.
        transform.localPosition = new Vector2(0, -40);
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        // SetUpdate(true) runs the tweens on unscaled time, so they play even while Time.timeScale
        // is 0.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }


    void Start()
    {
        btnOK.onClick.AddListener(new UnityEngine.Events.UnityAction(OnClickOKButton));
    }


    void OnClickOKButton()
    {
        AudioManage.instance.PlayButtonClick();

        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            // The map scroll and destroy wait until the shrink tween has finished.
            ManageLevel.Instance.OnScrollToTarget();
            Destroy(this.gameObject);
        });
    }

    public void OnSetData(int id)
    {
        // Only ids 2 to 4 are handled, and each appends its unlock level to the translated text.
        // Any other id leaves the texts and image unchanged.
        switch (id)
        {
            case 2:
                txtRestaurant.text = "BBQ";
                imgRestaurant.sprite = ResoureMapHandle.Instance.spriteBBQ;
                txtContent.text = LocalizationManager.GetTranslation("Unlockatlevel", true, 0, true, false, null, null) + " 31";
                break;
            case 3:
                txtRestaurant.text = "Seafood";
                imgRestaurant.sprite = ResoureMapHandle.Instance.spriteSeafoodRes;
                txtContent.text = LocalizationManager.GetTranslation("Unlockatlevel", true, 0, true, false, null, null) + " 71";
                break;
            case 4:
                txtRestaurant.text = "Steak House";
                imgRestaurant.sprite = ResoureMapHandle.Instance.spriteSteakHouse;
                txtContent.text = LocalizationManager.GetTranslation("Unlockatlevel", true, 0, true, false, null, null) + " 111";
                break;
        }
    }

    public void ClosedPopup()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            // Deactivates the popup instead of destroying it, so OnEnable replays the opening when
            // it is shown again.
            this.gameObject.SetActive(false);
        });
    }
}
