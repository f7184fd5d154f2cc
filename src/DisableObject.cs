/*
 * Deactivates its object Time seconds after each enable.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour
{
    public float Time;
    void OnEnable()
    {
        Invoke("DisableObj", Time);
    }
    void DisableObj()
    {
        gameObject.SetActive(false);
    }
}
