/*
 * Activates a random customer from LstCus on enable, then again at random intervals while
 * GameSetting.CUS_NUM is positive.
 */
using UnityEngine;

public class ManageAI : MonoBehaviour
{
    public Transform[] LstCus;
    private float timeInit = 20f;
    private int cusIndex;
    private float time;

    void OnEnable()
    {
        cusIndex = Random.Range(0, LstCus.Length);
        LstCus[cusIndex].gameObject.SetActive(true);
        // Integer Random.Range excludes 15, so each wait is 10 to 14 seconds.
        timeInit = Random.Range(10, 15);
    }

    void Update()
    {
        time += Time.deltaTime;
        if (GameSetting.CUS_NUM > 0 && time >= timeInit)
        {
            cusIndex = Random.Range(0, LstCus.Length);
            LstCus[cusIndex].gameObject.SetActive(true);
            timeInit = Random.Range(10, 15);
            time = 0;
        }
    }
}
