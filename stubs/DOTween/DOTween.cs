// Stands in for DOTween (DG.Tweening): the DO* shortcuts the game calls on Transform, RectTransform and
// UI graphics, DOTween.To over a getter and setter, DOVirtual.DelayedCall, and the settings and controls
// the game chains on a tween. Tweens run on the engine stand-in's frames (Stubs.Tweening.Motion): they
// really change the value, fire OnStart, OnUpdate and OnComplete, and stop when killed or when their
// target is destroyed. Like the plug-in's, the settings and controls are extension methods, so calling
// Kill on a tween field that was never set does nothing.
using System;
using Stubs.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad, OutBack }
    public enum LoopType { Yoyo }

    public class Tween
    {
        internal readonly Motion motion = new Motion { ease = Stubs.Tweening.Ease.OutQuad };
        internal Tween() { }

        internal static T Start<T>(T tween, UnityEngine.Object target, float duration, Action begin, Action<float> apply) where T : Tween
        {
            tween.motion.target = target;
            tween.motion.duration = duration;
            tween.motion.begin = begin;
            tween.motion.apply = apply;
            tween.motion.Play();
            return tween;
        }
    }

    public sealed class Tweener : Tween
    {
        internal Tweener() { }
    }

    public static class DOTween
    {
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float from = 0f;
            return Tween.Start(new Tweener(), null, duration, () => from = getter(), f => setter(Motion.Lerp(from, endValue, f)));
        }

        public static Tweener To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            int from = 0;
            return Tween.Start(new Tweener(), null, duration, () => from = getter(), f => setter(f == 1f ? endValue : (int)Math.Round(from + (endValue - from) * f)));
        }
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after the delay, in unscaled time when ignoreTimeScale.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale)
        {
            var tween = Tween.Start(new Tween(), null, delay, null, null);
            tween.motion.unscaled = ignoreTimeScale;
            tween.motion.onComplete = () => callback();
            return tween;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.motion.ease = ease == Ease.OutBack ? Stubs.Tweening.Ease.OutBack : Stubs.Tweening.Ease.OutQuad;
            return t;
        }

        /// <summary>true: the tween runs on unscaled time, so it goes on while Time.timeScale is 0.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.motion.unscaled = isIndependentUpdate;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.motion.delay = delay;
            return t;
        }

        /// <summary>-1 loops for ever; OnComplete fires only after the last loop.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.motion.loops = loops;
            t.motion.yoyo = loopType == LoopType.Yoyo;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.motion.onStart = () => action(); return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.motion.onUpdate = () => action(); return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.motion.onComplete = () => action(); return t; }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween; with complete, it first jumps to its end value and fires OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false) => t?.motion.Kill(complete);

        /// <summary>Sends a live tween back to its start values and leaves it there.</summary>
        public static void Rewind(this Tween t) => t?.motion.Rewind();

        /// <summary>Plays a live tween again from its start; a killed tween cannot restart.</summary>
        public static void Restart(this Tween t, bool includeDelay) => t?.motion.Restart(includeDelay);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return Tween.Start(new Tweener(), target, duration, () => from = target.localScale, f => target.localScale = Motion.Lerp(from, endValue, f));
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return Tween.Start(new Tweener(), target, duration, () => from = target.position, f => target.position = Motion.Lerp(from, endValue, f));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return Tween.Start(new Tweener(), target, duration, () => from = target.localPosition, f => target.localPosition = Motion.Lerp(from, endValue, f));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) => DOLocalAxis(target, 0, endValue, duration);
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) => DOLocalAxis(target, 1, endValue, duration);

        static Tweener DOLocalAxis(Transform target, int axis, float endValue, float duration)
        {
            float from = 0f;
            return Tween.Start(new Tweener(), target, duration, () => from = axis == 0 ? target.localPosition.x : target.localPosition.y, f =>
            {
                Vector3 p = target.localPosition;
                if (axis == 0) p.x = Motion.Lerp(from, endValue, f); else p.y = Motion.Lerp(from, endValue, f);
                target.localPosition = p;
            });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector3 from = default;
            return Tween.Start(new Tweener(), target, duration, () => from = target.anchoredPosition, f => target.anchoredPosition = Motion.Lerp(from, endValue, f));
        }

        /// <summary>Image and Text: changes only the colour's alpha.</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = 0f;
            return Tween.Start(new Tweener(), target, duration, () => from = target.color.a, f =>
            {
                Color c = target.color;
                c.a = Motion.Lerp(from, endValue, f);
                target.color = c;
            });
        }
    }
}
