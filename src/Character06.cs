/*
 * Character whose fired bullets may be recyclable, with a chance that depends on level.
 * AddShowBullet makes one recyclable bullet without firing it.
 */
using UnityEngine;

public class Character06 : Character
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
        // The chance is 0.2 below level 3, 0.3 from level 3 and 0.5 from level 5, so a roll of 0.4
        // recycles only at level 5 or higher.
        float recycleChance = mLevel >= 5 ? 0.5f : (mLevel >= 3 ? 0.3f : 0.2f);
        bool recycle = Random.Range(0, 1f) <= recycleChance;
        Bullet bullet = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mIsShowScene, mFirePos.position);
        bullet.SetRecyclable(recycle);
        bullet.Shot(transform.right * 30);
        bullet.RotateX();
    }

    public Bullet AddShowBullet()
    {
        Bullet bullet = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mIsShowScene, mFirePos.position);
        bullet.InitComponents();
        bullet.SetRecyclable(true);
        return bullet;
    }
}
