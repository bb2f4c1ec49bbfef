/*
 * Character that fires one bullet along its right axis at speed 30 and applies RotateX. Its
 * showcase attack forces level 5 and fires after the given delay.
 */
using UnityEngine;

public class Character05 : Character
{
    public override void ShownAttack(float bulletDelay)
    {
        base.ShownAttack(bulletDelay);
        mLevel = 5;
        Invoke("AddBullet", bulletDelay);
    }

    public override void Attack()
    {
        if (mKnifeCount > 0 && !mWinShow)
        {
            ReduceKnife();
            base.Attack();
            AddBullet();
        }
    }

    private void AddBullet()
    {
        Bullet bullet = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mIsShowScene, mFirePos.position);
        bullet.Shot(transform.right * 30);
        bullet.RotateX();
    }
}
