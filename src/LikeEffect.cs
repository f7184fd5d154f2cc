/*
 * Plays a pop when enabled: scale to 2, pause 0.3s, scale to 1.5, then travel along the named
 * iTween path, after which the coin icon pulses and the object hides and resets for its next
 * enable.
 */
using UnityEngine;
using DG.Tweening;

public class LikeEffect : MonoBehaviour
{
    public string path="";
    public float _time;
    private Vector3 _localPos;
    void OnEnable()
    {
        _localPos = transform.localPosition;
        gameObject.transform.DOScale(Vector3.one*2,0.4f).OnComplete(()=>{
            gameObject.transform.DOScale(Vector3.one*1.5f,0.4f).OnComplete(()=>{
                iTween.MoveTo(this.gameObject,iTween.Hash("path",iTweenPath.GetPath(path),"time",_time,"easetype", iTween.EaseType.linear,"oncomplete","OnComplete"));
            }).SetDelay(0.3f);
        });
    }
    /// <summary>
    /// iTween calls this by name at the path end; restoring the position means the next OnEnable
    /// records the same start point.
    /// </summary>
    void OnComplete(){
        iTween.ScaleTo(TopBar.instance.iconCoins.gameObject,iTween.Hash("scale",Vector3.one*1.5f,"time",0.3f));
        iTween.ScaleTo(TopBar.instance.iconCoins.gameObject,iTween.Hash("scale",Vector3.one,"time",0.3f,"delay",0.5f));   
        
        gameObject.SetActive(false);
        transform.localPosition=_localPos;
    }
    private void OnDisable() {
        transform.localScale=Vector3.one;
    }
}
