// A small working replacement for the DOTween library, written for this project: the DOTweenAnimation component.
using UnityEngine;

namespace DG.Tweening
{
    // Holds one tween of its own transform, set up like the editor component; DOPlay starts it, DOKill stops it.
    public class DOTweenAnimation : MonoBehaviour
    {
        public enum AnimationType { None, LocalMove, LocalRotate, Scale }

        public AnimationType animationType;
        public Vector3 endValueV3;
        public float duration = 1;
        public float delay;
        public Ease easeType;
        public int loops = 1;
        public LoopType loopType;

        public void DOPlay()
        {
            if (animationType == AnimationType.None || DOTween.IsTweening(transform)) return;
            Tweener t = animationType == AnimationType.LocalMove ? transform.DOLocalMove(endValueV3, duration)
                : animationType == AnimationType.LocalRotate ? transform.DOLocalRotate(endValueV3, duration)
                : transform.DOScale(endValueV3, duration);
            t.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType);
        }

        public void DOKill() => transform.DOKill();
    }
}
