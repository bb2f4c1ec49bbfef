/*
 * This picks the Bullet subclass from the template's Type, 1 to 5, creates it through
 * Bullet.Create and places it. This is the one SetPosition call each bullet needs before Shot.
 */
using System;
using UnityEngine;

public class BulletUtilsHelper
{
    public static Bullet Create(BulletTemplate t, Character c, int level, bool isShowScene, Vector3 pos)
    {
        Bullet bullet = null;
        if (t.Type == 1)
        {
            bullet = Bullet.Create<Bullet01>(t, c, level, isShowScene);
        }
        else if (t.Type == 2)
        {
            bullet = Bullet.Create<Bullet02>(t, c, level, isShowScene);
        }
        else if (t.Type == 3)
        {
            bullet = Bullet.Create<Bullet03>(t, c, level, isShowScene);
        }
        else if (t.Type == 4)
        {
            bullet = Bullet.Create<Bullet04>(t, c, level, isShowScene);
        }
        else if (t.Type == 5)
        {
            bullet = Bullet.Create<Bullet05>(t, c, level, isShowScene);
        }
        // SetPosition runs after Create because it relies on the volume that Init derived.
        bullet.SetPosition(pos);
        return bullet;
    }
}
