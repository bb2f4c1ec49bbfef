/*
 * Toggles a preview mode for the character screen. Entering tints the preview button, shows the
 * show board and intro label, tweens the camera and character into a viewing pose, then starts a
 * looping attack demo. Leaving reverses the tweens and, once the character has turned back,
 * restores the equip and preview buttons. The attack loop is a DOTween sequence found by its
 * string id, so exit and back navigation can kill it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class CharacterScene : SceneBase
{
    private List<CharacterItem> mItems = new List<CharacterItem>();
    private float mShowBoardReaddInterval = 2f;
    private Color mAbilityProColor = Color.white;

    private enum RecoverBtnState
    {
        normal = 0,
        full = 1,
        noCash = 2,
    }

    void OnPreviewBtnClicked()
    {
        mIsPreviewMode = !mIsPreviewMode;

        if (mIsPreviewMode)
        {
            StopBtnAction(ccPreviewBtnTransform, "PreviewBtnAction");

            ccPreviewBtn_Image.color = new Color32(181, 181, 181, 255);
            ccPreviewIntroLabel.SetActive(true);

            AddShowBoard();

            // Killing running tweens first lets a quick second click take over from a
            // half-finished transition.
            ccRoundCameraTransform.DOKill();
            mCharacter.transform.DOKill();

            ccRoundCameraTransform.DOLocalMove(new Vector3(0.5f, 0f, 0f), 0.5f).SetEase(Ease.OutSine);
            ccRoundCameraTransform.DOLocalRotate(new Vector3(3.5f, 78f, -1.35f), 0.5f).SetEase(Ease.OutSine);
            mCharacter.transform.DOLocalRotate(Vector3.zero, 0.5f).SetEase(Ease.OutSine).OnComplete(() =>
            {
                ShowCharacterAttack();
            });
        }
        else
        {
            ccPreviewBtn_Image.color = Color.white;
            ccPreviewIntroLabel.SetActive(false);

            StopShowCharacterAttack();

            ccRoundCameraTransform.DOKill();
            mCharacter.transform.DOKill();

            ccRoundCameraTransform.DOLocalMove(Vector3.zero, 0.5f).SetEase(Ease.InSine);
            ccRoundCameraTransform.DOLocalRotate(Vector3.zero, 0.5f).SetEase(Ease.InSine);
            // DOKill without completing drops this OnComplete, so a click mid-turn skips the
            // button restore and board removal.
            mCharacter.transform.DOLocalRotate(new Vector3(0, 60f, 0), 0.5f).SetEase(Ease.InSine).OnComplete(() =>
            {
                RefreshEquipBtnAction(GetEquipBtnCanClick());

                DoBtnScaleAction(ccPreviewBtnTransform, "PreviewBtnAction");
                RemoveShowBoard();
            });
        }
    }

    /// <summary>
    /// Each pass kills the previous sequence, waits delay, fires one attack, waits
    /// mShowBoardReaddInterval (2 s), then calls itself with addBoard true. It repeats until the id
    /// is killed.
    /// </summary>
    private void ShowCharacterAttack(float delay = 0f, bool addBoard = false)
    {
        StopShowCharacterAttack();

        if (addBoard)
        {
            AddShowBoard();
        }
         
        DOTween.Sequence().SetId("ShowCharacterAttack").AppendInterval(delay).AppendCallback(() =>
        {
            mCharacter.ShownAttack(mShowBoardAddBulletDelay);
        }).AppendInterval(mShowBoardReaddInterval).AppendCallback(() =>
        {
            ShowCharacterAttack(0f, true);
        });
    }

    private void StopShowCharacterAttack()
    {
        // The id must match the one set in ShowCharacterAttack.
        DOTween.Kill("ShowCharacterAttack");
    }

    void RefreshCashLabel()
    {
        ccCashLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetCashCount());
    }
     

    /// <summary>
    /// Shows a given count instead of asking GameManager for the current cash.
    /// </summary>
    void RefreshCashLabel(int count)
    {
        ccCashLabel_Text.text = KMHelper.KM(count);
    }

    void OnBackBtnClicked()
    {
        StopShowCharacterAttack();

        LoadingScene.GotoScene("GameScene"); 
    }
}
