// A small working replacement for the DOTween library, written for this project: the DOTweenAnimation component.
using UnityEngine;

namespace DG.Tweening
{
    // In Unity its tween is set up in the editor; no tween is set up on it here, so DOPlay has nothing to start.
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOPlay() { }

        public void DOKill() => transform.DOKill();
    }
}
