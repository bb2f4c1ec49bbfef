/*
 * Base behaviour for a fired projectile built from a template prefab. Create instantiates the
 * prefab, attaches the requested subclass and sets owner, template, level and show-scene flag,
 * then Init derives size from them. SetPosition must follow once to apply that size, and Shot then
 * launches the bullet. A flight can end in three ways: subclasses run hit tests while IsFly is
 * set, Fallen plays a tweened drop to a point, or DoRecycle sets a flag that Update turns into a
 * pull back to the owner, after which Recycle destroys the bullet.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public BulletTemplate mTemplate;
    public Character mOwner;
    bool mIsShowScene = false;

    public Rigidbody mRigidbody;
    public Transform mTrunk;
    public Collider mCollider;

    public GameObject mTrail;
    public int mTrailType = 0;

    //0 不消失不循环 1 消失 loop

    bool mRecyclable = false;

    /// <summary>
    /// The prefab is created under c.mParent and T is added at runtime, so these fields are set
    /// here and not on the prefab. Init runs last because it reads mIsShowScene and mTemplate.
    /// </summary>
    public static T Create<T>(BulletTemplate template, Character c, int level, bool isShowScene) where T : Bullet
    {
        T b = YHUtils.Instantiate(template.PrefabsName, c.mParent).AddComponent<T>();
        b.mOwner = c;
        b.mTemplate = template;
        b.mIsShowScene = isShowScene;
        b.mLevel = level;
        b.Init();
        return b;
    }

    void Init()
    {
        // Show scenes use volume 1, so talents have no effect there. Otherwise the talent ratio
        // scales the radius used by subclass sphere casts: Radius 0.2 with ratio 1.5 gives mRadius
        // 0.3.
        mBulletVolume = mIsShowScene ? 1.0f : TalentManager.Instance.GetBulletVolumRatio();
        mRadius = mTemplate.Radius * mBulletVolume;
        mTrailType = mTemplate.TrailType;
        mHitCount = 1;
        mOwnerPositionOffset = new Vector3(0f, 0.5f, 0f);
    }

    public void InitComponents()
    {
        if (!mRigidbody)
        {
            mRigidbody = this.GetComponent<Rigidbody>();
        }
        if (!mCollider)
        {
            mCollider = this.GetComponent<Collider>();
        }
        if (!mTrunk)
        {
            mTrunk = YHUtils.FindGameObjectByName(gameObject, "Trunk").transform;
        }
    }

    public Vector3 mHitOffset = Vector3.zero;
    public Vector3 mFireOffset = Vector3.zero;
    private Vector3 mOwnerPositionOffset = Vector3.zero;
    public float mRadius = 0.1f;
    float mBulletVolume = 1f;

    /// <summary>
    /// This multiplies localScale rather than setting it, so a second call would scale the bullet
    /// again. The offsets are the marker children's local positions times the x scale, ignoring
    /// rotation. For example, FirePoint at local x 0.4 with scale 1.5 gives mFireOffset.x 0.6, so
    /// pos.x 10 becomes 9.4 and FirePoint lands on pos.
    /// </summary>
    public void SetPosition(Vector3 pos)
    {
        this.transform.localScale *= mBulletVolume;
        GameObject go = YHUtils.FindGameObjectByName(gameObject, "HitPoint");
        if (go)
        {
            mHitOffset = go.transform.localPosition * this.transform.localScale.x;
        }
        go = YHUtils.FindGameObjectByName(gameObject, "FirePoint");
        if (go)
        {
            mFireOffset = go.transform.localPosition * this.transform.localScale.x;
        }
        pos.x -= mFireOffset.x;
        this.transform.position = pos;
    }

    public void ResetOwner(Character c)
    {
        mOwner = c;
    }

    void Start()
    {
    }

    public int mLevel = 1;

    /// <summary>
    /// VelocityChange adds dir times the talent ratio straight to velocity regardless of mass, so
    /// dir carries the launch speed.
    /// </summary>
    public virtual void Shot(Vector3 dir)
    {
        IsFly = true;
        InitComponents();
        mRigidbody.AddForce(dir * TalentManager.Instance.GetBulletFlyAddtionRatio(), ForceMode.VelocityChange);
        AddTrail();
        PlayFireSound();
    }

    public void RotateX()
    {
        mTrunk.localEulerAngles = new Vector3(UnityEngine.Random.Range(0f, 360f), 0, 0);
    }

    public void RotateX(float xAngle)
    {
        mTrunk.localEulerAngles = new Vector3(xAngle, 0, 0);
    }

    public virtual void Fallen(Vector3 endPos, float delay, bool keepTrunkVisible, System.Action reduceKnifeCallback, System.Action dropCashCb)
    {
        DoFallen(endPos, delay, keepTrunkVisible, reduceKnifeCallback, dropCashCb);
    }

    void DoFallen(Vector3 endPos, float delay, bool keepTrunkVisible, System.Action reduceKnifeCallback, System.Action dropCashCb)
    {
        IsFly = false;
        InitComponents();
        mRigidbody.isKinematic = true;
        mCollider.enabled = false;
        this.transform.localScale = Vector3.one * 1.25f;
        this.transform.LookAt(endPos);
        RotateY(-90);
        AddTrail();
        Sequence seq = DOTween.Sequence();
        // The sequence waits delay, then runs dropCashCb, the fire sound and reduceKnifeCallback
        // in that order, and moves to endPos over 0.1 s. On arrival it shakes the camera, plays
        // the hit effect, drops the trail and optionally hides the trunk. Both callbacks are
        // invoked directly, so they must be non-null.
        seq.AppendInterval(delay).AppendCallback(() =>
        {
            dropCashCb();
            PlayFireSound();
            reduceKnifeCallback();
        }).Append(this.transform.DOMove(endPos, 0.1f).SetEase(Ease.InSine)).AppendCallback(() =>
        {
            GameManager.getInstance().ShakeCamera();
            PlayHitEffect(endPos);
            RemoveTrail();
            if (!keepTrunkVisible)
            {
                mTrunk.gameObject.SetActive(false);
            }
        });
    }

    void RotateY(float y)
    {
        Vector3 v = mTrunk.localEulerAngles;
        v.x = UnityEngine.Random.Range(0f, 360f);
        v.y = y;
        mTrunk.localEulerAngles = v;
    }

    public virtual void RandomReflect()
    {
        // This bounces the bullet back. The reversed x speed is cut to 0–30 percent, and y and z
        // are random within ±10, so velocity (20, 0, 0) gets x in [-6, 0].
        Vector3 v = -mRigidbody.velocity;
        v.x *= UnityEngine.Random.Range(0.0f, 0.3f);
        v.y = UnityEngine.Random.Range(-10f, 10f);
        v.z = UnityEngine.Random.Range(-10f, 10f);
        mRigidbody.velocity = v;
        mRigidbody.AddTorque(v * 5f, ForceMode.VelocityChange);
        mRigidbody.useGravity = true;
    }

    public void SetRecyclable(bool able)
    {
        mRecyclable = able;
    }

    public bool GetRecyclable()
    {
        return mRecyclable;
    }

    /// <summary>
    /// After a random 0.25–1.25 s wait, this stops the body and sets the flag that Update reads.
    /// mRigidbody must already be set by InitComponents.
    /// </summary>
    public void DoRecycle()
    {
        AddTrail();
        Sequence seq = DOTween.Sequence();
        seq.AppendInterval(UnityEngine.Random.Range(0.25f, 1.25f)).AppendCallback(() =>
        {
            mIsRecycling = true;
            mRigidbody.velocity = Vector3.zero;
        });
    }

    void Recycle()
    {
        mIsRecycling = false;
        mOwner.PlayGotItemEffect(mOwner.transform.position + mOwnerPositionOffset);
        SampleSound2D.PlayEffect("game_008");
        if (!mIsShowScene)
        {      
            mOwner.AddRecycleKnife();
        }
        Destroy(gameObject);
    }

    private bool mIsRecycling = false;
    public bool IsFly = false;
    private float mRecyclingTime = 0f;

    void Update()
    {
        if (mIsRecycling)
        {
            mRecyclingTime += Time.deltaTime;
            Vector3 pos = mOwner.transform.position + mOwnerPositionOffset;

            // The lerp fraction 1.25·t³ grows over time: it is 0.16 at t = 0.5 s and reaches 1
            // near t = 0.93 s. At that point the bullet snaps onto the target and the distance
            // check calls Recycle.
            transform.position = Vector3.Lerp(this.transform.position, pos, 1.25f * Mathf.Pow(mRecyclingTime, 3f));
            if (Vector3.Distance(transform.position, pos) <= 1f)
            {
                Recycle();
            }
        }
    }


    // 发射子弹音效 采样2D音效
    public void PlayFireSound()
    {
        if (!string.Equals(mTemplate.fireSound, ""))
        {
            SampleSound2D.PlayEffect(mTemplate.fireSound);
        }
    }

    // 子弹射中目标 采样2D音效
    public void PlayHitSound()
    {
        if (!string.Equals(mTemplate.hitSound, ""))
        {
            SampleSound2D.PlayEffect(mTemplate.hitSound);
        }
    }

    // 子弹回旋 采样2D音效
    public void PlayReflectSound()
    {
        if (!string.Equals(mTemplate.reflectSound, ""))
        {
            SampleSound2D.PlayEffect(mTemplate.reflectSound);
        }
    }

    public int mHitCount = 1;

    /// <summary>
    /// This does nothing if a trail exists already, so repeated calls from Shot, DoFallen and
    /// DoRecycle add at most one trail.
    /// </summary>
    public void AddTrail()
    {
        if (!mTrail && !string.Equals(mTemplate.Trail, ""))
        {
            mTrail = YHUtils.Instantiate(string.Format("Effect/{0}", mTemplate.Trail), mTrunk);
            mTrail.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Type 0 destroys the trail at once. Type 1 reparents the trail to the bullet's parent so it
    /// outlives a hidden bullet, stops its particle systems and those of its direct children, hides
    /// children with a TrailRenderer and destroys it after 2 s. Any other type leaves the trail
    /// attached.
    /// </summary>
    public void RemoveTrail()
    {
        if (mTrail)
        {
            if (mTrailType == 0)
            {
                Destroy(mTrail);
                mTrail = null;
            }
            else if (mTrailType == 1)
            {
                mTrail.transform.parent = this.transform.parent;
                ParticleSystem particleSystem = mTrail.GetComponent<ParticleSystem>();
                if (particleSystem)
                {
                    particleSystem.Stop();
                }
                foreach (Transform ts in mTrail.transform)
                {
                    particleSystem = ts.GetComponent<ParticleSystem>();
                    if (particleSystem)
                    {
                        particleSystem.Stop();
                    }
                    TrailRenderer trailRenderer = ts.GetComponent<TrailRenderer>();
                    if (trailRenderer)
                    {
                        ts.gameObject.SetActive(false);
                    }
                }
                Destroy(mTrail, 2f);
                mTrail = null;
            }
        }
    }

    public void PlayHitEffect(Vector3 pos)
    {
        if (!string.Equals(mTemplate.hitEffect, ""))
        {
            GameManager.getInstance().PlayEffectEffect(mTemplate.hitEffect, mOwner.mParent, pos, 2f, false);
        }
    }
    
    public void PlayReflectEffect(Vector3 pos)
    {
        if (!string.Equals(mTemplate.reflectEffect, ""))
        {
            GameManager.getInstance().PlayEffectEffect(mTemplate.reflectEffect, mOwner.mParent, pos, 2f, false);
        }
    }
}
