// Stand-in for the DOTween tweening library (DG.Tweening), not its code: tweens and sequences that
// move a value from where it is when they begin (after their delay) to the end value over their
// duration, advanced once a frame by a hidden behaviour kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast, FastBeyond360
    }

    public enum ScrambleMode
    {
        None, Numerals
    }

    public abstract class Tween
    {
        internal float delay;
        protected float duration, elapsed;
        protected bool complete;
        bool begun;

        public bool IsPlaying()
        {
            return !complete;
        }

        public WaitUntil WaitForCompletion()
        {
            return new WaitUntil(() => complete);
        }

        protected abstract void Begin();

        protected abstract void Apply(float progress);

        internal virtual bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed < delay - 0.0001f)
            {
                return false;
            }
            if (!begun)
            {
                begun = true;
                Begin();
            }
            // Progress is linear in this stub, unlike DOTween, which eases with OutQuad by
            // default.
            float progress = duration <= 0 ? 1 : (elapsed - delay) / duration;
            complete = progress > 0.9999f;
            Apply(complete ? 1 : progress);
            return complete;
        }
    }

    public class Tweener : Tween
    {
        Action begin;
        Action<float> apply;

        internal Tweener(float duration, Action begin, Action<float> apply)
        {
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }

        protected override void Begin()
        {
            begin();
        }

        protected override void Apply(float progress)
        {
            apply(progress);
        }
    }

    // Plays its tweens one after another.
    public class Sequence : Tween
    {
        List<Tween> steps = new List<Tween>();

        public Sequence Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            steps.Add(t);
            return this;
        }

        protected override void Begin()
        {
        }

        protected override void Apply(float progress)
        {
        }

        /// <summary>
        /// A delay set on a Sequence is ignored here, unlike DOTween, which waits it out before the
        /// first step.
        /// </summary>
        internal override bool Advance(float deltaTime)
        {
            if (steps.Count > 0 && steps[0].Advance(deltaTime))
            {
                steps.RemoveAt(0);
            }
            complete = steps.Count == 0;
            return complete;
        }
    }

    public static class DOTween
    {
        internal static List<Tween> tweens = new List<Tween>();
        static Runner runner;

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (runner == null)
            {
                tweens.Clear();
                runner = new GameObject("[DOTween]").AddComponent<Runner>();
                UnityEngine.Object.DontDestroyOnLoad(runner.gameObject);
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.Advance(deltaTime))
                {
                    tweens.Remove(t);
                }
            }
        }

        internal static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float start = 0;
            return Add(new Tweener(duration, () => start = getter(), p => setter(start + (endValue - start) * p)));
        }

        internal static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return Add(new Tweener(duration, () => start = getter(), p => setter(Vector3.Lerp(start, endValue, p))));
        }
    }

    class Runner : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static System.Random scramble = new System.Random();

        /// <summary>
        /// The snapping argument is ignored by every shortcut in this stub, whereas DOTween rounds
        /// values to integers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration);
        }

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position.z, z => target.position = new Vector3(target.position.x, target.position.y, z), endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition.x, x => target.localPosition = new Vector3(x, target.localPosition.y, target.localPosition.z), endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale.x, x => target.localScale = new Vector3(x, target.localScale.y, target.localScale.z), endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale.y, y => target.localScale = new Vector3(target.localScale.x, y, target.localScale.z), endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion start = Quaternion.identity, end = Quaternion.Euler(endValue);
            // Mode is ignored, and the four quaternion components are interpolated directly,
            // unlike DOTween, which tweens the rotation itself.
            return DOTween.Add(new Tweener(duration, () => start = target.rotation, p => target.rotation = new Quaternion(start.x + (end.x - start.x) * p, start.y + (end.y - start.y) * p, start.z + (end.z - start.z) * p, start.w + (end.w - start.w) * p)));
        }

        // Shakes the position by punch, the shake dying away, and ends where it began.
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            // Elasticity and snapping are ignored here; DOTween uses elasticity to shape the
            // punch's backswing.
            return DOTween.Add(new Tweener(duration, () => start = target.localPosition, p => target.localPosition = start + punch * (float)(Math.Sin(p * vibrato * Math.PI) * (1 - p))));
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return DOTween.To(() => target.orthographicSize, s => target.orthographicSize = s, endValue, duration);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(() => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration);
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.value, v => target.value = v, endValue, duration);
        }

        // Reveals the text from the left; with Numerals the rest shows random digits meanwhile.
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None)
        {
            // RichTextEnabled is ignored in this stub.
            return DOTween.Add(new Tweener(duration, () => { }, p =>
            {
                int shown = (int)(endValue.Length * p);
                string text = endValue.Substring(0, shown);
                for (int i = shown; scrambleMode == ScrambleMode.Numerals && i < endValue.Length; i++)
                {
                    text += (char)('0' + scramble.Next(10));
                }
                target.text = text;
            }));
        }
    }
}
