using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The project's button. A press sends onTouchBegin; the release sends onClick when the pointer is
/// still on the button, then onTouchEnd. The click comes first on purpose: CharacterScene's
/// recover button reads a flag in its click handler that its touch-end handler clears.
/// </summary>
public class CustomButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public Action onClick;
    public Action onTouchBegin;
    public Action onTouchEnd;

    private bool mEnable = true;
    private bool mIsTouching = false;
    private bool mIsPointerIn = false;

    /// <summary>
    /// Switched off, the button sends nothing. A touch in progress is dropped without a touch end.
    /// </summary>
    public void setEnable(bool enable)
    {
        mEnable = enable;
        if (!enable)
        {
            mIsTouching = false;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!mEnable)
        {
            return;
        }
        mIsTouching = true;
        mIsPointerIn = true;
        if (onTouchBegin != null) onTouchBegin();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving the button keeps the touch alive, but its release is no longer a click.
        mIsPointerIn = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!mEnable || !mIsTouching)
        {
            return;
        }
        mIsTouching = false;
        if (mIsPointerIn && onClick != null) onClick();
        if (onTouchEnd != null) onTouchEnd();
    }

    /// <summary>
    /// Ends the touch in progress as if released, without a click. The real release that follows
    /// sends nothing.
    /// </summary>
    public void DoUnTouch()
    {
        if (!mIsTouching)
        {
            return;
        }
        mIsTouching = false;
        if (onTouchEnd != null) onTouchEnd();
    }
}
