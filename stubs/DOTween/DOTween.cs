// A small working replacement for the DOTween library, written for this project: the tween manager and settings.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenUpdater updater;

        // A lost updater (EngineLoop.Reset destroyed it) takes its tweens with it.
        static bool Live() { if (updater == null) tweens.Clear(); return updater != null; }

        internal static T Add<T>(T t) where T : Tween
        {
            if (!Live())
            {
                var go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.HideInHierarchy;
                Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenUpdater>();
            }
            tweens.Add(t);
            return t;
        }

        internal static void Update()
        {
            foreach (var t in tweens.ToArray())
                if (!t.killed) t.Tick(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            tweens.RemoveAll(t => t.killed);
        }

        public static Sequence Sequence() => Add(new Sequence());

        // A tween that reads its start value when it starts and sets lerp(start, eased 0..1) as it goes.
        internal static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, System.Func<T, float, T> lerp, float duration)
        {
            T s = default;
            return Add(new Tweener(duration, () => s = getter(), e => setter(lerp(s, e))));
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => Make(getter, setter, (s, e) => s + (endValue - s) * e, duration);

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
            => Make(getter, setter, (s, e) => (int)System.Math.Round(s + (endValue - s) * (double)e), duration);

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
            => Make(getter, setter, (s, e) => s + (endValue - s) * e, duration);

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => Make(getter, setter, (s, e) => s + (endValue - s) * e, duration);

        // Stops the tweens with this id or target; with complete they first jump to their end.
        public static void Kill(object targetOrId, bool complete = false)
        {
            // Kill returns nothing in this stub, unlike DOTween, whose Kill returns the number of
            // tweens it killed.
            Live();
            foreach (var t in tweens.ToArray())
            {
                if (t.killed || !(Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId))) continue;
                if (complete) t.Complete();
                t.killed = true;
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    // The hidden object that moves every tween once per frame.
    internal class DOTweenUpdater : MonoBehaviour
    {
        void Update() => DOTween.Update();
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
    }
}
