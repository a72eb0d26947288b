// Stand-in for DOTween (DG.Tweening): tweens that really interpolate their target over the
// engine stand-in's frames, with delays, loops (Restart, Yoyo, -1 for ever), unscaled updates,
// sequences, pause and kill. Only the calls that the game's scripts make are here.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only Linear exists here. DOTween's Ease also lists the other curves, such as InQuad and
    /// OutBounce.
    /// </summary>
    public enum Ease
    {
        Linear
    }

    public enum RotateMode
    {
        Fast
    }

    /// <summary>
    /// Only Restart and Yoyo exist here. DOTween also has Incremental, which adds the change again
    /// on each loop.
    /// </summary>
    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public abstract class ABSSequentiable
    {
    }

    public abstract class Tween : ABSSequentiable
    {
        internal object target;
        internal float duration, delay, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool independentUpdate, playing = true, active = true, started, completed, linear;
        internal TweenCallback onComplete;
        internal Action onStart;
        internal Action<float> apply;

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; }
        }

        // Moves the tween to a point of its own time line, delay included; true once it is done.
        internal virtual bool GoTo(float to)
        {
            position = to;
            float local = to - delay;
            if (local < 0f)
            {
                return false;
            }
            if (!started)
            {
                started = true;
                onStart?.Invoke();
            }
            bool done = loops >= 0 && local >= duration * loops;
            float t = 1f;
            if (duration > 0f)
            {
                int loop = done ? loops - 1 : (int)(local / duration);
                t = done ? 1f : (local - loop * duration) / duration;
                if (loopType == LoopType.Yoyo && loop % 2 == 1)
                {
                    t = 1f - t;
                }
            }
            // DOTween's default ease, OutQuad, unless SetEase made it linear.
            apply(linear ? t : 1f - (1f - t) * (1f - t));
            return done;
        }
    }

    public abstract class Tweener : Tween
    {
    }

    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> _items = new List<KeyValuePair<float, Tween>>();

        internal void Add(Tween t)
        {
            DOTween.Remove(t);
            _items.Add(new KeyValuePair<float, Tween>(duration, t));
            duration += t.FullDuration;
        }

        private int _loop;

        // Plays the items up to the point of the current loop; a new loop first ends the items
        // of the last one, then starts them afresh.
        internal override bool GoTo(float to)
        {
            position = to;
            float local = to - delay;
            if (local < 0f)
            {
                return false;
            }
            bool done = loops >= 0 && local >= duration * loops;
            int loop = duration <= 0f ? 0 : (done ? Math.Max(loops - 1, 0) : (int)(local / duration));
            if (loop != _loop)
            {
                PlayItems(duration);
                foreach (KeyValuePair<float, Tween> item in _items)
                {
                    item.Value.completed = item.Value.started = false;
                }
                _loop = loop;
            }
            PlayItems(done ? duration : local - loop * duration);
            return done;
        }

        private void PlayItems(float local)
        {
            foreach (KeyValuePair<float, Tween> item in _items)
            {
                Tween t = item.Value;
                if (t.active && !t.completed && local >= item.Key && t.GoTo(local - item.Key))
                {
                    t.completed = true;
                    t.onComplete?.Invoke();
                }
            }
        }
    }

    public class DOTween
    {
        private static readonly List<Tween> _tweens = new List<Tween>();

        internal static TweenerCore<T1, T2, TPlugOptions> To<T1, T2, TPlugOptions>(object target, float duration, Action onStart, Action<float> apply)
            where TPlugOptions : struct
        {
            TweenerCore<T1, T2, TPlugOptions> t = new TweenerCore<T1, T2, TPlugOptions>();
            t.target = target;
            t.duration = duration;
            t.onStart = onStart;
            t.apply = apply;
            _tweens.Add(t);
            return t;
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            _tweens.Add(s);
            return s;
        }

        /// <summary>Kills every tween of that target, completing it first if asked.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int killed = 0;
            foreach (Tween t in _tweens.ToArray())
            {
                if (Equals(t.target, targetOrId))
                {
                    t.Kill(complete);
                    killed++;
                }
            }
            return killed;
        }

        internal static void Remove(Tween t)
        {
            _tweens.Remove(t);
        }

        /// <summary>
        /// Clears the list without killing each tween, so their active flags stay true and no
        /// callback runs. DOTween's public KillAll instead kills each tween and can complete it
        /// first.
        /// </summary>
        internal static void KillAll()
        {
            _tweens.Clear();
        }

        /// <summary>Called by the engine stand-in once a frame. A tween whose target has been
        /// destroyed is killed, as DOTween's safe mode does.</summary>
        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in _tweens.ToArray())
            {
                if (t.target is UnityEngine.Object o && o == null)
                {
                    t.Kill();
                }
                else if (t.active && t.playing && t.GoTo(t.position + (t.independentUpdate ? unscaledDeltaTime : deltaTime)))
                {
                    t.active = false;
                    _tweens.Remove(t);
                    t.onComplete?.Invoke();
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        /// <summary>SetUpdate(true) runs the tween on unscaled time, so it plays while time is stopped.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.independentUpdate = isIndependentUpdate;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.linear = ease == Ease.Linear;
            return t;
        }

        /// <summary>
        /// Stores loops as given. DOTween turns 0 into 1 and anything below -1 into -1, but here 0
        /// makes the tween jump to its end once its delay has passed.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>Loops with Restart; -1 loops for ever, and 0 plays once, as 1 does.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            return t.SetLoops(loops == 0 ? 1 : loops, LoopType.Restart);
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>As in DOTween, pausing a null tween does nothing.</summary>
        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null)
            {
                t.playing = false;
            }
            return t;
        }

        public static bool IsPlaying(this Tween t)
        {
            return t.active && t.playing;
        }

        /// <summary>
        /// A null tween throws here, whereas DOTween's Kill logs a warning and returns.
        /// </summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active)
            {
                return;
            }
            t.active = false;
            DOTween.Remove(t);
            if (complete)
            {
                t.GoTo(t.FullDuration);
                t.onComplete?.Invoke();
            }
        }
    }

    /// <summary>Tweens of a Transform target the Transform, so DOTween.Kill(transform) stops them.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here. In DOTween, true rounds the moved value to whole numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return DOTween.To<Vector3, Vector3, VectorOptions>(target, duration, () => from = target.localPosition.y, t =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, Mathf.LerpUnclamped(from, endValue, t), p.z);
            });
        }

        /// <summary>Fast: the shortest way round to the end angles.</summary>
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = Quaternion.identity, to = Quaternion.Euler(endValue);
            return DOTween.To<Quaternion, Vector3, QuaternionOptions>(target, duration, () => from = target.localRotation,
                t => target.localRotation = Quaternion.Slerp(from, to, t));
        }

        /// <summary>
        /// Moves the camera off its start by up to strength, vibrato times a second in random
        /// directions (less as it ends with fadeOut), and puts it back at its start at the end.
        /// The camera's Transform is the target.
        /// </summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength = 3f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            Transform transform = target.transform;
            Vector3 start = Vector3.zero;
            int lastStep = -1;
            return DOTween.To<Vector3, Vector3, VectorOptions>(transform, duration, () => start = transform.localPosition, t =>
            {
                int step = (int)(t * duration * vibrato);
                if (t >= 1f)
                {
                    transform.localPosition = start;
                }
                else if (step != lastStep)
                {
                    lastStep = step;
                    float reach = strength * (fadeOut ? 1f - t : 1f);
                    // randomness is ignored, and each step picks any angle from 0 to 360. DOTween
                    // uses randomness to limit how far a new direction turns from the last one.
                    Vector2 dir = Quaternion.Euler(new Vector3(0f, 0f, UnityEngine.Random.Range(0f, 360f))) * new Vector3(reach, 0f, 0f);
                    transform.localPosition = start + (Vector3)dir;
                }
            }).SetEase(Ease.Linear);
        }
    }

    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            float from = 0f;
            return DOTween.To<Color, Color, ColorOptions>(target, duration, () => from = target.color.a, t =>
            {
                Color c = target.color;
                c.a = Mathf.LerpUnclamped(from, endValue, t);
                target.color = c;
            });
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            Color from = Color.white;
            return DOTween.To<Color, Color, ColorOptions>(target, duration, () => from = target.color, t => target.color = new Color(
                Mathf.LerpUnclamped(from.r, endValue.r, t), Mathf.LerpUnclamped(from.g, endValue.g, t),
                Mathf.LerpUnclamped(from.b, endValue.b, t), Mathf.LerpUnclamped(from.a, endValue.a, t)));
        }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration)
        {
            return FadeGraphic(target, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Text target, float endValue, float duration)
        {
            return FadeGraphic(target, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Text target, Color endValue, float duration)
        {
            Color from = Color.white;
            return DOTween.To<Color, Color, ColorOptions>(target, duration, () => from = target.color,
                t => target.color = new Color(Mathf.LerpUnclamped(from.r, endValue.r, t), Mathf.LerpUnclamped(from.g, endValue.g, t),
                    Mathf.LerpUnclamped(from.b, endValue.b, t), Mathf.LerpUnclamped(from.a, endValue.a, t)));
        }

        private static TweenerCore<Color, Color, ColorOptions> FadeGraphic(Graphic target, float endValue, float duration)
        {
            float from = 0f;
            return DOTween.To<Color, Color, ColorOptions>(target, duration, () => from = target.color.a, t =>
            {
                Color c = target.color;
                c.a = Mathf.LerpUnclamped(from, endValue, t);
                target.color = c;
            });
        }

        /// <summary>
        /// As in DOLocalMoveY, snapping is ignored in both anchor tweens. DOTween rounds the value
        /// to whole numbers when it is true.
        /// </summary>
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return DOTween.To<Vector2, Vector2, VectorOptions>(target, duration, () => from = target.anchoredPosition.x,
                t => target.anchoredPosition = new Vector2(Mathf.LerpUnclamped(from, endValue, t), target.anchoredPosition.y));
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0f;
            return DOTween.To<Vector2, Vector2, VectorOptions>(target, duration, () => from = target.anchoredPosition.y,
                t => target.anchoredPosition = new Vector2(target.anchoredPosition.x, Mathf.LerpUnclamped(from, endValue, t)));
        }
    }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct ColorOptions
    {
    }

    public struct VectorOptions
    {
    }

    public struct QuaternionOptions
    {
    }
}
