// Small working replacement of DOTween (not its code): tweens that change a value over their
// duration with an ease, on scaled time unless SetUpdate(true), then call OnComplete; and the
// DOTweenAnimation component a scene sets up.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InBack, InSine, OutQuad }

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();

        static Tween()
        {
            Engine.Ticked += (scaled, unscaled) =>
            {
                foreach (var t in running.ToList()) t.Advance(t.unscaled ? unscaled : scaled);
                running.RemoveAll(t => t.killed);
            };
            Engine.Resetting += () => running.Clear();
        }

        internal Component target;
        internal float duration, elapsed;
        internal Ease ease;
        internal bool unscaled, paused, killed, loop;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        internal Tween(Component target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        internal void Kill() => killed = true;

        void Advance(float dt)
        {
            if (killed || paused) return;
            if (target.gameObject.destroyed) { killed = true; return; }
            elapsed += dt;
            if (loop && duration > 0f) elapsed %= duration;
            float p = duration <= 0f ? 1f : Math.Min(elapsed / duration, 1f);
            apply?.Invoke(Eased(p));
            if (p >= 1f && !loop)
            {
                killed = true;
                onComplete?.Invoke();
            }
        }

        float Eased(float p)
        {
            switch (ease)
            {
                case Ease.InBack: return 2.70158f * p * p * p - 1.70158f * p * p;
                case Ease.InSine: return 1f - (float)Math.Cos(p * Math.PI / 2);
                case Ease.OutQuad: return 1f - (1f - p) * (1f - p);
                default: return p;
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(Component target, float duration, Action<float> apply) : base(target, duration, apply) { }

        public Tweener SetEase(Ease value) { ease = value; return this; }
        public Tweener SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
        /// <summary>
        /// The argument is ignored, so a finished tween is always killed here. In DOTween,
        /// SetAutoKill(false) keeps a tween alive after it completes.
        /// </summary>
        public Tweener SetAutoKill(bool autoKillOnCompletion = true) => this;
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float p) => a + (b - a) * p;

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.localScale;
            return new Tweener(target, duration, p => target.localScale = Lerp(from, endValue, p));
        }

        /// <summary>
        /// Snapping is ignored here and in DOLocalMoveX; in DOTween it rounds the tweened values to
        /// integers.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var from = target.localPosition;
            return new Tweener(target, duration, p => target.localPosition = Lerp(from, endValue, p));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = target.localPosition.x;
            return new Tweener(target, duration, p => target.localPosition = new Vector3(from + (endValue - from) * p, target.localPosition.y, target.localPosition.z));
        }

        /// <summary>Shakes around the start position, fading out, and ends where it began.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut = true)
        {
            // Unlike DOTween, randomness, snapping and fadeOut are ignored: the shake follows a
            // sine along x only and always fades out.
            var from = target.localPosition;
            return new Tweener(target, duration, p =>
                target.localPosition = from + new Vector3((float)Math.Sin(p * vibrato * Math.PI) * strength * (1f - p), 0f));
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = target.color.a;
            return new Tweener(target, duration, p => target.color = new Color(target.color.r, target.color.g, target.color.b, from + (endValue - from) * p));
        }
    }

    /// <summary>An animation set up in a scene: it plays for its duration when its object becomes
    /// active and on DORestart, then invokes onComplete; a looping one never completes.</summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 1f;
        public bool loop;
        public UnityEvent onComplete = new UnityEvent();
        Tweener tween;

        void OnEnable() => DORestart();

        void OnDisable() => tween?.Kill();

        public void DORestart(bool fromHere = false)
        {
            tween?.Kill();
            // This stub animates nothing, because the tween has no apply and only times the
            // duration. DOTween's component tweens the property it is set up for.
            tween = new Tweener(this, duration, null);
            tween.loop = loop;
            tween.OnComplete(onComplete.Invoke);
        }

        public void DOPlay()
        {
            if (tween == null || tween.killed) DORestart();
            tween.paused = false;
        }

        public void DOPause()
        {
            if (tween != null) tween.paused = true;
        }
    }
}
