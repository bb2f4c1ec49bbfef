/*
 * Shows an intro bubble on the character screen. Create instantiates the tip prefab under a
 * parent, attaches this component, and stores the position, text and type; UpdatePanel then lays
 * the tip out and starts the show animation. The type chooses which of two background/text pairs
 * is visible and how far right of the given position the tip sits, and only type 2 closes itself
 * after a delay. Child objects and their components are looked up the first time a property is
 * read and kept in the matching private field. A tip leaves either animated through DoHide or at
 * once through DoDestroy, and OnDestroy cancels any pending auto-close.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 角色界面 介绍气泡
/// 有两种类型
/// </summary>
public class CharacterIntroTip : MonoBehaviour
{
    //变量 Object
	private GameObject mCharacterIntroTip = null;
    /// <summary>
    /// Every cached property below follows the same pattern: look up once, store in the private
    /// field, and return the stored value afterwards. Because Unity's == treats a destroyed object
    /// as null, a cached object that was destroyed is looked up again on the next read.
    /// </summary>
    public GameObject ccCharacterIntroTip
    {
        get
        {
            if(mCharacterIntroTip == null)
            {
                mCharacterIntroTip = gameObject;
            }

            return mCharacterIntroTip;
        }
    }

	private Transform mCharacterIntroTipTransform = null;
    public Transform ccCharacterIntroTipTransform
    {
        get
        {
            if(mCharacterIntroTipTransform == null)
            {
                // Built on ccCharacterIntroTip, so reading this property first also fills that
                // cache.
                mCharacterIntroTipTransform = ccCharacterIntroTip.transform;
            }

            return mCharacterIntroTipTransform;
        }
    }
    
	private RectTransform mCharacterIntroTip_RectTransform = null;
    public RectTransform ccCharacterIntroTip_RectTransform
    {
        get
        {
            if(mCharacterIntroTip_RectTransform == null)
            {
                mCharacterIntroTip_RectTransform = ccCharacterIntroTip.GetComponent<RectTransform>();
            }

            return mCharacterIntroTip_RectTransform;
        }
    }
    
	private GameObject mBG1 = null;
    public GameObject ccBG1
    {
        get
        {
            if(mBG1 == null)
            {
                // The child is found by name anywhere below this object, so the string must match
                // the prefab. Every BG1 getter below reaches the object through this property.
                mBG1 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BG1");
            }

            return mBG1;
        }
    }

	private Transform mBG1Transform = null;
    public Transform ccBG1Transform
    {
        get
        {
            if(mBG1Transform == null)
            {
                mBG1Transform = ccBG1.transform;
            }

            return mBG1Transform;
        }
    }
    
	private RectTransform mBG1_RectTransform = null;
    public RectTransform ccBG1_RectTransform
    {
        get
        {
            if(mBG1_RectTransform == null)
            {
                // GetComponent runs on the BG1 child, not on the tip root.
                mBG1_RectTransform = ccBG1.GetComponent<RectTransform>();
            }

            return mBG1_RectTransform;
        }
    }
    
	private CanvasRenderer mBG1_CanvasRenderer = null;
    public CanvasRenderer ccBG1_CanvasRenderer
    {
        get
        {
            if(mBG1_CanvasRenderer == null)
            {
                mBG1_CanvasRenderer = ccBG1.GetComponent<CanvasRenderer>();
            }

            return mBG1_CanvasRenderer;
        }
    }
    
	private UnityEngine.UI.Image mBG1_Image = null;
    public UnityEngine.UI.Image ccBG1_Image
    {
        get
        {
            if(mBG1_Image == null)
            {
                mBG1_Image = ccBG1.GetComponent<UnityEngine.UI.Image>();
            }

            return mBG1_Image;
        }
    }
    
	private GameObject mArrow = null;
    public GameObject ccArrow
    {
        get
        {
            if(mArrow == null)
            {
                mArrow = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Arrow");
            }

            return mArrow;
        }
    }

	private Transform mArrowTransform = null;
    public Transform ccArrowTransform
    {
        get
        {
            if(mArrowTransform == null)
            {
                mArrowTransform = ccArrow.transform;
            }

            return mArrowTransform;
        }
    }
    
	private RectTransform mArrow_RectTransform = null;
    public RectTransform ccArrow_RectTransform
    {
        get
        {
            if(mArrow_RectTransform == null)
            {
                mArrow_RectTransform = ccArrow.GetComponent<RectTransform>();
            }

            return mArrow_RectTransform;
        }
    }
    
	private CanvasRenderer mArrow_CanvasRenderer = null;
    public CanvasRenderer ccArrow_CanvasRenderer
    {
        get
        {
            if(mArrow_CanvasRenderer == null)
            {
                mArrow_CanvasRenderer = ccArrow.GetComponent<CanvasRenderer>();
            }

            return mArrow_CanvasRenderer;
        }
    }
    
	private UnityEngine.UI.Image mArrow_Image = null;
    public UnityEngine.UI.Image ccArrow_Image
    {
        get
        {
            if(mArrow_Image == null)
            {
                mArrow_Image = ccArrow.GetComponent<UnityEngine.UI.Image>();
            }

            return mArrow_Image;
        }
    }
    
	private GameObject mText1 = null;
    public GameObject ccText1
    {
        get
        {
            if(mText1 == null)
            {
                mText1 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Text1");
            }

            return mText1;
        }
    }

	private Transform mText1Transform = null;
    public Transform ccText1Transform
    {
        get
        {
            if(mText1Transform == null)
            {
                mText1Transform = ccText1.transform;
            }

            return mText1Transform;
        }
    }
    
	private RectTransform mText1_RectTransform = null;
    public RectTransform ccText1_RectTransform
    {
        get
        {
            if(mText1_RectTransform == null)
            {
                mText1_RectTransform = ccText1.GetComponent<RectTransform>();
            }

            return mText1_RectTransform;
        }
    }
    
	private CanvasRenderer mText1_CanvasRenderer = null;
    public CanvasRenderer ccText1_CanvasRenderer
    {
        get
        {
            if(mText1_CanvasRenderer == null)
            {
                mText1_CanvasRenderer = ccText1.GetComponent<CanvasRenderer>();
            }

            return mText1_CanvasRenderer;
        }
    }
    
	private UnityEngine.UI.Text mText1_Text = null;
    public UnityEngine.UI.Text ccText1_Text
    {
        get
        {
            if(mText1_Text == null)
            {
                // Text1 is the label UpdatePanel writes to for type 1; Text2 below is the label
                // for type 2.
                mText1_Text = ccText1.GetComponent<UnityEngine.UI.Text>();
            }

            return mText1_Text;
        }
    }
    
	private GameObject mBG2 = null;
    public GameObject ccBG2
    {
        get
        {
            if(mBG2 == null)
            {
                mBG2 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "BG2");
            }

            return mBG2;
        }
    }

	private Transform mBG2Transform = null;
    public Transform ccBG2Transform
    {
        get
        {
            if(mBG2Transform == null)
            {
                mBG2Transform = ccBG2.transform;
            }

            return mBG2Transform;
        }
    }
    
	private RectTransform mBG2_RectTransform = null;
    public RectTransform ccBG2_RectTransform
    {
        get
        {
            if(mBG2_RectTransform == null)
            {
                mBG2_RectTransform = ccBG2.GetComponent<RectTransform>();
            }

            return mBG2_RectTransform;
        }
    }
    
	private CanvasRenderer mBG2_CanvasRenderer = null;
    public CanvasRenderer ccBG2_CanvasRenderer
    {
        get
        {
            if(mBG2_CanvasRenderer == null)
            {
                mBG2_CanvasRenderer = ccBG2.GetComponent<CanvasRenderer>();
            }

            return mBG2_CanvasRenderer;
        }
    }
    
	private UnityEngine.UI.Image mBG2_Image = null;
    public UnityEngine.UI.Image ccBG2_Image
    {
        get
        {
            if(mBG2_Image == null)
            {
                mBG2_Image = ccBG2.GetComponent<UnityEngine.UI.Image>();
            }

            return mBG2_Image;
        }
    }
    
	private GameObject mText2 = null;
    public GameObject ccText2
    {
        get
        {
            if(mText2 == null)
            {
                mText2 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Text2");
            }

            return mText2;
        }
    }

	private Transform mText2Transform = null;
    public Transform ccText2Transform
    {
        get
        {
            if(mText2Transform == null)
            {
                mText2Transform = ccText2.transform;
            }

            return mText2Transform;
        }
    }
    
	private RectTransform mText2_RectTransform = null;
    public RectTransform ccText2_RectTransform
    {
        get
        {
            if(mText2_RectTransform == null)
            {
                mText2_RectTransform = ccText2.GetComponent<RectTransform>();
            }

            return mText2_RectTransform;
        }
    }
    
	private CanvasRenderer mText2_CanvasRenderer = null;
    public CanvasRenderer ccText2_CanvasRenderer
    {
        get
        {
            if(mText2_CanvasRenderer == null)
            {
                mText2_CanvasRenderer = ccText2.GetComponent<CanvasRenderer>();
            }

            return mText2_CanvasRenderer;
        }
    }
    
	private UnityEngine.UI.Text mText2_Text = null;
    public UnityEngine.UI.Text ccText2_Text
    {
        get
        {
            if(mText2_Text == null)
            {
                mText2_Text = ccText2.GetComponent<UnityEngine.UI.Text>();
            }

            return mText2_Text;
        }
    }
    
    //变量 Transform
    private Transform mParent = null;

	//变量 Vector
    private Vector2 mPosition = Vector2.zero;
    /// <summary>
    /// The horizontal shift added to mPosition; it is set only in UpdatePanel from mType.
    /// </summary>
    private Vector2 mOffset = Vector2.zero;

	//变量 generic
	private string mContent = "";
    /// <summary>
    /// Read only by UpdatePanel and DoShow. The branches there test for exactly 1 and 2.
    /// </summary>
    private int mType = 1;//1: 左侧按钮; 2: 表情按钮
    
    /// <summary>
    /// The fields must all be assigned before UpdatePanel runs, because UpdatePanel reads them and
    /// immediately starts the show tween. The returned tip is already visible and animating.
    /// </summary>
    public static CharacterIntroTip Create(Transform parent, Vector2 pos, string str, int type)
	{
        GameObject tipObject = YHUtils.Instantiate("UI/Prefabs/CharacterScene/CharacterIntroTip", parent);
        // AddComponent runs Awake at once. Awake is empty, so the order here has no effect on
        // layout.
        CharacterIntroTip introTip = tipObject.AddComponent<CharacterIntroTip>();
        introTip.mParent = parent;
        introTip.mPosition = pos;
        introTip.mContent = str;
        introTip.mType = type;
        introTip.UpdatePanel();
        return introTip;
    }
    
    private void Awake()
    {
    }
    
    /// <summary>
    /// Lays out the tip from the stored fields. For any type other than 1 or 2, both backgrounds
    /// are hidden, no text is written, and the offset is 100.
    /// </summary>
    private void UpdatePanel()
    {
        // Example: type 1 at pos (200, -50) gives offset (80, 0). The tip lands at (280, -50). For
        // type 2 it lands at (300, -50).
        mOffset = new Vector2(mType == 1 ? 80 : 100, 0);

        // Exactly one background is active for types 1 and 2; the other is hidden even if the
        // prefab shows it.
        ccBG1.SetActive(mType == 1);
        ccBG2.SetActive(mType == 2);

        if (mType == 1)
        {
            ccText1_Text.text = mContent;
        }
        else if(mType == 2)
        {
            ccText2_Text.text = mContent;
        }

        // Scale starts at zero so that DoShow's tween grows the tip from nothing. DOScale tweens
        // from the current scale, so without this the tip would start at its prefab scale.
        transform.localScale = Vector3.zero;
        // The Vector2 sum becomes a Vector3 with z = 0, relative to the parent passed to Create.
        transform.localPosition = mPosition + mOffset;

        DoShow();
    }

    private void DoShow()
    {
        // A 0.3 second grow from the zero scale set in UpdatePanel. OutBack overshoots past 1
        // briefly before settling.
        transform.DOScale(Vector3.one, 0.3f)
            .SetEase(Ease.OutBack);

        if (mType == 2)
        {
            // Auto-close for type 2 only. It runs on unscaled time, so it still closes after 5
            // seconds while Time.timeScale is 0. The sequence has no target; its id is this tip.
            DOTween.Sequence().SetUpdate(true).SetId(this).AppendInterval(5).AppendCallback(DoHide);
        }
    }
    
    /// <summary>
    /// Public so callers can close a tip early. Type 2 also reaches it through the auto-close
    /// sequence.
    /// </summary>
    public void DoHide() 
    {
        // Shrinks back to zero over 0.3 seconds with InBack, which pulls slightly outward before
        // collapsing. Unlike the auto-close delay, this tween is not set to unscaled time.
        transform.DOScale(Vector3.zero, 0.3f)
            .SetEase(Ease.InBack)
            .OnComplete(() =>
            {
                // The object is removed only after the shrink finishes. OnDestroy then kills any
                // auto-close still waiting.
                Destroy(gameObject);
            });
    }

    /// <summary>
    /// Removes the tip at once, with no closing animation.
    /// </summary>
    public void DoDestroy()
    {
        // The auto-close sequence is not tied to this transform, so the DOKill below cannot stop
        // it. Killing by this tip's id cancels it here and leaves other tips' auto-close alone.
        DOTween.Kill(this);
        // Kills the show or hide scale tweens on this transform. A running DoHide therefore never
        // reaches its OnComplete and does not call Destroy a second time.
        transform.DOKill();
        Destroy(gameObject);
    }

    /// <summary>
    /// Runs however the object goes away: DoHide's callback, DoDestroy, or destruction of a parent.
    /// </summary>
    private void OnDestroy()
    {
        // A tip hidden early or destroyed with its parent must not be hidden again by its auto-close.
        DOTween.Kill(this);
    }
}
