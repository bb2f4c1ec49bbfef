// A small working replacement for the DOTween library, written for this project: tweens and sequences.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    // Numbered as in DOTween. A tweener left at 0 (no SetEase) eases OutQuad, DOTween's default;
    // a sequence defaults to Linear.
    public enum Ease { Linear = 1, InSine = 2, OutSine = 3, OutElastic = 24, InBack = 26, OutBack = 27 }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }

    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public abstract class Tween
    {
        internal object id, target;
        internal float duration, delay;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool isIndependentUpdate, started, done, killed;
        internal TweenCallback onComplete, onUpdate;
        internal int loopsDone;
        double waited, elapsed; // double, so that frame times add up without falling short of the end

        internal abstract void Startup();
        // Shows the state at pos (0..duration) of one loop.
        internal abstract void Render(float pos);
        // Called when a Restart loop begins again.
        internal virtual void Rewind() { }

        // One frame of a tween that is not inside a sequence; the delay runs only once.
        internal void Tick(float dt)
        {
            if (target is UnityEngine.Object o && o == null) { killed = true; return; }
            if (!started)
            {
                waited += dt;
                if (waited < delay) return;
                dt = (float)(waited - delay);
            }
            elapsed += dt;
            Goto((float)elapsed);
            if (done) killed = true;
        }

        // Moves to `time` (delay excluded) across the loops, firing OnUpdate and, at the end, OnComplete.
        internal void Goto(float time)
        {
            if (!started) { started = true; Startup(); }
            int n = loops < 0 && duration > 0 ? int.MaxValue : Math.Max(loops, 1);
            bool end = duration <= 0 || time >= duration * n;
            int loop = end ? n - 1 : (int)(time / duration);
            float pos = end ? duration : time - loop * duration;
            if (loop < loopsDone) loopsDone = loop;
            for (; loopsDone < loop; loopsDone++)
            {
                Render(loopType == LoopType.Yoyo && loopsDone % 2 == 1 ? 0 : duration);
                if (loopType == LoopType.Restart) Rewind();
            }
            Render(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - pos : pos);
            if (killed) return;
            onUpdate?.Invoke();
            if (!end) done = false;
            else if (!done) { done = true; onComplete?.Invoke(); }
        }

        // Jumps to the end (an endless tween ends with its current loop) and fires OnComplete.
        internal void Complete()
        {
            if (loops < 0) loops = loopsDone + 1;
            Goto(duration * Math.Max(loops, 1));
        }

        internal float Eased(float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2);
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                case Ease.OutElastic: return t <= 0 || t >= 1 ? t : Mathf.Pow(2, -10 * t) * Mathf.Sin((t - 0.075f) * 2 * Mathf.PI / 0.3f) + 1;
                default: return t * (2 - t);
            }
        }
    }

    // A tween of one value: Startup reads the start value, apply sets the value for an eased 0..1.
    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float> apply;

        internal Tweener(float duration, Action startup, Action<float> apply)
        {
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
        }

        internal override void Startup() => startup();
        internal override void Render(float pos) => apply(Eased(duration > 0 ? pos / duration : 1));
    }

    public class Sequence : Tween
    {
        class Item { public float at, end; public Tween tween; public TweenCallback callback; }
        readonly List<Item> items = new List<Item>();
        float last = -1;

        internal Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            if (t.loops < 0) t.loops = 1;
            float at = duration + t.delay;
            duration = at + t.duration * Math.Max(t.loops, 1);
            t.delay = 0;
            items.Add(new Item { at = at, end = duration, tween = t });
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add(new Item { at = duration, end = duration, callback = callback });
            return this;
        }

        internal override void Startup() { }

        // Plays the nested tweens and callbacks between the last shown position and this one.
        internal override void Render(float pos)
        {
            float p = duration > 0 ? Mathf.Clamp(Eased(pos / duration) * duration, 0, duration) : 0;
            if (p >= last)
            {
                foreach (var i in items.ToArray())
                {
                    if (killed) break;
                    if (i.tween != null ? i.at <= p && i.end > last : last < i.at && i.at <= p) Play(i, p);
                }
            }
            else
            {
                for (int k = items.Count - 1; k >= 0; k--)
                {
                    var i = items[k];
                    if (i.tween != null ? i.at < last && i.end >= p : p <= i.at && i.at < last) Play(i, p);
                }
            }
            last = p;
        }

        void Play(Item i, float p)
        {
            if (i.callback != null) i.callback();
            else i.tween.Goto(Mathf.Clamp(p - i.at, 0, i.end - i.at));
        }

        // Back to the start of a loop: nested tweens return to their start values, last first.
        internal override void Rewind()
        {
            for (int k = items.Count - 1; k >= 0; k--)
            {
                var t = items[k].tween;
                if (t == null || !t.started) continue;
                t.Render(0);
                t.Rewind();
                t.loopsDone = 0;
                t.done = false;
            }
            last = -1;
        }
    }
}
