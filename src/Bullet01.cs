/*
 * A bullet that sticks in boards. Each physics step while it flies, it sweeps its radius over the
 * distance it will travel against the ActionBoard and Balloon layers. Its single balloon hit
 * either reduces an active balloon or deflects off an inactive one, and it keeps flying. A board
 * contact stops it, attaches it to the board and cancels the 3 s self-destruct that Shot
 * schedules.
 */
using System;
using UnityEngine;

public class Bullet01 : Bullet
{
    public override void Shot(Vector3 dir)
    {
        base.Shot(dir);
        Invoke("DelayDestroy", 3f);
    }

    public override void Fallen(Vector3 endPos, float delay, bool keepTrunkVisible, System.Action reduceKnifeCallback, System.Action dropCashCb)
    {
        // The caller's keepTrunkVisible is ignored, so the trunk stays shown after a fall.
        base.Fallen(endPos, delay, true, reduceKnifeCallback, dropCashCb);
    }

    void DelayDestroy()
    {
        Destroy(gameObject);
    }

    private void FixedUpdate()
    {
        if (IsFly)
        {
            // This is the travel for one physics step, e.g. speed 30 with a 0.02 s step sweeps 0.6
            // units.
            float distance = mRigidbody.velocity.magnitude * Time.fixedDeltaTime;
            Vector3 dir = mRigidbody.velocity.normalized;
            RaycastHit[] hitInfos = Physics.SphereCastAll(this.transform.position, mRadius, dir, distance, LayerMask.GetMask("ActionBoard", "Balloon"));
            foreach (var hitInfo in hitInfos)
            {
                // Once a board has stopped it, the rest of this sweep lies behind that board.
                if (!IsFly)
                {
                    break;
                }
                CheckHit(hitInfo);
            }
        }
    }

    void CheckHit(RaycastHit hit)
    {
        if (hit.transform.gameObject.layer == LayerMask.NameToLayer("Balloon"))
        {
            // Once the one hit is spent, further balloon contacts are ignored and the bullet
            // passes on.
            if (mHitCount > 0)
            {
                mHitCount--;
                PlayHitSound();
                Balloon balloon = hit.transform.GetComponentInParent<Balloon>();
                if (balloon.GetIsActive())
                {
                    balloon.ReduceAttachedState();
                }
                else
                {
                    RandomReflect();
                }
            }
        }
        else
        {
            IsFly = false;
            // The bullet is placed 0.075–0.15 units out along the surface normal so it sits just
            // outside the board.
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
        }
    }
}
