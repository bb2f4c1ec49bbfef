/*
 * Character that fires one bullet straight along its right axis at speed 30 with RotateX. An
 * attack needs a knife and no win show, and it spends the knife before the base attack.
 */
using UnityEngine;

public class Character01 : Character
{
    public override void ShownAttack(float bulletDelay)
    {
        base.ShownAttack(bulletDelay);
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
