/*
 * Character that fires a fan: one bullet straight ahead plus side bullets whose number depends on
 * level. There are two below level 3, four from level 3 and six from level 5. Attacks need a knife
 * and no win show, and the showcase attack forces level 5 with a narrower fan.
 */
using UnityEngine;

public class Character02 : Character
{
    /// <summary>
    /// Fan angles in degrees, mirrored in pairs around the straight shot.
    /// </summary>
    private float[] Lv1Angle = new float[] { 15, -15 };
    private float[] Lv3Angle = new float[] { 20, 10, -10, -20 };
    private float[] Lv5Angle = new float[] { 30, 20, 10, -10, -20, -30 };
    private float[] Lv5AngleShown = new float[] { 7.5f, 5, 2.5f, -2.5f, -5, -7.5f };

    public override void ShownAttack(float bulletDelay)
    {
        base.ShownAttack(bulletDelay);
        mLevel = 5;
        // This replaces the field itself, so the narrow fan stays for any later attack by this
        // character.
        Lv5Angle = Lv5AngleShown;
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
        float speed = 30;
        Vector3 right = transform.right;
        Bullet bullet = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mIsShowScene, mFirePos.position);
        bullet.Shot(transform.right * speed);
        bullet.RotateX();

        if (mLevel >= 5)
        {
            for (int l = 0; l < Lv5Angle.Length; l++)
            {
                Bullet b = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mIsShowScene, mFirePos.position);
                b.transform.rotation = Quaternion.AngleAxis(Lv5Angle[l], Vector3.forward);
                // Dividing by cos of the angle keeps the forward component at speed; for 30 degrees
                // speed is 30 / 0.866, about 34.6.
                b.Shot(GetRotatedVector(right, Lv5Angle[l]) * speed / Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(Lv5Angle[l])));
                b.RotateX();
            }
        }
        else if (mLevel >= 3)
        {
            for (int l = 0; l < Lv3Angle.Length; l++)
            {
                Bullet b = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mIsShowScene, mFirePos.position);
                b.transform.rotation = Quaternion.AngleAxis(Lv3Angle[l], Vector3.forward);
                b.Shot(GetRotatedVector(right, Lv3Angle[l]) * speed / Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(Lv3Angle[l])));
                b.RotateX();
            }
        }
        else
        {
            for (int l = 0; l < Lv1Angle.Length; l++)
            {
                Bullet b = BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mIsShowScene, mFirePos.position);
                b.transform.rotation = Quaternion.AngleAxis(Lv1Angle[l], Vector3.forward);
                b.Shot(GetRotatedVector(right, Lv1Angle[l]) * speed / Mathf.Cos(Mathf.Deg2Rad * Mathf.Abs(Lv1Angle[l])));
                b.RotateX();
            }
        }
    }

    /// <summary>
    /// Rotates res by a degrees about this character's forward axis; with a = 0 it returns res
    /// unchanged.
    /// </summary>
    private Vector3 GetRotatedVector(Vector3 res, float a)
    {
        return (Quaternion.AngleAxis(a, transform.forward) * res);
    }
}
