// Not a plug-in: the tween clock shared by the DOTween, LeanTween and iTween stand-ins. A Motion changes
// a value from where it starts to where it ends over its duration, once a frame through
// EngineHost.AddFrameHook (scaled time, or unscaled when asked), after its delay, with its loops and
// easing, and calls its callbacks. It stops when killed or when the object it animates is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Stubs.Tweening
{
    internal sealed class Motion
    {
        static readonly List<Motion> running = new List<Motion>();
        static Motion() => EngineHost.AddFrameHook(AdvanceAll, () => running.Clear());

        /// <summary>The animated object: the motion stops, without callbacks, once it is destroyed.</summary>
        public Object target;
        /// <summary>Set for iTween, whose tweens are components: they wait while their GameObject is inactive.</summary>
        public GameObject onlyWhileActive;
        public float duration, delay;
        /// <summary>How many times it plays; -1 for ever.</summary>
        public int loops = 1;
        public bool yoyo, unscaled;
        public Func<float, float> ease = Ease.Linear;
        /// <summary>Reads the start values, once the delay has passed.</summary>
        public Action begin;
        /// <summary>Sets the value at an eased fraction: 0 is the start, 1 the end (reached exactly).</summary>
        public Action<float> apply;
        public Action onStart, onUpdate, onComplete;

        float elapsed;
        bool begun;
        public bool Running => running.Contains(this);

        public Motion Play()
        {
            running.Add(this);
            return this;
        }

        public void Kill(bool complete)
        {
            if (!running.Remove(this)) return;
            if (!complete) return;
            Begin();
            apply?.Invoke(1f);
            Call(onComplete);
        }

        /// <summary>Plays again from the start values (and the delay, if asked); a killed motion stays killed.</summary>
        public void Restart(bool includeDelay)
        {
            if (!Running) return;
            if (begun) apply?.Invoke(0f);
            elapsed = includeDelay ? 0f : delay;
        }

        /// <summary>Puts a live motion back at its start values and stops it there.</summary>
        public void Rewind()
        {
            if (running.Remove(this) && begun) apply?.Invoke(0f);
        }

        static void AdvanceAll()
        {
            foreach (var m in running.ToArray())
                if (m.Running) m.Advance();
        }

        void Advance()
        {
            if (!ReferenceEquals(target, null) && !target) { running.Remove(this); return; }
            if (!ReferenceEquals(onlyWhileActive, null) && !onlyWhileActive.activeInHierarchy) return;
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (elapsed < delay) return;
            Begin();
            float t = elapsed - delay;
            bool done = loops >= 0 && t >= duration * loops;
            int loop = done ? loops - 1 : duration > 0f ? (int)(t / duration) : 0;
            float f = done || duration <= 0f ? 1f : t / duration - loop;
            if (yoyo && loop % 2 == 1) f = 1f - f;
            apply?.Invoke(ease(f));
            Call(onUpdate);
            if (!done) return;
            running.Remove(this);
            Call(onComplete);
        }

        void Begin()
        {
            if (begun) return;
            begun = true;
            begin?.Invoke();
            Call(onStart);
        }

        /// <summary>A callback's exception is logged, as Unity logs a script's, and the frame goes on.</summary>
        static void Call(Action a)
        {
            try { a?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        public static Vector3 Lerp(Vector3 from, Vector3 to, float f) => f == 1f ? to : Vector3.LerpUnclamped(from, to, f);
        public static float Lerp(float from, float to, float f) => f == 1f ? to : from + (to - from) * f;
    }

    /// <summary>Easing curves (the plug-ins' names map onto these): each gives exactly 0 at 0 and 1 at 1.</summary>
    internal static class Ease
    {
        public static readonly Func<float, float> Linear = t => t;
        public static readonly Func<float, float> OutQuad = t => t >= 1f ? 1f : 1f - (1f - t) * (1f - t);
        public static readonly Func<float, float> InCubic = t => t >= 1f ? 1f : t * t * t;
        public static readonly Func<float, float> OutBack = t =>
        {
            if (t >= 1f) return 1f;
            const float s = 1.70158f;
            float u = t - 1f;
            return 1f + (s + 1f) * u * u * u + s * u * u;
        };
    }
}
