/*
 * Character whose single bullet is cast to Bullet02 and given a divide count of 1. It is then
 * fired along the right axis at speed 30 and turned by -90 with RotateX, and the showcase attack
 * uses level 5.
 */
using UnityEngine;

public class Character03 : Character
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
        Bullet02 bullet = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mIsShowScene, mFirePos.position) as Bullet02;
        bullet.SetDivideCount(1);
        bullet.Shot(transform.right * 30);
        bullet.RotateX(-90);
    }
}
