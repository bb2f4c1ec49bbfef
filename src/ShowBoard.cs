/*
 * Runs a target board that bullets hit: wooden boards hold bullets and deform under bomb damage,
 * while metal boards bounce bullets off until spear damage uses up their HP. Create builds the
 * prefab and passes in the template. Start then caches the Trunk and Fragments nodes and the
 * fragment rest positions, which the hit handling relies on. Attached bullets, attached balloons,
 * HP and the broken flag are shared by every hit path. Breaking hides the trunk and flings the
 * attached bullets and the fragments out from its centre with physics, and balloon removals can
 * trigger that break once no balloon-tagged ones remain.
 */
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class ShowBoard : MonoBehaviour
{
    public enum AType
    {
        wood,//木
        metal // 金属
    }

    /// <summary>
    /// Set per instance. It decides whether hits stick (wood) or bounce (metal), and whether an
    /// unforced explosion may break the board.
    /// </summary>
    public ShowBoard.AType mType;

    /// <summary>
    /// Lowered only by spear hits on metal and bomb hits on wood, and never restored, so damage
    /// adds up across hits.
    /// </summary>
    int mHP = 60;
    int mHPTotal = 60;
    
    ShowBoardTemplate mTemplate;
    /// <summary>
    /// Set once the board breaks; every public hit method then returns at once.
    /// </summary>
    bool mIsBroken = false;
	
    Transform mTrunk;
    Transform mFragments;
    
    /// <summary>
    /// Counts only attached balloons tagged as balloon, while mAttachBalloons holds every attached
    /// one; the board may break when this count drops below one.
    /// </summary>
    int mAttachBalloonCount = 0;

    List<Bullet> mAttachBullets = new List<Bullet>();
    /// <summary>
    /// Both lists are filled in the child order of Fragments, so index i matches GetChild(i) as
    /// long as the children aren't reordered.
    /// </summary>
    List<Vector3> mFragmentsPosition = new List<Vector3>();
    List<Vector3> mFragmentsOffset = new List<Vector3>();
    List<Balloon> mAttachBalloons = new List<Balloon>();
    
    public static ShowBoard Create(Transform parent, ShowBoardTemplate t)
    {
        // The body may sit below the instantiated root, so the ShowBoard is found by the
        // template's body name rather than taken from the root.
        GameObject boardRoot = t.PrefabsName.YHInstantiate(parent);
        ShowBoard showBoard = boardRoot.YHFindGameObjectByName(t.BodyName).GetComponent<ShowBoard>();
        showBoard.Init(t);
        return showBoard;
    }
    
    void Init(ShowBoardTemplate t)
    {
        mTemplate = t;
    }
    
    void Start()
    {
        // The hit methods use these nodes, so they need Start to have run first.
        mTrunk = gameObject.YHFindGameObjectByName("Trunk").transform;
        mFragments = gameObject.YHFindGameObjectByName("Fragments").transform;
        InitFragmentsOffsets();
    }
    
    void InitFragmentsOffsets()
    {
        Vector3 p = Vector3.zero;
        foreach (Transform pt in mFragments)
        {
            p = pt.localPosition;
            mFragmentsPosition.Add(p);
            // The offset is a tenth of the rest position with x replaced by a random value. A
            // fragment at (1, 2, 0) gets roughly (r, 0.2, 0), with r in [-0.2, 0.2]. Bomb damage
            // later slides the fragment from rest toward rest plus this offset.
            p *= 0.1f;
            p.x = Random.Range(-0.2f, 0.2f);
            mFragmentsOffset.Add(p);
        }
    }
    
    public void DestoryBoard()
    {
        // Removes the whole parent, including sibling nodes such as Bullets, not just this body.
        Destroy(transform.parent.gameObject);
    }
    
    public void AddSpecialStuffs( Character c )
    {
        // Only template type 1 adds the preset bullets; other types add nothing.
        if (mTemplate.Type == 1)
        {
            AddShowBullets(c as Character06);
        }
    }
    
    void AddShowBullets(Character06 c)
    {
        GameObject bulletsNode = transform.parent.gameObject.YHFindGameObjectByName("Bullets");
        GameObject slot = null;
        List<int> slotOrder = ZJHelper.GetShuffleInts(10);
        
        // Takes the first five shuffled values and adds one to each to form names such as pos3, so
        // bullet placement varies from board to board.
        for (int i = 0; i < 5; i++)
        {
            slot = bulletsNode.YHFindGameObjectByName("pos" + (slotOrder[i] + 1).ToString());
            AttachShowBulletToBoard(c.AddShowBullet(), slot.transform.position);
        }
        
    }
    
    void Explode(bool forceExplode)
    {
        // Metal breaks only when forced, as from the HP paths; unforced calls driven by balloons
        // leave it intact.
        if (mType == AType.metal && !forceExplode)
        {
            return;
        }
        
        mIsBroken = true;
        if (mType == AType.wood)
        {
            SampleSound2D.PlayEffect("game_009");
        }
        
        mTrunk.gameObject.SetActive(false);
        // Also hides every direct child whose name contains Trunk, so extra trunk pieces vanish
        // with the main one.
        foreach (Transform child in transform)
        {
            if (child.name.Contains("Trunk"))
            {
                child.gameObject.SetActive(false);
            }
        }
        
        Vector3 centrePos = mTrunk.position;
        
        foreach (Bullet b in mAttachBullets)
        {
            FlyAttachBullets(b, centrePos);
        }
        
        foreach (Transform fgm in mFragments)
        {
            FlyFragment(fgm, centrePos);
        }
    }
    
    void FlyAttachBullets(Bullet b, Vector3 centrePos)
    {
        if (b == null)
        {
            return;
        }
        
        GameObject bullet = b.gameObject;
        bullet.layer = LayerMask.NameToLayer("Fragment");
        
        bool recyclable = b.GetRecyclable();
        
        Vector3 dir = bullet.transform.position - centrePos;
        
        // Each axis is scaled by a random factor and z is replaced outright, so bullets spread in
        // depth. The y factor is never negative, so a bullet above the centre goes up or stays
        // level but never flips down.
        dir.x *= Random.Range(-3f, 3f);
        dir.y *= Random.Range(0f, 2f);
        dir.z = Random.Range(-2f, 2f);
        
        Rigidbody bodyRigidbody = bullet.GetComponent<Rigidbody>();
        bodyRigidbody.isKinematic = false;
        // Recyclable bullets get no gravity and a weaker push before DoRecycle takes them. Other
        // bullets fall under gravity with a stronger push and are destroyed after three seconds.
        bodyRigidbody.useGravity = !recyclable;
        bodyRigidbody.AddForce(dir * (recyclable ? 3 : 5), ForceMode.Impulse);
        bodyRigidbody.AddTorque(dir * 7f, ForceMode.Impulse);
        
        if (recyclable)
        {
            b.DoRecycle();
        }
        else
        {
            Destroy(bullet, 3f);
        }
    }
    
    void FlyFragment(Transform fgm, Vector3 centrePos)
    {
        fgm.gameObject.layer = LayerMask.NameToLayer("Fragment");
        Vector3 dir = fgm.position - centrePos;
        // Normalising first makes the push independent of the fragment's distance from the centre.
        // The x factor can flip its side, while the y factor keeps its sign.
        dir = dir.normalized;
        
        dir.x *= Random.Range(-5f, 5f);
        dir.y *= Random.Range(0f, 2f);
        
        // Fragments only get a Rigidbody here, and it goes with the object when the object is
        // destroyed three seconds later.
        Rigidbody rigi = fgm.gameObject.AddComponent<Rigidbody>();
        rigi.interpolation = RigidbodyInterpolation.Interpolate;
        rigi.AddForce(dir * 10f, ForceMode.Impulse);
        rigi.AddTorque(dir * 7f, ForceMode.Impulse);
        Destroy(fgm.gameObject, 3f);
        
    }
    
    
    /// <summary>
    /// Unlike AttachBulletToBoard, this moves the bullet to the given slot and plays no effect or
    /// shake.
    /// </summary>
    void AttachShowBulletToBoard(Bullet b, Vector3 pos)
    {
        b.RemoveTrail();
        
        b.mRigidbody.velocity = Vector3.zero;
        
        // With the body kinematic and the collider off, the bullet stays fixed to the board and
        // moves with it after reparenting.
        b.mRigidbody.isKinematic = true;
        b.mCollider.enabled = false;
        
        b.transform.parent = transform;
        
        b.transform.position = pos;
        
        mAttachBullets.Add(b);
    }
    
    void AttachBulletToBoard(Bullet b, Vector3 pos)
    {
        b.RemoveTrail();
        
        b.mRigidbody.velocity = Vector3.zero;
        
        b.mRigidbody.isKinematic = true;
        b.mCollider.enabled = false;
        
        // The bullet keeps its current world position; pos only places the effect.
        b.transform.parent = transform;
        
        if (mType == AType.wood)
        {
            b.PlayHitEffect(pos);
            b.PlayHitSound();
        }
        else if (mType == AType.metal)
        {
            b.PlayReflectEffect(pos);
            b.PlayReflectSound();
        }
        
        mAttachBullets.Add(b);
        
        // Killing the running tweens first keeps repeated hits from stacking shakes.
        mFragments.DOKill();
        mFragments.DOShakePosition(0.1f, 0.1f);
    }
    
    void ReflectFormMetal(Bullet b, Vector3 pos)
    {
        b.RemoveTrail();
        b.PlayReflectEffect(pos);
        b.PlayReflectSound();
        // The bullet is not added to mAttachBullets, so reflected bullets are left alone when the
        // board breaks.
        b.RandomReflect();
        
        mFragments.DOKill();
        mFragments.DOShakePosition(0.1f, 0.1f);
    }
    
    
    public void AttachBullet(Bullet b, Vector3 pos)
    {
        if (mIsBroken)
        {
            return;
        }
        
        if (mType == AType.wood)
        {
            AttachBulletToBoard(b, pos);
        }
        else if (mType == AType.metal)
        {
            ReflectFormMetal(b, pos);
        }
    }
    
    public void AttachBulletOfSpear(Bullet b, Vector3 pos, int attack, ref bool canFly)
    {
        if (mIsBroken)
        {
            return;
        }
        // canFly is cleared only after the broken check; on a broken board the caller's value is
        // left as passed.
        canFly = false;
        if (mType == AType.wood)
        {
            AttachBullet(b, pos);
        }
        else if (mType == AType.metal)
        {
            // With 60 HP and attack 25, hits leave 35, then 10, then -15: the first two stick, and
            // the third breaks the board while the spear flies on. With attack 30, the second hit
            // lands on exactly 0, so the spear sticks and is then flung out with the fragments.
            mHP -= attack;
            if (mHP > 0)
            {
                AttachBulletToBoard(b, pos);
            }
            else if (mHP == 0)
            {
                AttachBulletToBoard(b, pos);
                ExplodeMetalAndBalloons();
            }
            else
            {
                canFly = true;
                b.PlayReflectEffect(pos);
                b.PlayReflectSound();
                ExplodeMetalAndBalloons();
            }
        }
    }
    
    void ExplodeMetalAndBalloons()
    {
        if (mAttachBalloons.Count > 0)
        {
            // A copy is iterated so that removals from mAttachBalloons during these calls, for
            // example through ReduceAttachOneBalloon, can't break the loop.
            List<Balloon> balloons = new List<Balloon>(mAttachBalloons);
            foreach (Balloon balloon in balloons)
            {
                balloon.ReduceAttachedState();
            }
            
            balloons.Clear();
        }
        // Forced, so a metal board breaks too.
        Explode(true);
    }
    
    public void AddachBulletOfBomb(Bullet b, Vector3 pos, int attack)
    {
        if (mIsBroken)
        {
            return;
        }
        
        if (mType == AType.wood)
        {
            mHP -= attack;
            if (mHP > 0)
            {
                // This is the fraction of HP lost: going from 60 to 45 gives 0.25, which moves
                // each fragment a quarter of its offset away from rest. Positions are computed
                // from rest each time, so they don't drift.
                float process = (mHPTotal - mHP) * 1f / mHPTotal;
                for (int i = 0; i < mFragmentsOffset.Count; i++)
                {
                    mFragments.GetChild(i).localPosition = mFragmentsPosition[i] + mFragmentsOffset[i] * process;
                }
                
                AttachBullet(b, pos);
            }
            else
            {
                // The board itself isn't exploded here; only the attached balloons are reduced.
                AttachBullet(b, pos);
                
                List<Balloon> balloons = new List<Balloon>(mAttachBalloons);
                foreach (Balloon balloon in balloons)
                {
                    balloon.ReduceAttachedState();
                }
                
                balloons.Clear();
            }
            
        }
        else if (mType == AType.metal)
        {
            // Bombs do no HP damage to metal; the bullet is just reflected.
            AttachBullet(b, pos);
        }
    }
    
    public void AddAttachOneBalloon(Balloon balloon)
    {
        // Balloons with other tags join the list but not the count, so they don't keep the board
        // from breaking.
        if (balloon.mTag == Balloon.bTag.balloon)
        {
            mAttachBalloonCount++;
        }
        
        mAttachBalloons.Add(balloon);
    }
    
    public void ReduceAttachOneBalloon(Balloon balloon)
    {
        if (balloon.mTag == Balloon.bTag.balloon)
        {
            mAttachBalloonCount--;
        }
        
        // The balloon is exploded and dropped before the count check runs.
        balloon.Explode(true);
        mAttachBalloons.Remove(balloon);
        CheckCanExplode();
    }
    
    void CheckCanExplode()
    {
        // The remaining attachments blow up unforced, and the board gets an unforced Explode,
        // which breaks wood but returns early for metal.
        if (mAttachBalloonCount < 1)
        {
            foreach (Balloon balloon in mAttachBalloons)
            {
                balloon.Explode(false);
            }
            
            Explode(false);
        }
    }
}
