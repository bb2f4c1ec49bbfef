// A small working replacement for the DOTween library, written for this project: shortcuts on engine objects.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Extension shortcuts that return tweens animating transforms, materials, canvas groups and
    /// images; On stores the animated object as each tween's target, which is the key DOKill passes
    /// to DOTween.Kill.
    /// </summary>
    public static class ShortcutExtensions
    {
        static T On<T>(T t, object target) where T : Tween { t.target = target; return t; }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
            => On(DOTween.To(() => target.position, v => target.position = v, endValue, duration), target);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
            => On(DOTween.To(() => target.localPosition, v => target.localPosition = v, endValue, duration), target);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
            => On(DOTween.To(() => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration), target);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
            => On(DOTween.To(() => target.localPosition.y, y => { var p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration), target);

        // Fast turns each angle the short way; FastBeyond360 turns the whole difference (0 to 360 is a full turn).
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 s = default, change = default;
            return On(DOTween.Add(new Tweener(duration, () =>
            {
                s = target.localEulerAngles;
                change = endValue - s;
                if (mode == RotateMode.Fast)
                    change = new Vector3(Short(change.x), Short(change.y), Short(change.z));
            }, e => target.localEulerAngles = s + change * e)), target);
        }

        static float Short(float angle) => angle - 360 * Mathf.Floor((angle + 180) / 360);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => On(DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration), target);

        // Moves in a straight line to endValue while jumping numJumps arcs of jumpPower height (world up).
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Vector3 s = default;
            var jump = new Tweener(duration, () => s = target.position, e =>
            {
                float f = e * numJumps % 1;
                target.position = s + (endValue - s) * e + Vector3.up * (4 * jumpPower * f * (1 - f));
            });
            jump.ease = Ease.Linear;
            return On(DOTween.Sequence().Append(jump), target);
        }

        // Random local offsets, vibrato per second, that shrink with fadeOut; the shake ends where it started.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 s = default;
            var points = new Vector3[Mathf.Max(2, (int)(vibrato * duration)) + 1];
            return On(DOTween.Add(new Tweener(duration, () =>
            {
                s = target.localPosition;
                // The randomness argument is never read here, unlike DOTween, where it varies the
                // direction of each shake; each inner offset is a random point inside a sphere of
                // radius strength, shrunk toward the end when fadeOut is set.
                for (int i = 1; i < points.Length - 1; i++)
                    points[i] = Random.insideUnitSphere * strength * (fadeOut ? 1 - (float)i / (points.Length - 1) : 1);
            }, e =>
            {
                float x = Mathf.Clamp01(e) * (points.Length - 1);
                int i = Mathf.Min((int)x, points.Length - 2);
                Vector3 p = s + points[i] + (points[i + 1] - points[i]) * (x - i);
                if (snapping) p = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
                target.localPosition = p;
            })), target);
        }

        // Swings the scale by punch and back, vibrato times, fading out; elasticity scales the swing below the start.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            Vector3 s = default;
            return On(DOTween.Add(new Tweener(duration, () => s = target.localScale, e =>
            {
                float w = Mathf.Sin(e * Mathf.PI * vibrato);
                target.localScale = s + punch * ((w < 0 ? w * elasticity : w) * (1 - e));
            })), target);
        }

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
            => On(DOTween.To(() => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration), target);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => On(DOTween.To(() => target.alpha, v => target.alpha = v, endValue, duration), target);

        public static Tweener DOColor(this Image target, Color endValue, float duration)
            => On(DOTween.Make(() => target.color, c => target.color = c, (s, e) => s + (endValue - s) * e, duration), target);

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
            => On(DOTween.To(() => target.fillAmount, v => target.fillAmount = v, Mathf.Clamp01(endValue), duration), target);

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
            => On(DOTween.To(() => target.anchoredPosition.x, x => { var p = target.anchoredPosition; p.x = x; target.anchoredPosition = p; }, endValue, duration), target);

        public static void DOKill(this Component target) => DOTween.Kill(target);

        public static void DOKill(this Material target) => DOTween.Kill(target);
    }
}
