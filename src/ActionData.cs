using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The motion of an ActionBoard, read by it in Start: a move between two points or along a list of
/// points, and a turn to one angle or along a list of angles. Positions are local to the board's
/// parent; each list of times, eases and delays is indexed like its list of points or angles.
/// </summary>
public class ActionData : MonoBehaviour
{
    /// <summary>
    /// What a multi-step motion does at the end of its list: Loop starts again from the first
    /// point, Yoyo walks the list back.
    /// </summary>
    public enum ActionType
    {
        Loop,
        Yoyo
    }

    // Start -> End in mMoveTime1, wait mMoveDelay1, back in mMoveTime2, wait mMoveDelay2.
    public bool mMove;
    public float mMoveStartDelay;
    public Vector3 mMoveStartPosition;
    public Vector3 mMoveEndPosition;
    public bool mMoveIsLoop;
    public float mMoveTime1;
    public Ease mMoveEase1;
    public float mMoveDelay1;
    public float mMoveTime2;
    public Ease mMoveEase2;
    public float mMoveDelay2;

    public bool mMultiMove;
    public float mMultiMoveStartDelay;
    public List<Vector3> mMultiMoveEndPositions = new List<Vector3>();
    public bool mMultiMoveIsLoop;
    public ActionType mMultiMoveLoopType;
    public List<float> mMultiMoveTimes = new List<float>();
    public List<Ease> mMultiMoveEases = new List<Ease>();
    public List<float> mMultiMoveDelays = new List<float>();

    // Turns by mRoundRotateEndAngle (beyond 360 degrees) in mRoundRotateTime, then waits.
    public bool mRoundRotate;
    public float mRoundRotateStartDelay;
    public bool mRoundRotateIsLoop;
    public Vector3 mRoundRotateEndAngle;
    public float mRoundRotateTime;
    public Ease mRoundRotateEase;
    public float mRoundRotateDelay;

    public bool mMultiRotate;
    public float mMultiRotateStartDelay;
    public List<Vector3> mMultiRotateEndAngles = new List<Vector3>();
    public bool mMultiRotateIsLoop;
    public ActionType mMultiRotateLoopType;
    public List<float> mMultiRotateTimes = new List<float>();
    public List<Ease> mMultiRotateEases = new List<Ease>();
    public List<float> mMultiRotateDelays = new List<float>();
}
