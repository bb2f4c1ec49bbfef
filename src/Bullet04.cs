/*
 * A spear bullet that can pass through boards. Balloon contacts work like the plain bullet's,
 * except that a hit is only spent when a Balloon component is found, and a contact after the hit
 * is spent destroys it. At a board, it computes an attack from the owner's level and hands IsFly
 * by reference to the board's spear attach. The board decides whether the bullet stops there,
 * which cancels the self-destruct, or keeps flying and sweeping.
 */
using System;
using UnityEngine;

public class Bullet04 : Bullet
{
    public override void Shot(Vector3 dir)
    {
        base.Shot(dir);
        Invoke("DelayDestroy", 3f);
    }

    public override void Fallen(Vector3 endPos, float delay, bool keepTrunkVisible, System.Action reduceKnifeCallback, System.Action dropCashCb)
    {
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
            if (mHitCount > 0)
            {
                Balloon balloon = hit.transform.GetComponentInParent<Balloon>();
                if (balloon)
                {
                    mHitCount--;
                    PlayHitSound();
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
                DelayDestroy();
            }
        }
        else
        {
            int level = mOwner.mLevel;
            // This uses the owner's level, not mLevel: below 3 gives 30, levels 3–4 give 60, and 5
            // or more give 120.
            int attack = (level >= 5) ? 120 : ((level >= 3) ? 60 : 30);
            // Subtracting mHitOffset puts the HitPoint child, not the origin, at the contact.
            this.transform.position = hit.point + hit.normal * 0.15f * UnityEngine.Random.Range(0.5f, 1f) - mHitOffset;
            ActionBoard ab = hit.transform.GetComponentInParent<ActionBoard>();
            if (ab)
            {
                ab.AttachBulletOfSpear(this, this.transform.position, attack, ref IsFly);
            }
            else
            {
                hit.transform.GetComponentInParent<ShowBoard>().AttachBulletOfSpear(this, this.transform.position, attack, ref IsFly);
            }
            // The timer is kept while the spear is still flying, so a bullet that passes through
            // every board is still destroyed after 3 s.
            if (!IsFly)
            {
                CancelInvoke("DelayDestroy");
            }
        }
    }
}
