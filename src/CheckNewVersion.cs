/*
 * Shows a popup with a title, scrollable text and one or two buttons, scaling it in on enable and
 * out on dismissal. OnEnable plays the entrance animation and scrolls the text to the bottom, and
 * ShowInfo sets the texts and the buttons. OnClick opens a link when online or spawns a
 * no-internet warning otherwise. ClickLater hides the popup and calls
 * DataController.Instance.StartGame.
 */
using DG.Tweening;
using GameSupport;
using I2.Loc;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CheckNewVersion : MonoBehaviour
{
    [SerializeField]
    private Image imgBlack;
    [SerializeField]
    private Text Title;
    [SerializeField]
    private Text txtContent;
    [SerializeField]
    private GameObject btnOK;
    [SerializeField]
    private GameObject btnLater;
    [SerializeField]
    private ScrollRect scrollContent;
    public GameObject fadeLoading;
    public ProcessLoading _loading;

    void OnEnable()
    {
        ShowMoreGame();
        StartCoroutine(OnResetScroll());
    }

    public void ShowInfo(string title, string content, string button)
    {
        Title.text = title;
        txtContent.text = content;
        // Only the exact, case-sensitive string "YES" hides the later button; any other value,
        // null included, shows both buttons.
        if(string.Compare(button, "YES") == 0)
        {
            btnOK.SetActive(true);
            btnLater.SetActive(false);
        }
        else
        {
            btnOK.SetActive(true);
            btnLater.SetActive(true);
        }
    }

    IEnumerator OnResetScroll()
    {
        // Waits until the end of the frame before setting 0, which is the bottom of ScrollRect's
        // normalized range.
        yield return new WaitForEndOfFrame();
        scrollContent.verticalNormalizedPosition = 0;
    }

    /// <summary>
    /// Complete hiding. Deactivates the popup.
    /// </summary>
    void HideComplete()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the more game.
    /// </summary>
	public void HideMoregame()
    {
        if(AudioManage.instance)
        {
            AudioManage.instance.Music.Stop();
            AudioManage.instance.PlaySoundSlide();
        }
        // Overlay disappears at once, then the panel shrinks to endScale and deactivates when the
        // tween ends. SetUpdate(true) lets the tween run even while Time.timeScale is 0.
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }

    /// <summary>
    /// Shows the more game.
    /// </summary>
    public void ShowMoreGame()
    {
        if(AudioManage.instance)
            AudioManage.instance.PlaySoundSlide();
        // Starts at zero scale with a transparent overlay, grows to startScale with an overshoot,
        // then settles to realScale while the overlay fades to fadeAmount.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(()=> {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    public void OnClick()
    {
        if(SkeletonIRVExample.HasInternet())
        {
            Application.OpenURL("http://onelink.to/csc_hc");
        }
        else
        {
            GameObject popup = Instantiate(Resources.Load("Prefabs/UI/UINoInternetWarning")) as GameObject;
            // Parented under the object named Canvas. Scale and position are reset afterwards
            // because assigning a parent keeps the world transform.
            popup.transform.parent = GameObject.Find("Canvas").transform;
            popup.transform.localScale = Vector3.one;
            popup.transform.localPosition = Vector3.zero;
            popup.SetActive(true);
        }
    }
    public void ClickLater()
    {
        HideMoregame();
        // Game start runs as soon as the hide tween begins, not when it finishes.
        DataController.Instance.StartGame();
    }
}
