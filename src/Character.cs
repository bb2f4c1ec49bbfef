/*
 * Drives a player character that bounces on a chain of jump boards, spends knives on attacks and
 * flies to the next board once the current one is cleared. Create instantiates the prefab, adds
 * the concrete subclass and runs Init then InitManual. Subclasses override Attack to fire bullets,
 * while this class keeps the knife and ability counts and reports each change through the public
 * callbacks. OnCollisionEnter decides on every landing between a fly jump, another bounce, a blank
 * jump that ends in GameDie, or the final payout of falling knives and cash. When a character is
 * swapped out, PasteValues moves its state into the new one and SetHide parks the old one beneath
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Character : MonoBehaviour
{
    /// <summary>
    /// Assigned by Create before Init runs, because Init and InitManual read the index, effect
    /// names, chat lists and trunk name from it.
    /// </summary>
    [HideInInspector]
    /// <summary>
    /// 模板
    /// </summary>
    public CharacterTemplate mTemplate;
    /// <summary>
    /// 当前能力值
    /// </summary>
    public int mCurrentAbility = 0;
    /// <summary>
    /// 总能力值
    /// </summary>
    public int mTotalAbility = 0;
    /// <summary>
    /// The transform the prefab was instantiated under. Dropped cash spawns here, and the value is
    /// kept even after SetHide reparents this object.
    /// </summary>
    [HideInInspector]
    /// <summary>
    /// 父节点
    /// </summary>
    public Transform mParent;

    /// <summary>
    /// RigidBody
    /// </summary>
    public Rigidbody mRigidbody;
    /// <summary>
    /// 发射点
    /// </summary>
    public Transform mFirePos;

    /// <summary>
    /// Animator
    /// </summary>
    private Animator mAnimator;

    /// <summary>
    /// 是否显示用
    /// </summary>
    public bool mIsShowScene = false;

    /// <summary>
    /// Shifted by the offset between boards on each fly jump.
    /// </summary>
    private FollowCamera mFollowCamera;

    /// <summary>
    /// Duration of the current fly tween. LateUpdate counts it down while flying, so PasteValues
    /// can hand over only the time that remains.
    /// </summary>
    private float mFlyTime;

    /// <summary>
    /// Arc height for the fly tween, taken from the JumpPoint of the board being left.
    /// </summary>
    private float mFlyHeight;

    /// <summary>
    /// Set by SetHide. Once it is set, knife and ability spending stop on this object and recycled
    /// knives go to the new character.
    /// </summary>
    private Character mNewCharacter;

    /// <summary>
    /// True while a fly tween runs. It enables item pickup in LateUpdate and skips the height check
    /// in CheckCharacterHigh.
    /// </summary>
    private bool mCheckingWorldItems = false;

    /// <summary>
    /// Raised by ClearOneBarrier and read on the next board landing. It is lowered only when that
    /// board has a NextBoard to fly to.
    /// </summary>
    private bool mIsClearBarrier = false;

    /// <summary>
    /// Taken from the first board touched, then advanced to NextBoard on each fly jump.
    /// </summary>
    private JumpBoard mCurrentJumpBoard;

    /// <summary>
    /// 是否空跳
    /// </summary>
    private bool mBlankJump = false;
    /// <summary>
    /// 空次数
    /// </summary>
    private int mBlankJumpCount = 0;
    /// <summary>
    /// 选装类型
    /// </summary>
    public int mIndex = 1;
    /// <summary>
    /// 等级
    /// </summary>
    public int mLevel = 1;
    /// <summary>
    /// 跳效果名字
    /// </summary>
    private string mJumpEffectName = "";
    /// <summary>
    /// 获取Item效果名字
    /// </summary>
    private string mGotItemEffectName = "";

    /// <summary>
    /// Target of the fly tween, which is the next board's position.
    /// </summary>
    private Vector3 mFlyPoint = Vector3.zero;

    /// <summary>
    /// Counts the boards reached, starting at 1 and rising by one per fly jump.
    /// </summary>
    [HideInInspector]
    public int mJumpBoardIndex = 1;

    /// <summary>
    /// A layer number compared with a collided object's layer; it is -1 until InitManual runs.
    /// </summary>
    private int LayerJumpBoard = -1;

    /// <summary>
    /// A bit mask for the sphere cast, unlike LayerJumpBoard, which holds a layer number.
    /// </summary>
    private int WorldItemMask = -1;

    /// <summary>
    /// Guards the time-scale calls so that SlowTime and ResumeTimeScale each run once per slow
    /// phase.
    /// </summary>
    private bool mIsSlowJump = false;

    /// <summary>
    /// 秒散落刀时间
    /// </summary>
    private float mFallenPeroidTime = 0.15f;
    /// <summary>
    /// 散落子弹Y
    /// </summary>
    private float mFallenBulletsHeight = 15f;
    /// <summary>
    /// 散落子弹最大上原半径
    /// </summary>
    private float mFallenBulletsUpMaxR = 7.5f;
    /// <summary>
    /// 散落子弹最小上原半径
    /// </summary>
    private float mFallenBulletsUpMinR = 3.75f;
    /// <summary>
    /// 散落子弹最大下原半径
    /// </summary>
    private float mFallenBulletsDownMaxR = 1.5f;
    /// <summary>
    /// 散落子弹最小下原半径
    /// </summary>
    private float mFallenBulletsDownMinR = 0.75f;

    /// <summary>
    /// Every cash object this character drops; MagnetDropCash pulls in all of them at once.
    /// </summary>
    private List<Transform> mDropCashs = new List<Transform>();

    /// <summary>
    /// Knives in hand. Attacks need it above zero, and at the finish each remaining knife becomes
    /// one falling bullet and three cash pieces.
    /// </summary>
    public int mKnifeCount = 0;

    /// <summary>
    /// Called with the change in knife count (count, +1, 0 or -1) and without a null check, so it
    /// must be assigned before any knife changes.
    /// </summary>
    public DelegateHelper.DelegateInt RefreshKnifeCallback;

    /// <summary>
    /// Called with true after each ability spend or free roll, again without a null check.
    /// </summary>
    public DelegateHelper.DelegateBool RefreshAbilityCallback;

    /// <summary>
    /// Fired when the talent roll makes a throw cost no knife.
    /// </summary>
    public System.Action FreeThrowCallback;

    /// <summary>
    /// Fired when the talent roll makes an attack cost no ability.
    /// </summary>
    public System.Action FreeAbilityCallback;

    /// <summary>
    /// Set on a cleared landing when the board being left is final. It blocks attacks and bounces,
    /// and it leads to the payout.
    /// </summary>
    public bool mWinShow = false;

    /// <summary>
    /// Adds T to the freshly instantiated prefab and copies the arguments onto it. Init then loads
    /// manager data before InitManual looks up child objects and layers.
    /// </summary>
    public static T Create<T>(CharacterTemplate template, Transform trans, FollowCamera fc, bool isShowScene) where T : Character
    {
        T character = YHUtils.Instantiate(template.PrefabsName, trans).AddComponent<T>();
        character.mTemplate = template;
        character.mFollowCamera = fc;
        character.mIsShowScene = isShowScene;
        character.mParent = trans;
        character.Init();
        character.InitManual();
        return character;
    }

    private void Init()
    {
        mJumpBoardIndex = 1;
        mJumpEffectName = mTemplate.JumpEffect;
        mGotItemEffectName = mTemplate.GotItemEffect;
        mIndex = mTemplate.Index;
        mLevel = CharacterManager.Instance.GetLevel(mIndex);
        // Index 1 starts with zero current ability, while the other characters read their saved
        // value.
        mCurrentAbility = mIndex == 1 ? 0 : CharacterManager.Instance.GetAbilityCurrent(mIndex);
        mTotalAbility = CharacterManager.Instance.GetAbilityTotal(mTemplate, mLevel);
    }

    /// <summary>
    /// Caches components and layer values. PasteValues calls it again on its own, without Init.
    /// </summary>
    private void InitManual()
    {
        mRigidbody = GetComponent<Rigidbody>();
        mFirePos = YHUtils.FindGameObjectByName(gameObject, "FirePos").transform;
        mAnimator = YHUtils.FindGameObjectByName(gameObject, mTemplate.TrunkName).GetComponent<Animator>();
        LayerJumpBoard = LayerMask.NameToLayer("JumpBoard");
        WorldItemMask = LayerMask.GetMask("WorldItem");
        // In the showcase scene the ShowLayer animator layer gets full weight.
        if (mIsShowScene)
        {
            mAnimator.SetLayerWeight(mAnimator.GetLayerIndex("ShowLayer"), 1);
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// Only raises the flag. The fly to the next board happens at the next landing on a board.
    /// </summary>
    public void ClearOneBarrier()
    {
        mIsClearBarrier = true;
    }

    /// <summary>
    /// Showcase attack that plays the animation and spends nothing. The subclasses add a delayed
    /// bullet.
    /// </summary>
    public virtual void ShownAttack(float bulletDelay)
    {
        mAnimator.SetTrigger("attack");
    }

    public virtual void ShowShowIdle()
    {
        mAnimator.SetTrigger("show");
    }

    /// <summary>
    /// Spends ability before the animation. The subclasses call it only when they hold knives and
    /// are not in the win show.
    /// </summary>
    public virtual void Attack()
    {
        SubAbility();
        mAnimator.SetTrigger("attack");
    }

    /// <summary>
    /// Character index 1 and a hidden character spend nothing. Otherwise a talent roll can make the
    /// attack free: with GetFreeAbility at 0.2, a roll of 0.15 keeps the ability and fires
    /// FreeAbilityCallback, while a roll of 0.5 subtracts one.
    /// </summary>
    private void SubAbility()
    {
        if (mIndex == 1 || mNewCharacter)
        {
            return;
        }
        bool isFreeAbility = Random.Range(0, 1f) <= TalentManager.Instance.GetFreeAbility();
        if (isFreeAbility)
        {
            FreeAbilityCallback();
        }
        int sub = isFreeAbility ? 0 : -1;
        mCurrentAbility += sub;
        RefreshAbilityCallback(true);
        if (!isFreeAbility)
        {
            // When the manager's own spend returns true, the scene replaces the character with
            // index 1, which never spends ability.
            if (CharacterManager.Instance.SubAbility(mIndex, mTotalAbility))
            {
                GameManager.getInstance().GetGameScene().ReplaceCharacter(1);
            }
        }
    }

    /// <summary>
    /// Uses float division, so 7 of 10 gives 0.7. The chat selectors read this ratio.
    /// </summary>
    public float GetAbilityRatio()
    {
        return 1f * mCurrentAbility / mTotalAbility;
    }

    /// <summary>
    /// Only character index 1 gets a change line. A random id from the comma-separated ChangeChar
    /// list is looked up in StringTemplate.
    /// </summary>
    public string GetChangeChat()
    {
        if (mIndex != 1)
        {
            return "";
        }
        string[] strings = mTemplate.Chat.ChangeChar.Split(',');
        string tid = strings[Random.Range(0, strings.Length)];
        return StringTemplate.Tem(tid).text;
    }

    public string GetInChat()
    {
        // Index 1 always gets an entry line, and the others only at 80% ability or more.
        if (mIndex == 1 || (mIndex != 1 && GetAbilityRatio() >= 0.8f))
        {
            string[] strings = mTemplate.Chat.InChat.Split(',');
            string tid = strings[Random.Range(0, strings.Length)];
            return StringTemplate.Tem(tid).text;
        }
        return "";
    }

    public string GetReduceChat()
    {
        if (mIndex == 1)
        {
            return "";
        }
        int basisPoints = (int)(GetAbilityRatio() * 10000f);
        int chatIndex = -1;
        if (basisPoints > 6950 && basisPoints < 7050)
        {
            chatIndex = 0;
        }
        else if (basisPoints > 4950 && basisPoints < 5050)
        {
            chatIndex = 1;
        }
        else if (basisPoints > 2950 && basisPoints < 3050)
        {
            chatIndex = 2;
        }
        string[] strings = mTemplate.Chat.ReduceChat.Split(',');
        return chatIndex < 0 ? "" : StringTemplate.Tem(strings[chatIndex]).text;
    }

    /// <summary>
    /// Copies the old character's position, velocity, knives, board progress and jump flags, then
    /// plays the old template's Broken effect. If the old one was in flight, its flag is cleared,
    /// and its remaining time, target and height start a new fly tween from here.
    /// </summary>
    public void PasteValues(Character oc)
    {
        InitManual();
        transform.position = oc.transform.position;
        mRigidbody.velocity = oc.mRigidbody.velocity;
        mKnifeCount = oc.mKnifeCount;
        mAnimator.SetTrigger("attack");
        mCurrentJumpBoard = oc.mCurrentJumpBoard;
        mIsClearBarrier = oc.mIsClearBarrier;
        mJumpBoardIndex = oc.mJumpBoardIndex;
        mBlankJump = oc.mBlankJump;
        mBlankJumpCount = oc.mBlankJumpCount;
        mIsSlowJump = oc.mIsSlowJump;
        GameManager.getInstance().PlayEffectEffect(oc.mTemplate.Broken, transform, transform.position);
        if (oc.mCheckingWorldItems)
        {
            // Clearing the old flag stops the old character's LateUpdate from also picking up
            // items.
            oc.mCheckingWorldItems = false;
            mFlyTime = oc.mFlyTime;
            mFlyPoint = oc.mFlyPoint;
            mFlyHeight = oc.mFlyHeight;
            FlyJump();
        }
    }

    /// <summary>
    /// Turns this character into an inert child of newCharacter. It hides each child object,
    /// destroys its collider and rigidbody, and snaps to the new character's origin.
    /// </summary>
    public void SetHide(Character newCharacter)
    {
        mNewCharacter = newCharacter;
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
        Destroy(GetComponent<Collider>());
        Destroy(mRigidbody);
        transform.parent = newCharacter.transform;
        transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Clears the blank-jump state, adds knives and restores normal time if slow motion is on.
    /// </summary>
    public void Reborn(int knife)
    {
        mBlankJump = false;
        AddKnifeByReborn(knife);
        StopSlowJump();
    }

    public void AddKnifeByReborn(int count)
    {
        mKnifeCount += count;
        RefreshKnifeCallback(count);
    }

    /// <summary>
    /// A recycled knife goes to whichever character is active, which is this one unless SetHide has
    /// put a newer one in front.
    /// </summary>
    public void AddRecycleKnife()
    {
        if (!mNewCharacter)
        {
            AddKnife();
        }
        else
        {
            mNewCharacter.AddKnife();
        }
    }

    public virtual void AddKnife()
    {
        int add = 1;
        mKnifeCount += add;
        RefreshKnifeCallback(add);
    }

    /// <summary>
    /// A hidden character does nothing here. A talent roll, as in SubAbility, can make the throw
    /// free; otherwise one knife is spent. Reaching zero knives records how high the last throw
    /// was.
    /// </summary>
    public virtual void ReduceKnife()
    {
        if (mNewCharacter)
        {
            return;
        }
        bool isFreeThrow = Random.Range(0, 1f) <= TalentManager.Instance.GetFreeThrowRatio();
        if (isFreeThrow)
        {
            FreeThrowCallback();
        }
        int reduce = isFreeThrow ? 0 : -1;
        mKnifeCount += reduce;
        RefreshKnifeCallback(reduce);
        if (mKnifeCount <= 0)
        {
            CheckCharacterHigh();
        }
    }

    /// <summary>
    /// Serves as each falling bullet's callback during the payout, so the count drops one per
    /// bullet with no talent roll.
    /// </summary>
    public void ReduceFallenKnife()
    {
        mKnifeCount--;
        RefreshKnifeCallback(-1);
    }

    /// <summary>
    /// When the last knife is spent at three quarters of the board's HighestPoint or higher, the
    /// blank-jump count starts at 1, and otherwise at 0. With HighestPoint 10, a height of 8 gives
    /// 1, so the very next empty landing reaches 2 and becomes a blank jump.
    /// </summary>
    private void CheckCharacterHigh()
    {
        // No height check is made while flying between boards.
        if (mCheckingWorldItems)
        {
            return;
        }
        float high = transform.position.y - mCurrentJumpBoard.transform.position.y;
        if (high >= (3f * mCurrentJumpBoard.HighestPoint / 4f))
        {
            mBlankJumpCount = 1;
        }
        else
        {
            mBlankJumpCount = 0;
        }
    }

    private void SetCurrentJumpBoardBalloonActive()
    {
        mCurrentJumpBoard.SetBalloonsActive();
    }

    public void PlayJumpEffect(Vector3 pos)
    {
        // An empty JumpEffect name in the template turns the effect off.
        if (mJumpEffectName != "")
        {
            GameManager.getInstance().PlayEffectEffect(mJumpEffectName, transform.parent, pos, 2);
        }
    }

    public void PlayGotItemEffect(Vector3 pos)
    {
        // An empty GotItemEffect name turns the effect off.
        if (mGotItemEffectName != "")
        {
            GameManager.getInstance().PlayEffectEffect(mGotItemEffectName, transform.parent, pos, 2);
        }
    }

    /// <summary>
    /// Only the first call of a slow phase slows time, and StopSlowJump undoes it.
    /// </summary>
    private void DoSlowJump()
    {
        if (mIsSlowJump)
        {
            return;
        }
        mIsSlowJump = true;
        GameManager.getInstance().SlowTime();
    }

    private void StopSlowJump()
    {
        if (!mIsSlowJump)
        {
            return;
        }
        mIsSlowJump = false;
        GameManager.getInstance().ResumeTimeScale();
    }

    private void VerticalJump()
    {
        SampleSound2D.PlayEffect("game_001");
        PlayJumpEffect(transform.position);
        mAnimator.SetTrigger("jump");
        // Sets the launch speed to sqrt(2·h·g) so the body rises HighestPoint above where it is.
        // With h = 10 and gravity -9.81, that is sqrt(196.2), about 14 per second. VelocityChange
        // adds to the velocity, which OnCollisionEnter zeroes first.
        Vector3 v = Vector3.up * Mathf.Sqrt(2 * mCurrentJumpBoard.HighestPoint * -Physics.gravity.y);
        mRigidbody.AddForce(v, ForceMode.VelocityChange);
    }

    /// <summary>
    /// Makes the body kinematic and tweens it in one linear arc to mFlyPoint over mFlyTime. The
    /// flag raised here enables item pickup, and the completion callback restores physics and stops
    /// the camera effect.
    /// </summary>
    private void FlyJump()
    {
        mCheckingWorldItems = true;
        mRigidbody.isKinematic = true;
        GameManager.getInstance().PlayCameraEffect();
        transform.DOJump(mFlyPoint, mFlyHeight, 1, mFlyTime).SetEase(Ease.Linear).OnComplete(() =>
        {
            mCheckingWorldItems = false;
            mRigidbody.isKinematic = false;
            GameManager.getInstance().StopCameraEffect();
        });
    }

    private void LateUpdate()
    {
        // While flying, the fly time is counted down and a radius-1 sphere cast at the fire point
        // calls Got on the WorldItem above each hit.
        if (mCheckingWorldItems)
        {
            mFlyTime -= Time.deltaTime;
            float range = 1;
            RaycastHit[] itemHits = Physics.SphereCastAll(mFirePos.position, range, Vector3.up, 0, WorldItemMask);
            foreach (RaycastHit itemHit in itemHits)
            {
                itemHit.transform.GetComponentInParent<WorldItem>().Got(this);
            }
        }
    }

    /// <summary>
    /// Handles each landing on a board. Velocity is zeroed first so every bounce starts from rest.
    /// After a cleared barrier with a next board, the character flies on instead of bouncing.
    /// Otherwise it bounces while it holds knives or before the second empty landing; that landing
    /// becomes a blank jump, and a final board leads to the payout.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == LayerJumpBoard)
        {
            // The first board touched becomes current, and later boards come only through
            // NextBoard.
            if (!mCurrentJumpBoard)
            {
                mCurrentJumpBoard = collision.gameObject.GetComponent<JumpBoard>();
                SetCurrentJumpBoardBalloonActive();
            }
            mRigidbody.velocity = Vector3.zero;
            bool clearCurrentJumpBoard = true;
            // A cleared landing resets the blank-jump state, and mWinShow comes from the board
            // being left.
            if (mIsClearBarrier)
            {
                mBlankJumpCount = 0;
                mBlankJump = false;
                JumpBoard nextBoard = mCurrentJumpBoard.NextBoard;
                mWinShow = mCurrentJumpBoard.mType == JumpBoard.JType.final;
                // Without a next board the flag stays raised, and the landing falls through to the
                // bounce logic, where mWinShow decides what happens.
                if (nextBoard)
                {
                    mJumpBoardIndex++;
                    clearCurrentJumpBoard = false;
                    mIsClearBarrier = false;
                    PlayJumpEffect(transform.position - new Vector3(0, 0.5f, 0));
                    SampleSound2D.PlayEffect("game_001");
                    SampleSound2D.PlayEffect("game_002");
                    mFlyPoint = nextBoard.transform.position;
                    // The camera moves by the offset between the two boards over the same JumpTime
                    // as the fly tween.
                    mFollowCamera.ChangePosition(mFlyPoint - mCurrentJumpBoard.transform.position, mCurrentJumpBoard.JumpTime);
                    mAnimator.SetTrigger("fly");
                    if (mWinShow)
                    {
                        mAnimator.SetInteger("state", 1);
                        GameManager.getInstance().DoRoundCamera(mCurrentJumpBoard.JumpTime);
                    }
                    // Time and height are read from the old board before mCurrentJumpBoard moves
                    // on.
                    mFlyTime = mCurrentJumpBoard.JumpTime;
                    mFlyHeight = mCurrentJumpBoard.JumpPoint;
                    FlyJump();
                    mCurrentJumpBoard = nextBoard;
                    SetCurrentJumpBoardBalloonActive();
                }
            }
            if(clearCurrentJumpBoard)
            {
                // Each landing without knives counts as an empty landing.
                if (mKnifeCount <= 0)
                {
                    mBlankJumpCount++;
                }
                bool jumped = false;
                // Allows a bounce while knives remain or before the second empty landing, but not
                // during the win show, after death or during a blank jump.
                if (mKnifeCount > 0 || mBlankJumpCount < 2)
                {
                    if (!mWinShow && !GameManager.getInstance().IsDie && !mBlankJump)
                    {
                        VerticalJump();
                        jumped = true;
                    }
                }
                if (!jumped)
                {
                    if(mWinShow)
                    {
                        // The finish waits 0.5 + 2.75 + one period per knife, and above 20 knives
                        // the periods add up to 3 s. So 40 knives give 0.075 each and 6.25 in all,
                        // while 10 knives at 0.15 give 4.75. Cash is the KnifeCash value,
                        // truncated to an int, times the knife count.
                        float delay = 0.5f;
                        int knifeCash = 0;
                        if (mKnifeCount > 0)
                        {
                            if (mKnifeCount > 20)
                            {
                                mFallenPeroidTime = 3f / mKnifeCount;
                            }
                            delay += 2.75f + mKnifeCount * mFallenPeroidTime;
                            knifeCash = (int)GlobalTemplate.Tem("KnifeCash").value * mKnifeCount;
                        }
                        GameManager.getInstance().GameFinish(delay, knifeCash);
                        // The falling bullets start after the same 0.5 s base delay.
                        DoBulletsFallen(0.5f);
                    }
                    else if(mBlankJumpCount >= 2)
                    {
                        // This is the second empty landing: a blank jump is marked and time slows.
                        mBlankJumpCount = 0;
                        mBlankJump = true;
                        DoSlowJump();
                    }
                }
                // The flag stays set until Reborn clears it, so later landings also take this jump
                // and GameDie path.
                if (mBlankJump)
                {
                    VerticalJump();
                    GameManager.getInstance().GameDie();
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Any trigger inside a board's hierarchy plays that board's jump animation.
        JumpBoard jb = other.GetComponentInParent<JumpBoard>();
        if (jb)
        {
            jb.DoJumpAnimation();
        }
    }

    /// <summary>
    /// 显示投射出去的子弹散落
    /// </summary>
    /// <param name="delay"></param>
    private void DoBulletsFallen(float delay)
    {
        // Nothing falls when no knives are left. Each knife spawns one bullet that starts at a
        // random point from ZJHelper around a spot 15 above the character and lands near the
        // character, whose height is jittered by ±0.1. The bullets are staggered by
        // mFallenPeroidTime, and only the final one is flagged as last.
        if (mKnifeCount < 1)
        {
            return;
        }
        Vector3 peakPos = transform.position + new Vector3(0, mFallenBulletsHeight, 0);
        Vector3 tempPos = transform.position;
        tempPos.y += Random.Range(-0.1f, 0.1f);
        int count = mKnifeCount;
        Vector3 beginPos = Vector3.zero;
        Vector3 endPos = Vector3.zero;
        for (int c = 0; c < count; c++)
        {
            beginPos = ZJHelper.GetYFlatRandomVector3(peakPos, mFallenBulletsUpMaxR, mFallenBulletsUpMinR);
            endPos = ZJHelper.GetYFlatRandomVector3(tempPos, mFallenBulletsDownMaxR, mFallenBulletsDownMinR);
            // With 10 knives at the default period, the bullets start at 0.5, 0.65, and so on up
            // to 1.85 s.
            FallenBullet(beginPos, endPos, delay + mFallenPeroidTime * c, c >= (count - 1));
        }
    }
    /// <summary>
    /// 掉落
    /// </summary>
    /// <param name="beginPos"></param>
    /// <param name="endPos"></param>
    /// <param name="delay"></param>
    private void FallenBullet(Vector3 beginPos, Vector3 endPos, float delay, bool isLast)
    {
        // Makes one bullet fall from beginPos to endPos. One callback lowers the knife count by
        // one, and another drops cash where the bullet lands, passing the last flag on.
        BulletUtilsHelper.Create(mTemplate.Bullet, this, mLevel, mIsShowScene, beginPos).Fallen(endPos, delay, false, () => { ReduceFallenKnife(); }, () => { DropCash(endPos, isLast); });
    }
    /// <summary>
    /// 掉落现金
    /// </summary>
    /// <param name="endPos"></param>
    private void DropCash(Vector3 endPos, bool isLast)
    {
        // Spawns three cash pieces 0.25 above the landing point, all to be collected 0.75 above
        // the character. Only the third piece of the last bullet carries the last flag.
        Vector3 begin = endPos;
        begin.y += 0.25f;
        endPos.y = transform.position.y;
        Vector3 end = transform.position;
        end.y += 0.75f;
        for (int i = 0; i < 3; i++)
        {
            DropCash(begin, end, isLast && i == 2);
        }
    }

    /// <summary>
    /// 掉落现金
    /// </summary>
    /// <param name="beginPos"></param>
    /// <param name="endPos"></param>
    private void DropCash(Vector3 beginPos, Vector3 gotPos, bool isLast)
    {
        // Spawns a cash object under mParent, kicks it upward with a random horizontal spread and
        // spin, and records it. The last piece schedules collection: after 1.5 s all recorded cash
        // is pulled to gotPos, and 0.25 s later, when that pull ends, the sound and burst effect
        // play.
        Transform cash = YHUtils.Instantiate("Entities/Cash/Cash", mParent).transform;
        cash.position = beginPos;
        Rigidbody rigidbody = cash.GetComponent<Rigidbody>();
        // For example, a direction of (0.5, 1.5, -0.2) gives a velocity change of (1.5, 4.5, -0.6)
        // and a spin of (3.5, 10.5, -1.4).
        Vector3 forceVec = new Vector3(Random.Range(-1f, 1f), 1.5f, Random.Range(-1f, 1f));
        rigidbody.AddForce(forceVec * 3, ForceMode.VelocityChange);
        rigidbody.AddTorque(forceVec * 7, ForceMode.VelocityChange);
        mDropCashs.Add(cash);
        if (isLast)
        {
            DOTween.Sequence().AppendInterval(1.5f).AppendCallback(() =>
            {
                MagnetDropCash(gotPos);
            }).AppendInterval(0.25f).AppendCallback(() =>
            {
                SampleSound2D.PlayEffect("game_008");
                GameManager.getInstance().PlayEffectEffect("Burst_rigid_cashspray", mParent, gotPos);
            });
        }
    }

    /// <summary>
    /// 磁化掉落现金
    /// </summary>
    /// <param name="gotPos"></param>
    private void MagnetDropCash(Vector3 gotPos)
    {
        // Turning off physics and collision on each piece leaves the tweens in full control, so
        // each piece shrinks to nothing while jumping to gotPos in 0.25 s.
        foreach (Transform child in mDropCashs)
        {
            child.GetComponent<Rigidbody>().isKinematic = true;
            child.GetComponent<BoxCollider>().enabled = false;
            child.DOScale(Vector3.zero, 0.25f);
            child.DOJump(gotPos, 1.5f, 1, 0.25f).SetEase(Ease.InSine);
        }
    }
}
