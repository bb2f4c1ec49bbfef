/*
 * Runs a shootable board that moves or rotates on DOTween sequences configured in a sibling
 * ActionData, takes bullet hits, and breaks into physics fragments. Start builds per-instance
 * tween ids, finds the Trunk and Fragments children, registers with the board named in
 * mSuccessionExplodeBoard, and schedules motion through CheckAction. Wood boards hold bullets and
 * lose HP to bombs; metal boards reflect ordinary bullets and lose HP only to spears. A board
 * explodes once its attached-balloon count and the count of unexploded boards pointing at it both
 * drop below one. While any trigger balloon is registered, the motion start methods return without
 * starting anything.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class ActionBoard : MonoBehaviour
{
    public enum AType
    {
        wood,
        metal
    }

    /// <summary>
    /// Selects the behaviour for every hit: wood holds bullets and explodes through
    /// CheckCanExplode, while metal reflects bullets and explodes only through the forced path
    /// after spear damage.
    /// </summary>
    public AType mType;

    /// <summary>
    /// In Start this board adds one to the linked board's count, and in Explode it takes that one
    /// away again, so the linked board cannot explode before this one does.
    /// </summary>
    public ActionBoard mSuccessionExplodeBoard;
    /// <summary>
    /// Number of boards that link here and have not exploded yet; CheckCanExplode needs it below 1.
    /// </summary>
    int mSuccessionExplodeBoardCount = 0;

    ActionData mActionData;

    /// <summary>
    /// These defaults are replaced in Start by ids that include the transform's hash, so each
    /// board's Kill calls target its own tweens and not those of other boards.
    /// </summary>
    string mMoveActionID = "mMoveActionID";
    string mMultiMoveActionID = "mMultiMoveActionID";
    string mRoundRotateActionID = "mRoundRotateActionID";
    string mMultiRotateActionID = "mMultiRotateActionID";

    /// <summary>
    /// Index into the multi-move lists and the direction of travel, +1 or -1; yoyo looping flips
    /// the direction.
    /// </summary>
    int mMultiMoveStep;
    int mMultiMoveStepAddtion;
    /// <summary>
    /// Holds the rotation being tweened; DoMultiRotate interpolates this vector and writes it to
    /// localEulerAngles on each update.
    /// </summary>
    Vector3 mCurrentMultiRotateAngle = Vector3.zero;
    int mMultiRotateStep;
    int mMultiRotateStepAddtion;

    /// <summary>
    /// Reduced by spear hits on metal and by bomb hits on wood; mHPTotal is the base for the
    /// fragment displacement fraction.
    /// </summary>
    int mHP = 60;
    int mHPTotal = 60;

    /// <summary>
    /// Set by Explode; the public hit methods return at once after it is set.
    /// </summary>
    bool mIsBroken;
    List<Bullet> mAttachBullets = new List<Bullet>();

    Transform mTrunk;
    Transform mFragments;
    /// <summary>
    /// Rest position of each fragment and its full crack offset, stored in the same order as the
    /// children of mFragments.
    /// </summary>
    List<Vector3> mFragmentsPosition = new List<Vector3>();
    List<Vector3> mFragmentsOffset = new List<Vector3>();

    /// <summary>
    /// Counts only balloons tagged balloon, while mAttachBalloons also holds coins and keys, so
    /// only real balloons keep the board alive.
    /// </summary>
    int mAttachBalloonCount;
    List<Balloon> mAttachBalloons = new List<Balloon>();
    /// <summary>
    /// While this list is non-empty, every Start* motion method returns without starting;
    /// ReduceTriggerBalloon restarts motion once the list empties.
    /// </summary>
    List<Balloon> mTriggerBalloons = new List<Balloon>();

    void Start()
    {
        // The same hash suffix goes on all four ids, which keeps them distinct per board and
        // separate across motion types.
        mMoveActionID = "move" + transform.GetHashCode();
        mMultiMoveActionID = "multiMove" + transform.GetHashCode();
        mRoundRotateActionID = "roundRotate" + transform.GetHashCode();
        mMultiRotateActionID = "multiRotate" + transform.GetHashCode();

        mActionData = GetComponent<ActionData>();

        mTrunk = YHUtils.FindGameObjectByName(gameObject, "Trunk").transform;
        mFragments = YHUtils.FindGameObjectByName(gameObject, "Fragments").transform;

        // With a non-default theme, the default fragments are destroyed and a themed prefab is
        // loaded. Its path is built from this object's name, so the name must match a resource
        // folder.
        if (ThemeManager.Instance.IsThemeDefault() == false)
        {
            Destroy(mFragments.gameObject);
            string path = string.Format("Entities/ActionBoards/{0}/{1}", gameObject.name, ThemeManager.Instance.GetActionBoardFraments());
            Debug.Log(path);
            mFragments = YHUtils.Instantiate(path, transform).transform;
        }

        // Registers with the linked board here, before any hit can make this board explode and
        // send the matching decrement.
        if (mSuccessionExplodeBoard)
        {
            mSuccessionExplodeBoard.AddSuccessionExplodeBoardCount();
        }

        // Must run after the theme swap so the offsets describe the fragments actually in use.
        InitFragmentsOffsets();
        CheckAction(0.1f);
    }

    void InitFragmentsOffsets()
    {
        // For each fragment, records its rest position and an offset of 10% of it with x replaced
        // by a random value in [-0.2, 0.2]; e.g. local (1, 2, 0) gives (r, 0.2, 0).
        Vector3 v = Vector3.zero;
        foreach (Transform t in mFragments)
        {
            v = t.localPosition;
            mFragmentsPosition.Add(v);
            v *= 0.1f;
            v.x = UnityEngine.Random.Range(-0.2f, 0.2f);
            mFragmentsOffset.Add(v);
        }
    }

    /// <summary>
    /// Clears any pending or running motion first so a repeated call does not stack tweens. Move is
    /// chosen over multi-move and round rotate over multi-rotate; each start waits its configured
    /// delay plus the given delay.
    /// </summary>
    void CheckAction(float delay)
    {
        StopAction();

        if (mActionData.mMove)
        {
            Invoke("StartMove", mActionData.mMoveStartDelay + delay);
        }
        else if (mActionData.mMultiMove)
        {
            Invoke("StartMultiMove", mActionData.mMultiMoveStartDelay + delay);
        }

        if (mActionData.mRoundRotate)
        {
            Invoke("StartRoundRotate", mActionData.mRoundRotateStartDelay + delay);
        }
        else if (mActionData.mMultiRotate)
        {
            Invoke("StartMultiRotate", mActionData.mMultiRotateStartDelay + delay);
        }
    }

    void StartMove()
    {
        if (mTriggerBalloons.Count > 0)
        {
            return;
        }

        // Snaps to the start point, then moves to the end, waits, moves back and waits. Loops of
        // -1 repeat forever; otherwise the cycle runs once.
        transform.localPosition = mActionData.mMoveStartPosition;

        Sequence sMove = DOTween.Sequence();
        sMove.SetId(mMoveActionID).SetLoops(mActionData.mMoveIsLoop ? -1 : 1)
            .Append(
            transform.DOLocalMove(mActionData.mMoveEndPosition, mActionData.mMoveTime1).
            SetEase(mActionData.mMoveEase1)).
            AppendInterval(mActionData.mMoveDelay1).
            Append(transform.DOLocalMove(mActionData.mMoveStartPosition, mActionData.mMoveTime2).
            SetEase(mActionData.mMoveEase2)).
            AppendInterval(mActionData.mMoveDelay2);
    }

    void StartMultiMove()
    {
        if (mTriggerBalloons.Count > 0)
        {
            return;
        }

        // Places the board on point 0; DoMultiMove then advances the step before its first tween,
        // so the first target is point 1.
        transform.localPosition = mActionData.mMultiMoveEndPositions[0];
        mMultiMoveStep = 0;
        mMultiMoveStepAddtion = 1;

        DoMultiMove();
    }

    /// <summary>
    /// Each call advances one step, tweens to that point, waits, and calls itself again from the
    /// sequence callback. Positions, times, eases and delays are parallel lists read at the same
    /// index. With 3 points and yoyo the targets run 1,2,1,0,1,2…; with Loop they run 1,2, then a
    /// jump to point 0 and 1,2 again. A non-looping run stops after the last point.
    /// </summary>
    void DoMultiMove()
    {
        mMultiMoveStep += mMultiMoveStepAddtion;

        if (mMultiMoveStep >= mActionData.mMultiMoveEndPositions.Count && mActionData.mMultiMoveIsLoop == false)
        {
            return;
        }
        else if (mMultiMoveStep >= mActionData.mMultiMoveEndPositions.Count && mActionData.mMultiMoveLoopType == ActionData.ActionType.Loop)
        {
            transform.localPosition = mActionData.mMultiMoveEndPositions[0];
            mMultiMoveStep = 1;
        }
        else if (mMultiMoveStep >= mActionData.mMultiMoveEndPositions.Count && mActionData.mMultiMoveLoopType == ActionData.ActionType.Yoyo)
        {
            mMultiMoveStepAddtion = -1;
            mMultiMoveStep = mActionData.mMultiMoveEndPositions.Count - 2;
        }
        else if (mMultiMoveStep < 0 && mActionData.mMultiMoveLoopType == ActionData.ActionType.Yoyo)
        {
            mMultiMoveStepAddtion = 1;
            mMultiMoveStep = 1;
        }

        // Kills the finished sequence that is calling back here before building the next one under
        // the same id.
        DOTween.Kill(mMultiMoveActionID, false);
        Sequence sMove = DOTween.Sequence();
        sMove.SetId(mMultiMoveActionID).
            Append(transform.DOLocalMove(mActionData.mMultiMoveEndPositions[mMultiMoveStep],
            mActionData.mMultiMoveTimes[mMultiMoveStep]).SetEase(mActionData.mMultiMoveEases[mMultiMoveStep])).
            AppendInterval(mActionData.mMultiMoveDelays[mMultiMoveStep]).
            AppendCallback(DoMultiMove);
    }

    void StartRoundRotate()
    {
        if (mTriggerBalloons.Count > 0)
        {
            return;
        }

        Sequence sRotate = DOTween.Sequence();
        // FastBeyond360 lets an end angle past 360 spin through full turns instead of taking the
        // shortest route.
        sRotate.SetId(mRoundRotateActionID).SetLoops(mActionData.mRoundRotateIsLoop ? -1 : 1)
            .Append(
            transform.DOLocalRotate(mActionData.mRoundRotateEndAngle, mActionData.mRoundRotateTime, RotateMode.FastBeyond360).
            SetEase(mActionData.mRoundRotateEase)).
            AppendInterval(mActionData.mRoundRotateDelay);
    }

    void StartMultiRotate()
    {
        if (mTriggerBalloons.Count > 0)
        {
            return;
        }

        // Seeds both the tracked angle and the transform with angle 0, so the first tween starts
        // from a known value.
        mCurrentMultiRotateAngle = mActionData.mMultiRotateEndAngles[0];
        transform.localEulerAngles = mCurrentMultiRotateAngle;
        mMultiRotateStep = 0;
        mMultiRotateStepAddtion = 1;

        DoMultiRotate();
    }

    void DoMultiRotate()
    {
        mMultiRotateStep += mMultiRotateStepAddtion;

        if (mMultiRotateStep >= mActionData.mMultiRotateEndAngles.Count && mActionData.mMultiRotateIsLoop == false)
        {
            return;
        }
        else if (mMultiRotateStep >= mActionData.mMultiRotateEndAngles.Count && mActionData.mMultiRotateLoopType == ActionData.ActionType.Loop)
        {
            transform.localEulerAngles = mActionData.mMultiRotateEndAngles[0];
            mCurrentMultiRotateAngle = mActionData.mMultiRotateEndAngles[0];
            mMultiRotateStep = 1;
        }
        else if (mMultiRotateStep >= mActionData.mMultiRotateEndAngles.Count && mActionData.mMultiRotateLoopType == ActionData.ActionType.Yoyo)
        {
            mMultiRotateStepAddtion = -1;
            mMultiRotateStep = mActionData.mMultiRotateEndAngles.Count - 2;
        }
        else if (mMultiRotateStep < 0 && mActionData.mMultiRotateLoopType == ActionData.ActionType.Yoyo)
        {
            mMultiRotateStepAddtion = 1;
            mMultiRotateStep = 1;
        }

        // Uses the same stepping rules as DoMultiMove. The tween drives mCurrentMultiRotateAngle
        // through getter and setter lambdas, and the wait after each step is an Invoke rather than
        // an interval. This is why StopAction also cancels a pending DoMultiRotate.
        Vector3 toV3 = mActionData.mMultiRotateEndAngles[mMultiRotateStep];
        DOTween.Kill(mMultiRotateActionID, false);
        DOTween.To(
            () => { return mCurrentMultiRotateAngle; },
            a => mCurrentMultiRotateAngle = a,
            toV3, mActionData.mMultiRotateTimes[mMultiRotateStep]
            ).SetEase(mActionData.mMultiRotateEases[mMultiRotateStep]).
            SetId(mMultiRotateActionID).
            OnUpdate(() => { transform.localEulerAngles = mCurrentMultiRotateAngle; }).
            OnComplete(() => { Invoke("DoMultiRotate", mActionData.mMultiRotateDelays[mMultiRotateStep]); });
    }

    /// <summary>
    /// Uses the same exclusive choice as CheckAction. Kill is called with complete set to false, so
    /// the board stays where it stopped and does not jump to the tween's end.
    /// </summary>
    public void StopAction()
    {
        if (mActionData.mMove)
        {
            CancelInvoke("StartMove");
            DOTween.Kill(mMoveActionID, false);
        }
        else if (mActionData.mMultiMove)
        {
            CancelInvoke("StartMultiMove");
            DOTween.Kill(mMultiMoveActionID, false);
        }

        if (mActionData.mRoundRotate)
        {
            CancelInvoke("StartRoundRotate");
            DOTween.Kill(mRoundRotateActionID, false);
        }
        else if (mActionData.mMultiRotate)
        {
            CancelInvoke("StartMultiRotate");
            CancelInvoke("DoMultiRotate");
            DOTween.Kill(mMultiRotateActionID, false);
        }
    }

    void AddSuccessionExplodeBoardCount()
    {
        mSuccessionExplodeBoardCount++;
    }

    /// <summary>
    /// Called by a linking board when it explodes; this may let this board explode too.
    /// </summary>
    void SubSuccessionExplodeBoardCount()
    {
        mSuccessionExplodeBoardCount--;
        CheckCanExplode();
    }

    /// <summary>
    /// Metal returns unless forced. Otherwise the board stops moving, is marked broken, hides its
    /// Trunk and any direct child whose name contains Trunk, throws its held bullets and fragments
    /// outward from the trunk centre, and then notifies its linked board.
    /// </summary>
    void Explode(bool forceExplode = false)
    {
        if (mType == AType.metal && forceExplode == false)
        {
            return;
        }

        StopAction();
        mIsBroken = true;

        if (mType == AType.wood)
        {
            SampleSound2D.PlayEffect("game_009");
        }

        mTrunk.gameObject.SetActive(false);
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

        // Moves the fragments under the level node so the flying pieces no longer follow this
        // board's transform.
        mFragments.parent = GameManager.getInstance().GetMapLevelNode();
        foreach (Transform fgm in mFragments)
        {
            FlyFragment(fgm, centrePos);
        }

        if (mSuccessionExplodeBoard)
        {
            mSuccessionExplodeBoard.SubSuccessionExplodeBoardCount();
        }
    }

    /// <summary>
    /// Null entries are skipped. The direction is the offset from the centre, with x scaled by ±3,
    /// y by 0..2 (which keeps its sign) and z replaced by ±2. Recyclable bullets fly without
    /// gravity at force ×3 and are recycled; the others fall under gravity at force ×5 and are
    /// destroyed after 3 s.
    /// </summary>
    void FlyAttachBullets(Bullet b, Vector3 centrePos)
    {
        if (b == null)
        {
            return;
        }

        GameObject bullet = b.gameObject;
        bullet.layer = LayerMask.NameToLayer("Fragment");

        bool canRecyclable = b.GetRecyclable();

        Vector3 dir = bullet.transform.position - centrePos;
        dir.x *= UnityEngine.Random.Range(-3f, 3f);
        dir.y *= UnityEngine.Random.Range(0f, 2f);
        dir.z = UnityEngine.Random.Range(-2f, 2f);

        Rigidbody rb = bullet.GetComponent<Rigidbody>();

        bullet.transform.parent = GameManager.getInstance().GetMapLevelNode();

        rb.isKinematic = false;
        rb.useGravity = !canRecyclable;
        rb.AddForce(dir * (canRecyclable ? 3 : 5), ForceMode.Acceleration);
        rb.AddTorque(dir * 7f, ForceMode.Acceleration);

        if (canRecyclable)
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

        // Normalising first makes the force independent of the fragment's distance from the
        // centre. x then gets a random ±5 factor and y a 0..2 factor, while z stays unscaled.
        Vector3 dir = fgm.position - centrePos;
        dir = dir.normalized;
        dir.x *= UnityEngine.Random.Range(-5f, 5f);
        dir.y *= UnityEngine.Random.Range(0f, 2f);

        Rigidbody rb = fgm.gameObject.AddComponent<Rigidbody>();
        rb.interpolation = RigidbodyInterpolation.Interpolate;
        rb.AddForce(dir * 10f, ForceMode.Acceleration);
        rb.AddTorque(dir * 7f, ForceMode.Acceleration);
        Destroy(fgm.gameObject, 3f);
    }

    /// <summary>
    /// Stops the bullet's physics and collision and parents it to the board so it rides along with
    /// it. The bullet is listed so Explode can throw it later; metal reaches this path only through
    /// spear hits.
    /// </summary>
    void AttachBulletToBoard(Bullet b, Vector3 pos)
    {
        b.RemoveTrail();

        b.mRigidbody.velocity = Vector3.zero;
        b.mRigidbody.isKinematic = true;
        b.mCollider.enabled = false;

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

        // Kills the running shake before starting a new one, so a quick run of hits restarts the
        // shake instead of layering several.
        mFragments.DOKill();
        mFragments.DOShakePosition(0.1f, 0.1f, 30, 30);
    }

    void ReflectFormMetal(Bullet b, Vector3 pos)
    {
        b.RemoveTrail();
        b.PlayReflectEffect(pos);
        b.PlayReflectSound();
        // A metal hit from an ordinary bullet is not kept: the bullet bounces off in a random
        // direction and the board takes no damage.
        b.RandomReflect();

        mFragments.DOKill();
        mFragments.DOShakePosition(0.1f, 0.1f, 30, 30);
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

    /// <summary>
    /// canFly is reset to false unless the board is already broken. On metal, e.g. with HP 60: an
    /// attack of 30 sticks, a second 30 reaches 0, sticks and breaks the board, while 70 drops HP
    /// to -10, so the spear passes through and the board still breaks.
    /// </summary>
    public void AttachBulletOfSpear(Bullet b, Vector3 pos, int attack, ref bool canFly)
    {
        if (mIsBroken)
        {
            return;
        }

        canFly = false;

        if (mType == AType.wood)
        {
            AttachBullet(b, pos);
            return;
        }
        else if (mType == AType.metal)
        {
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

    /// <summary>
    /// Pops the attached balloons, then forces the board to explode, which the normal release path
    /// does not do for metal.
    /// </summary>
    void ExplodeMetalAndBalloons()
    {
        if (mAttachBalloons.Count > 0)
        {
            // Iterates over a copy because ReduceAttachedState reaches ReduceAttachOneBalloon,
            // which removes entries from mAttachBalloons during the loop.
            var balloons = new List<Balloon>(mAttachBalloons);
            foreach (Balloon balloon in balloons)
            {
                balloon.ReduceAttachedState();
            }
            balloons.Clear();
        }
        Explode(true);
    }

    /// <summary>
    /// On wood the damage displaces fragments by the fraction of HP lost; e.g. total 60 and HP 45
    /// gives 0.25 of each offset. At zero or below, every attached balloon is released, and the
    /// board then explodes through CheckCanExplode. On metal the bomb only reflects, with no HP
    /// loss.
    /// </summary>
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
                var process = 1f * (mHPTotal - mHP) / mHPTotal;
                for (int i = 0, imax = mFragmentsOffset.Count; i < imax; i++)
                {
                    // GetChild(i) relies on the child order recorded in InitFragmentsOffsets.
                    mFragments.GetChild(i).localPosition = mFragmentsPosition[i] + mFragmentsOffset[i] * process;
                }
                AttachBullet(b, pos);
            }
            else
            {
                AttachBullet(b, pos);

                // Copy taken because each release removes the balloon from mAttachBalloons.
                var balloons = new List<Balloon>(mAttachBalloons);
                foreach (Balloon balloon in balloons)
                {
                    balloon.ReduceAttachedState();
                }
                balloons.Clear();
            }
        }
        else if (mType == AType.metal)
        {
            AttachBullet(b, pos);
        }
    }

    /// <summary>
    /// Every tag is listed so it can be popped with the board, but only tag balloon adds to the
    /// count that keeps the board up.
    /// </summary>
    public void AddAttachOneBalloon(Balloon balloon)
    {
        if (balloon.mTag == Balloon.bTag.balloon)
        {
            mAttachBalloonCount++;
        }
        mAttachBalloons.Add(balloon);
    }

    public void AddTriggerBalloon(Balloon balloon)
    {
        // Only tag balloon can hold back motion; coins and keys are ignored here.
        if (balloon.mTag == Balloon.bTag.balloon)
        {
            mTriggerBalloons.Add(balloon);
        }
    }

    public void ReduceAttachOneBalloon(Balloon balloon)
    {
        if (balloon.mTag == Balloon.bTag.balloon)
        {
            mAttachBalloonCount--;
        }
        // Pops the released balloon with its effect, then removes it before checking whether the
        // board can go.
        balloon.Explode(true);
        mAttachBalloons.Remove(balloon);

        CheckCanExplode();
    }

    void CheckCanExplode()
    {
        // Once no counted balloon and no linking board remain, the leftover attached items such as
        // coins are popped without effects and Explode is tried; on metal that call returns.
        if (mAttachBalloonCount < 1 && mSuccessionExplodeBoardCount < 1)
        {
            foreach (Balloon balloon in mAttachBalloons)
            {
                balloon.Explode(false);
            }
            Explode(false);
        }
    }

    public void ReduceTriggerBalloon(Balloon balloon)
    {
        if (mTriggerBalloons.Contains(balloon))
        {
            mTriggerBalloons.Remove(balloon);
            // When the last trigger balloon goes, motion restarts with no extra delay beyond the
            // configured start delays.
            if (mTriggerBalloons.Count < 1)
            {
                CheckAction(0f);
            }
        }
    }
}
