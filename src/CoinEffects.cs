/*
 * Flies a coin along the iTween path "movecoins" for one second while a second tween, after a 0.25
 * s delay, eases its local x to 0 over the remaining 0.75 s, so both finish together.
 */
using UnityEngine;

public class CoinEffects : MonoBehaviour
{
    public void DestroyConis()
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("movecoins"), "time", 1, "easetype", iTween.EaseType.easeOutQuad));
        iTween.ValueTo(gameObject, iTween.Hash("from", transform.localPosition.x, "to", 0f, "delay", 0.25f, "time", 0.75f, "easetype", iTween.EaseType.easeInCubic, "onupdate", "SetLocalX"));

    }

    private void SetLocalX(float x)
    {
        Vector3 p = transform.localPosition;
        p.x = x;
        transform.localPosition = p;
    }
}
