/*
 * Gives a UI element a squash-and-wobble press effect. Start adds a PointerDown entry to the
 * object's EventTrigger, and each press runs a chain of DOTween scale steps on unscaled time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButtonClickHandle : MonoBehaviour
{
    private EventTrigger eventTrigger;
    Tween tween;

    private void Start()
    {
        // An EventTrigger component must be on the same object, or the listener registration below
        // has no trigger to add to.
        eventTrigger = this.GetComponent<EventTrigger>();

        AddEventTriggerListener(eventTrigger, EventTriggerType.PointerDown, (eventData) => { OnPlayEffect(eventData); });
    }

    /// <summary>
    /// A fresh entry with its own TriggerEvent is appended, so entries already on the trigger stay
    /// in place.
    /// </summary>
    private static void AddEventTriggerListener(EventTrigger trigger, EventTriggerType eventType, System.Action<BaseEventData> callback)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventType;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(callback.Invoke);
        trigger.triggers.Add(entry);
    }

    /// <summary>
    /// Shrinks to 0.7 in 0.15 s, returns to 1 in 0.15 s, then makes five 0.03 s steps through 1.01,
    /// 0.98, 1.01, 0.98 and 1, about 0.45 s in all. The first two steps take z scale to 0, and the
    /// wobble steps set it back to 1. Only the first tween of the latest press is kept in tween.
    /// </summary>
    void OnPlayEffect(BaseEventData eventData)
    {
        tween = transform.DOScale(new Vector3(0.7f, 0.7f, 0f), 0.15f).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(new Vector3(1f, 1f, 0f), 0.15f).SetUpdate(true).OnComplete(() =>
            {
                transform.DOScale(new Vector3(1.01f, 1.01f, 1f), 0.03f).SetUpdate(true).OnComplete(() =>
                {
                    transform.DOScale(new Vector3(0.98f, 0.98f, 1f), 0.03f).SetUpdate(true).OnComplete(() =>
                    {
                        transform.DOScale(new Vector3(1.01f, 1.01f, 1f), 0.03f).SetUpdate(true).OnComplete(() =>
                        {
                            transform.DOScale(new Vector3(0.98f, 0.98f, 1f), 0.03f).SetUpdate(true).OnComplete(() =>
                            {
                                transform.DOScale(new Vector3(1f, 1f, 1f), 0.03f).SetUpdate(true);
                            });
                        });

                    });
                });
            });
        });
    }

    private void OnDestroy()
    {
        // Kill(true) completes the stored first tween at its target before killing it; the tweens
        // chained after it are not held here.
        tween.Kill(true);
    }

}
