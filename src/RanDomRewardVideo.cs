/*
 * When enabled, shows the current coin count, flies to the target, then triggers the win screen's
 * double-coin text and hides itself.
 */
using DG.Tweening;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RanDomRewardVideo : MonoBehaviour
{
    [SerializeField] Text numberCoin;
    public Transform _target;
    private void OnEnable()
    {
        numberCoin.text= GameSetting.Current_Coins.ToString();
        StartCoroutine(Move());
    }

    private IEnumerator Move()
    {
        // Realtime waiting and SetUpdate(true) let the move run even while Time.timeScale is zero.
        yield return new WaitForSecondsRealtime(0.5f);
        transform.DOMove(_target.position, 0.5f).SetUpdate(true).OnComplete(() =>
        {
            GameWin.Instance.PlayTextDoubleCoins();
            gameObject.SetActive(false);
        });
    }
}
