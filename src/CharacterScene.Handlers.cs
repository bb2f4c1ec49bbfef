/*
 * Drives the character selection screen. Choosing a list item loads that character's template and
 * model, refreshes the info panels, and slides the strengthen layer in or out. The fragment panel
 * handles unlock and star upgrades. The ability panel handles cash-paid recovery, either one step
 * per click or repeatedly while the button is held, with cash tracked in the local mTotalCash and
 * settled with GameManager afterwards. Most methods read mSelectItem, and LoadCharacter must run
 * before UpdateInfos because it sets mCharacterTemplate and mIntros. Button animations are DOTween
 * sequences keyed by string ids, so starting one kills whatever runs under the same id.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class CharacterScene : SceneBase
{
    /// <summary>
    /// Builds the template id by zero-padding mCharacterIndexSelected to four digits, so index 7
    /// gives "C0007". It reads mSelectItem at the end, so a selection must already exist.
    /// </summary>
    private void LoadCharacter()
    {
        mCharacterTemplate = CharacterTemplate.Tem(string.Format("C{0:D4}", mCharacterIndexSelected));
        // The previous model is destroyed first so only one character sits under the map root.
        if (mCharacter)
        {
            Destroy(mCharacter.gameObject);
        }
        mCharacter = CharacterUtilsHelper.Create(mCharacterTemplate, ccMapRootTransform, null, true);
        mCharacter.transform.position = new Vector3(0f, 0.1f, 0f);
        // Preview mode faces the camera; otherwise the model is turned 60 degrees about Y.
        mCharacter.transform.localEulerAngles = mIsPreviewMode ? Vector3.zero : new Vector3(0f, 60f, 0f);
        // Entry 0 is the main intro text, and entries 1 to 5 are the per-star texts used by the
        // intro tips and by RefreshFragment.
        mIntros = mCharacterTemplate.Intros.Split(',');
        mShowBoardReaddInterval = mCharacterTemplate.ShowBoard.ShowInterval;
        mShowBoardAddBulletDelay = mCharacterTemplate.ShowBoard.BulletDelay;
        // In preview mode a show board is built and the attack demo starts after 0.3; otherwise
        // the model only plays its idle.
        if (mIsPreviewMode)
        {
            AddShowBoard();
            ShowCharacterAttack(0.3f, false);
        }
        else
        {
            mCharacter.ShowShowIdle();
        }
        ccPreviewIntroLabel_Text.text = StringTemplate.Tem(mSelectItem.mIsDefaultCharacter ? "@5116" : "@5115").text;
    }

    private void LateUpdate()
    {
        // Initialize waits until CreateCharacterItem has added at least one item, and the flag
        // keeps it from running twice.
        if (!mIsInitialize && mItems.Count > 0)
        {
            Initialize();
        }
        // Hold-to-recover works like this. After 0.5 s of holding, AddAbility fires once per 0.03
        // s of accumulated time. Subtracting 0.03 instead of zeroing keeps leftover time, so at 60
        // fps (about 0.0167 s per frame) it ticks roughly every second frame. While
        // mRecoverByTouch is set, OnRecoverBtnClicked skips its single-step recovery.
        if (mIsTouchRecover)
        {
            mRecoverBeginTime += Time.deltaTime;
            if (mRecoverBeginTime > 0.5f)
            {
                mRecoverPeroid += Time.deltaTime;
                if (mRecoverPeroid > 0.03f)
                {
                    mRecoverByTouch = true;
                    mRecoverPeroid -= 0.03f;
                    AddAbility();
                }
            }
        }
    }

    /// <summary>
    /// Registers the click handler and records the item in mItems, whose count LateUpdate uses to
    /// trigger Initialize.
    /// </summary>
    private GameObject CreateCharacterItem()
    {
        CharacterItem item = CharacterItem.Create();
        item.ClickItemCallback = OnItemClicked;
        mItems.Add(item);
        return item.gameObject;
    }

    /// <summary>
    /// Clicks are ignored while the strengthen layer is sliding, so its tweens never overlap, and
    /// reselecting the current item does nothing.
    /// </summary>
    private void OnItemClicked(CharacterItem item)
    {
        if (mIsStrengthLayerAction)
        {
            return;
        }
        if (mSelectItem != item)
        {
            // The null-conditional covers the first selection, when nothing was selected yet.
            mSelectItem?.UnSelected();
            mSelectItem = item;
            mSelectItem?.Selected();
            // The index must be set before LoadCharacter, which builds the template from it.
            mCharacterIndexSelected = mSelectItem.GetCharacterIndex();
            LoadCharacter();
            UpdateInfos();
            if (mSelectItem.mIsDefaultCharacter)
            {
                HideStrengthenLayer();
            }
            else
            {
                ShowStrengthenLayer();
            }
            // The preview button pulses only when preview mode is off.
            if (!mIsPreviewMode)
            {
                DoBtnScaleAction(ccPreviewBtnTransform, "PreviewBtnAction", false);
            }
            else
            {
                StopBtnAction(ccPreviewBtnTransform, "PreviewBtnAction", false);
            }
        }
    }

    /// <summary>
    /// Slides the intro, ability and fragment nodes into place and lowers the scroll layer's top by
    /// 120 over 0.3 s. Item clicks stay blocked, and the recover and up-star buttons stay
    /// non-raycastable, until the scroll tween completes.
    /// </summary>
    private void ShowStrengthenLayer()
    {
        mIsStrengthLayerAction = true;
        ccIntrosLayer_RectTransform.DOAnchorPosX(0f, 0.3f).SetEase(Ease.OutBack);
        ccAbilityNodeTransform.DOLocalMoveY(0f, 0.3f).SetEase(Ease.OutBack);
        ccFragmentNodeTransform.DOLocalMoveY(0f, 0.3f).SetEase(Ease.OutBack);
        Vector2 endValue = new Vector2(0f, -120f);
        // Uses a generic getter/setter tween on offsetMax, tagged with the rect transform as its
        // id.
        DOTween.To(() => ccScrollLayer_RectTransform.offsetMax, delegate (Vector2 a)
        {
            ccScrollLayer_RectTransform.offsetMax = a;
        }, endValue, 0.3f).SetEase(Ease.OutBack).SetId(ccScrollLayer_RectTransform).OnComplete(delegate
        {
            mIsStrengthLayerAction = false;
            ccRecoverBtn_Image.raycastTarget = true;
            ccUPStarBtn_Image.raycastTarget = true;
        });
    }

    private void HideStrengthenLayer()
    {
        mIsStrengthLayerAction = true;
        // The buttons stop receiving raycasts at once so they cannot be pressed while sliding
        // away, and only ShowStrengthenLayer turns them back on.
        ccRecoverBtn_Image.raycastTarget = false;
        ccUPStarBtn_Image.raycastTarget = false;
        ccIntrosLayer_RectTransform.DOAnchorPosX(-150f, 0.3f).SetEase(Ease.OutBack);
        ccAbilityNodeTransform.DOLocalMoveY(120f, 0.3f).SetEase(Ease.OutBack);
        ccFragmentNodeTransform.DOLocalMoveY(120f, 0.3f).SetEase(Ease.OutBack);
        DOTween.To(() => ccScrollLayer_RectTransform.offsetMax, delegate (Vector2 a)
        {
            ccScrollLayer_RectTransform.offsetMax = a;
        }, Vector2.zero, 0.3f).SetEase(Ease.OutBack).SetId(ccScrollLayer_RectTransform).OnComplete(delegate
        {
            mIsStrengthLayerAction = false;
        });
    }

    private void UpdateInfos()
    {
        ccCharacterName_Text.text = StringTemplate.Tem(mCharacterTemplate.Nickname).text;
        // The rarity text key is 5100 plus Rare, so Rare 3 gives "@5103", while the colour lookup
        // takes the zero-based Rare - 1.
        ccRareLabel_Text.text = StringTemplate.Tem(string.Format("@{0}", 5100 + mCharacterTemplate.Rare)).text;
        ccCharacterInroLabel_Text.text = StringTemplate.Tem(mIntros[0]).text;
        ccRareBg_Image.color = CharacterManager.Instance.GetRareColor(mCharacterTemplate.Rare - 1);
        // Default characters skip refreshing the ability and fragment panels.
        if (!mSelectItem.mIsDefaultCharacter)
        {
            ccAbilityNode.SetActive(true);
            ccFragmentNode.SetActive(true);
            mSelectItem.RefreshSceneIcon(ccFragmentIconTop_Image, ccFragmentIcon_Image);
            mSelectItem.RefreshAbilityIcon(ccAbilityIcon_Image);
            RefreshIntrosLayer();
            RefreshAbility();
            RefreshFragment();
        }
        RefreshEquipBtn();
    }

    private void RefreshFragment()
    {
        int currentFragment = mSelectItem.mCurrentFragment;
        int needFragment = mSelectItem.mNeedFragment;
        bool isMaxLevel = mSelectItem.IsMaxLevel();
        // For an unlocked character the node is hidden at max level or when fragments are short,
        // so it shows only when an upgrade is affordable. A locked character always shows its
        // progress.
        if (isMaxLevel || currentFragment < needFragment)
        {
            if (mSelectItem.mIsUnlock)
            {
                ccFragmentNode.SetActive(false);
                return;
            }
        }
        // Fill is current over needed, e.g. 3 of 10 gives 0.3.
        ccFragmentPro_Image.fillAmount = 1f * currentFragment / needFragment;
        bool hasEnoughFragments = currentFragment >= needFragment;
        // When an upgrade is ready, the label previews the next star's text, mIntros[mLevel + 1],
        // so level 2 shows mIntros[3].
        if (hasEnoughFragments && mSelectItem.mIsUnlock)
        {
            ccFragmentCountLabel_Text.text = StringTemplate.Tem(mIntros[mSelectItem.mLevel + 1]).text;
        }
        else
        {
            // Otherwise it shows the fragment label followed by [current/need].
            ccFragmentCountLabel_Text.text = string.Format("{0}[{1}/{2}]", StringTemplate.Tem("@5114").text, currentFragment, needFragment);
        }
        ccReddot.SetActive(hasEnoughFragments);
        ccUPStarBtn_CustomButton.setEnable(hasEnoughFragments);
        ccUPStarBtn_Image.color = hasEnoughFragments && !isMaxLevel ? Color.white : Color.black;
        ccUPStarBtnLabel_Text.color = hasEnoughFragments && !isMaxLevel ? Color.white : new Color(0.9f, 0.9f, 0.9f);
        ccUPStarBtnLabel_Text.text = StringTemplate.Tem(mSelectItem.mIsUnlock ? "@5107" : "@5108").text;
    }

    /// <summary>
    /// A locked character is unlocked, otherwise a star is added unless already at max. In both
    /// cases UpdateInfos redraws every panel.
    /// </summary>
    private void OnUpStarBtnClicked()
    {
        if (!mSelectItem.mIsUnlock)
        {
            mSelectItem.Unlock();
            GameManager.getInstance().PlayEffectEffect("Role_uplock", mCharacter.transform.parent, mCharacter.transform.position, 3f, false);
        }
        else if (!mSelectItem.IsMaxLevel())
        {
            mSelectItem.UpgradeStar();
            GameManager.getInstance().PlayEffectEffect("Role_upgrade", mCharacter.transform.parent, mCharacter.transform.position, 3f, false);
        }
        UpdateInfos();
    }

    /// <summary>
    /// Caches the current cash before RefreshRecoverBtn compares it against the recovery cost.
    /// </summary>
    private void RefreshAbility()
    {
        if (!mSelectItem.mIsUnlock)
        {
            ccAbilityNode.SetActive(false);
            return;
        }
        mTotalCash = GameManager.getInstance().GetCashCount();
        RefreshRecoverBtn();
        RefreshAbilityBar();
    }

    private void RefreshAbilityBar()
    {
        // A ratio below 0.3 turns the icon and the count red, e.g. 2/10 is red and 3/10 stays
        // white.
        float abilityRatio = 1f * mSelectItem.mCurrentAbility / mSelectItem.mTotalAbility;
        ccAbilityPro_Image.fillAmount = abilityRatio;
        bool isLow = abilityRatio < 0.3f;
        ccAbilityIcon_Image.color = (isLow ? Color.red : Color.white);
        string colorTag = isLow ? "<color=#ff0000>" : "<color=#ffffff>";
        ccAbilityName_Text.text = string.Format("{0}{1}[{2}/{3}]</color>", StringTemplate.Tem("@5105").text, colorTag, mSelectItem.mCurrentAbility, mSelectItem.mTotalAbility);
    }

    /// <summary>
    /// There are three states. Full (locked or ability full) disables the button. NoCash (cash
    /// below cost) keeps it enabled and shows mAdsGotCash for the ad popup. Normal shows the cost.
    /// </summary>
    private void RefreshRecoverBtn()
    {
        if (!mSelectItem.mIsUnlock || mSelectItem.mIsAbilityFull)
        {
            mRecoverBtnState = RecoverBtnState.full;
            ccRBNormal.SetActive(false);
            ccRBCash.SetActive(false);
            ccRBFull.SetActive(true);
            ccRBFName_Text.text = StringTemplate.Tem("@5112").text;
            ccRecoverBtn_CustomButton.setEnable(false);
            ccRecoverBtn_Image.color = Color.black;
        }
        else if (mTotalCash < mSelectItem.mRecoverCost)
        {
            mRecoverBtnState = RecoverBtnState.noCash;
            ccRBNormal.SetActive(false);
            ccRBCash.SetActive(true);
            ccRBFull.SetActive(false);
            ccRBCLabel_Text.text = mAdsGotCash.ToString();
            ccRecoverBtn_CustomButton.setEnable(true);
            ccRecoverBtn_Image.color = Color.white;
        }
        else
        {
            mRecoverBtnState = RecoverBtnState.normal;
            ccRBNormal.SetActive(true);
            ccRBCash.SetActive(false);
            ccRBFull.SetActive(false);
            ccRBNName_Text.text = StringTemplate.Tem("@5106").text;
            ccRBNLabel_Text.text = mSelectItem.mRecoverCost.ToString();
            ccRecoverBtn_CustomButton.setEnable(true);
            ccRecoverBtn_Image.color = Color.white;
        }
    }

    /// <summary>
    /// Only the local mTotalCash copy is reduced here, using the mRecoverCost cached at touch
    /// begin. GameManager's cash is changed by the callers.
    /// </summary>
    private void AddAbility()
    {
        mTotalCash -= mRecoverCost;
        RefreshCashLabel(mTotalCash);
        mSelectItem.AddAbility();
        RefreshAbilityBar();
        // Ends the hold once the next tick is unaffordable or ability is full, by forcing the
        // button untouched and recomputing its state.
        if (mTotalCash < mRecoverCost)
        {
            RecoverBtnDisrupt();
        }
        else if (mSelectItem.mIsAbilityFull)
        {
            RecoverBtnDisrupt();
        }
    }

    private void OnRecoverBtnClicked()
    {
        if (mRecoverBtnState == RecoverBtnState.noCash)
        {
            // The popup callback reloads cash and redraws the button after the ad reward.
            CashAdsLayer.Create(ccPopLayerTransform, "character", mSelectItem.mCIndex, mSelectItem.mLevel, mAdsGotCash, delegate
            {
                mTotalCash = GameManager.getInstance().GetCashCount();
                RefreshCashLabel();
                RefreshRecoverBtn();
            }).doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale, true, 0f);
        }
        else if (mRecoverBtnState == RecoverBtnState.normal && !mRecoverByTouch)
        {
            AbilityProColorOn(true);
            mTotalCash = GameManager.getInstance().GetCashCount();
            // GameManager is charged first and AddAbility then reduces the local copy by the same
            // cost, keeping both in step.
            if (mTotalCash >= mRecoverCost)
            {
                GameManager.getInstance().AddCashCount(-mRecoverCost, "abilityOnce");
                AddAbility();
                mSelectItem.SetAbility(mRecoverCost);
                RefreshEquipBtn();
                GameManager.getInstance().PlayEffectEffect("Role_recover", mCharacter.transform.parent, mCharacter.transform.position, 3f, false);
            }
        }
    }

    /// <summary>
    /// The hold only arms in the normal state, and cash and cost are cached here for the ticks that
    /// follow.
    /// </summary>
    private void OnRecoverBtnTouchBegin()
    {
        if (mRecoverBtnState == RecoverBtnState.normal)
        {
            mIsTouchRecover = true;
        }
        mTotalCash = GameManager.getInstance().GetCashCount();
        mRecoverCost = mSelectItem.mRecoverCost;
        AbilityProColorOn(false);
    }

    /// <summary>
    /// Resets the hold timers, then settles the difference between GameManager cash and the local
    /// copy. For example, with 100 cash and three ticks costing 10, mTotalCash is 70, so
    /// AddCashCount(-30) and SetAbility(30) are applied.
    /// </summary>
    private void OnRecoverBtnTouchEnd()
    {
        mIsTouchRecover = false;
        mRecoverBeginTime = 0f;
        mRecoverPeroid = 0f;
        mRecoverByTouch = false;
        int cashCount = GameManager.getInstance().GetCashCount();
        // When no tick happened the two values match, so nothing is charged and no effect plays.
        if (mTotalCash < cashCount)
        {
            GameManager.getInstance().AddCashCount(mTotalCash - cashCount, "abilityTouch");
            mSelectItem.SetAbility(cashCount - mTotalCash);
            RefreshEquipBtn();
            GameManager.getInstance().PlayEffectEffect("Role_recover", mCharacter.transform.parent, mCharacter.transform.position, 3f, false);
        }
        AbilityProColorOff();
    }

    private void RecoverBtnDisrupt()
    {
        ccRecoverBtn_CustomButton.DoUnTouch();
        RefreshRecoverBtn();
    }

    /// <summary>
    /// With true the bar snaps white and fades straight back as a flash for one click. With false
    /// it fades to white and holds until AbilityProColorOff runs at touch end.
    /// </summary>
    private void AbilityProColorOn(bool immediateChange)
    {
        // Kills any running colour tween so two tweens never fight over the bar.
        ccAbilityPro_Image.DOKill();
        if (immediateChange)
        {
            ccAbilityPro_Image.color = Color.white;
            AbilityProColorOff();
        }
        else
        {
            ccAbilityPro_Image.DOColor(Color.white, 0.3f);
        }
    }

    private void AbilityProColorOff()
    {
        ccAbilityPro_Image.DOKill();
        ccAbilityPro_Image.DOColor(mAbilityProColor, 0.3f);
    }

    /// <summary>
    /// Equipping needs the character unlocked and not tired.
    /// </summary>
    private bool GetEquipBtnCanClick()
    {
        bool canClick = mSelectItem.mIsUnlock;
        if (mSelectItem.mIsTired)
        {
            canClick = false;
        }
        return canClick;
    }

    private void RefreshEquipBtn()
    {
        bool equipBtnCanClick = GetEquipBtnCanClick();
        ccEquipBtn_Image.color = (equipBtnCanClick ? Color.white : Color.black);
        ccEquipBtnLabel_Text.color = (equipBtnCanClick ? Color.white : new Color(0.9f, 0.9f, 0.9f));
        // The label key is "@5111" when locked, "@5113" when unlocked but tired, and "@5110"
        // otherwise.
        ccEquipBtnLabel_Text.text = StringTemplate.Tem(mSelectItem.mIsUnlock ? (mSelectItem.mIsTired ? "@5113" : "@5110") : "@5111").text;
        RefreshEquipBtnAction(equipBtnCanClick);
    }

    private void RefreshEquipBtnAction(bool canClick)
    {
        if (canClick)
        {
            DoBtnScaleAction(ccEquipBtnTransform, "EquipBtnAction", true);
        }
        else
        {
            StopBtnAction(ccEquipBtnTransform, "EquipBtnAction", true);
        }
    }

    /// <summary>
    /// A locked or tired character gets a shake and a tip; otherwise the equipped item is swapped,
    /// the demo stops and the game scene loads.
    /// </summary>
    private void OnEquipBtnClicked()
    {
        if (!mSelectItem.mIsUnlock)
        {
            DoBtnShakeAction(ccEquipBtnTransform, "EquipBtnAction", true);
            Tips.Show(StringTemplate.Tem("@10006").text);
            return;
        }
        if (mSelectItem.mIsTired)
        {
            DoBtnShakeAction(ccEquipBtnTransform, "EquipBtnAction", true);
            Tips.Show(StringTemplate.Tem("@10005").text);
            return;
        }
        mUsedItem.UnEquip();
        mUsedItem = mSelectItem;
        mUsedItem.Equip();
        StopShowCharacterAttack();
        LoadingScene.GotoScene("GameScene", "LoadingScene");
    }

    /// <summary>
    /// The id is stopped first so restarts never stack sequences. Five 0.075 s scale steps (0.375
    /// s) are followed by a 2 s pause, looping without end (-1).
    /// </summary>
    private void DoBtnScaleAction(Transform trans, string id, bool resetPos = false)
    {
        StopBtnAction(trans, id, resetPos);
        DOTween.Sequence().SetId(id).SetLoops(-1).Append(trans.DOScale(Vector3.one * 1.1f, 0.075f).SetEase(Ease.Linear))
            .Append(trans.DOScale(Vector3.one * 0.9f, 0.075f).SetEase(Ease.Linear))
            .Append(trans.DOScale(Vector3.one * 1.05f, 0.075f).SetEase(Ease.Linear))
            .Append(trans.DOScale(Vector3.one * 0.95f, 0.075f).SetEase(Ease.Linear))
            .Append(trans.DOScale(Vector3.one, 0.075f).SetEase(Ease.Linear))
            .AppendInterval(2f);
    }

    /// <summary>
    /// Runs once, stepping local x through -8, 6, -4, 2 and 0. It shares its id with the pulse, so
    /// it replaces that pulse.
    /// </summary>
    private void DoBtnShakeAction(Transform trans, string id, bool resetPos)
    {
        StopBtnAction(trans, id, resetPos);
        DOTween.Sequence().SetId(id)
            .Append(trans.DOLocalMoveX(-8f, 0.075f).SetEase(Ease.Linear))
            .Append(trans.DOLocalMoveX(6f, 0.075f).SetEase(Ease.Linear))
            .Append(trans.DOLocalMoveX(-4f, 0.075f).SetEase(Ease.Linear))
            .Append(trans.DOLocalMoveX(2f, 0.075f).SetEase(Ease.Linear))
            .Append(trans.DOLocalMoveX(0f, 0.075f).SetEase(Ease.Linear));
    }

    /// <summary>
    /// Kills the tweens by id and restores unit scale. The optional position reset puts local x
    /// back at 0.
    /// </summary>
    private void StopBtnAction(Transform trans, string id, bool resetPos = false)
    {
        DOTween.Kill(id);
        trans.localScale = Vector3.one;
        if (resetPos)
        {
            Vector3 localPosition = trans.localPosition;
            localPosition.x = 0f;
            trans.localPosition = localPosition;
        }
    }

    /// <summary>
    /// Lights slot i (0 to 4) when unlocked and i &lt; level, so level 3 lights Intros01 to 03 and
    /// their lines. Lit slots show the bullet icon, and unlit ones show cover and lock.
    /// </summary>
    private void RefreshIntrosLayer()
    {
        int level = mSelectItem.mLevel;
        bool isUnlock = mSelectItem.mIsUnlock;
        bool isLit = false;
        GameObject iconObject = null;
        string icon = mSelectItem.mTemplate.Bullet.Icon;
        for (int i = 0; i < 5; i++)
        {
            isLit = isUnlock && i < level;
            GameObject introSlot = ccIntrosLayer.FindGameObjectByName(string.Format("Intros{0:D2}", i + 1));
            ccIntrosLayer.FindGameObjectByName(string.Format("Line{0:D2}", i + 1)).GetComponent<Image>().color =
                isLit ? Color.white : Color.gray;
            introSlot.FindGameObjectByName("Cover").SetActive(!isLit);
            introSlot.FindGameObjectByName("Lock").SetActive(!isLit);
            iconObject = introSlot.FindGameObjectByName("Icon");
            if (isLit)
            {
                iconObject.SetActive(true);
                iconObject.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, icon);
            }
            else
            {
                iconObject.SetActive(false);
            }
        }
    }

    private void ShowCharacterIntroTip(int idx, Vector3 pos, string str)
    {
        int level = mSelectItem.mLevel;
        if (!mSelectItem.mIsUnlock || level < idx)
        {
            str += string.Format(StringTemplate.Tem("@5000").text, "", idx);
        }
        else
        {
            str += StringTemplate.Tem("@5000_1").text;
        }
        mCharacterIntroTip = CharacterIntroTip.Create(ccIntrosLayerTransform, pos, str, 1);
    }

    /// <summary>
    /// Each touch-begin handler shows the tip for star n from mIntros[n] at its slot's anchored
    /// position, and the matching touch-end hides the last created tip.
    /// </summary>
    private void OnIntros01TouchBegin()
    {
        ShowCharacterIntroTip(1, ccIntros01_RectTransform.anchoredPosition, StringTemplate.Tem(mIntros[1]).text);
    }

    private void OnIntros01TouchEnd()
    {
        mCharacterIntroTip.DoHide();
    }

    private void OnIntros02TouchBegin()
    {
        ShowCharacterIntroTip(2, ccIntros02_RectTransform.anchoredPosition, StringTemplate.Tem(mIntros[2]).text);
    }

    private void OnIntros02TouchEnd()
    {
        mCharacterIntroTip.DoHide();
    }

    private void OnIntros03TouchBegin()
    {
        ShowCharacterIntroTip(3, ccIntros03_RectTransform.anchoredPosition, StringTemplate.Tem(mIntros[3]).text);
    }

    private void OnIntros03TouchEnd()
    {
        mCharacterIntroTip.DoHide();
    }

    private void OnIntros04TouchBegin()
    {
        ShowCharacterIntroTip(4, ccIntros04_RectTransform.anchoredPosition, StringTemplate.Tem(mIntros[4]).text);
    }

    private void OnIntros04TouchEnd()
    {
        mCharacterIntroTip.DoHide();
    }

    private void OnIntros05TouchBegin()
    {
        ShowCharacterIntroTip(5, ccIntros05_RectTransform.anchoredPosition, StringTemplate.Tem(mIntros[5]).text);
    }

    private void OnIntros05TouchEnd()
    {
        mCharacterIntroTip.DoHide();
    }

    /// <summary>
    /// Clears old bullets, destroys any previous board, builds a new one from the template's
    /// show-board settings, then adds the character's special items.
    /// </summary>
    private void AddShowBoard()
    {
        ClearBullets();
        if (mShowBoard)
        {
            mShowBoard.DestoryBoard();
        }
        mShowBoard = ShowBoard.Create(ccBoardNodeTransform, mCharacterTemplate.ShowBoard);
        mShowBoard.AddSpecialStuffs(mCharacter);
    }

    /// <summary>
    /// Only children of the map root that carry a Bullet component are affected, and they are
    /// deactivated rather than destroyed.
    /// </summary>
    private void ClearBullets()
    {
        foreach (Transform item in ccMapRoot_Transform)
        {
            if (item.GetComponent<Bullet>())
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    private void RemoveShowBoard()
    {
        if (mShowBoard)
        {
            mShowBoard.DestoryBoard();
        }
        // Cleared after destruction so the truthiness check in AddShowBoard sees no board.
        mShowBoard = null;
    }
}
