/*
 * Runs one play session of a level on a Unity UI canvas. Awake builds the home screen, the level
 * map and the player character, the first screen touch switches to the in-game HUD, and the
 * session ends in a finish or death popup. The HUD's knife column, ability gauge and talent boards
 * follow the character through four callbacks wired in AddCharacter and again in ReplaceCharacter.
 * Every scene object is reached through lazily cached cc properties that look it up by name once
 * and keep the reference. The restart, next-level and character-scene paths reset game data in
 * GameManager and reload a scene through LoadingScene instead of resetting fields here, so the
 * play flag, talent queue and previous-character index start fresh on each load. Analytics events
 * are sent at level start, end, failure and when the settings popup opens or closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Awake and OnDestroy below override SceneBase's and call the base versions first. Other code
/// reaches this instance through GameManager.SetGameScene and the public methods further down.
/// </summary>
public class GameScene : SceneBase
{
    /// <summary>
    /// Cap on how many knife icons are shown in the knife column. Icons at a sibling index at or
    /// past this value stay in the hierarchy but are deactivated, and the xN count label appears
    /// instead. InitKnife also uses it to place that label: 12 / 2 * 70 + 35 gives y 455.
    /// </summary>
    private int MaxShowKnifeCount = 12;

    /// <summary>
    /// FIFO queue of talent boards. Only the head board is animated; CheckNextTalentEffect removes
    /// and destroys the head when it finishes, then starts the next board.
    /// </summary>
    private List<TalentEffectBoard> mTalentEffects = new List<TalentEffectBoard>();

    /// <summary>
    /// Index of the character that was in use before the last ReplaceCharacter call, or -1 if no
    /// swap has happened since the scene loaded. It is sent as preId in analytics and passed to
    /// DieLayer.
    /// </summary>
    private int mPreCharacterIndex = -1;

    /// <summary>
    /// Backing caches for the cc properties below. Each stays null until its property is first
    /// read, and is then reused on every later read.
    /// </summary>
    private GameObject mGameScene;
    private Transform mGameSceneTransform;
    private Transform mGameScene_Transform;
    private GameScene mGameScene_GameScene;
    private GameObject mCanvas;
    private Transform mCanvasTransform;
    private RectTransform mCanvas_RectTransform;
    private Canvas mCanvas_Canvas;
    private CanvasScaler mCanvas_CanvasScaler;
    private GraphicRaycaster mCanvas_GraphicRaycaster;
    private GameObject mFPS;
    private Transform mFPSTransform;
    private RectTransform mFPS_RectTransform;
    private CanvasRenderer mFPS_CanvasRenderer;
    private Text mFPS_Text;
    private UnityStandardAssets.Utility.FPSCounter mFPS_FPSCounter;
    private GameObject mFullScreenEvent;
    private Transform mFullScreenEventTransform;
    private RectTransform mFullScreenEvent_RectTransform;
    private CanvasRenderer mFullScreenEvent_CanvasRenderer;
    private Image mFullScreenEvent_Image;
    private UGUIEvent mFullScreenEvent_UGUIEvent;
    private GameObject mUIRoot;
    private Transform mUIRootTransform;
    private RectTransform mUIRoot_RectTransform;
    private GameObject mGameLayer;
    private Transform mGameLayerTransform;
    private RectTransform mGameLayer_RectTransform;
    private CanvasGroup mGameLayer_CanvasGroup;
    private GameObject mKnifeLayer;
    private Transform mKnifeLayerTransform;
    private RectTransform mKnifeLayer_RectTransform;
    private CanvasRenderer mKnifeLayer_CanvasRenderer;
    private Image mKnifeLayer_Image;
    private GridLayoutGroup mKnifeLayer_GridLayoutGroup;
    private GameObject mKnifeCount;
    private Transform mKnifeCountTransform;
    private RectTransform mKnifeCount_RectTransform;
    private CanvasRenderer mKnifeCount_CanvasRenderer;
    private Text mKnifeCount_Text;
    private Shadow mKnifeCount_Shadow;
    private GameObject mGameSettingBtn;
    private Transform mGameSettingBtnTransform;
    private RectTransform mGameSettingBtn_RectTransform;
    private CanvasRenderer mGameSettingBtn_CanvasRenderer;
    private Image mGameSettingBtn_Image;
    private CustomButton mGameSettingBtn_CustomButton;
    private CanvasGroup mGameSettingBtn_CanvasGroup;
    private GameObject mCHeadNode;
    private Transform mCHeadNodeTransform;
    private RectTransform mCHeadNode_RectTransform;
    private GameObject mCHeadBg1;
    private Transform mCHeadBg1Transform;
    private RectTransform mCHeadBg1_RectTransform;
    private CanvasRenderer mCHeadBg1_CanvasRenderer;
    private Image mCHeadBg1_Image;
    private GameObject mCHeadBg;
    private Transform mCHeadBgTransform;
    private RectTransform mCHeadBg_RectTransform;
    private CanvasRenderer mCHeadBg_CanvasRenderer;
    private Image mCHeadBg_Image;
    private GameObject mCHeadPro;
    private Transform mCHeadProTransform;
    private RectTransform mCHeadPro_RectTransform;
    private CanvasRenderer mCHeadPro_CanvasRenderer;
    private Image mCHeadPro_Image;
    private GameObject mCHeadTop;
    private Transform mCHeadTopTransform;
    private RectTransform mCHeadTop_RectTransform;
    private CanvasRenderer mCHeadTop_CanvasRenderer;
    private Image mCHeadTop_Image;
    private Mask mCHeadTop_Mask;
    private GameObject mCHeadIcon;
    private Transform mCHeadIconTransform;
    private RectTransform mCHeadIcon_RectTransform;
    private CanvasRenderer mCHeadIcon_CanvasRenderer;
    private Image mCHeadIcon_Image;
    private GameObject mTalentEffectNode;
    private Transform mTalentEffectNodeTransform;
    private RectTransform mTalentEffectNode_RectTransform;
    private VerticalLayoutGroup mTalentEffectNode_VerticalLayoutGroup;
    private GameObject mHomeLayer;
    private Transform mHomeLayerTransform;
    private RectTransform mHomeLayer_RectTransform;
    private CanvasGroup mHomeLayer_CanvasGroup;
    private GameObject mHomeSettingBtn;
    private Transform mHomeSettingBtnTransform;
    private RectTransform mHomeSettingBtn_RectTransform;
    private CanvasRenderer mHomeSettingBtn_CanvasRenderer;
    private Image mHomeSettingBtn_Image;
    private CustomButton mHomeSettingBtn_CustomButton;
    private CanvasGroup mHomeSettingBtn_CanvasGroup;
    private GameObject mStartIntroLabel;
    private Transform mStartIntroLabelTransform;
    private RectTransform mStartIntroLabel_RectTransform;
    private CanvasRenderer mStartIntroLabel_CanvasRenderer;
    private Text mStartIntroLabel_Text;
    private Outline mStartIntroLabel_Outline;
    private Shadow mStartIntroLabel_Shadow;
    private DOTweenAnimation mStartIntroLabel_DOTweenAnimation;
    private GameObject mLevelLabel;
    private Transform mLevelLabelTransform;
    private RectTransform mLevelLabel_RectTransform;
    private CanvasRenderer mLevelLabel_CanvasRenderer;
    private Text mLevelLabel_Text;
    private Shadow mLevelLabel_Shadow;
    private GameObject mStrengthenLayer;
    private Transform mStrengthenLayerTransform;
    private RectTransform mStrengthenLayer_RectTransform;
    private HorizontalLayoutGroup mStrengthenLayer_HorizontalLayoutGroup;
    private GameObject mCharacterSceneBtn;
    private Transform mCharacterSceneBtnTransform;
    private RectTransform mCharacterSceneBtn_RectTransform;
    private CanvasRenderer mCharacterSceneBtn_CanvasRenderer;
    private Image mCharacterSceneBtn_Image;
    private CustomButton mCharacterSceneBtn_CustomButton;
    private CanvasGroup mCharacterSceneBtn_CanvasGroup;
    private GameObject mCharacterSceneLabel;
    private Transform mCharacterSceneLabelTransform;
    private RectTransform mCharacterSceneLabel_RectTransform;
    private CanvasRenderer mCharacterSceneLabel_CanvasRenderer;
    private Text mCharacterSceneLabel_Text;
    private Shadow mCharacterSceneLabel_Shadow;
    private GameObject mReddot;
    private Transform mReddotTransform;
    private RectTransform mReddot_RectTransform;
    private CanvasRenderer mReddot_CanvasRenderer;
    private Image mReddot_Image;
    private DOTweenAnimation mReddot_DOTweenAnimation;
    private GameObject mTalentBtn;
    private Transform mTalentBtnTransform;
    private RectTransform mTalentBtn_RectTransform;
    private CanvasRenderer mTalentBtn_CanvasRenderer;
    private Image mTalentBtn_Image;
    private CustomButton mTalentBtn_CustomButton;
    private CanvasGroup mTalentBtn_CanvasGroup;
    private GameObject mTalentLabel;
    private Transform mTalentLabelTransform;
    private RectTransform mTalentLabel_RectTransform;
    private CanvasRenderer mTalentLabel_CanvasRenderer;
    private Text mTalentLabel_Text;
    private Shadow mTalentLabel_Shadow;
    private GameObject mPopLayer;
    private Transform mPopLayerTransform;
    private RectTransform mPopLayer_RectTransform;
    private GameObject mTopLayer;
    private Transform mTopLayerTransform;
    private RectTransform mTopLayer_RectTransform;
    private CanvasGroup mTopLayer_CanvasGroup;
    private GameObject mCashBg;
    private Transform mCashBgTransform;
    private RectTransform mCashBg_RectTransform;
    private CanvasRenderer mCashBg_CanvasRenderer;
    private Image mCashBg_Image;
    private CanvasGroup mCashBg_CanvasGroup;
    private GameObject mCashLabel;
    private Transform mCashLabelTransform;
    private RectTransform mCashLabel_RectTransform;
    private CanvasRenderer mCashLabel_CanvasRenderer;
    private Text mCashLabel_Text;
    private GameObject mArt3D;
    private Transform mArt3DTransform;
    private Transform mArt3D_Transform;
    private GameObject mFollowCamera;
    private Transform mFollowCameraTransform;
    private Transform mFollowCamera_Transform;
    private FollowCamera mFollowCamera_FollowCamera;
    private GameObject mRoundCamera;
    private Transform mRoundCameraTransform;
    private Transform mRoundCamera_Transform;
    private GameObject mShakeCamera;
    private Transform mShakeCameraTransform;
    private Transform mShakeCamera_Transform;
    private GameObject mMainCamera;
    private Transform mMainCameraTransform;
    private Transform mMainCamera_Transform;
    private Camera mMainCamera_Camera;
    private GameObject mMapRoot;
    private Transform mMapRootTransform;
    private Transform mMapRoot_Transform;
    private GameWorldMap mMapRoot_GameWorldMap;
    private GameObject mCanvasCamera;
    private Transform mCanvasCameraTransform;
    private Transform mCanvasCamera_Transform;
    private Camera mCanvasCamera_Camera;
    private GameObject mEventSystem;
    private Transform mEventSystemTransform;
    private Transform mEventSystem_Transform;
    private EventSystem mEventSystem_EventSystem;
    private StandaloneInputModule mEventSystem_StandaloneInputModule;

    /// <summary>
    /// Set in Awake from GameManager. It supplies the starting knife count, the skybox material
    /// path and the optional opening chat line, and is passed to the map.
    /// </summary>
    private LevelTemplate mLevelTemplate;
    /// <summary>
    /// False until the first touch on the full-screen event area; that touch moves from the home
    /// layer to the game HUD. No code here sets it back to false, so it clears only when the scene
    /// reloads.
    /// </summary>
    private bool mIsPlay;
    /// <summary>
    /// Template of the character in use. InitCharacterTemplate and ReplaceCharacter set it, and the
    /// knife icon code reads its Bullet.Icon, so it must be updated before icons are re-skinned.
    /// </summary>
    private CharacterTemplate mCharacterTemplate;
    /// <summary>
    /// Live character; ReplaceCharacter swaps it for a new instance and must re-attach all four HUD
    /// callbacks to the new one.
    /// </summary>
    private Character mCharacter;
    /// <summary>
    /// The single chat tip on screen. CharacterChat destroys it before creating another, so at most
    /// one tip exists.
    /// </summary>
    private CharacterIntroTip mCharacterIntroTip;
    /// <summary>
    /// Fixed templates for the free-throw and free-ability boards, loaded in InitTalentEffectNode
    /// and read each time such a board is queued.
    /// </summary>
    private TalentTemplate mDefaultFreeThrowTemplate;
    private TalentTemplate mDefaultFreeAbilityTemplate;

    /// <summary>
    /// GameObject accessors test the cache with Unity's implicit bool, and component accessors use
    /// Unity's overloaded == null. Both treat a destroyed object as missing, so they look it up
    /// again instead of returning the dead reference.
    /// </summary>
    public GameObject ccGameScene { get { if (!mGameScene) mGameScene = gameObject; return mGameScene; } }
    public Transform ccGameSceneTransform { get { if (!mGameSceneTransform) mGameSceneTransform = ccGameScene.transform; return mGameSceneTransform; } }
    public Transform ccGameScene_Transform { get { if (mGameScene_Transform == null) mGameScene_Transform = ccGameScene.GetComponent<Transform>(); return mGameScene_Transform; } }
    public GameScene ccGameScene_GameScene { get { if (mGameScene_GameScene == null) mGameScene_GameScene = ccGameScene.GetComponent<GameScene>(); return mGameScene_GameScene; } }

    /// <summary>
    /// The name string is the only link to the scene object. If the lookup returns null, every
    /// Transform and component accessor in the group dereferences it unchecked and throws on first
    /// use.
    /// </summary>
    public GameObject ccCanvas { get { if (!mCanvas) mCanvas = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Canvas"); return mCanvas; } }
    public Transform ccCanvasTransform { get { if (!mCanvasTransform) mCanvasTransform = ccCanvas.transform; return mCanvasTransform; } }
    public RectTransform ccCanvas_RectTransform { get { if (mCanvas_RectTransform == null) mCanvas_RectTransform = ccCanvas.GetComponent<RectTransform>(); return mCanvas_RectTransform; } }
    public Canvas ccCanvas_Canvas { get { if (mCanvas_Canvas == null) mCanvas_Canvas = ccCanvas.GetComponent<Canvas>(); return mCanvas_Canvas; } }
    public CanvasScaler ccCanvas_CanvasScaler { get { if (mCanvas_CanvasScaler == null) mCanvas_CanvasScaler = ccCanvas.GetComponent<CanvasScaler>(); return mCanvas_CanvasScaler; } }
    public GraphicRaycaster ccCanvas_GraphicRaycaster { get { if (mCanvas_GraphicRaycaster == null) mCanvas_GraphicRaycaster = ccCanvas.GetComponent<GraphicRaycaster>(); return mCanvas_GraphicRaycaster; } }

    public GameObject ccFPS { get { if (!mFPS) mFPS = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FPS"); return mFPS; } }
    public Transform ccFPSTransform { get { if (!mFPSTransform) mFPSTransform = ccFPS.transform; return mFPSTransform; } }
    public RectTransform ccFPS_RectTransform { get { if (mFPS_RectTransform == null) mFPS_RectTransform = ccFPS.GetComponent<RectTransform>(); return mFPS_RectTransform; } }
    public CanvasRenderer ccFPS_CanvasRenderer { get { if (mFPS_CanvasRenderer == null) mFPS_CanvasRenderer = ccFPS.GetComponent<CanvasRenderer>(); return mFPS_CanvasRenderer; } }
    public Text ccFPS_Text { get { if (mFPS_Text == null) mFPS_Text = ccFPS.GetComponent<Text>(); return mFPS_Text; } }
    public UnityStandardAssets.Utility.FPSCounter ccFPS_FPSCounter { get { if (mFPS_FPSCounter == null) mFPS_FPSCounter = ccFPS.GetComponent<UnityStandardAssets.Utility.FPSCounter>(); return mFPS_FPSCounter; } }

    /// <summary>
    /// Its UGUIEvent carries the pointer handlers attached in Awake. A press anywhere on this
    /// object reaches OnScreenTouchBegin, which starts play and triggers attacks.
    /// </summary>
    public GameObject ccFullScreenEvent { get { if (!mFullScreenEvent) mFullScreenEvent = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FullScreenEvent"); return mFullScreenEvent; } }
    public Transform ccFullScreenEventTransform { get { if (!mFullScreenEventTransform) mFullScreenEventTransform = ccFullScreenEvent.transform; return mFullScreenEventTransform; } }
    public RectTransform ccFullScreenEvent_RectTransform { get { if (mFullScreenEvent_RectTransform == null) mFullScreenEvent_RectTransform = ccFullScreenEvent.GetComponent<RectTransform>(); return mFullScreenEvent_RectTransform; } }
    public CanvasRenderer ccFullScreenEvent_CanvasRenderer { get { if (mFullScreenEvent_CanvasRenderer == null) mFullScreenEvent_CanvasRenderer = ccFullScreenEvent.GetComponent<CanvasRenderer>(); return mFullScreenEvent_CanvasRenderer; } }
    public Image ccFullScreenEvent_Image { get { if (mFullScreenEvent_Image == null) mFullScreenEvent_Image = ccFullScreenEvent.GetComponent<Image>(); return mFullScreenEvent_Image; } }
    public UGUIEvent ccFullScreenEvent_UGUIEvent { get { if (mFullScreenEvent_UGUIEvent == null) mFullScreenEvent_UGUIEvent = ccFullScreenEvent.GetComponent<UGUIEvent>(); return mFullScreenEvent_UGUIEvent; } }

    public GameObject ccUIRoot { get { if (!mUIRoot) mUIRoot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "UIRoot"); return mUIRoot; } }
    public Transform ccUIRootTransform { get { if (!mUIRootTransform) mUIRootTransform = ccUIRoot.transform; return mUIRootTransform; } }
    public RectTransform ccUIRoot_RectTransform { get { if (mUIRoot_RectTransform == null) mUIRoot_RectTransform = ccUIRoot.GetComponent<RectTransform>(); return mUIRoot_RectTransform; } }

    /// <summary>
    /// The game HUD layer. Awake sets it inactive at alpha 0; Home2Game activates and fades it in,
    /// and HideGame fades it out again.
    /// </summary>
    public GameObject ccGameLayer { get { if (!mGameLayer) mGameLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "GameLayer"); return mGameLayer; } }
    public Transform ccGameLayerTransform { get { if (!mGameLayerTransform) mGameLayerTransform = ccGameLayer.transform; return mGameLayerTransform; } }
    public RectTransform ccGameLayer_RectTransform { get { if (mGameLayer_RectTransform == null) mGameLayer_RectTransform = ccGameLayer.GetComponent<RectTransform>(); return mGameLayer_RectTransform; } }
    public CanvasGroup ccGameLayer_CanvasGroup { get { if (mGameLayer_CanvasGroup == null) mGameLayer_CanvasGroup = ccGameLayer.GetComponent<CanvasGroup>(); return mGameLayer_CanvasGroup; } }

    /// <summary>
    /// Parent of the knife icons. UpdateKnifeCountLabel treats its child count as the knife total,
    /// and RefreshKnife removes its last child, so nothing else should be parented here.
    /// </summary>
    public GameObject ccKnifeLayer { get { if (!mKnifeLayer) mKnifeLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "KnifeLayer"); return mKnifeLayer; } }
    public Transform ccKnifeLayerTransform { get { if (!mKnifeLayerTransform) mKnifeLayerTransform = ccKnifeLayer.transform; return mKnifeLayerTransform; } }
    public RectTransform ccKnifeLayer_RectTransform { get { if (mKnifeLayer_RectTransform == null) mKnifeLayer_RectTransform = ccKnifeLayer.GetComponent<RectTransform>(); return mKnifeLayer_RectTransform; } }
    public CanvasRenderer ccKnifeLayer_CanvasRenderer { get { if (mKnifeLayer_CanvasRenderer == null) mKnifeLayer_CanvasRenderer = ccKnifeLayer.GetComponent<CanvasRenderer>(); return mKnifeLayer_CanvasRenderer; } }
    public Image ccKnifeLayer_Image { get { if (mKnifeLayer_Image == null) mKnifeLayer_Image = ccKnifeLayer.GetComponent<Image>(); return mKnifeLayer_Image; } }
    public GridLayoutGroup ccKnifeLayer_GridLayoutGroup { get { if (mKnifeLayer_GridLayoutGroup == null) mKnifeLayer_GridLayoutGroup = ccKnifeLayer.GetComponent<GridLayoutGroup>(); return mKnifeLayer_GridLayoutGroup; } }

    /// <summary>
    /// Count label for the knife column. It is shown only when icons exceed MaxShowKnifeCount, and
    /// its local position is copied into the talent board column.
    /// </summary>
    public GameObject ccKnifeCount { get { if (!mKnifeCount) mKnifeCount = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "KnifeCount"); return mKnifeCount; } }
    public Transform ccKnifeCountTransform { get { if (!mKnifeCountTransform) mKnifeCountTransform = ccKnifeCount.transform; return mKnifeCountTransform; } }
    public RectTransform ccKnifeCount_RectTransform { get { if (mKnifeCount_RectTransform == null) mKnifeCount_RectTransform = ccKnifeCount.GetComponent<RectTransform>(); return mKnifeCount_RectTransform; } }
    public CanvasRenderer ccKnifeCount_CanvasRenderer { get { if (mKnifeCount_CanvasRenderer == null) mKnifeCount_CanvasRenderer = ccKnifeCount.GetComponent<CanvasRenderer>(); return mKnifeCount_CanvasRenderer; } }
    public Text ccKnifeCount_Text { get { if (mKnifeCount_Text == null) mKnifeCount_Text = ccKnifeCount.GetComponent<Text>(); return mKnifeCount_Text; } }
    public Shadow ccKnifeCount_Shadow { get { if (mKnifeCount_Shadow == null) mKnifeCount_Shadow = ccKnifeCount.GetComponent<Shadow>(); return mKnifeCount_Shadow; } }

    public GameObject ccGameSettingBtn { get { if (!mGameSettingBtn) mGameSettingBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "GameSettingBtn"); return mGameSettingBtn; } }
    public Transform ccGameSettingBtnTransform { get { if (!mGameSettingBtnTransform) mGameSettingBtnTransform = ccGameSettingBtn.transform; return mGameSettingBtnTransform; } }
    public RectTransform ccGameSettingBtn_RectTransform { get { if (mGameSettingBtn_RectTransform == null) mGameSettingBtn_RectTransform = ccGameSettingBtn.GetComponent<RectTransform>(); return mGameSettingBtn_RectTransform; } }
    public CanvasRenderer ccGameSettingBtn_CanvasRenderer { get { if (mGameSettingBtn_CanvasRenderer == null) mGameSettingBtn_CanvasRenderer = ccGameSettingBtn.GetComponent<CanvasRenderer>(); return mGameSettingBtn_CanvasRenderer; } }
    public Image ccGameSettingBtn_Image { get { if (mGameSettingBtn_Image == null) mGameSettingBtn_Image = ccGameSettingBtn.GetComponent<Image>(); return mGameSettingBtn_Image; } }
    public CustomButton ccGameSettingBtn_CustomButton { get { if (mGameSettingBtn_CustomButton == null) mGameSettingBtn_CustomButton = ccGameSettingBtn.GetComponent<CustomButton>(); return mGameSettingBtn_CustomButton; } }
    public CanvasGroup ccGameSettingBtn_CanvasGroup { get { if (mGameSettingBtn_CanvasGroup == null) mGameSettingBtn_CanvasGroup = ccGameSettingBtn.GetComponent<CanvasGroup>(); return mGameSettingBtn_CanvasGroup; } }

    /// <summary>
    /// The head node's local position is where CharacterChat places its tip on the game layer.
    /// </summary>
    public GameObject ccCHeadNode { get { if (!mCHeadNode) mCHeadNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CHeadNode"); return mCHeadNode; } }
    public Transform ccCHeadNodeTransform { get { if (!mCHeadNodeTransform) mCHeadNodeTransform = ccCHeadNode.transform; return mCHeadNodeTransform; } }
    public RectTransform ccCHeadNode_RectTransform { get { if (mCHeadNode_RectTransform == null) mCHeadNode_RectTransform = ccCHeadNode.GetComponent<RectTransform>(); return mCHeadNode_RectTransform; } }

    public GameObject ccCHeadBg1 { get { if (!mCHeadBg1) mCHeadBg1 = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CHeadBg1"); return mCHeadBg1; } }
    public Transform ccCHeadBg1Transform { get { if (!mCHeadBg1Transform) mCHeadBg1Transform = ccCHeadBg1.transform; return mCHeadBg1Transform; } }
    public RectTransform ccCHeadBg1_RectTransform { get { if (mCHeadBg1_RectTransform == null) mCHeadBg1_RectTransform = ccCHeadBg1.GetComponent<RectTransform>(); return mCHeadBg1_RectTransform; } }
    public CanvasRenderer ccCHeadBg1_CanvasRenderer { get { if (mCHeadBg1_CanvasRenderer == null) mCHeadBg1_CanvasRenderer = ccCHeadBg1.GetComponent<CanvasRenderer>(); return mCHeadBg1_CanvasRenderer; } }
    public Image ccCHeadBg1_Image { get { if (mCHeadBg1_Image == null) mCHeadBg1_Image = ccCHeadBg1.GetComponent<Image>(); return mCHeadBg1_Image; } }

    public GameObject ccCHeadBg { get { if (!mCHeadBg) mCHeadBg = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CHeadBg"); return mCHeadBg; } }
    public Transform ccCHeadBgTransform { get { if (!mCHeadBgTransform) mCHeadBgTransform = ccCHeadBg.transform; return mCHeadBgTransform; } }
    public RectTransform ccCHeadBg_RectTransform { get { if (mCHeadBg_RectTransform == null) mCHeadBg_RectTransform = ccCHeadBg.GetComponent<RectTransform>(); return mCHeadBg_RectTransform; } }
    public CanvasRenderer ccCHeadBg_CanvasRenderer { get { if (mCHeadBg_CanvasRenderer == null) mCHeadBg_CanvasRenderer = ccCHeadBg.GetComponent<CanvasRenderer>(); return mCHeadBg_CanvasRenderer; } }
    public Image ccCHeadBg_Image { get { if (mCHeadBg_Image == null) mCHeadBg_Image = ccCHeadBg.GetComponent<Image>(); return mCHeadBg_Image; } }

    /// <summary>
    /// Ability gauge image. Its fillAmount is driven by RefreshHeadAbility and reset by
    /// RefreshHeadIcon, which kills any running fill tween first.
    /// </summary>
    public GameObject ccCHeadPro { get { if (!mCHeadPro) mCHeadPro = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CHeadPro"); return mCHeadPro; } }
    public Transform ccCHeadProTransform { get { if (!mCHeadProTransform) mCHeadProTransform = ccCHeadPro.transform; return mCHeadProTransform; } }
    public RectTransform ccCHeadPro_RectTransform { get { if (mCHeadPro_RectTransform == null) mCHeadPro_RectTransform = ccCHeadPro.GetComponent<RectTransform>(); return mCHeadPro_RectTransform; } }
    public CanvasRenderer ccCHeadPro_CanvasRenderer { get { if (mCHeadPro_CanvasRenderer == null) mCHeadPro_CanvasRenderer = ccCHeadPro.GetComponent<CanvasRenderer>(); return mCHeadPro_CanvasRenderer; } }
    public Image ccCHeadPro_Image { get { if (mCHeadPro_Image == null) mCHeadPro_Image = ccCHeadPro.GetComponent<Image>(); return mCHeadPro_Image; } }

    public GameObject ccCHeadTop { get { if (!mCHeadTop) mCHeadTop = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CHeadTop"); return mCHeadTop; } }
    public Transform ccCHeadTopTransform { get { if (!mCHeadTopTransform) mCHeadTopTransform = ccCHeadTop.transform; return mCHeadTopTransform; } }
    public RectTransform ccCHeadTop_RectTransform { get { if (mCHeadTop_RectTransform == null) mCHeadTop_RectTransform = ccCHeadTop.GetComponent<RectTransform>(); return mCHeadTop_RectTransform; } }
    public CanvasRenderer ccCHeadTop_CanvasRenderer { get { if (mCHeadTop_CanvasRenderer == null) mCHeadTop_CanvasRenderer = ccCHeadTop.GetComponent<CanvasRenderer>(); return mCHeadTop_CanvasRenderer; } }
    public Image ccCHeadTop_Image { get { if (mCHeadTop_Image == null) mCHeadTop_Image = ccCHeadTop.GetComponent<Image>(); return mCHeadTop_Image; } }
    public Mask ccCHeadTop_Mask { get { if (mCHeadTop_Mask == null) mCHeadTop_Mask = ccCHeadTop.GetComponent<Mask>(); return mCHeadTop_Mask; } }

    public GameObject ccCHeadIcon { get { if (!mCHeadIcon) mCHeadIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CHeadIcon"); return mCHeadIcon; } }
    public Transform ccCHeadIconTransform { get { if (!mCHeadIconTransform) mCHeadIconTransform = ccCHeadIcon.transform; return mCHeadIconTransform; } }
    public RectTransform ccCHeadIcon_RectTransform { get { if (mCHeadIcon_RectTransform == null) mCHeadIcon_RectTransform = ccCHeadIcon.GetComponent<RectTransform>(); return mCHeadIcon_RectTransform; } }
    public CanvasRenderer ccCHeadIcon_CanvasRenderer { get { if (mCHeadIcon_CanvasRenderer == null) mCHeadIcon_CanvasRenderer = ccCHeadIcon.GetComponent<CanvasRenderer>(); return mCHeadIcon_CanvasRenderer; } }
    public Image ccCHeadIcon_Image { get { if (mCHeadIcon_Image == null) mCHeadIcon_Image = ccCHeadIcon.GetComponent<Image>(); return mCHeadIcon_Image; } }

    /// <summary>
    /// Parent for TalentEffectBoard instances; InitTalentEffectNode moves it level with the knife
    /// count label.
    /// </summary>
    public GameObject ccTalentEffectNode { get { if (!mTalentEffectNode) mTalentEffectNode = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "TalentEffectNode"); return mTalentEffectNode; } }
    public Transform ccTalentEffectNodeTransform { get { if (!mTalentEffectNodeTransform) mTalentEffectNodeTransform = ccTalentEffectNode.transform; return mTalentEffectNodeTransform; } }
    public RectTransform ccTalentEffectNode_RectTransform { get { if (mTalentEffectNode_RectTransform == null) mTalentEffectNode_RectTransform = ccTalentEffectNode.GetComponent<RectTransform>(); return mTalentEffectNode_RectTransform; } }
    public VerticalLayoutGroup ccTalentEffectNode_VerticalLayoutGroup { get { if (mTalentEffectNode_VerticalLayoutGroup == null) mTalentEffectNode_VerticalLayoutGroup = ccTalentEffectNode.GetComponent<VerticalLayoutGroup>(); return mTalentEffectNode_VerticalLayoutGroup; } }

    /// <summary>
    /// The home layer visible before play starts; Home2Game fades it out and deactivates it when
    /// the fade completes.
    /// </summary>
    public GameObject ccHomeLayer { get { if (!mHomeLayer) mHomeLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "HomeLayer"); return mHomeLayer; } }
    public Transform ccHomeLayerTransform { get { if (!mHomeLayerTransform) mHomeLayerTransform = ccHomeLayer.transform; return mHomeLayerTransform; } }
    public RectTransform ccHomeLayer_RectTransform { get { if (mHomeLayer_RectTransform == null) mHomeLayer_RectTransform = ccHomeLayer.GetComponent<RectTransform>(); return mHomeLayer_RectTransform; } }
    public CanvasGroup ccHomeLayer_CanvasGroup { get { if (mHomeLayer_CanvasGroup == null) mHomeLayer_CanvasGroup = ccHomeLayer.GetComponent<CanvasGroup>(); return mHomeLayer_CanvasGroup; } }

    public GameObject ccHomeSettingBtn { get { if (!mHomeSettingBtn) mHomeSettingBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "HomeSettingBtn"); return mHomeSettingBtn; } }
    public Transform ccHomeSettingBtnTransform { get { if (!mHomeSettingBtnTransform) mHomeSettingBtnTransform = ccHomeSettingBtn.transform; return mHomeSettingBtnTransform; } }
    public RectTransform ccHomeSettingBtn_RectTransform { get { if (mHomeSettingBtn_RectTransform == null) mHomeSettingBtn_RectTransform = ccHomeSettingBtn.GetComponent<RectTransform>(); return mHomeSettingBtn_RectTransform; } }
    public CanvasRenderer ccHomeSettingBtn_CanvasRenderer { get { if (mHomeSettingBtn_CanvasRenderer == null) mHomeSettingBtn_CanvasRenderer = ccHomeSettingBtn.GetComponent<CanvasRenderer>(); return mHomeSettingBtn_CanvasRenderer; } }
    public Image ccHomeSettingBtn_Image { get { if (mHomeSettingBtn_Image == null) mHomeSettingBtn_Image = ccHomeSettingBtn.GetComponent<Image>(); return mHomeSettingBtn_Image; } }
    public CustomButton ccHomeSettingBtn_CustomButton { get { if (mHomeSettingBtn_CustomButton == null) mHomeSettingBtn_CustomButton = ccHomeSettingBtn.GetComponent<CustomButton>(); return mHomeSettingBtn_CustomButton; } }
    public CanvasGroup ccHomeSettingBtn_CanvasGroup { get { if (mHomeSettingBtn_CanvasGroup == null) mHomeSettingBtn_CanvasGroup = ccHomeSettingBtn.GetComponent<CanvasGroup>(); return mHomeSettingBtn_CanvasGroup; } }

    public GameObject ccStartIntroLabel { get { if (!mStartIntroLabel) mStartIntroLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "StartIntroLabel"); return mStartIntroLabel; } }
    public Transform ccStartIntroLabelTransform { get { if (!mStartIntroLabelTransform) mStartIntroLabelTransform = ccStartIntroLabel.transform; return mStartIntroLabelTransform; } }
    public RectTransform ccStartIntroLabel_RectTransform { get { if (mStartIntroLabel_RectTransform == null) mStartIntroLabel_RectTransform = ccStartIntroLabel.GetComponent<RectTransform>(); return mStartIntroLabel_RectTransform; } }
    public CanvasRenderer ccStartIntroLabel_CanvasRenderer { get { if (mStartIntroLabel_CanvasRenderer == null) mStartIntroLabel_CanvasRenderer = ccStartIntroLabel.GetComponent<CanvasRenderer>(); return mStartIntroLabel_CanvasRenderer; } }
    public Text ccStartIntroLabel_Text { get { if (mStartIntroLabel_Text == null) mStartIntroLabel_Text = ccStartIntroLabel.GetComponent<Text>(); return mStartIntroLabel_Text; } }
    public Outline ccStartIntroLabel_Outline { get { if (mStartIntroLabel_Outline == null) mStartIntroLabel_Outline = ccStartIntroLabel.GetComponent<Outline>(); return mStartIntroLabel_Outline; } }
    public Shadow ccStartIntroLabel_Shadow { get { if (mStartIntroLabel_Shadow == null) mStartIntroLabel_Shadow = ccStartIntroLabel.GetComponent<Shadow>(); return mStartIntroLabel_Shadow; } }
    public DOTweenAnimation ccStartIntroLabel_DOTweenAnimation { get { if (mStartIntroLabel_DOTweenAnimation == null) mStartIntroLabel_DOTweenAnimation = ccStartIntroLabel.GetComponent<DOTweenAnimation>(); return mStartIntroLabel_DOTweenAnimation; } }

    public GameObject ccLevelLabel { get { if (!mLevelLabel) mLevelLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelLabel"); return mLevelLabel; } }
    public Transform ccLevelLabelTransform { get { if (!mLevelLabelTransform) mLevelLabelTransform = ccLevelLabel.transform; return mLevelLabelTransform; } }
    public RectTransform ccLevelLabel_RectTransform { get { if (mLevelLabel_RectTransform == null) mLevelLabel_RectTransform = ccLevelLabel.GetComponent<RectTransform>(); return mLevelLabel_RectTransform; } }
    public CanvasRenderer ccLevelLabel_CanvasRenderer { get { if (mLevelLabel_CanvasRenderer == null) mLevelLabel_CanvasRenderer = ccLevelLabel.GetComponent<CanvasRenderer>(); return mLevelLabel_CanvasRenderer; } }
    public Text ccLevelLabel_Text { get { if (mLevelLabel_Text == null) mLevelLabel_Text = ccLevelLabel.GetComponent<Text>(); return mLevelLabel_Text; } }
    public Shadow ccLevelLabel_Shadow { get { if (mLevelLabel_Shadow == null) mLevelLabel_Shadow = ccLevelLabel.GetComponent<Shadow>(); return mLevelLabel_Shadow; } }

    public GameObject ccStrengthenLayer { get { if (!mStrengthenLayer) mStrengthenLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "StrengthenLayer"); return mStrengthenLayer; } }
    public Transform ccStrengthenLayerTransform { get { if (!mStrengthenLayerTransform) mStrengthenLayerTransform = ccStrengthenLayer.transform; return mStrengthenLayerTransform; } }
    public RectTransform ccStrengthenLayer_RectTransform { get { if (mStrengthenLayer_RectTransform == null) mStrengthenLayer_RectTransform = ccStrengthenLayer.GetComponent<RectTransform>(); return mStrengthenLayer_RectTransform; } }
    public HorizontalLayoutGroup ccStrengthenLayer_HorizontalLayoutGroup { get { if (mStrengthenLayer_HorizontalLayoutGroup == null) mStrengthenLayer_HorizontalLayoutGroup = ccStrengthenLayer.GetComponent<HorizontalLayoutGroup>(); return mStrengthenLayer_HorizontalLayoutGroup; } }

    public GameObject ccCharacterSceneBtn { get { if (!mCharacterSceneBtn) mCharacterSceneBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CharacterSceneBtn"); return mCharacterSceneBtn; } }
    public Transform ccCharacterSceneBtnTransform { get { if (!mCharacterSceneBtnTransform) mCharacterSceneBtnTransform = ccCharacterSceneBtn.transform; return mCharacterSceneBtnTransform; } }
    public RectTransform ccCharacterSceneBtn_RectTransform { get { if (mCharacterSceneBtn_RectTransform == null) mCharacterSceneBtn_RectTransform = ccCharacterSceneBtn.GetComponent<RectTransform>(); return mCharacterSceneBtn_RectTransform; } }
    public CanvasRenderer ccCharacterSceneBtn_CanvasRenderer { get { if (mCharacterSceneBtn_CanvasRenderer == null) mCharacterSceneBtn_CanvasRenderer = ccCharacterSceneBtn.GetComponent<CanvasRenderer>(); return mCharacterSceneBtn_CanvasRenderer; } }
    public Image ccCharacterSceneBtn_Image { get { if (mCharacterSceneBtn_Image == null) mCharacterSceneBtn_Image = ccCharacterSceneBtn.GetComponent<Image>(); return mCharacterSceneBtn_Image; } }
    public CustomButton ccCharacterSceneBtn_CustomButton { get { if (mCharacterSceneBtn_CustomButton == null) mCharacterSceneBtn_CustomButton = ccCharacterSceneBtn.GetComponent<CustomButton>(); return mCharacterSceneBtn_CustomButton; } }
    public CanvasGroup ccCharacterSceneBtn_CanvasGroup { get { if (mCharacterSceneBtn_CanvasGroup == null) mCharacterSceneBtn_CanvasGroup = ccCharacterSceneBtn.GetComponent<CanvasGroup>(); return mCharacterSceneBtn_CanvasGroup; } }

    public GameObject ccCharacterSceneLabel { get { if (!mCharacterSceneLabel) mCharacterSceneLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CharacterSceneLabel"); return mCharacterSceneLabel; } }
    public Transform ccCharacterSceneLabelTransform { get { if (!mCharacterSceneLabelTransform) mCharacterSceneLabelTransform = ccCharacterSceneLabel.transform; return mCharacterSceneLabelTransform; } }
    public RectTransform ccCharacterSceneLabel_RectTransform { get { if (mCharacterSceneLabel_RectTransform == null) mCharacterSceneLabel_RectTransform = ccCharacterSceneLabel.GetComponent<RectTransform>(); return mCharacterSceneLabel_RectTransform; } }
    public CanvasRenderer ccCharacterSceneLabel_CanvasRenderer { get { if (mCharacterSceneLabel_CanvasRenderer == null) mCharacterSceneLabel_CanvasRenderer = ccCharacterSceneLabel.GetComponent<CanvasRenderer>(); return mCharacterSceneLabel_CanvasRenderer; } }
    public Text ccCharacterSceneLabel_Text { get { if (mCharacterSceneLabel_Text == null) mCharacterSceneLabel_Text = ccCharacterSceneLabel.GetComponent<Text>(); return mCharacterSceneLabel_Text; } }
    public Shadow ccCharacterSceneLabel_Shadow { get { if (mCharacterSceneLabel_Shadow == null) mCharacterSceneLabel_Shadow = ccCharacterSceneLabel.GetComponent<Shadow>(); return mCharacterSceneLabel_Shadow; } }

    /// <summary>
    /// Shown in Awake only when CharacterManager reports something to flag; nothing else here
    /// changes it.
    /// </summary>
    public GameObject ccReddot { get { if (!mReddot) mReddot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Reddot"); return mReddot; } }
    public Transform ccReddotTransform { get { if (!mReddotTransform) mReddotTransform = ccReddot.transform; return mReddotTransform; } }
    public RectTransform ccReddot_RectTransform { get { if (mReddot_RectTransform == null) mReddot_RectTransform = ccReddot.GetComponent<RectTransform>(); return mReddot_RectTransform; } }
    public CanvasRenderer ccReddot_CanvasRenderer { get { if (mReddot_CanvasRenderer == null) mReddot_CanvasRenderer = ccReddot.GetComponent<CanvasRenderer>(); return mReddot_CanvasRenderer; } }
    public Image ccReddot_Image { get { if (mReddot_Image == null) mReddot_Image = ccReddot.GetComponent<Image>(); return mReddot_Image; } }
    public DOTweenAnimation ccReddot_DOTweenAnimation { get { if (mReddot_DOTweenAnimation == null) mReddot_DOTweenAnimation = ccReddot.GetComponent<DOTweenAnimation>(); return mReddot_DOTweenAnimation; } }

    public GameObject ccTalentBtn { get { if (!mTalentBtn) mTalentBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "TalentBtn"); return mTalentBtn; } }
    public Transform ccTalentBtnTransform { get { if (!mTalentBtnTransform) mTalentBtnTransform = ccTalentBtn.transform; return mTalentBtnTransform; } }
    public RectTransform ccTalentBtn_RectTransform { get { if (mTalentBtn_RectTransform == null) mTalentBtn_RectTransform = ccTalentBtn.GetComponent<RectTransform>(); return mTalentBtn_RectTransform; } }
    public CanvasRenderer ccTalentBtn_CanvasRenderer { get { if (mTalentBtn_CanvasRenderer == null) mTalentBtn_CanvasRenderer = ccTalentBtn.GetComponent<CanvasRenderer>(); return mTalentBtn_CanvasRenderer; } }
    public Image ccTalentBtn_Image { get { if (mTalentBtn_Image == null) mTalentBtn_Image = ccTalentBtn.GetComponent<Image>(); return mTalentBtn_Image; } }
    public CustomButton ccTalentBtn_CustomButton { get { if (mTalentBtn_CustomButton == null) mTalentBtn_CustomButton = ccTalentBtn.GetComponent<CustomButton>(); return mTalentBtn_CustomButton; } }
    public CanvasGroup ccTalentBtn_CanvasGroup { get { if (mTalentBtn_CanvasGroup == null) mTalentBtn_CanvasGroup = ccTalentBtn.GetComponent<CanvasGroup>(); return mTalentBtn_CanvasGroup; } }

    public GameObject ccTalentLabel { get { if (!mTalentLabel) mTalentLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "TalentLabel"); return mTalentLabel; } }
    public Transform ccTalentLabelTransform { get { if (!mTalentLabelTransform) mTalentLabelTransform = ccTalentLabel.transform; return mTalentLabelTransform; } }
    public RectTransform ccTalentLabel_RectTransform { get { if (mTalentLabel_RectTransform == null) mTalentLabel_RectTransform = ccTalentLabel.GetComponent<RectTransform>(); return mTalentLabel_RectTransform; } }
    public CanvasRenderer ccTalentLabel_CanvasRenderer { get { if (mTalentLabel_CanvasRenderer == null) mTalentLabel_CanvasRenderer = ccTalentLabel.GetComponent<CanvasRenderer>(); return mTalentLabel_CanvasRenderer; } }
    public Text ccTalentLabel_Text { get { if (mTalentLabel_Text == null) mTalentLabel_Text = ccTalentLabel.GetComponent<Text>(); return mTalentLabel_Text; } }
    public Shadow ccTalentLabel_Shadow { get { if (mTalentLabel_Shadow == null) mTalentLabel_Shadow = ccTalentLabel.GetComponent<Shadow>(); return mTalentLabel_Shadow; } }

    /// <summary>
    /// Parent for the finish, die and talent popups and the victory effect. Settings and cheating
    /// panels go on the top layer instead.
    /// </summary>
    public GameObject ccPopLayer { get { if (!mPopLayer) mPopLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "PopLayer"); return mPopLayer; } }
    public Transform ccPopLayerTransform { get { if (!mPopLayerTransform) mPopLayerTransform = ccPopLayer.transform; return mPopLayerTransform; } }
    public RectTransform ccPopLayer_RectTransform { get { if (mPopLayer_RectTransform == null) mPopLayer_RectTransform = ccPopLayer.GetComponent<RectTransform>(); return mPopLayer_RectTransform; } }

    public GameObject ccTopLayer { get { if (!mTopLayer) mTopLayer = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "TopLayer"); return mTopLayer; } }
    public Transform ccTopLayerTransform { get { if (!mTopLayerTransform) mTopLayerTransform = ccTopLayer.transform; return mTopLayerTransform; } }
    public RectTransform ccTopLayer_RectTransform { get { if (mTopLayer_RectTransform == null) mTopLayer_RectTransform = ccTopLayer.GetComponent<RectTransform>(); return mTopLayer_RectTransform; } }
    public CanvasGroup ccTopLayer_CanvasGroup { get { if (mTopLayer_CanvasGroup == null) mTopLayer_CanvasGroup = ccTopLayer.GetComponent<CanvasGroup>(); return mTopLayer_CanvasGroup; } }

    /// <summary>
    /// The cash display background. Home2Game fades it out and deactivates it; HideGame reactivates
    /// it and fades it back in.
    /// </summary>
    public GameObject ccCashBg { get { if (!mCashBg) mCashBg = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashBg"); return mCashBg; } }
    public Transform ccCashBgTransform { get { if (!mCashBgTransform) mCashBgTransform = ccCashBg.transform; return mCashBgTransform; } }
    public RectTransform ccCashBg_RectTransform { get { if (mCashBg_RectTransform == null) mCashBg_RectTransform = ccCashBg.GetComponent<RectTransform>(); return mCashBg_RectTransform; } }
    public CanvasRenderer ccCashBg_CanvasRenderer { get { if (mCashBg_CanvasRenderer == null) mCashBg_CanvasRenderer = ccCashBg.GetComponent<CanvasRenderer>(); return mCashBg_CanvasRenderer; } }
    public Image ccCashBg_Image { get { if (mCashBg_Image == null) mCashBg_Image = ccCashBg.GetComponent<Image>(); return mCashBg_Image; } }
    public CanvasGroup ccCashBg_CanvasGroup { get { if (mCashBg_CanvasGroup == null) mCashBg_CanvasGroup = ccCashBg.GetComponent<CanvasGroup>(); return mCashBg_CanvasGroup; } }

    public GameObject ccCashLabel { get { if (!mCashLabel) mCashLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashLabel"); return mCashLabel; } }
    public Transform ccCashLabelTransform { get { if (!mCashLabelTransform) mCashLabelTransform = ccCashLabel.transform; return mCashLabelTransform; } }
    public RectTransform ccCashLabel_RectTransform { get { if (mCashLabel_RectTransform == null) mCashLabel_RectTransform = ccCashLabel.GetComponent<RectTransform>(); return mCashLabel_RectTransform; } }
    public CanvasRenderer ccCashLabel_CanvasRenderer { get { if (mCashLabel_CanvasRenderer == null) mCashLabel_CanvasRenderer = ccCashLabel.GetComponent<CanvasRenderer>(); return mCashLabel_CanvasRenderer; } }
    public Text ccCashLabel_Text { get { if (mCashLabel_Text == null) mCashLabel_Text = ccCashLabel.GetComponent<Text>(); return mCashLabel_Text; } }

    public GameObject ccArt3D { get { if (!mArt3D) mArt3D = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Art3D"); return mArt3D; } }
    public Transform ccArt3DTransform { get { if (!mArt3DTransform) mArt3DTransform = ccArt3D.transform; return mArt3DTransform; } }
    public Transform ccArt3D_Transform { get { if (mArt3D_Transform == null) mArt3D_Transform = ccArt3D.GetComponent<Transform>(); return mArt3D_Transform; } }

    /// <summary>
    /// The follow camera tracks the character through SetAndInitTarget or SetTarget, and hosts the
    /// dust particle effect created by PlayCameraEffect.
    /// </summary>
    public GameObject ccFollowCamera { get { if (!mFollowCamera) mFollowCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FollowCamera"); return mFollowCamera; } }
    public Transform ccFollowCameraTransform { get { if (!mFollowCameraTransform) mFollowCameraTransform = ccFollowCamera.transform; return mFollowCameraTransform; } }
    public Transform ccFollowCamera_Transform { get { if (mFollowCamera_Transform == null) mFollowCamera_Transform = ccFollowCamera.GetComponent<Transform>(); return mFollowCamera_Transform; } }
    public FollowCamera ccFollowCamera_FollowCamera { get { if (mFollowCamera_FollowCamera == null) mFollowCamera_FollowCamera = ccFollowCamera.GetComponent<FollowCamera>(); return mFollowCamera_FollowCamera; } }

    /// <summary>
    /// Animated by DoRoundCamera and snapped back to zero position and rotation by
    /// ResumeRoundCamera.
    /// </summary>
    public GameObject ccRoundCamera { get { if (!mRoundCamera) mRoundCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RoundCamera"); return mRoundCamera; } }
    public Transform ccRoundCameraTransform { get { if (!mRoundCameraTransform) mRoundCameraTransform = ccRoundCamera.transform; return mRoundCameraTransform; } }
    public Transform ccRoundCamera_Transform { get { if (mRoundCamera_Transform == null) mRoundCamera_Transform = ccRoundCamera.GetComponent<Transform>(); return mRoundCamera_Transform; } }

    public GameObject ccShakeCamera { get { if (!mShakeCamera) mShakeCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ShakeCamera"); return mShakeCamera; } }
    public Transform ccShakeCameraTransform { get { if (!mShakeCameraTransform) mShakeCameraTransform = ccShakeCamera.transform; return mShakeCameraTransform; } }
    public Transform ccShakeCamera_Transform { get { if (mShakeCamera_Transform == null) mShakeCamera_Transform = ccShakeCamera.GetComponent<Transform>(); return mShakeCamera_Transform; } }

    public GameObject ccMainCamera { get { if (!mMainCamera) mMainCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "MainCamera"); return mMainCamera; } }
    public Transform ccMainCameraTransform { get { if (!mMainCameraTransform) mMainCameraTransform = ccMainCamera.transform; return mMainCameraTransform; } }
    public Transform ccMainCamera_Transform { get { if (mMainCamera_Transform == null) mMainCamera_Transform = ccMainCamera.GetComponent<Transform>(); return mMainCamera_Transform; } }
    public Camera ccMainCamera_Camera { get { if (mMainCamera_Camera == null) mMainCamera_Camera = ccMainCamera.GetComponent<Camera>(); return mMainCamera_Camera; } }

    /// <summary>
    /// Its GameWorldMap is serialized with the level and character templates in Awake. Its
    /// LevelNode is the parent of every character created in this class.
    /// </summary>
    public GameObject ccMapRoot { get { if (!mMapRoot) mMapRoot = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "MapRoot"); return mMapRoot; } }
    public Transform ccMapRootTransform { get { if (!mMapRootTransform) mMapRootTransform = ccMapRoot.transform; return mMapRootTransform; } }
    public Transform ccMapRoot_Transform { get { if (mMapRoot_Transform == null) mMapRoot_Transform = ccMapRoot.GetComponent<Transform>(); return mMapRoot_Transform; } }
    public GameWorldMap ccMapRoot_GameWorldMap { get { if (mMapRoot_GameWorldMap == null) mMapRoot_GameWorldMap = ccMapRoot.GetComponent<GameWorldMap>(); return mMapRoot_GameWorldMap; } }

    public GameObject ccCanvasCamera { get { if (!mCanvasCamera) mCanvasCamera = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CanvasCamera"); return mCanvasCamera; } }
    public Transform ccCanvasCameraTransform { get { if (!mCanvasCameraTransform) mCanvasCameraTransform = ccCanvasCamera.transform; return mCanvasCameraTransform; } }
    public Transform ccCanvasCamera_Transform { get { if (mCanvasCamera_Transform == null) mCanvasCamera_Transform = ccCanvasCamera.GetComponent<Transform>(); return mCanvasCamera_Transform; } }
    public Camera ccCanvasCamera_Camera { get { if (mCanvasCamera_Camera == null) mCanvasCamera_Camera = ccCanvasCamera.GetComponent<Camera>(); return mCanvasCamera_Camera; } }

    public GameObject ccEventSystem { get { if (!mEventSystem) mEventSystem = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "EventSystem"); return mEventSystem; } }
    public Transform ccEventSystemTransform { get { if (!mEventSystemTransform) mEventSystemTransform = ccEventSystem.transform; return mEventSystemTransform; } }
    public Transform ccEventSystem_Transform { get { if (mEventSystem_Transform == null) mEventSystem_Transform = ccEventSystem.GetComponent<Transform>(); return mEventSystem_Transform; } }
    public EventSystem ccEventSystem_EventSystem { get { if (mEventSystem_EventSystem == null) mEventSystem_EventSystem = ccEventSystem.GetComponent<EventSystem>(); return mEventSystem_EventSystem; } }
    public StandaloneInputModule ccEventSystem_StandaloneInputModule { get { if (mEventSystem_StandaloneInputModule == null) mEventSystem_StandaloneInputModule = ccEventSystem.GetComponent<StandaloneInputModule>(); return mEventSystem_StandaloneInputModule; } }

    protected override void Awake()
    {
        // Base setup runs first. Time scale and round camera are restored on each load, and this
        // instance is registered with GameManager before the map and character are built below.
        base.Awake();
        GameManager.getInstance().ResumeTimeScale();
        GameManager.getInstance().ResumeRoundCamera();
        GameManager.getInstance().SetGameScene(this);
        SampleSound2D.PlayBackground("bgm_001", 1, 1);
        this.ccFPS.SetActive(false);
        // Reset so that events report preId -1 until a character swap happens in this load.
        mPreCharacterIndex = -1;
        GameManager.getInstance().CheckInitCash();
        // Labels come from the string table. The level label's template receives CurrentLevel as
        // its {0} argument.
        this.ccStartIntroLabel_Text.text = StringTemplate.Tem("@2001").text;
        this.ccLevelLabel_Text.text = string.Format(StringTemplate.Tem("@2002").text, GameManager.getInstance().CurrentLevel);
        this.ccCharacterSceneLabel_Text.text = StringTemplate.Tem("@4005").text;
        this.ccTalentLabel_Text.text = StringTemplate.Tem("@4006").text;
        //default
        this.ccGameLayer.SetActive(false);
        // The HUD starts hidden at alpha 0 and the home layer fully visible; Home2Game later
        // cross-fades between them.
        this.ccGameLayer_CanvasGroup.alpha = 0;
        this.ccHomeLayer.SetActive(true);
        this.ccHomeLayer_CanvasGroup.alpha = 1;
        //control
        this.ccFullScreenEvent_UGUIEvent.onPointerDown += OnScreenTouchBegin;
        this.ccFullScreenEvent_UGUIEvent.onDrag += OnScreenDrag;
        this.ccFullScreenEvent_UGUIEvent.onPointerUp += OnScreenTouchEnd;
        this.ccHomeSettingBtn_CustomButton.onClick += OnHomeSettingBtnClicked;
        this.ccGameSettingBtn_CustomButton.onClick += OnGameSettingBtnClicked;
        this.ccCharacterSceneBtn_CustomButton.onClick = OnCharacterSceneBtnClicked;
        this.ccTalentBtn_CustomButton.onClick = OnTalentBtnClicked;
        //init
        this.mLevelTemplate = GameManager.getInstance().GetCurrentLevelTemplate();
        this.InitCharacterTemplate();
        this.ccMapRoot_GameWorldMap.Serialize(this.mLevelTemplate, this.mCharacterTemplate);
        this.AddCharacter();
        this.InitKnife();
        this.InitTalentEffectNode();
        this.RefreshCurrencyCount();
        // A new Material copied from the loaded one is assigned, so the rotation tween changes
        // this copy and not the loaded resource; OnDestroy destroys the copy.
        RenderSettings.skybox = new Material(Resources.Load<Material>(this.mLevelTemplate.SkyBox));
        RenderSettings.skybox.SetFloat("_Rotation", 0);
        // Rotation runs from 0 to 360 over 360 seconds, about one degree per second, and restarts
        // endlessly (-1 loops); 360 and 0 look the same, so the restart is seamless. The tween
        // lives until OnDestroy kills it.
        RenderSettings.skybox.DOFloat(360, "_Rotation", 360).SetLoops(-1);
        //reddot
        this.ccReddot.SetActive(CharacterManager.Instance.GetCanShowReddot());
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The endless tween is killed before its material is destroyed. The skybox setting is then
        // cleared so nothing keeps a reference to the destroyed copy.
        RenderSettings.skybox.DOKill();
        UnityEngine.Object.Destroy(RenderSettings.skybox);
        RenderSettings.skybox = null;
    }

    /// <summary>
    /// Builds the template key from the stored character index, zero-padded to four digits: index 7
    /// gives C0007.
    /// </summary>
    private void InitCharacterTemplate()
    {
        int charIndex = CharacterManager.Instance.GetUsed();
        this.mCharacterTemplate = CharacterTemplate.Tem(string.Format("C{0:D4}", charIndex));
    }

    /// <summary>
    /// Swaps the active character mid-level for the one at idx. The old index is saved first
    /// because mCharacter is overwritten further down. The new template is set before RefreshKnife,
    /// which re-skins the visible knife icons from its Bullet.Icon.
    /// </summary>
    public void ReplaceCharacter(int idx)
    {
        this.mPreCharacterIndex = this.mCharacter.mIndex;
        CharacterManager.Instance.SetUsed(idx);
        this.mCharacterTemplate = CharacterTemplate.Tem(string.Format("C{0:D4}", idx));
        this.RefreshKnife();
        this.ccMapRoot_GameWorldMap.ReplaceCharacter(this.mCharacterTemplate);
        // The new character is created under the same LevelNode and copies state from the old one
        // via PasteValues. The old one is passed the new instance through SetHide and is not
        // destroyed here.
        Character c = CharacterUtilsHelper.Create(this.mCharacterTemplate, this.ccMapRoot_GameWorldMap.LevelNode.transform, this.ccFollowCamera_FollowCamera, false);
        c.PasteValues(this.mCharacter);
        this.mCharacter.SetHide(c);
        this.mCharacter = c;
        // The camera is retargeted without the init step AddCharacter uses. The callbacks belong
        // to the character instance, so they are wired again here or the HUD would stop following
        // the new character.
        this.ccFollowCamera_FollowCamera.SetTarget(this.mCharacter.transform);
        this.mCharacter.RefreshKnifeCallback = this.RefreshKnife;
        this.mCharacter.RefreshAbilityCallback = this.RefreshHeadAbility;
        this.mCharacter.FreeThrowCallback = this.FreeThrowEffect;
        this.mCharacter.FreeAbilityCallback = this.FreeAbilityEffect;
        // The jump effect plays at the new character's position under its parent. The portrait,
        // gauge and change chat line then reflect the new template.
        GameManager.getInstance().PlayEffectEffect("Role_jump", this.mCharacter.transform.parent, this.mCharacter.transform.position, 0, false);
        this.RefreshHeadIcon();
        this.CharacterChat(CharacterManager.ChatPosition.crctChange);
    }

    private void AddCharacter()
    {
        // Creates the starting character under the map's LevelNode with the level's knife count.
        // It wires the callbacks the character uses to ask this scene to add or remove knife
        // icons, update the gauge and queue talent boards.
        this.mCharacter = CharacterUtilsHelper.Create(this.mCharacterTemplate, this.ccMapRoot_GameWorldMap.LevelNode.transform, this.ccFollowCamera_FollowCamera, false);
        this.ccFollowCamera_FollowCamera.SetAndInitTarget(this.mCharacter.transform);
        this.mCharacter.mKnifeCount = this.mLevelTemplate.KnifeCount;
        this.mCharacter.RefreshKnifeCallback = this.RefreshKnife;
        this.mCharacter.RefreshAbilityCallback = this.RefreshHeadAbility;
        this.mCharacter.FreeThrowCallback = this.FreeThrowEffect;
        this.mCharacter.FreeAbilityCallback = this.FreeAbilityEffect;
        this.RefreshHeadIcon();
    }

    /// <summary>
    /// Public entry that forwards straight to the character's own ClearOneBarrier.
    /// </summary>
    public void ClearOneBarrier()
    {
        this.mCharacter.ClearOneBarrier();
    }

    /// <summary>
    /// Cross-fade over 0.5 seconds. The game layer is activated before its fade-in so the fade is
    /// visible, while the home layer and cash background are deactivated only in their fade-out
    /// OnComplete callbacks.
    /// </summary>
    private void Home2Game()
    {
        this.ccGameLayer.SetActive(true);
        this.ccGameLayer_CanvasGroup.DOFade(1, 0.5f);
        this.ccHomeLayer_CanvasGroup.DOFade(0, 0.5f).OnComplete(delegate () {
            this.ccHomeLayer.SetActive(false);
        });
        this.ccCashBg_CanvasGroup.DOFade(0, 0.5f).OnComplete(delegate () {
            this.ccCashBg.SetActive(false);
        });
    }

    /// <summary>
    /// Fades the HUD out but leaves it active. The cash background is reactivated before its
    /// fade-in because Home2Game deactivated it.
    /// </summary>
    private void HideGame()
    {
        this.ccGameLayer_CanvasGroup.DOFade(0, 0.5f);
        this.ccCashBg.SetActive(true);
        this.ccCashBg_CanvasGroup.DOFade(1, 0.5f);
    }

    private void OnCharacterSceneBtnClicked()
    {
        this.GotoCharacterScene();
    }

    private void OnTalentBtnClicked()
    {
        // The talent panel is created on the pop layer with a fade-and-scale entrance.
        TalentLayer.Create(this.ccPopLayerTransform).doPanelClickedAction((PopupPanel.ShowAction.eFadeAndScale), true, 0);
    }

    /// <summary>
    /// Creates one icon per starting knife; AddKnifeUI decides which ones are visible.
    /// </summary>
    private void InitKnife()
    {
        string iconName = this.mCharacterTemplate.Bullet.Icon;
        for (int i = 0, cnt = this.mCharacter.mKnifeCount; i < cnt; i++)
        {
            this.AddKnifeUI(iconName);
        }
        // The label sits at x 80 and half the visible column height above: 12 / 2 * 70 + 35 = 455.
        this.ccKnifeCount_RectTransform.anchoredPosition = new Vector2(80, this.MaxShowKnifeCount / 2f * 70 + 35);
        // No punch animation on the first display.
        this.UpdateKnifeCountLabel(false);
    }

    /// <summary>
    /// Delta handler called by the character. A positive count appends that many icons; any
    /// negative count removes only the last child. Zero adds nothing but still updates and punches
    /// the label.
    /// </summary>
    private void RefreshKnife(int count)
    {
        if (count > 0)
        {
            string iconName = this.mCharacterTemplate.Bullet.Icon;
            for (int i = 0; i < count; i++)
            {
                this.AddKnifeUI(iconName);
            }
        }
        else if (count < 0)
        {
            // DestroyImmediate removes the child at once, so the childCount read by
            // UpdateKnifeCountLabel right after already excludes it; Destroy would leave it
            // counted until the end of the frame.
            UnityEngine.Object.DestroyImmediate(this.ccKnifeLayerTransform.GetChild(this.ccKnifeLayerTransform.childCount - 1).gameObject);
        }
        this.UpdateKnifeCountLabel(true);
    }

    private void AddKnifeUI(string iconName)
    {
        // New icons go to the end of the knife layer, so the sibling index equals the count before
        // adding. With 12 already present, the 13th gets index 12, is deactivated and never
        // receives a sprite.
        GameObject knife = YHUtils.Instantiate("UI/Prefabs/GameScene/Knife", this.ccKnifeLayerTransform);
        if (knife.transform.GetSiblingIndex() >= this.MaxShowKnifeCount)
        {
            knife.SetActive(false);
        }
        else
        {
            knife.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, iconName);
        }
    }

    /// <summary>
    /// Re-skins only active icons with the current template's bullet icon. Inactive overflow icons
    /// are skipped; nothing in this class activates them.
    /// </summary>
    private void RefreshKnife()
    {
        string iconName = this.mCharacterTemplate.Bullet.Icon;
        foreach (Transform tr in this.ccKnifeLayerTransform)
        {
            if (tr.gameObject.activeSelf)
            {
                tr.GetComponent<Image>().sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, iconName);
            }
        }
    }

    private void UpdateKnifeCountLabel(bool action)
    {
        // The knife layer's child count is the displayed total. 13 icons show the label as x13; 12
        // hide it, though its text is still rewritten.
        if (this.ccKnifeLayerTransform.childCount > this.MaxShowKnifeCount)
        {
            this.ccKnifeCount.SetActive(true);
        }
        else
        {
            this.ccKnifeCount.SetActive(false);
        }
        this.ccKnifeCount_Text.text = String.Format("x{0}", this.ccKnifeLayerTransform.childCount);
        if (action)
        {
            // Killing the running tween and resetting scale first keeps rapid calls from stacking
            // punches and leaving the label at a drifted scale.
            this.ccKnifeCountTransform.DOKill();
            this.ccKnifeCountTransform.localScale = Vector2.one;
            this.ccKnifeCountTransform.DOPunchScale(Vector2.one, 0.3f, 3, 1).SetEase(Ease.OutBack);
        }
    }

    private void InitTalentEffectNode()
    {
        // Template keys are looked up here once and reused for every free-throw or free-ability
        // board.
        this.mDefaultFreeThrowTemplate = TalentTemplate.Tem("T2_01");
        this.mDefaultFreeAbilityTemplate = TalentTemplate.Tem("T3_01");
        // Copies the knife label's local position with x zeroed. InitKnife must have placed the
        // label already, or the boards line up with its default position.
        Vector2 v = this.ccKnifeCountTransform.localPosition;
        v.x = 0f;
        this.ccTalentEffectNodeTransform.localPosition = v;
    }

    private void FreeThrowEffect()
    {
        // The talent's localized name is formatted into its short intro text, and the board is
        // created with that text and the talent's icon.
        string content = String.Format(StringTemplate.Tem(this.mDefaultFreeThrowTemplate.ShortIntro).text, StringTemplate.Tem(this.mDefaultFreeThrowTemplate.Name).text);
        TalentEffectBoard teb = TalentEffectBoard.Create(this.ccTalentEffectNodeTransform, content, this.mDefaultFreeThrowTemplate.Icon, this.CheckNextTalentEffect);
        this.mTalentEffects.Add(teb);
        // A count below 2 after the add means the queue was empty, so this board shows now;
        // otherwise it waits for CheckNextTalentEffect.
        if (this.mTalentEffects.Count < 2)
        {
            teb.DoShowAction();
        }
    }

    private void FreeAbilityEffect()
    {
        // Same queueing as FreeThrowEffect, using the free-ability template's name, intro and
        // icon.
        string content = String.Format(StringTemplate.Tem(this.mDefaultFreeAbilityTemplate.ShortIntro).text, StringTemplate.Tem(this.mDefaultFreeAbilityTemplate.Name).text);
        TalentEffectBoard teb = TalentEffectBoard.Create(this.ccTalentEffectNodeTransform, content, this.mDefaultFreeAbilityTemplate.Icon, this.CheckNextTalentEffect);
        this.mTalentEffects.Add(teb);
        if (this.mTalentEffects.Count < 2)
        {
            teb.DoShowAction();
        }
    }

    /// <summary>
    /// Completion callback given to every board. It removes and destroys the head, then shows the
    /// next queued board if any. It reads index 0 without a check, so it relies on being called
    /// only while a board is queued.
    /// </summary>
    private void CheckNextTalentEffect()
    {
        TalentEffectBoard teb = this.mTalentEffects[0];
        this.mTalentEffects.Remove(teb);
        UnityEngine.Object.DestroyImmediate(teb.gameObject);
        if (this.mTalentEffects.Count > 0)
        {
            this.mTalentEffects[0].DoShowAction();
        }
    }

    private void RefreshHeadIcon()
    {
        // Portrait from the character's icon; the frame color uses Rare - 1 as the index, so Rare
        // 1 maps to index 0.
        this.ccCHeadIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, this.mCharacter.mTemplate.Icon);
        this.ccCHeadTop_Image.color = CharacterManager.Instance.GetRareColor(this.mCharacter.mTemplate.Rare - 1);
        // A fill tween still running for the previous character is killed so it cannot overwrite
        // the new value.
        this.ccCHeadPro_Image.DOKill();
        // Index 1 gets an empty gauge here, and RefreshHeadAbility skips that index, so its gauge
        // stays at 0.
        if (this.mCharacter.mIndex == 1)
        {
            this.ccCHeadPro_Image.fillAmount = 0f;
        }
        this.RefreshHeadAbility(false);
    }

    /// <summary>
    /// Shows the character's ability ratio in the gauge's fill. With action it tweens over 0.15
    /// seconds and plays the reduce chat line; without, it sets the value directly, so a ratio of
    /// 0.4 fills 40% of the image.
    /// </summary>
    private void RefreshHeadAbility(bool action)
    {
        if (this.mCharacter.mIndex != 1)
        {
            float ratio = this.mCharacter.GetAbilityRatio();
            if (action)
            {
                this.ccCHeadPro_Image.DOKill();
                this.ccCHeadPro_Image.DOFillAmount(ratio, 0.15f).SetEase(Ease.Linear);
                this.CharacterChat(CharacterManager.ChatPosition.crctReduce);
            }
            else
            {
                this.ccCHeadPro_Image.fillAmount = ratio;
            }
        }
    }

    /// <summary>
    /// Picks the text for the chat position. crctChange is tested in its own if after the else-if
    /// chain; any other position leaves the text empty, and empty text shows nothing and keeps the
    /// current tip.
    /// </summary>
    private void CharacterChat(CharacterManager.ChatPosition cp)
    {
        string txt = "";
        if (cp == CharacterManager.ChatPosition.crctIn)
        {
            txt = this.mCharacter.GetInChat();
        }
        else if (cp == CharacterManager.ChatPosition.crctReduce)
        {
            txt = this.mCharacter.GetReduceChat();
        }
        else if (cp == CharacterManager.ChatPosition.crcTutorial)
        {
            txt = StringTemplate.Tem(this.mLevelTemplate.BeginChat).text;
        }
        if (cp == CharacterManager.ChatPosition.crctChange)
        {
            txt = this.mCharacter.GetChangeChat();
        }
        if (txt != "")
        {
            if (this.mCharacterIntroTip)
            {
                this.mCharacterIntroTip.DoDestroy();
            }
            // A new tip replaces the current one and is placed on the game layer at the head
            // node's local position.
            this.mCharacterIntroTip = CharacterIntroTip.Create(this.ccGameLayerTransform, this.ccCHeadNodeTransform.localPosition, txt, 2);
        }
    }

    /// <summary>
    /// The first touch of a session starts play: it switches layers, then shows the level's opening
    /// line if BeginChat is non-empty or the character's entry line otherwise. It then restarts the
    /// level timer and sends the start event. Every touch, including the first, makes the character
    /// attack.
    /// </summary>
    private void OnScreenTouchBegin(PointerEventData ped)
    {
        if (!this.mIsPlay)
        {
            this.mIsPlay = true;
            this.Home2Game();
            if (this.mLevelTemplate.BeginChat != "")
            {
                this.CharacterChat(CharacterManager.ChatPosition.crcTutorial);
            }
            else
            {
                this.CharacterChat(CharacterManager.ChatPosition.crctIn);
            }
            // Reset before start. SendLevelEndEvent later reads this time and then ends the timer.
            GameTimeManager.getInstance().ResetLevelTime();
            GameTimeManager.getInstance().StartTimer();
            SendLevelStartEvent();
        }
        this.mCharacter.Attack();
    }

    private void OnScreenDrag(PointerEventData ped)
    {

    }

    private void OnScreenTouchEnd(PointerEventData ped)
    {

    }

    public void RefreshCurrencyCount()
    {
        // Shows GameManager's stored cash formatted by KMHelper.KM. RefreshCash formats a value it
        // is given and does not read GameManager.
        this.ccCashLabel_Text.text = KMHelper.KM(GameManager.getInstance().GetCashCount());
    }

    public void RefreshCash(int c)
    {
        this.ccCashLabel_Text.text = KMHelper.KM(c);
    }

    /// <summary>
    /// Knife cash handed to GameFinish and kept until PopFinish runs after the delay.
    /// </summary>
    private int mKnifeCash;
    /// <summary>
    /// Sends the end event immediately, then schedules PopFinish by method name after delay
    /// seconds. Invoke follows scaled time, and renaming PopFinish would break the call without a
    /// compile error.
    /// </summary>
    public void GameFinish(float delay, int knifeCash)
    {
        this.mKnifeCash = knifeCash;
        SendLevelEndEvent();
        this.Invoke("PopFinish", delay);
    }

    private void PopFinish()
    {
        this.HideGame();
        SampleSound2D.PlayEffect("finish_001");
        SampleSound2D.PlayEffect("finish_002");
        YHUtils.Instantiate("Effect/victory", this.ccPopLayerTransform);
        // Reward is the FinishCash global value truncated to int plus the knife cash; a global
        // value of 100 with 25 knife cash gives 125.
        int cash = (int)GlobalTemplate.Tem("FinishCash").value + this.mKnifeCash;
        // The finish panel reports through its flag whether the reward ad was watched. If so,
        // NextLevel runs at once; otherwise ShowInterstitial runs first with NextLevel as its
        // completion callback.
        FinishLayer.Create(this.ccPopLayerTransform, cash, delegate (bool watchedRewardAds) {
            if (watchedRewardAds)
            {
                NextLevel();
            }
            else
            {
                GameManager.getInstance().ShowInterstitial(GameManager.eAdsTag.inter_end, NextLevel);
            }
        }).doPanelClickedAction((PopupPanel.ShowAction.eFadeAndScale), true, 0);
    }

    public void DoRoundCamera(float playTime, float delay)
    {
        // Rotation runs over the whole playTime from delay, and the move starts halfway and lasts
        // the other half, so both finish together. With playTime 4 and delay 1, rotation runs 1 to
        // 5 s and the move runs 3 to 5 s.
        this.ccRoundCameraTransform.DOLocalMove(new Vector3(-6f, -3.5f, 1.2f), playTime / 2).SetEase(Ease.InSine).SetDelay(delay + playTime / 2);
        this.ccRoundCameraTransform.DOLocalRotate(new Vector3(0f, -130, 0f), playTime).SetEase(Ease.Linear).SetDelay(delay);
    }

    public void ResumeRoundCamera()
    {
        // Tweens are killed before the reset so a running move or rotate cannot overwrite the
        // zeroed values.
        this.ccRoundCameraTransform.DOKill();
        this.ccRoundCameraTransform.localPosition = Vector3.zero;
        this.ccRoundCameraTransform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Dust effect created once on the first PlayCameraEffect and kept under the follow camera.
    /// StopCameraEffect does nothing until it exists.
    /// </summary>
    private GameObject mCameraEffect;
    public void PlayCameraEffect()
    {
        if (!this.mCameraEffect)
        {
            this.mCameraEffect = YHUtils.Instantiate("Effect/Particle_dust", this.ccFollowCameraTransform);
        }
        this.mCameraEffect.GetComponent<ParticleSystem>().Play();
    }

    public void StopCameraEffect()
    {
        if (this.mCameraEffect)
        {
            this.mCameraEffect.GetComponent<ParticleSystem>().Stop();
        }
    }

    private void NextLevel()
    {
        // Advances the level, then resets game data, then reloads GameScene through LoadingScene;
        // this instance goes away with the old scene.
        GameManager.getInstance().NextLevel();
        GameManager.getInstance().ResetGameData(true);
        LoadingScene.GotoScene("GameScene", "LoadingScene");
    }

    public void GameDie(float delay)
    {
        // SetUpdate(true) makes the sequence ignore time scale, so the die popup appears after
        // delay even if time is slowed or stopped, unlike GameFinish's Invoke.
        DOTween.Sequence().SetUpdate(true).AppendInterval(delay).AppendCallback(PopDieLayer);
    }

    private void PopDieLayer()
    {
        // DieLayer gets the current and previous character indices and two outcomes: RebornGame
        // continues in this scene, and RestartGameByDie reloads it. The fail event is sent once
        // the panel is created.
        DieLayer.Create(this.ccPopLayerTransform, this.mCharacter.mIndex, this.mPreCharacterIndex, RebornGame, RestartGameByDie).doPanelClickedAction((PopupPanel.ShowAction.eNormalFade), true, 0);
        SendLevelFailEvent();
    }

    public void RebornGame(int knife)
    {
        // Continues in place: game data is reset with false, unlike the reload paths, and the
        // character is reborn with the knife count the caller passes in.
        GameManager.getInstance().ResetGameData(false);
        this.mCharacter.Reborn(knife);
    }

    public void RestartGameByDie()
    {
        // The reload waits for the interstitial's callback; the character is deactivated just
        // before game data is reset and GameScene is reloaded.
        GameManager.getInstance().ShowInterstitial(GameManager.eAdsTag.inter_die, delegate () {
            this.mCharacter.gameObject.SetActive(false);
            GameManager.getInstance().ResetGameData(true);
            LoadingScene.GotoScene("GameScene", "LoadingScene");
        });
    }

    public void RestartGameByCheating()
    {
        // Reload with no interstitial, handed to CheatingLayer as its restart callback.
        GameManager.getInstance().ResetGameData(true);
        LoadingScene.GotoScene("GameScene", "LoadingScene");
    }

    public void RestartGameByBack()
    {
        // Same reset and reload as the cheating restart, handed to GameSetting as its restart
        // callback.
        GameManager.getInstance().ResetGameData(true);
        LoadingScene.GotoScene("GameScene", "LoadingScene");
    }

    public void GotoCharacterScene()
    {
        // Resets game data before leaving for CharacterScene; reached from the character button
        // and from the settings panel.
        GameManager.getInstance().ResetGameData(true);
        LoadingScene.GotoScene("CharacterScene", "LoadingScene");
    }

    private void OnHomeSettingBtnClicked()
    {
        // Home settings panel on the top layer, given OpenCheatingLayer as the action it can
        // trigger.
        HomeSetting.Create(this.ccTopLayerTransform, this.OpenCheatingLayer).doPanelClickedAction((PopupPanel.ShowAction.eFadeAndScale), true, 0);
    }

    private void OpenCheatingLayer()
    {
        int level = GameManager.getInstance().CurrentLevel;
        // CheatingLayer receives the live character, the current level, and callbacks to reload
        // the scene or refresh the cash label.
        CheatingLayer.Create(this.ccTopLayerTransform, this.mCharacter, level, this.RestartGameByCheating, this.RefreshCurrencyCount);
    }

    private void OnGameSettingBtnClicked()
    {
        // Game is paused before the panel is created, and the last delegate resumes it. The panel
        // also receives the pop and close event senders, the restart action and the
        // character-scene action.
        GameManager.getInstance().GamePause();
        GameSetting.Create(this.ccTopLayerTransform, this.SendGameSettingPopEvent, this.SendGameSettingCloseEvent, this.RestartGameByBack, this.GotoCharacterScene,
            delegate ()
            {
                GameManager.getInstance().GameResume();
            })
            .doPanelClickedAction((PopupPanel.ShowAction.eFadeAndScale), true, 0);
    }

    //！！！！设置事件管理
    private void SendLevelStartEvent()
    {
        // The start payload carries only the current character index.
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData["id"] = this.mCharacter.mIndex;
        GameManager.getInstance().Track("UEvent_levelStart", eventData, null);
    }

    private void SendLevelEndEvent()
    {
        // Sent from GameFinish. The level time is read into the payload before EndTimer runs
        // below.
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData["id"] = this.mCharacter.mIndex;
        eventData["preId"] = this.mPreCharacterIndex;
        eventData["rebornCount"] = GameManager.getInstance().mRebornCount;
        eventData["remainKnife"] = this.mCharacter.mKnifeCount;
        eventData["time"] = GameTimeManager.getInstance().GetLevelTime();
        eventData["talents"] = TalentManager.Instance.GetTalentsLevelString();
        GameManager.getInstance().Track("UEvent_levelEnd", eventData, null);
        // The timer ends after its time has been read, so the reported time is this level's.
        GameTimeManager.getInstance().EndTimer();
    }

    private void SendLevelFailEvent()
    {
        // The failure payload carries jumpBoardIndex and talents but no time, reborn count or
        // knife count.
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData["id"] = this.mCharacter.mIndex;
        eventData["preId"] = this.mPreCharacterIndex;
        eventData["jumpBoardIndex"] = this.mCharacter.mJumpBoardIndex;
        eventData["talents"] = TalentManager.Instance.GetTalentsLevelString();
        GameManager.getInstance().Track("UEvent_levelFail", eventData, null);
    }

    private void SendGameSettingPopEvent()
    {
        // Sent when the settings panel opens: the level-end fields plus jumpBoardIndex. The timer
        // keeps running.
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData["id"] = this.mCharacter.mIndex;
        eventData["preId"] = this.mPreCharacterIndex;
        eventData["jumpBoardIndex"] = this.mCharacter.mJumpBoardIndex;
        eventData["rebornCount"] = GameManager.getInstance().mRebornCount;
        eventData["remainKnife"] = this.mCharacter.mKnifeCount;
        eventData["time"] = GameTimeManager.getInstance().GetLevelTime();
        eventData["talents"] = TalentManager.Instance.GetTalentsLevelString();
        GameManager.getInstance().Track("UEvent_gameSettingPop", eventData, null);
    }

    private void SendGameSettingCloseEvent(String way)
    {
        // way is the close reason string passed in by GameSetting and sent unchanged, together
        // with the same fields as the pop event.
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData["id"] = this.mCharacter.mIndex;
        eventData["preId"] = this.mPreCharacterIndex;
        eventData["jumpBoardIndex"] = this.mCharacter.mJumpBoardIndex;
        eventData["rebornCount"] = GameManager.getInstance().mRebornCount;
        eventData["remainKnife"] = this.mCharacter.mKnifeCount;
        eventData["time"] = GameTimeManager.getInstance().GetLevelTime();
        eventData["way"] = way;
        eventData["talents"] = TalentManager.Instance.GetTalentsLevelString();
        GameManager.getInstance().Track("UEvent_gameSettingClose", eventData, null);
    }
}
