/*
 * On start, silences audio, plays a two-step drop to (x, yStart) then (x, yEnd), pins the
 * character to a fixed local position, and shows the star effect after 0.25 seconds if assigned.
 */
using UnityEngine;
using DG.Tweening;

public class EffectGameWin : MonoBehaviour
{
    [SerializeField] int yStart,x;
    [SerializeField] int yEnd;

    [SerializeField] GameObject starFly;
    [SerializeField] GameObject spineChar;
    private void Start()
    {
        AudioManage.instance.stopSound();
        if (starFly)
        {
            // Invoke finds the method by its string name, so renaming ActiveStar stops the star
            // from appearing.
            Invoke("ActiveStar", 0.25f);
         
        }
                StartAnim();

        setPosChar();
    }

    private void StartAnim()
    {
        gameObject.transform.DOLocalMove(new Vector3(x, yStart, 0f), 0.15f).OnComplete(() =>
        {
            gameObject.transform.DOLocalMove(new Vector3(x, yEnd, 0f), 0.4f).OnComplete(() =>
            {

            });

        });
    }

    void ActiveStar()
    {
        starFly.SetActive(true);
    }
    void setPosChar()
    {
        spineChar.gameObject.transform.localPosition = new Vector2(-435f, -386f);
    }

}
