/*
 * Tweens a coin or gem icon to a target's world position in 0.5 s, ignoring time scale. On arrival
 * it hides the reward group if one exists, deactivates itself and restores the local position
 * recorded on enable, ready for the next run.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CoinGemEffect : MonoBehaviour
{
    [SerializeField]
    private Text txtNumber;
    private Vector3 _localPosition;

    private void OnEnable()
    {
        _localPosition = transform.localPosition;
    }

    public void OnClickEffect(Transform target)
    {
        Move(target);
    }

    void Move(Transform _target)
    {
        transform.DOMove(_target.position, 0.5f).SetUpdate(true).OnComplete(()=> {
            if (GroupRewardIAP.Instance)
            {
                GroupRewardIAP.Instance.Hide();
            }
            gameObject.SetActive(false);
            transform.localPosition = _localPosition;
        });
    }
}
