// Stands in for LeanTween: move (world position of a GameObject, anchored position of a RectTransform),
// moveLocal, scale and delayedCall, each giving an LTDescr with its id, setEase and setOnComplete; cancel
// by id or by GameObject. Tweens run on the engine stand-in's frames in scaled time (Stubs.Tweening.Motion),
// really change the value, call back when done and stop when cancelled or when their object is destroyed.
using System;
using System.Collections.Generic;
using Stubs.Tweening;
using UnityEngine;

public enum LeanTweenType { linear, easeOutQuad }

public class LTDescr
{
    internal readonly Motion motion = new Motion();
    internal GameObject owner;
    public int id { get; internal set; }

    public LTDescr setEase(LeanTweenType type)
    {
        motion.ease = type == LeanTweenType.easeOutQuad ? Ease.OutQuad : Ease.Linear;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        motion.onComplete = onComplete;
        return this;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> live = new List<LTDescr>();
    static int lastId;

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 from = default;
        return Start(gameObject, gameObject, time, () => from = t.position, f => t.position = Motion.Lerp(from, to, f));
    }

    public static LTDescr move(RectTransform rect, Vector3 to, float time)
    {
        Vector3 from = default;
        return Start(rect, rect.gameObject, time, () => from = rect.anchoredPosition3D, f => rect.anchoredPosition3D = Motion.Lerp(from, to, f));
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 from = default;
        return Start(gameObject, gameObject, time, () => from = t.localPosition, f => t.localPosition = Motion.Lerp(from, to, f));
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) => scale(gameObject.transform, to, time);
    public static LTDescr scale(RectTransform rect, Vector3 to, float time) => scale((Transform)rect, to, time);

    static LTDescr scale(Transform t, Vector3 to, float time)
    {
        Vector3 from = default;
        return Start(t, t.gameObject, time, () => from = t.localScale, f => t.localScale = Motion.Lerp(from, to, f));
    }

    public static LTDescr delayedCall(float delay, Action callback)
    {
        LTDescr d = Start(null, null, delay, null, null);
        d.motion.onComplete = callback;
        return d;
    }

    /// <summary>Stops the tween with that id (ids start at 1, so an unset id of 0 stops nothing).</summary>
    public static void cancel(int id)
    {
        foreach (var d in live.ToArray()) if (d.id == id) Stop(d);
    }

    public static void cancel(GameObject gameObject)
    {
        foreach (var d in live.ToArray()) if (d.owner == gameObject && !ReferenceEquals(d.owner, null)) Stop(d);
    }

    static void Stop(LTDescr d)
    {
        d.motion.Kill(false);
        live.Remove(d);
    }

    static LTDescr Start(UnityEngine.Object target, GameObject owner, float time, Action begin, Action<float> apply)
    {
        live.RemoveAll(d => !d.motion.Running);
        var descr = new LTDescr { id = ++lastId, owner = owner };
        descr.motion.target = target;
        descr.motion.duration = time;
        descr.motion.begin = begin;
        descr.motion.apply = apply;
        descr.motion.Play();
        live.Add(descr);
        return descr;
    }
}
