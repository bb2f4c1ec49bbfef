/*
 * An exploding bullet whose first contact ends its flight. Hitting a balloon plays the effect and
 * sound at the balloon, damages every active balloon in range, removes the trail and hides the
 * bullet. Hitting a board attaches the bullet, cancels the self-destruct and, from level 3,
 * damages balloons around the attach point. Because mHitCount starts at 1, only the first contact
 * in a sweep acts.
 */
using System;
using UnityEngine;

public class Bullet03 : Bullet
{
    public override void Shot(Vector3 dir)
    {
        base.Shot(dir);
        Invoke("DelayDestroy", 3f);
    }

    public override void Fallen(Vector3 endPos, float delay, bool keepTrunkVisible, System.Action reduceKnifeCallback, System.Action dropCashCb)
    {
        base.Fallen(endPos, delay, false, reduceKnifeCallback, dropCashCb);
    }

    void DelayDestroy()
    {
        Destroy(gameObject);
    }

    void FixedUpdate()
    {
        if (IsFly)
        {
            float distance = mRigidbody.velocity.magnitude * Time.fixedDeltaTime;
            Vector3 dir = mRigidbody.velocity.normalized;
            RaycastHit[] hitInfos = Physics.SphereCastAll(this.transform.position, mRadius, dir, distance, LayerMask.GetMask("ActionBoard", "Balloon"));
            foreach (var hitInfo in hitInfos)
            {
                CheckHit(hitInfo);
            }
        }
    }

    void CheckHit(RaycastHit hit)
    {
        if (hit.transform.gameObject.layer == LayerMask.NameToLayer("Balloon"))
        {
            // IsFly is cleared even when no hit is left, so any later contact in this sweep does
            // nothing.
            IsFly = false;
            if (mHitCount > 0)
            {
                mHitCount--;
                Vector3 pos = hit.transform.position;
                PlayHitEffect(pos);
                PlayHitSound();
                // The struck balloon is only reduced through this area search around its own
                // position.
                FindBalloons(pos);
                RemoveTrail();
                gameObject.SetActive(false);
                return;
            }
        }
        else
        {
            IsFly = false;
            if (mHitCount > 0)
            {
                mHitCount--;
                this.transform.position = hit.point + hit.normal * 0.15f * UnityEngine.Random.Range(0.5f, 1f);
                ActionBoard ab = hit.transform.GetComponentInParent<ActionBoard>();
                if (ab)
                {
                    ab.AttachBullet(this, this.transform.position);
                }
                else
                {
                    hit.transform.GetComponentInParent<ShowBoard>().AttachBullet(this, this.transform.position);
                }
                CancelInvoke("DelayDestroy");
                Vector3 pos = this.transform.position;
                if (mLevel >= 3)
                {
                    FindBalloons(pos);
                }
                RemoveTrail();
                gameObject.SetActive(false);
                return;
            }
        }
    }

    void FindBalloons(Vector3 centrePos)
    {
        // The radius is 1.5, or 2.5 from level 5. A zero-length sweep returns the balloon
        // colliders that overlap the sphere.
        float range = mLevel >= 5 ? 2.5f : 1.5f;
        RaycastHit[] hitInfos = Physics.SphereCastAll(centrePos, range, Vector3.up, 0, LayerMask.GetMask("Balloon"));
        foreach (var hitInfo in hitInfos)
        {
            Balloon balloon = hitInfo.transform.GetComponentInParent<Balloon>();
            if (balloon.GetIsActive())
            {
                balloon.ReduceAttachedState();
            }
        }
    }
}
