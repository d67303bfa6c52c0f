// Stand-in for DOTween, written for this project from its callers; not DOTween's code. Tweens are
// advanced by a hidden updater object on the engine's frame loop, on scaled time or, after
// SetUpdate(true), unscaled time. A tween waits out its delay, then takes its start value and moves
// to its end value over its duration with its ease, for its loops; then it runs OnComplete and is
// killed. A sequence drives the tweens put into it on its own time line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Only these curves exist here; real DOTween also has quart, quint, expo, circ, elastic,
    /// bounce and flash eases.
    /// </summary>
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InBack, OutBack, InOutBack }

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public delegate void TweenCallback();

    public abstract class Tween : Core.ABSSequentiable
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled;
        internal bool inSequence;
        internal bool started;
        internal bool killed;
        internal bool paused;
        internal bool finished;
        internal float elapsed;
        internal TweenCallback onComplete;
        internal TweenCallback onStart;

        protected Tween()
        {
            TweenUpdater.Add(this);
        }

        internal bool Infinite
        {
            get { return loops < 0 || loops == int.MaxValue; }
        }

        public float Duration(bool includeLoops = true)
        {
            if (!includeLoops)
            {
                return duration;
            }
            return Infinite ? float.PositiveInfinity : duration * loops;
        }

        public bool IsActive()
        {
            return !killed;
        }

        public bool IsPlaying()
        {
            return !killed && !paused;
        }

        public void Pause()
        {
            paused = true;
        }

        public void Kill(bool complete = false)
        {
            if (killed)
            {
                return;
            }
            if (complete)
            {
                Complete();
            }
            killed = true;
        }

        public void Complete(bool withCallbacks = true)
        {
            if (killed || Infinite)
            {
                return;
            }
            Goto(delay + duration * loops);
        }

        // Moves the tween to the given time on its own line (delay included), running its
        // callbacks on the way.
        internal void Goto(float time)
        {
            elapsed = time;
            if (time < delay)
            {
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
            }
            float playTime = time - delay;
            bool done = !Infinite && playTime >= duration * loops - 0.00001f;
            float loopTime = duration <= 0 ? 1f : done ? duration : playTime % duration;
            Apply(duration <= 0 ? 1f : loopTime / duration);
            if (done)
            {
                killed = !inSequence;
                finished = true;
                onComplete?.Invoke();
            }
        }

        internal void Advance(float deltaTime)
        {
            if (!killed && !paused)
            {
                Goto(elapsed + deltaTime);
            }
        }

        protected abstract void Startup();

        protected abstract void Apply(float progress);

        internal float Eased(float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1f - Mathf.Cos(t * Mathf.PI / 2f);
                case Ease.OutSine:
                    return Mathf.Sin(t * Mathf.PI / 2f);
                case Ease.InOutSine:
                    return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
                case Ease.InQuad:
                    return t * t;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : 1f - Mathf.Pow(-2f * t + 2f, 2f) / 2f;
                case Ease.InCubic:
                    return t * t * t;
                case Ease.OutCubic:
                    return 1f - Mathf.Pow(1f - t, 3f);
                case Ease.InOutCubic:
                    return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
                case Ease.InBack:
                    return (s + 1f) * t * t * t - s * t * t;
                case Ease.OutBack:
                    return 1f + (s + 1f) * Mathf.Pow(t - 1f, 3f) + s * Mathf.Pow(t - 1f, 2f);
                case Ease.InOutBack:
                    return t < 0.5f ? t * 2f * (t * 2f) * ((s * 1.525f + 1f) * 2f * t - s * 1.525f) / 2f : ((2f * t - 2f) * (2f * t - 2f) * ((s * 1.525f + 1f) * (t * 2f - 2f) + s * 1.525f) + 2f) / 2f;
                default:
                    return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly Func<float[]> getter;
        private readonly Action<float[]> setter;
        private readonly Func<float[], float[]> endFrom;
        private float[] from;
        private float[] to;

        internal Tweener(object target, Func<float[]> getter, Action<float[]> setter, Func<float[], float[]> endFrom, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endFrom = endFrom;
            this.duration = duration;
        }

        protected override void Startup()
        {
            from = getter();
            to = endFrom(from);
        }

        protected override void Apply(float progress)
        {
            if (target is UnityEngine.Object unityObject && unityObject == null)
            {
                killed = true;
                return;
            }
            float eased = Eased(progress);
            setter(from.Select((f, i) => f + (to[i] - f) * eased).ToArray());
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<(float start, Tween tween)> children = new List<(float, Tween)>();
        private readonly List<(float time, TweenCallback callback)> callbacks = new List<(float, TweenCallback)>();
        private float lastStart;

        internal Sequence()
        {
        }

        public Sequence Append(Tween tween)
        {
            lastStart = duration;
            return Insert(duration, tween);
        }

        public Sequence Join(Tween tween)
        {
            return Insert(lastStart, tween);
        }

        public Sequence Insert(float atPosition, Tween tween)
        {
            tween.inSequence = true;
            TweenUpdater.Remove(tween);
            children.Add((atPosition, tween));
            duration = Mathf.Max(duration, atPosition + tween.Duration(false) * Math.Max(1, tween.loops) + tween.delay);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            lastStart = duration;
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            callbacks.Add((duration, callback));
            return this;
        }

        protected override void Startup()
        {
        }

        /// <summary>
        /// The sequence's own ease is never applied, since progress maps linearly to time, so
        /// SetEase on a Sequence changes nothing here, whereas real DOTween eases a sequence's
        /// whole time line.
        /// </summary>
        protected override void Apply(float progress)
        {
            float time = progress * duration;
            if (time < lastTime - 0.00001f)
            {
                MoveChildren(duration);
                foreach ((float start, Tween tween) in children)
                {
                    tween.finished = false;
                }
                lastTime = -1f;
            }
            MoveChildren(time);
        }

        private void MoveChildren(float time)
        {
            foreach ((float start, Tween tween) in children)
            {
                if (time >= start && !tween.finished)
                {
                    tween.Goto(time - start);
                }
            }
            foreach ((float at, TweenCallback callback) in callbacks.Where(c => c.time <= time && c.time > lastTime))
            {
                callback();
            }
            lastTime = time;
        }

        private float lastTime = -1f;
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static int Kill(object target, bool complete = false)
        {
            return TweenUpdater.KillTarget(target, complete);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        /// <summary>
        /// The loop type is dropped and every loop restarts from the start value, so Yoyo and
        /// Incremental act like Restart, unlike real DOTween.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            return t.SetLoops(loops);
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.paused = false;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        private static float[] V(Vector3 v) => new[] { v.x, v.y, v.z };
        private static Vector3 V3(float[] f) => new Vector3(f[0], f[1], f[2]);
        private static float[] V(Vector2 v) => new[] { v.x, v.y };
        private static Vector2 V2(float[] f) => new Vector2(f[0], f[1]);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => V(target.localScale), f => target.localScale = V3(f), _ => V(endValue), duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(Vector3.one * endValue, duration);
        }

        /// <summary>
        /// mode is ignored and Euler angles are interpolated per component, so 350 to 10 turns the
        /// long way through 180, where real DOTween's Fast mode takes the short way.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, () => V(target.localEulerAngles), f => target.localEulerAngles = V3(f), _ => V(endValue), duration);
        }

        public static Tweener DOBlendableLocalRotateBy(this Transform target, Vector3 byValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // Reads the start angles once and then writes absolute values, so two of these on one
            // transform overwrite each other, whereas real blendable tweens add their changes
            // together.
            return new Tweener(target, () => V(target.localEulerAngles), f => target.localEulerAngles = V3(f), from => V(V3(from) + byValue), duration);
        }

        public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration)
        {
            // Like the rotation above, a second blendable move on the same transform overwrites
            // the first instead of adding to it.
            return new Tweener(target, () => V(target.localPosition), f => target.localPosition = V3(f), from => V(V3(from) + byValue), duration);
        }

        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10)
        {
            return target.DOShakeScale(duration, Vector3.one * strength, vibrato);
        }

        /// <summary>
        /// A fixed decaying sine instead of real DOTween's random shake; there is no randomness or
        /// fadeOut parameter, and all axes move in step.
        /// </summary>
        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10)
        {
            Vector3 original = Vector3.zero;
            Tweener tween = null;
            tween = new Tweener(target,
                () => { original = target.localScale; return new[] { 0f }; },
                f => target.localScale = f[0] >= 1f ? original : original + strength * ((1f - f[0]) * Mathf.Sin(f[0] * vibrato * Mathf.PI)),
                _ => new[] { 1f }, duration);
            return tween.SetEase(Ease.Linear);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(target, () => new[] { target.alpha }, f => target.alpha = f[0], _ => new[] { endValue }, duration);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return new Tweener(target, () => new[] { target.color.a }, f => target.color = new Color(target.color.r, target.color.g, target.color.b, f[0]), _ => new[] { endValue }, duration);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return new Tweener(target, () => new[] { target.anchoredPosition.y }, f => target.anchoredPosition = new Vector2(target.anchoredPosition.x, f[0]), _ => new[] { endValue }, duration);
        }

        public static Tweener DOAnchorMin(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(target, () => V(target.anchorMin), f => target.anchorMin = V2(f), _ => V(endValue), duration);
        }

        public static Tweener DOAnchorMax(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(target, () => V(target.anchorMax), f => target.anchorMax = V2(f), _ => V(endValue), duration);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }

    // The hidden object whose Update advances the playing tweens.
    internal sealed class TweenUpdater : MonoBehaviour
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static TweenUpdater instance;

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenUpdater>();
            }
            tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        internal static int KillTarget(object target, bool complete)
        {
            List<Tween> matching = tweens.Where(t => !t.killed && ReferenceEquals(t.target, target)).ToList();
            foreach (Tween tween in matching)
            {
                tween.Kill(complete);
            }
            return matching.Count;
        }

        private void Update()
        {
            foreach (Tween tween in tweens.ToList())
            {
                tween.Advance(tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => t.killed);
        }
    }
}

namespace DG.Tweening.Core
{
    public abstract class ABSSequentiable
    {
    }
}

namespace DG.Tweening.Core.Enums
{
    public enum UpdateMode
    {
        Update,
        Goto,
        IgnoreOnUpdate
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>
    /// Empty here; real DOTween's VectorOptions holds settings such as axis constraint and
    /// snapping.
    /// </summary>
    public struct VectorOptions
    {
    }
}
