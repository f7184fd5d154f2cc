/*
 * Flies the object along an iTween path and then deactivates it. ID 1 starts the "Fly1" path
 * immediately. Any other ID waits 30 seconds and flies "Fly2" only if the gameplay UI instance
 * exists. iTween calls OnComplete by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButterflyEffect : MonoBehaviour
{
    public int ID;
    void Start()
    {
        if (ID == 1) {
            iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("Fly1"), "time", 15, "easetype", iTween.EaseType.linear, "oncomplete", "OnComplete"));
        }
        else
        {
            StartCoroutine(Play2());
        }
    }
    IEnumerator Play2()
    {
        yield return new WaitForSeconds(30);
        if (UIGamePlayHandle.Instance != null)
        {
            iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("Fly2"), "time", 15, "easetype", iTween.EaseType.linear, "oncomplete", "OnComplete"));

        }
    }
    void OnComplete()
    {
        gameObject.SetActive(false);
    }
}
