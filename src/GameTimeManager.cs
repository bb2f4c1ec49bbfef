using UnityEngine;

/// <summary>
/// The level's play time in seconds. It runs between StartTimer and EndTimer and stands still
/// between PauseTimer and ResumeTimer. Unscaled time is used, so slow motion still counts fully and
/// the pause alone decides when time stands still.
/// </summary>
public class GameTimeManager
{
    private static GameTimeManager sInstance = null;

    private float mLevelTime = 0f;
    private float mStartTime = 0f;
    private bool mIsRunning = false;
    private bool mIsPaused = false;

    public static GameTimeManager getInstance()
    {
        if (sInstance == null)
        {
            sInstance = new GameTimeManager();
        }
        return sInstance;
    }

    public void ResetLevelTime()
    {
        mLevelTime = 0f;
        mStartTime = Time.unscaledTime;
    }

    public void StartTimer()
    {
        mIsRunning = true;
        mIsPaused = false;
        mStartTime = Time.unscaledTime;
    }

    public void PauseTimer()
    {
        if (mIsRunning && !mIsPaused)
        {
            mLevelTime += Time.unscaledTime - mStartTime;
            mIsPaused = true;
        }
    }

    public void ResumeTimer()
    {
        if (mIsRunning && mIsPaused)
        {
            mIsPaused = false;
            mStartTime = Time.unscaledTime;
        }
    }

    public void EndTimer()
    {
        mLevelTime = GetLevelTime();
        mIsRunning = false;
        mIsPaused = false;
    }

    public float GetLevelTime()
    {
        if (mIsRunning && !mIsPaused)
        {
            return mLevelTime + Time.unscaledTime - mStartTime;
        }
        return mLevelTime;
    }
}
