/*
 * Receives pointer press and release events on a UI element through IPointerDownHandler and
 * IPointerUpHandler; both handlers have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// RequireComponent makes Unity add an EventTrigger when this component is added.
/// </summary>
[RequireComponent(typeof(EventTrigger))]
public class UIItemClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private bool isLeft;

    private float timeDelta;

    private float timeHold;

    private bool isHold;

    private bool isCompleteEventHold;

    private bool isCompleteEventRelease;

    public StatusObject statusObject;

    public void OnPointerDown(PointerEventData data)
    {
    }
    public void OnPointerUp(PointerEventData data)
    {
    }
}
