/*
 * A splitting bullet that sticks in boards like the plain one but hides itself once attached. When
 * it strikes an active balloon while mDivideCount is above zero, DoDivide spawns copies at the
 * balloon through BulletUtilsHelper: one upward, a downward one from level 3, and forward and back
 * from level 5. Each copy inherits the already decremented count, which bounds the chain. A
 * balloon contact after the hit is spent destroys the bullet at once.
 */
using System;
using UnityEngine;

public class Bullet02 : Bullet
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

    /// <summary>
    /// The default 0 means no splitting unless SetDivideCount is called before or after Shot.
    /// </summary>
    private int mDivideCount = 0;

    public void SetDivideCount(int count)
    {
        mDivideCount = count;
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
                mHitCount--;
                PlayHitSound();
                Balloon balloon = hit.transform.GetComponentInParent<Balloon>();
                if (balloon.GetIsActive())
                {
                    balloon.ReduceAttachedState();
                    if (mDivideCount > 0)
                    {
                        mDivideCount--;
                        // With count 2 at level 5, the first hit leaves 1 and spawns 4 copies
                        // holding 1. Each copy's hit spawns 4 more holding 0, so at most 20 extra
                        // bullets appear.
                        DoDivide(balloon.GetTurePosition());
                    }
                }
                else
                {
                    RandomReflect();
                }
            }
            else
            {
                DelayDestroy();
            }
        }
        else
        {
            IsFly = false;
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
            // Deactivating also ends FixedUpdate, so no later contacts are processed.
            gameObject.SetActive(false);
            CancelInvoke("DelayDestroy");
        }
    }

    void DoDivide(Vector3 pos)
    {
        Vector3 dir = mOwner.transform.up;
        // The copy is created from this bullet's own template, so the helper returns a Bullet02
        // again and the casts below hold. The show-scene flag comes from the owner, not from this
        // bullet.
        Bullet upBullet = BulletUtilsHelper.Create(mTemplate, mOwner, mLevel, mOwner.mIsShowScene, pos);
        upBullet.transform.rotation = Quaternion.AngleAxis(90f, Vector3.forward);
        (upBullet as Bullet02).SetDivideCount(mDivideCount);
        upBullet.Shot(dir * 30f);
        // Below level 3 only the upward copy is made.
        if (mLevel < 3)
        {
            return;
        }
        dir *= -1f;
        Bullet downBullet = BulletUtilsHelper.Create(mTemplate, mOwner, mLevel, mOwner.mIsShowScene, pos);
        downBullet.transform.rotation = Quaternion.AngleAxis(-90f, Vector3.forward);
        (downBullet as Bullet02).SetDivideCount(mDivideCount);
        downBullet.Shot(dir * 30f);

        if (mLevel < 5)
        {
            return;
        }
        dir = mOwner.transform.forward;
        Bullet forwardBullet = BulletUtilsHelper.Create(mTemplate, mOwner, mLevel, mOwner.mIsShowScene, pos);
        forwardBullet.transform.rotation = Quaternion.AngleAxis(-90f, Vector3.up);
        (forwardBullet as Bullet02).SetDivideCount(mDivideCount);
        forwardBullet.Shot(dir * 30f);

        dir *= -1f;
        Bullet backBullet = BulletUtilsHelper.Create(mTemplate, mOwner, mLevel, mOwner.mIsShowScene, pos);
        backBullet.transform.rotation = Quaternion.AngleAxis(90f, Vector3.up);
        (backBullet as Bullet02).SetDivideCount(mDivideCount);
        backBullet.Shot(dir * 30f);
    }
}
