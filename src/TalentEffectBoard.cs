using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A talent notice (icon and text) in the game screen. It waits hidden until DoShowAction, then
/// pops in, stays a second, fades out and calls onFinished; the caller destroys it.
/// </summary>
public class TalentEffectBoard : MonoBehaviour
{
    private GameObject mContent;
    private Text mContent_Text;
    private GameObject mIcon;
    private Image mIcon_Image;
    private CanvasGroup mTalentEffectBoard_CanvasGroup;

    public GameObject ccContent { get { if (!mContent) mContent = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Content"); return mContent; } }
    public Text ccContent_Text { get { if (mContent_Text == null) mContent_Text = ccContent.GetComponent<Text>(); return mContent_Text; } }
    public GameObject ccIcon { get { if (!mIcon) mIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Icon"); return mIcon; } }
    public Image ccIcon_Image { get { if (mIcon_Image == null) mIcon_Image = ccIcon.GetComponent<Image>(); return mIcon_Image; } }

    private Action mOnFinished;

    public static TalentEffectBoard Create(Transform parent, string content, string icon, Action onFinished)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/TalentEffectBoard", parent);
        TalentEffectBoard board = go.AddComponent<TalentEffectBoard>();
        board.mOnFinished = onFinished;
        board.ccContent_Text.text = content;
        board.ccIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, icon);
        board.mTalentEffectBoard_CanvasGroup = go.GetComponent<CanvasGroup>();
        if (!board.mTalentEffectBoard_CanvasGroup) board.mTalentEffectBoard_CanvasGroup = go.AddComponent<CanvasGroup>();
        // Queued boards stay invisible until their turn.
        board.mTalentEffectBoard_CanvasGroup.alpha = 0f;
        return board;
    }

    /// <summary>
    /// 0.2 s pop in, 1 s shown, 0.3 s fade out, then onFinished.
    /// </summary>
    public void DoShowAction()
    {
        mTalentEffectBoard_CanvasGroup.alpha = 1f;
        transform.localScale = Vector3.zero;
        DOTween.Sequence().SetId(this)
            .Append(transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack))
            .AppendInterval(1f)
            .Append(mTalentEffectBoard_CanvasGroup.DOFade(0f, 0.3f))
            .AppendCallback(() =>
            {
                mOnFinished();
            });
    }

    private void OnDestroy()
    {
        DOTween.Kill(this);
    }
}
