/*
 * Shows or hides one assigned dish object on demand.
 */
using UnityEngine;

public class DisableDish : MonoBehaviour
{
    [SerializeField] private GameObject ObjDish;

    /// <summary>
    /// Called with no argument, it shows the dish.
    /// </summary>
    public void OnActiveDish(bool isActive = true)
    {
        ObjDish.SetActive(isActive);
    }
}
