/*
 * Character that fires one bullet along its right axis at speed 30 with no RotateX. Its showcase
 * attack forces level 6 rather than 5.
 */
using UnityEngine;

public class Character07 : Character
{
    public override void ShownAttack(float bulletDelay)
    {
        base.ShownAttack(bulletDelay);
        mLevel = 6;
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
    }
}
