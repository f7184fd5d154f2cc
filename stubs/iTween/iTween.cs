// Stands in for iTween: MoveTo, ScaleTo and ValueTo driven by a Hash of settings, and iTweenPath, the component
// holding a named path in the scene. The keys the game passes are read: "position" or "x" (moves of the
// local position: the game passes them with "islocal" true), "path" (the object first moves to the path's
// start, then along its nodes, at an even speed over the whole length), "scale", "time", "delay",
// "easetype", "oncomplete" (a method name sent to the tweened GameObject when the tween ends), and for
// ValueTo "from", "to" and "onupdate" (a method sent the value each frame). An "x"
// move changes only x, so it can run beside a path move. Tweens run in scaled time on the engine
// stand-in's frames (Stubs.Tweening.Motion); like the plug-in's components, they wait while their
// GameObject is inactive and end with it when it is destroyed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Stubs.Tweening;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutQuad, easeInCubic }

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        if (args.ContainsKey("path"))
        {
            if (!(args["path"] is Vector3[] nodes) || nodes.Length == 0) { Debug.LogError("iTween MoveTo: no path"); return; }
            Vector3[] points = null;
            Run(target, args, () => points = new[] { t.position }.Concat(nodes).ToArray(), f => t.position = AlongPath(points, f));
            return;
        }
        if (args["position"] is Vector3 position)
        {
            Vector3 from = default;
            Run(target, args, () => from = t.localPosition, f => t.localPosition = Motion.Lerp(from, position, f));
            return;
        }
        float x0 = 0f, x1 = Convert.ToSingle(args["x"]);
        Run(target, args, () => x0 = t.localPosition.x, f =>
        {
            Vector3 p = t.localPosition;
            p.x = Motion.Lerp(x0, x1, f);
            t.localPosition = p;
        });
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 from = default, to = (Vector3)args["scale"];
        Run(target, args, () => from = t.localScale, f => t.localScale = Motion.Lerp(from, to, f));
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]);
        string method = (string)args["onupdate"];
        Run(target, args, null, f => target.SendMessage(method, Motion.Lerp(from, to, f)));
    }

    static void Run(GameObject target, Hashtable args, Action begin, Action<float> apply)
    {
        var motion = new Motion
        {
            target = target,
            onlyWhileActive = target,
            duration = Convert.ToSingle(args["time"]),
            delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f,
            ease = EaseOf(args["easetype"]),
            begin = begin,
            apply = apply,
        };
        if (args["oncomplete"] is string method) motion.onComplete = () => target.SendMessage(method);
        motion.Play();
    }

    /// <summary>A tween given no "easetype" eases out (out-quad).</summary>
    static Func<float, float> EaseOf(object easeType)
    {
        switch (easeType)
        {
            case EaseType.linear: return Ease.Linear;
            case EaseType.easeInCubic: return Ease.InCubic;
            default: return Ease.OutQuad;
        }
    }

    /// <summary>The point at fraction f of the polyline's length; f = 1 gives the last node exactly.</summary>
    static Vector3 AlongPath(Vector3[] points, float f)
    {
        if (f >= 1f) return points[points.Length - 1];
        float total = 0f;
        for (int i = 1; i < points.Length; i++) total += Vector3.Distance(points[i - 1], points[i]);
        float left = total * Math.Max(f, 0f);
        for (int i = 1; i < points.Length; i++)
        {
            float segment = Vector3.Distance(points[i - 1], points[i]);
            if (left <= segment && segment > 0f) return Vector3.LerpUnclamped(points[i - 1], points[i], left / segment);
            left -= segment;
        }
        return points[points.Length - 1];
    }
}

/// <summary>A named path placed in the scene: its nodes, in world positions.</summary>
public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    /// <summary>The nodes of the active iTweenPath with that name, or null (logged) when the scene has none.</summary>
    public static Vector3[] GetPath(string name)
    {
        var path = FindObjectsOfType<iTweenPath>().FirstOrDefault(p => p.pathName == name);
        if (path != null) return path.nodes.ToArray();
        Debug.LogError("iTweenPath: the scene has no path named " + name);
        return null;
    }
}
