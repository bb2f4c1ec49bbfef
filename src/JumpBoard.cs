/*
 * A board the character lands on. It holds the values the character reads: HighestPoint for bounce
 * height, and JumpPoint and JumpTime for the fly arc to NextBoard. It also tracks the balloons
 * attached to it and tells the game scene a barrier is cleared once no counted balloon is left.
 * Start swaps in a themed trunk when the theme is not the default, and it hides a rostrum's trunk
 * in game mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class JumpBoard : MonoBehaviour
{
    public enum JType
    {
        normal,
        final,
        rostrum
    }
    /// <summary>
    /// The character treats final as the board that starts the win show.
    /// </summary>
    public JType mType;

    private Transform mTrunk;
    private Animator mAnimator;

    public float HighestPoint = 10;
    public float JumpPoint = 10;
    public float JumpTime = 1;

    public JumpBoard NextBoard;
    private List<Balloon> mAttachBalloons = new List<Balloon>();

    public bool IsFinal;

    private int mAttachBalloonCount;

    void Start()
    {
        mTrunk = YHUtils.FindGameObjectByName(gameObject, "Trunk").transform;
        if(!ThemeManager.Instance.IsThemeDefault())
        {
            string path = string.Format("Entities/JumpBoard/{0}", ThemeManager.Instance.GetJumpBoardTrunk());
            Debug.Log(path);
            Transform newTrunk = YHUtils.Instantiate(path, transform).transform;
            // The themed trunk takes the old trunk's local position before the old one is
            // destroyed. The animator is looked up afterwards, so it comes from the replacement.
            newTrunk.localPosition = mTrunk.localPosition;
            Destroy(mTrunk.gameObject);
            mTrunk = newTrunk;
        }
        if(mType == JType.rostrum && GameManager.getInstance().IsGameMode)
        {
            mTrunk.gameObject.SetActive(false);
        }
        mAnimator = mTrunk.GetComponent<Animator>();
    }

    public void DoJumpAnimation()
    {
        if (mAnimator)
        {
            mAnimator.SetTrigger("jump");
        }
    }

    /// <summary>
    /// Only bTag.balloon balloons count toward clearing the board; all are listed for activation.
    /// </summary>
    public void AddAttachOneBalloon(Balloon balloon)
    {
        if(balloon.mTag == Balloon.bTag.balloon)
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
        mAttachBalloons.Remove(balloon);
        // Clearing is signalled on every removal once the count is below 1, including removals of
        // coins and keys afterwards.
        if(mAttachBalloonCount < 1)
        {
            GameManager.getInstance().GetGameScene().ClearOneBarrier();
        }
    }

    /// <summary>
    /// Called by the character when this board becomes the current one.
    /// </summary>
    public void SetBalloonsActive()
    {
        foreach(Balloon balloon in mAttachBalloons)
        {
            balloon.SetIsActive();
        }
    }
}
