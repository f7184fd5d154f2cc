/*
 * Restarts the attached particle system every time the object is enabled.
 */
using UnityEngine;

public class PlaySmoke : MonoBehaviour
{
    void OnEnable()
    {
        gameObject.GetComponent<ParticleSystem>().Play();
    }
}
