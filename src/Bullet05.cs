/*
 * A bomb bullet whose first contact ends its flight. Hitting a balloon spends the hit, reduces an
 * active balloon or deflects off an inactive one, plays the hit effect at the balloon and hides
 * the bullet. Hitting a board places the bullet at the surface and passes an attack based on the
 * owner's level to the board's bomb attach. It then cancels the self-destruct and hides the
 * bullet.
 */
using System;
using UnityEngine;

public class Bullet05 : Bullet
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

    private void FixedUpdate()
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
            // IsFly is cleared even with no hit left, so later contacts in the same sweep do
            // nothing.
            IsFly = false;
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
                Vector3 pos = hit.transform.position;
                PlayHitEffect(pos);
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
                int level = mOwner.mLevel;
                // This is based on the owner's level: 6 or more gives 120, exactly 5 gives 20, 3–4
                // give 15 and 1–2 give 10. A level below 1 keeps the starting value of 15.
                int attack = 15;
                if (level > 5)
                {
                    attack = 120;
                }
                else if (level >= 5)
                {
                    attack = 20;
                }
                else if (level >= 3)
                {
                    attack = 15;
                }
                else if (level >= 1)
                {
                    attack = 10;
                }

                ActionBoard ab = hit.transform.GetComponentInParent<ActionBoard>();
                if (ab)
                {
                    // If there is no ActionBoard parent, the bullet expects a ShowBoard.
                    ab.AddachBulletOfBomb(this, this.transform.position, attack);
                }
                else
                {
                    hit.transform.GetComponentInParent<ShowBoard>().AddachBulletOfBomb(this, this.transform.position, attack);
                }
                CancelInvoke("DelayDestroy");
                gameObject.SetActive(false);
                return;
            }
        }
    }

    void FindBalloons(Vector3 centrePos)
    {
        // This reduces active balloons whose colliders overlap a sphere of radius 1 around
        // centrePos.
        float range = 1f;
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
