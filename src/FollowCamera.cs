using DG.Tweening;
using UnityEngine;

/// <summary>
/// Keeps the cameras (its children) on the hero. The point it follows takes x and z from the
/// board the hero stands on, carried to the next board by ChangePosition while the hero flies
/// there, and y from the target, caught up smoothly so that the bounces do not shake the view.
/// </summary>
public class FollowCamera : MonoBehaviour
{
    /// <summary>
    /// This transform's place relative to the followed point.
    /// </summary>
    public Vector3 mOffset = Vector3.zero;
    /// <summary>
    /// Share of the height gap closed per second.
    /// </summary>
    public float mSmooth = 5f;

    Transform mTarget;
    Vector3 mPoint;

    public void SetAndInitTarget(Transform target)
    {
        mTarget = target;
        mPoint = target.position;
        transform.position = mPoint + mOffset;
    }

    public void SetTarget(Transform target)
    {
        mTarget = target;
    }

    public void ChangePosition(Vector3 offset, float time)
    {
        DOTween.To(() => mPoint, p => mPoint = p, mPoint + offset, time).SetEase(Ease.Linear);
    }

    void LateUpdate()
    {
        if (!mTarget)
        {
            return;
        }
        Vector3 p = mPoint + mOffset;
        p.y = Vector3.Lerp(transform.position, mTarget.position + mOffset, mSmooth * Time.deltaTime).y;
        transform.position = p;
    }
}
