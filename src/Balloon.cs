/*
 * Keeps a balloon, coin or key pinned to a board without making it a child: a hidden follow node
 * under the action or show board is copied into the balloon's position every LateUpdate. Start
 * picks the trunk, using a themed prefab for balloons, and loads explode effect and sound from
 * BalloonTemplate by trunk path. It also registers the balloon with its action or show board, its
 * jump board and any boards it holds back. ReduceAttachedState unregisters from all of them, and
 * the action board's removal handler then calls Explode, which stops the following and throws or
 * hides the trunk.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;


public class Balloon : MonoBehaviour
{
    public enum bTag
    {
        balloon,
        coin,
        key,
    }

    public bTag mTag;

    public List<ActionBoard> mSuccessionBoards = new List<ActionBoard>();

    public ActionBoard mActionBoard;
    public JumpBoard mJumpBoard;
    public ShowBoard mShowBoard;

    Transform mFollowNode;
    Transform mTrunk;

    private string mExplodeEffect = "Burst_rigid";
    private string mExplodeSound = "game_004";

    bool mIsActive;
    [HideInInspector]
    public bool mIsExplode;

    void Start()
    {
        // Needs mActionBoard or mShowBoard to be set, since the follow node is parented under one
        // of them and hidden from the hierarchy.
        mFollowNode = new GameObject().GetComponent<Transform>();
        mFollowNode.parent = mActionBoard ? mActionBoard.transform : mShowBoard.transform;
        mFollowNode.position = transform.position;
        mFollowNode.hideFlags = HideFlags.HideInHierarchy;

        mTrunk = YHUtils.FindGameObjectByName(gameObject, "Trunk").transform;

        // The path doubles as the template key: "Trunk" by default, the theme's trunk name for
        // themed balloons, and "Balloon_cash" for coins.
        string path = "Trunk";
        if (mTag == bTag.balloon)
        {
            if(!ThemeManager.Instance.IsThemeDefault())
            {
                mTrunk.gameObject.SetActive(false);
                path = ThemeManager.Instance.GetBalloonTrunk();
                mTrunk = YHUtils.Instantiate(
                    string.Format("Entities/Balloons/{0}", path),
                    transform).transform;
            }
            else
            {
                mTrunk.GetComponent<DOTweenAnimation>().DOPlay();
            }
        }
        else if (mTag == bTag.coin)
        {
            path = "Balloon_cash";
            mTrunk.GetComponent<DOTweenAnimation>().DOPlay();
        }

        var template = BalloonTemplate.Tem(path);
        // With no matching template, the default burst effect and sound are kept.
        if (template != null)
        {
            mExplodeEffect = template.ExplodeEffect;
            mExplodeSound = template.ExplodeSound;
        }

        foreach (ActionBoard ab in mSuccessionBoards)
        {
            ab.AddTriggerBalloon(this);
        }

        // An action board wins over a show board. Only balloons on a show board start active;
        // others wait for SetIsActive.
        if (mActionBoard)
        {
            mActionBoard.AddAttachOneBalloon(this);
        }
        else if (mShowBoard)
        {
            mIsActive = true;
            mShowBoard.AddAttachOneBalloon(this);
        }

        if (mJumpBoard)
        {
            mJumpBoard.AddAttachOneBalloon(this);
        }
    }

    public void SetIsActive()
    {
        mIsActive = true;
    }

    public bool GetIsActive()
    {
        return mIsActive;
    }

    public Vector3 GetTurePosition()
    {
        // Reads the follow node, so it keeps tracking the board even after the balloon has stopped
        // following.
        return mFollowNode.position;
    }

    public void ReduceAttachedState()
    {
        foreach (ActionBoard ab in mSuccessionBoards)
        {
            ab.ReduceTriggerBalloon(this);
        }

        if (mActionBoard)
        {
            mActionBoard.ReduceAttachOneBalloon(this);
        }
        else if (mShowBoard)
        {
            mShowBoard.ReduceAttachOneBalloon(this);
        }

        if (mJumpBoard)
        {
            mJumpBoard.ReduceAttachOneBalloon(this);
        }
    }

    private void LateUpdate()
    {
        // Runs after Update, so board motion from this frame is applied before the balloon copies
        // the position. Following stops once the balloon has exploded.
        if (!mIsExplode)
        {
            transform.position = mFollowNode.position;
        }
    }

    /// <summary>
    /// mIsExplode stops the following. A trunk with children is detached to the balloon's parent,
    /// its tween and collider are disabled, and each child is thrown. A trunk without children just
    /// hides the whole object.
    /// </summary>
    public void Explode(bool effect)
    {
        mIsExplode = true;

        if (effect)
        {
            SampleSound2D.PlayEffect(mExplodeSound);
            GameManager.getInstance().PlayEffectEffect(mExplodeEffect, transform.parent, 
                transform.position, 2f);
            GameManager.getInstance().TapticImpact(YHApplication.TapticImpactType.Light);
        }

        if (mTrunk.childCount > 0)
        {
            mTrunk.GetComponent<DOTweenAnimation>().DOKill();
            mTrunk.GetComponent<Collider>().enabled = false;
            mTrunk.parent = transform.parent;
            Vector3 centrePos = mTrunk.position;

            foreach (Transform fgm in mTrunk)
            {
                FlyFragment(fgm, centrePos);
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    void FlyFragment(Transform fgm, Vector3 centrePos)
    {
        fgm.gameObject.layer = LayerMask.NameToLayer("Fragment");

        // The offset is not normalised, so pieces farther from the centre fly harder. x gets a ±8
        // factor, y 0..5 (which keeps its sign) and z ±5.
        Vector3 dir = fgm.position - centrePos;
        dir.x *= UnityEngine.Random.Range(-8f, 8f);
        dir.y *= UnityEngine.Random.Range(0f, 5f);
        dir.z *= UnityEngine.Random.Range(-5f, 5f);

        Rigidbody rb = fgm.gameObject.AddComponent<Rigidbody>();
        rb.interpolation = RigidbodyInterpolation.Interpolate;
        rb.AddForce(dir * 5f, ForceMode.Acceleration);
        rb.AddTorque(dir * 7f, ForceMode.Acceleration);
        Destroy(fgm.gameObject, 3f);
    }
}
