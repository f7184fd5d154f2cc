/*
 * Walks a customer across the scene between two points. On enable it picks a random start end,
 * faces the right way and draws a walk time. Start then waits half a second, tweens the customer
 * to the opposite point and deactivates it on arrival.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CusAI : MonoBehaviour
{
    [SerializeField] Transform targetBegin;
    [SerializeField] Transform targetEnd;
    int spawnIndex;
    float timeWalk = 15;
    void OnEnable()
    {
        // The integer Random.Range leaves out its upper bound, so spawnIndex is 0 or 1 and
        // timeWalk is a whole number from 15 to 19.
        spawnIndex = Random.Range(0,2);
        if (spawnIndex == 0)
        {
            transform.position = targetBegin.position;
        }
        else
        {
            transform.localEulerAngles = new Vector3(0, 180, 0);
            transform.position = targetEnd.position;
        }
        timeWalk = Random.Range(15, 20);
    }
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        if (spawnIndex == 0)
            LeanTween.move(gameObject, targetEnd.position, timeWalk).setOnComplete(() => { gameObject.SetActive(false); });
        else
            LeanTween.move(gameObject, targetBegin.position, timeWalk).setOnComplete(() => { gameObject.SetActive(false); });
    }
}
